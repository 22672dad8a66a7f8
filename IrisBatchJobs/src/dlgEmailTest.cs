namespace Iris.BatchJobs
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    // ################ CLASS : dlgEmailTest ################
    /// <summary>
    /// Shows a test email before it is sent, so sender, recipient, subject and message can still be
    /// edited. Send closes with DialogResult.OK; the caller does the sending.
    /// </summary>
    public class dlgEmailTest : Form
    {
        // Required designer variable.
        private IContainer components = null;
        private Label lblFrom;
        private TextBox edtFrom;
        private Label lblTo;
        private TextBox edtTo;
        private Label lblSubject;
        private TextBox edtSubject;
        private Label lblMessage;
        private TextBox edtMessage;
        private Button btnSend;
        private Button btnCancel;

        // ########## CONSTRUCTOR : dlgEmailTest ##########
        public dlgEmailTest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the fields; anything edited since a previous Init is replaced.
        /// </summary>
        public void Init(string from, string to, string subject, string message)
        {
            // A null argument shows as an empty field, so the getters then return "" rather than
            // null.
            edtFrom.Text = from;
            edtTo.Text = to;
            edtSubject.Text = subject;
            edtMessage.Text = message;
        }

        /// <summary>
        /// Sender address as shown in the From field.
        /// </summary>
        public string From { get { return edtFrom.Text; } }

        /// <summary>
        /// Recipient address as shown in the To field.
        /// </summary>
        public string To { get { return edtTo.Text; } }

        /// <summary>
        /// Returns the edited text, not what Init passed.
        /// </summary>
        public string Subject { get { return edtSubject.Text; } }

        public string Message { get { return edtMessage.Text; } }

        // ********** CLASS DISPOSER : Dispose() **********
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the null check is what keeps Dispose
            // from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Enter sends through AcceptButton, except in Message, where AcceptsReturn makes it insert
        /// a line break instead; Esc cancels.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFrom = new Label();
            this.edtFrom = new TextBox();
            this.lblTo = new Label();
            this.edtTo = new TextBox();
            this.lblSubject = new Label();
            this.edtSubject = new TextBox();
            this.lblMessage = new Label();
            this.edtMessage = new TextBox();
            this.btnSend = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblFrom.Location = new Point(12, 15);
            this.lblFrom.Size = new Size(33, 13);
            this.lblFrom.Text = "From:";
            this.edtFrom.Location = new Point(80, 12);
            this.edtFrom.Size = new Size(360, 20);
            this.lblTo.Location = new Point(12, 41);
            this.lblTo.Size = new Size(23, 13);
            this.lblTo.Text = "To:";
            this.edtTo.Location = new Point(80, 38);
            this.edtTo.Size = new Size(360, 20);
            this.lblSubject.Location = new Point(12, 67);
            this.lblSubject.Size = new Size(46, 13);
            this.lblSubject.Text = "Subject:";
            this.edtSubject.Location = new Point(80, 64);
            this.edtSubject.Size = new Size(360, 20);
            this.lblMessage.Location = new Point(12, 93);
            this.lblMessage.Size = new Size(53, 13);
            this.lblMessage.Text = "Message:";
            this.edtMessage.AcceptsReturn = true;
            this.edtMessage.Location = new Point(80, 90);
            this.edtMessage.Multiline = true;
            this.edtMessage.ScrollBars = ScrollBars.Vertical;
            this.edtMessage.Size = new Size(360, 150);
            this.btnSend.DialogResult = DialogResult.OK;
            this.btnSend.Location = new Point(234, 252);
            this.btnSend.Size = new Size(100, 25);
            this.btnSend.Text = "Send";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(340, 252);
            this.btnCancel.Size = new Size(100, 25);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnSend;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(452, 289);
            this.Controls.AddRange(new Control[] {
            this.lblFrom, this.edtFrom, this.lblTo, this.edtTo, this.lblSubject, this.edtSubject, this.lblMessage, this.edtMessage, this.btnSend, this.btnCancel});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgEmailTest";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Test email";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
