using System;
using System.Windows.Forms;

namespace Iris.BatchJobs
{
  /// <summary>
  /// Main window: lists the jobs of the settings and opens the job details, email settings and
  /// about dialogs.
  /// </summary>
  public partial class fmMain : Form
  {
    /// <summary>
    /// The open main window; the dialogs pass it to Help.ShowHelp.
    /// </summary>
    public static Control HelpParent { get; private set; }

    public fmMain()
    {
      InitializeComponent();
      HelpParent = this;
      FillJobList();
    }
    //-------------------------------------------------------------------------------
    // Fills the list from the jobs in the settings
    //-------------------------------------------------------------------------------
    internal void FillJobList()
    {
      lvJobs.BeginUpdate();
      lvJobs.Items.Clear();
      foreach (JobSettings job in BatchJobsSettings.JoblistOptions.JobList)
      {
        lvJobs.Items.Add(new ListViewItem(new[] { job.JobName, job.Jobtype.ToString(), job.LastResult,
          job.LastExecutedDateTimeText, job.LastSuccessfulDateTimeText }));
      }
      lvJobs.EndUpdate();
    }
    //-------------------------------------------------------------------------------
    // Removes the job from the settings and saves them
    //-------------------------------------------------------------------------------
    internal void DeleteJob(string jobName)
    {
      var jobList = BatchJobsSettings.JoblistOptions.JobList;
      jobList.Remove(jobList[jobName]);
      BatchJobsSettings.Save();
      FillJobList();
    }

    /// <summary>
    /// Name of the selected job, null when none is selected.
    /// </summary>
    private string SelectedJobName
    {
      get { return lvJobs.SelectedItems.Count > 0 ? lvJobs.SelectedItems[0].Text : null; }
    }
    //===============================================================================
    // EVENTS
    //===============================================================================
    private void tsbNew_Click(object sender, EventArgs e)
    {
      if (dlgJobDetails.Instance.AddScript() == DialogResult.OK)
      {
        BatchJobsSettings.Save();
      }
      FillJobList();
    }

    private void tsbEdit_Click(object sender, EventArgs e)
    {
      var jobName = SelectedJobName;
      if (jobName == null)
      {
        return;
      }
      if (dlgJobDetails.Instance.EditScript(jobName) == DialogResult.OK)
      {
        BatchJobsSettings.Save();
      }
      FillJobList();
    }

    private void tsbDelete_Click(object sender, EventArgs e)
    {
      var jobName = SelectedJobName;
      if (jobName == null ||
          MessageBox.Show(this, string.Format("Delete the batch job '{0}'?", jobName), "Delete Batch Job", MessageBoxButtons.OKCancel) != DialogResult.OK)
      {
        return;
      }
      DeleteJob(jobName);
    }

    private void tsbEmailSettings_Click(object sender, EventArgs e)
    {
      dlgEmailSettings.Instance.ShowDialog(this);
    }

    private void tsbAbout_Click(object sender, EventArgs e)
    {
      using (var about = new AboutForm { Role = 1 })
      {
        about.ShowDialog(this);
      }
    }
  }
}
