// Stand-in for the maker's Aster.Windows.Forms library (not available here): the exception viewer
// and the bordered panel that Iris.BatchJobs uses.
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Aster.Windows.Forms
{
    /// <summary>
    /// Shows an unhandled exception to the user.
    /// </summary>
    public class ThreadExceptionViewer
    {
        public void DisplayThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.ToString(), e.Exception.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// A panel that draws a 3D border on the chosen sides, inset by BorderPadding.
    /// </summary>
    public class Panel : System.Windows.Forms.Panel
    {
        private Border3DStyle borderStyle = Border3DStyle.Etched;

        public Rectangle BorderPadding { get; set; }

        public new Border3DStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public Border3DSide BorderSide { get; set; } = Border3DSide.All;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = ClientRectangle;
            var border = new Rectangle(r.Left + BorderPadding.Left, r.Top + BorderPadding.Top,
                r.Width - BorderPadding.Left - BorderPadding.Width, r.Height - BorderPadding.Top - BorderPadding.Height);
            ControlPaint.DrawBorder3D(e.Graphics, border, borderStyle, BorderSide);
        }
    }
}
