using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

#pragma warning disable 1591

namespace Iris.BatchJobs
{
	[SuppressMessage("ReSharper", "LocalizableElement")]
	public partial class AboutForm : Form
	{
		public AboutForm()
			: base()
		{
			// Has to run first, because the lines below read images from the controls that it
			// creates.
			InitializeComponent();

			//main system logo backup:
			imgSysLogo = pnlSysLogo.BackgroundImage;
			imgCompLogo = picCompLogo.Image;
			imgCompLogo2 = picCompLogo2.Image;

			string buildDate = string.Empty;
			// Any exception is swallowed, and the finally block fills the labels either way.
			try
			{
				//get the build date:
				buildDate = File.GetLastWriteTime(new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath).ToShortDateString();
			}
			catch
			{
			}
			finally
			{
				//details:
				this.lblSysName.Text = Iris.BatchJobs.Properties.Resources.SystemName;
				this.lblSysDescr.Text = Iris.BatchJobs.Properties.Resources.SystemDescr;
				this.lblVersion.Text = Application.ProductVersion + " - " + buildDate;

				//copyright notice:
				var att = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
				this.lblCopyright.Text = att.Copyright;
			}

			// Setting both to empty hides the lblServ and lblLic captions until a caller supplies
			// real values.
			this.ServerName = string.Empty;
			this.LicenseInfo = string.Empty;
		}

		//form role:
		public int Role
		{
			set
			{
				// Any value other than 0 or 1 leaves the form unchanged.
				switch (value)
				{
					case 0: //splash
						this.cmdClose.Visible = false;
						FormBorderStyle = FormBorderStyle.None;
						this.BackColor = SystemColors.AppWorkspace;
						break;
					case 1: //about
						this.cmdClose.Visible = true;
						FormBorderStyle = FormBorderStyle.FixedDialog;
						break;
				}
			}
		}

		//server:
		public string ServerName
		{
			get { return this.lblServer.Text; }
			set
			{
				// Each backslash gains a trailing space, so "HOST\INST" is shown as "HOST\ INST",
				// and the getter returns this altered text.
				this.lblServer.Text = value.Replace("\\", "\\ ");
				this.lblServ.Visible = (value.Length > 0);
			}
		}

		//license name:
		public string LicenseInfo
		{
			get { return this.lblLicense.Text; }
			set
			{
				this.lblLicense.Text = value;
				this.lblLic.Visible = (value.Length > 0);
			}
		}

		#region Methods & Functions

		//background (gradient):
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// A zero-sized rectangle would make the LinearGradientBrush constructor throw, so
			// painting is skipped, for example while the form is minimised.
			if (this.Width == 0 || this.Height == 0)
			{
				return;
			}

			var g = pevent.Graphics;
			var r = new Rectangle(0, 0, this.Width, this.Height);
			var lgb = new LinearGradientBrush(r, this.mColor1, this.mColor2, this.mColorAngle);
			g.FillRectangle(lgb, r);
			lgb.Dispose();
		}
		#endregion

		#region Event Handlers

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmAbout_KeyPress(object sender, KeyPressEventArgs e)
		{
			// KeyPreview is set, so Escape closes the form even when a child control has focus.
			if (e.KeyChar == (char)Keys.Escape)
			{
				e.Handled = true;
				Close();
			}
		}

		//logo fix:
		private void pnlSysLogo_EnabledChanged(object sender, EventArgs e)
		{
			if (this.pnlSysLogo.Enabled)
			{
				this.pnlSysLogo.BackgroundImage = imgSysLogo;
			}
		}

		private void picCompLogo_EnabledChanged(object sender, EventArgs e)
		{
			if (this.picCompLogo.Enabled)
			{
				this.picCompLogo.Image = imgCompLogo;
			}
		}

		private void picCompLogo2_EnabledChanged(object sender, EventArgs e)
		{
			if (this.picCompLogo2.Enabled)
			{
				this.picCompLogo2.Image = imgCompLogo2;
			}
		}

		private readonly Image imgCompLogo;
		private readonly Image imgCompLogo2;
		private readonly Image imgSysLogo;

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components may still be null, because InitializeComponent never assigns it.
				components?.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
#pragma warning restore 1591
