namespace Iris.BatchJobs
{
  partial class fmMain
  {
    private System.ComponentModel.IContainer components = null;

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
      this.tsMain = new System.Windows.Forms.ToolStrip();
      this.tsbNew = new System.Windows.Forms.ToolStripButton();
      this.tsbEdit = new System.Windows.Forms.ToolStripButton();
      this.tsbDelete = new System.Windows.Forms.ToolStripButton();
      this.tssSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.tsbEmailSettings = new System.Windows.Forms.ToolStripButton();
      this.tsbAbout = new System.Windows.Forms.ToolStripButton();
      this.lvJobs = new System.Windows.Forms.ListView();
      this.colName = new System.Windows.Forms.ColumnHeader();
      this.colJobType = new System.Windows.Forms.ColumnHeader();
      this.colLastResult = new System.Windows.Forms.ColumnHeader();
      this.colLastExecuted = new System.Windows.Forms.ColumnHeader();
      this.colLastSuccessful = new System.Windows.Forms.ColumnHeader();
      this.tsMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // tsMain
      // 
      this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbEdit,
            this.tsbDelete,
            this.tssSeparator,
            this.tsbEmailSettings,
            this.tsbAbout});
      this.tsMain.Location = new System.Drawing.Point(0, 0);
      this.tsMain.Name = "tsMain";
      this.tsMain.Size = new System.Drawing.Size(760, 25);
      this.tsMain.TabIndex = 0;
      // 
      // tsbNew
      // 
      this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbNew.Name = "tsbNew";
      this.tsbNew.Text = "New job";
      this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
      // 
      // tsbEdit
      // 
      this.tsbEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbEdit.Name = "tsbEdit";
      this.tsbEdit.Text = "Edit job";
      this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
      // 
      // tsbDelete
      // 
      this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbDelete.Name = "tsbDelete";
      this.tsbDelete.Text = "Delete job";
      this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
      // 
      // tssSeparator
      // 
      this.tssSeparator.Name = "tssSeparator";
      // 
      // tsbEmailSettings
      // 
      this.tsbEmailSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbEmailSettings.Name = "tsbEmailSettings";
      this.tsbEmailSettings.Text = "Email settings";
      this.tsbEmailSettings.Click += new System.EventHandler(this.tsbEmailSettings_Click);
      // 
      // tsbAbout
      // 
      this.tsbAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbAbout.Name = "tsbAbout";
      this.tsbAbout.Text = "About";
      this.tsbAbout.Click += new System.EventHandler(this.tsbAbout_Click);
      // 
      // lvJobs
      // 
      this.lvJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colJobType,
            this.colLastResult,
            this.colLastExecuted,
            this.colLastSuccessful});
      this.lvJobs.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvJobs.FullRowSelect = true;
      this.lvJobs.HideSelection = false;
      this.lvJobs.Location = new System.Drawing.Point(0, 25);
      this.lvJobs.MultiSelect = false;
      this.lvJobs.Name = "lvJobs";
      this.lvJobs.Size = new System.Drawing.Size(760, 335);
      this.lvJobs.TabIndex = 1;
      this.lvJobs.UseCompatibleStateImageBehavior = false;
      this.lvJobs.View = System.Windows.Forms.View.Details;
      this.lvJobs.DoubleClick += new System.EventHandler(this.tsbEdit_Click);
      // 
      // colName
      // 
      this.colName.Text = "Name";
      this.colName.Width = 180;
      // 
      // colJobType
      // 
      this.colJobType.Text = "Job type";
      this.colJobType.Width = 100;
      // 
      // colLastResult
      // 
      this.colLastResult.Text = "Last result";
      this.colLastResult.Width = 120;
      // 
      // colLastExecuted
      // 
      this.colLastExecuted.Text = "Last executed";
      this.colLastExecuted.Width = 170;
      // 
      // colLastSuccessful
      // 
      this.colLastSuccessful.Text = "Last successful";
      this.colLastSuccessful.Width = 170;
      // 
      // fmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(760, 360);
      this.Controls.Add(this.lvJobs);
      this.Controls.Add(this.tsMain);
      this.Name = "fmMain";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Solrivo Batch Jobs";
      this.tsMain.ResumeLayout(false);
      this.tsMain.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ToolStrip tsMain;
    private System.Windows.Forms.ToolStripButton tsbNew;
    private System.Windows.Forms.ToolStripButton tsbEdit;
    private System.Windows.Forms.ToolStripButton tsbDelete;
    private System.Windows.Forms.ToolStripSeparator tssSeparator;
    private System.Windows.Forms.ToolStripButton tsbEmailSettings;
    private System.Windows.Forms.ToolStripButton tsbAbout;
    private System.Windows.Forms.ListView lvJobs;
    private System.Windows.Forms.ColumnHeader colName;
    private System.Windows.Forms.ColumnHeader colJobType;
    private System.Windows.Forms.ColumnHeader colLastResult;
    private System.Windows.Forms.ColumnHeader colLastExecuted;
    private System.Windows.Forms.ColumnHeader colLastSuccessful;
  }
}
