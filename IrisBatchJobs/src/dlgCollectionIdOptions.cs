namespace Iris.BatchJobs
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    // ################ CLASS : dlgCollectionIdOptions ################
    /// <summary>
    /// Edits a CollectionSelection in place: a single id, a range of ids or a custom comma separated
    /// list. OK keeps the dialog open while the custom list is invalid.
    /// </summary>
    public class dlgCollectionIdOptions : Form
    {
        // Required designer variable.
        private IContainer components = null;
        private RadioButton rbSingle;
        private RadioButton rbRange;
        private RadioButton rbCustom;
        private NumericUpDown updSingle;
        private NumericUpDown updRangeFrom;
        private Label lblRangeTo;
        private NumericUpDown updRangeTo;
        private TextBox edtCustomList;
        private Button btnOK;
        /// <summary>
        /// Cancel closes without calling Accept, so Selection keeps its earlier values.
        /// </summary>
        private Button btnCancel;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel StatusLabel;

        // ########## CONSTRUCTOR : dlgCollectionIdOptions ##########
        public dlgCollectionIdOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The selection shown when the dialog opens; Accept writes the entries back into this same
        /// instance, also when the custom list then fails validation.
        /// </summary>
        public CollectionSelection Selection { get; set; }

        /// <summary>
        /// Copies the entries into Selection and validates it. On failure Selection.Error is shown
        /// in the status bar and false is returned.
        /// </summary>
        internal bool Accept()
        {
            // With no button checked, the kind falls back to Single.
            Selection.Selection = rbRange.Checked ? CollectionSelectionEnum.Range :
                                  rbCustom.Checked ? CollectionSelectionEnum.Custom : CollectionSelectionEnum.Single;
            // The values of all three kinds are stored, not only the chosen one, so they reappear
            // on the next open.
            Selection.Single = updSingle.Value;
            Selection.RangeFrom = updRangeFrom.Value;
            Selection.RangeTo = updRangeTo.Value;
            Selection.CustomList = edtCustomList.Text;
            // ValidateCustomList is called whichever kind is chosen.
            if (!Selection.ValidateCustomList())
            {
                StatusLabel.ShowMessage(Selection.Error, MessageType.Error);
                return false;
            }
            return true;
        }

        // ********** EVENT : dlgCollectionIdOptions_Load **********
        private void dlgCollectionIdOptions_Load(object sender, EventArgs e)
        {
            rbSingle.Checked = Selection.Selection == CollectionSelectionEnum.Single;
            rbRange.Checked = Selection.Selection == CollectionSelectionEnum.Range;
            rbCustom.Checked = Selection.Selection == CollectionSelectionEnum.Custom;
            // NumericUpDown throws for a value outside 0 to 999999, so a stored value beyond that
            // range makes Load fail.
            updSingle.Value = Selection.Single;
            updRangeFrom.Value = Selection.RangeFrom;
            updRangeTo.Value = Selection.RangeTo;
            edtCustomList.Text = Selection.CustomList;
            // Called directly because CheckedChanged fires only on a change. With no button
            // checked, no handler would run and every entry would stay enabled.
            rbSelection_CheckedChanged(this, EventArgs.Empty);
        }

        // ********** EVENT : rbSelection_CheckedChanged **********
        private void rbSelection_CheckedChanged(object sender, EventArgs e)
        {
            // Only the entries of the chosen kind can be edited.
            updSingle.Enabled = rbSingle.Checked;
            updRangeFrom.Enabled = rbRange.Checked;
            updRangeTo.Enabled = rbRange.Checked;
            edtCustomList.Enabled = rbCustom.Checked;
        }

        // ********** EVENT : btnOK_Click **********
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Accept())
            {
                // Setting DialogResult closes the modal dialog. btnOK has no DialogResult of its
                // own, so a failed Accept leaves the dialog open.
                DialogResult = DialogResult.OK;
            }
        }

        // ********** CLASS DISPOSER : Dispose() **********
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rbSingle = new RadioButton();
            this.rbRange = new RadioButton();
            this.rbCustom = new RadioButton();
            this.updSingle = new NumericUpDown();
            this.updRangeFrom = new NumericUpDown();
            this.lblRangeTo = new Label();
            this.updRangeTo = new NumericUpDown();
            this.edtCustomList = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.statusStrip = new StatusStrip();
            this.StatusLabel = new ToolStripStatusLabel();
            this.SuspendLayout();
            this.rbSingle.Location = new Point(12, 14);
            this.rbSingle.Size = new Size(60, 17);
            this.rbSingle.Text = "Single";
            this.rbSingle.CheckedChanged += new EventHandler(this.rbSelection_CheckedChanged);
            this.rbRange.Location = new Point(12, 44);
            this.rbRange.Size = new Size(60, 17);
            this.rbRange.Text = "Range";
            this.rbRange.CheckedChanged += new EventHandler(this.rbSelection_CheckedChanged);
            this.rbCustom.Location = new Point(12, 74);
            this.rbCustom.Size = new Size(65, 17);
            this.rbCustom.Text = "Custom";
            this.rbCustom.CheckedChanged += new EventHandler(this.rbSelection_CheckedChanged);
            this.updSingle.Location = new Point(90, 12);
            this.updSingle.Maximum = 999999;
            this.updSingle.Size = new Size(80, 20);
            this.updRangeFrom.Location = new Point(90, 42);
            this.updRangeFrom.Maximum = 999999;
            this.updRangeFrom.Size = new Size(80, 20);
            this.lblRangeTo.Location = new Point(180, 45);
            this.lblRangeTo.Size = new Size(16, 13);
            this.lblRangeTo.Text = "to";
            this.updRangeTo.Location = new Point(205, 42);
            this.updRangeTo.Maximum = 999999;
            this.updRangeTo.Size = new Size(80, 20);
            this.edtCustomList.Location = new Point(90, 72);
            this.edtCustomList.Size = new Size(195, 20);
            this.btnOK.Location = new Point(79, 110);
            this.btnOK.Size = new Size(100, 25);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(185, 110);
            this.btnCancel.Size = new Size(100, 25);
            this.btnCancel.Text = "Cancel";
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.StatusLabel });
            this.statusStrip.SizingGrip = false;
            this.StatusLabel.AutoSize = false;
            this.StatusLabel.Size = new Size(285, 17);
            this.StatusLabel.Spring = true;
            this.StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(300, 170);
            this.Controls.AddRange(new Control[] {
            this.rbSingle, this.updSingle, this.rbRange, this.updRangeFrom, this.lblRangeTo, this.updRangeTo, this.rbCustom, this.edtCustomList, this.btnOK, this.btnCancel, this.statusStrip});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgCollectionIdOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Collection ID options";
            this.Load += new EventHandler(this.dlgCollectionIdOptions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
