/*
 * Edits the batch jobs in BatchJobsSettings.JoblistOptions.JobList through one reused dialog, with
 * every control bound through bsMain to the current JobSettings. CheckBinding runs once, on the
 * first of EditScript, AddScript or Load, and wraps the list and adds all bindings; later calls
 * return at once. EditScript and AddScript position bsMain and show the dialog modally, then undo
 * the edit or the added job when the result is not OK. Buttons that fill a box from code call
 * bsMain.EndEdit so the job takes the value; Save, Run Now and Add to Scheduler persist the
 * settings through BatchJobsSettings.Save. The toolbar steps through the list, and its buttons
 * enable from the position.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using UDL;

namespace Iris.BatchJobs
{
  public partial class dlgJobDetails : Form
  {

    //Local Variables
    static dlgJobDetails m_Instance = null;

    /// <summary>
    /// The combo's SelectedIndex is bound to AppManOperationItemIndex, so the order added here is
    /// the stored value: 0 is upload dataset, 1 is send to inbox. Reordering these items changes
    /// what saved jobs mean.
    /// </summary>
    public dlgJobDetails()
    {
      InitializeComponent();
      // 
      // cmbAppManOperation
      //
      cmbAppManOperation.Items.Clear();
      cmbAppManOperation.Items.Add(new AppManOperationItem()
      {
        Name = "Upload dataset",
        Type = AppManOperationEnum.UploadDataset
      }
      );
      cmbAppManOperation.Items.Add(new AppManOperationItem()
      {
        Name = "Send to inbox",
        Type = AppManOperationEnum.SyncInbox
      }
      );
    }


    //===============================================================================
    public static dlgJobDetails Instance
    {
      // The dialog is created on first access and the same object is returned afterwards, so the
      // bindings made by CheckBinding are kept between opens.
      get
      {
        if (m_Instance == null)
        {
          m_Instance = new dlgJobDetails();
        }
        return m_Instance;
      }
    }
    //-------------------------------------------------------------------------------
    // Checks binding
    //-------------------------------------------------------------------------------
    private void CheckBinding()
    {
      // A non-null DataSource marks the bindings as done. A second pass would bind the same
      // control properties again, which DataBindings.Add rejects. Jobs added to JobList later
      // reach the binding only after ResetBindings, which the callers do.
      if (bsMain.DataSource != null)
        return;
      //
      bsMain.DataSource = new BindingList<JobSettings>(BatchJobsSettings.JoblistOptions.JobList);
      BindingSource bindSource = this.bsMain;
      //
      edtName.DataBindings.Add("Text", bindSource, "JobName");
      // OnPropertyChanged writes each keystroke, and text set from code, into the job at once,
      // rather than when the control loses focus.
      edtWorkfolder.DataBindings.Add("Text", bindSource, "WorkFolder", false, DataSourceUpdateMode.OnPropertyChanged);
      //
      edtLastExecuted.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
      // The picker shows the current culture's short date followed by its long time, for example
      // "M/d/yyyy h:mm:ss tt" under en-US. CustomFormat is only used while Format is Custom.
      edtLastExecuted.Format = DateTimePickerFormat.Custom;
      edtLastSuccessful.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
      edtLastSuccessful.Format = DateTimePickerFormat.Custom;
      // Both pickers have a MinDate from the designer, so a job date below it cannot be shown as
      // the picker's Value.
      edtLastExecuted.DataBindings.Add("Value", bindSource, "LastExecuted");
      edtLastSuccessful.DataBindings.Add("Value", bindSource, "LastSuccessful");
      //
      edtUserName.DataBindings.Add("Text", bindSource, "UserName");
      // The password is bound as plain text into the job. The designer sets PasswordChar, so only
      // the display is masked.
      edtPassword.DataBindings.Add("Text", bindSource, "Password");
      txtCollectionIdList.DataBindings.Add("Text", bindSource, "CollectionIdList");
      //
      edtImportParameters.DataBindings.Add("Text", bindSource, "ImportParameters");
      edtUploadParameters.DataBindings.Add("Text", bindSource, "UploadParameters");
      cbAutoCommit.DataBindings.Add("Checked", bindSource, "AutoCommitData");
      cbEmailDataOnError.DataBindings.Add("Checked", bindSource, "EmailDataOnError");
      // Ranges come from the designer: both record counts run 0–100,000 in steps of 100, and the
      // retry count runs 0–19. OnPropertyChanged stores a value set with the arrows, which
      // does not focus (or later validate) the box under Mono.
      updSplitOnrecordCount.DataBindings.Add("Value", bindSource, "SplitOnRecordCount", false, DataSourceUpdateMode.OnPropertyChanged);
      updMaxRecordCount.DataBindings.Add("Value", bindSource, "MaxRecordCount", false, DataSourceUpdateMode.OnPropertyChanged);
      updRetryRowcount.DataBindings.Add("Value", bindSource, "RetryRowCount", false, DataSourceUpdateMode.OnPropertyChanged);
      //
      edtReportFilterCode.DataBindings.Add("Text", bindSource, "ReportFilterCode");
      edtReportOutputFile.DataBindings.Add("Text", bindSource, "ReportOutputFile");
      cbReportSendByEmail.DataBindings.Add("Checked", bindSource, "ReportSendByEmail");
      cbReportOutputZip.DataBindings.Add("Checked", bindSource, "ReportOutputZip");
      //
      cmbAppManOperation.DataBindings.Add("SelectedIndex", bindSource, "AppManOperationItemIndex");
      //
      tbcJobType.DataBindings.Add("SelectedIndex", bindSource, "JobTypeValue", false, DataSourceUpdateMode.OnPropertyChanged);
      edtWinExecute.DataBindings.Add("Text", bindSource, "WinExecute");
      cbWaitForExecute.DataBindings.Add("Checked", bindSource, "WaitForExecute");
      //
      tbcDataSource.DataBindings.Add("SelectedIndex", bindSource, "DataSourceValue", false, DataSourceUpdateMode.OnPropertyChanged);
      edtSourceFile.DataBindings.Add("Text", bindSource, "DatasourceFilename", false, DataSourceUpdateMode.OnPropertyChanged);
      cbDeleteDataSourceFile.DataBindings.Add("Checked", bindSource, "DeleteDatasourceFile");
      cbUseColumnMapping.DataBindings.Add("Checked", bindSource, "UseColumnMapping");
      edtUseColumnMapping.DataBindings.Add("Text", bindSource, "ColumnMappingFilename", false, DataSourceUpdateMode.OnPropertyChanged);
      edtProviderName.DataBindings.Add("Text", bindSource, "ProviderName", false, DataSourceUpdateMode.OnPropertyChanged);
      edtConnectionstring.DataBindings.Add("Text", bindSource, "ConnectionString", false, DataSourceUpdateMode.OnPropertyChanged);
      edtDatasourceQuery.DataBindings.Add("Text", bindSource, "DataSourceQuery", false, DataSourceUpdateMode.OnPropertyChanged);
      //
      edtEmailFrom.DataBindings.Add("Text", bindSource, "EmailFrom");
      edtEmailRecepients.DataBindings.Add("Text", bindSource, "EmailRecipients");
      edtEmailTopic.DataBindings.Add("Text", bindSource, "EmailTopic", false, DataSourceUpdateMode.OnPropertyChanged);
      edtEmailMessage.DataBindings.Add("Text", bindSource, "EmailMessage", false, DataSourceUpdateMode.OnPropertyChanged);
      cbNotifySuccess.DataBindings.Add("Checked", bindSource, "NotifySuccess");
      cbNotifyWarnings.DataBindings.Add("Checked", bindSource, "NotifyWarning");
      cbNotifyErrors.DataBindings.Add("Checked", bindSource, "NotifyError");
    }
    //-------------------------------------------------------------------------------
    // Enables Controls
    //-------------------------------------------------------------------------------
    private void EnableControls()
    {
      // The selected job-type tab is read as a JobType. For WebUpload the data source tabs are
      // disabled and set to None; the tabs are bound OnPropertyChanged, so None is written into
      // the job as well.
      var jobType = (JobType)tbcJobType.SelectedIndex;
      //
      tbcDataSource.Enabled = !jobType.Equals(JobType.WebUpload);
      if (!tbcDataSource.Enabled)
      {
        tbcDataSource.SelectedIndex = (int)DataSourceType.None;
      }
    }
    //===============================================================================
    public DialogResult EditScript(string _jobName)
    {
      // The bindings must exist before the job can be made current by name.
      CheckBinding();
      // JobList may have shrunk behind the binding (a job deleted in the main window), so the
      // position is brought back into the list before it is moved.
      bsMain.ResetBindings(false);
      bsMain.MakeCurrent(_jobName);
      //
      DialogResult result = this.ShowDialog();
      // Every result except OK, including closing the window, leads to CancelEdit on the current
      // item.
      if (result != DialogResult.OK)
      {
        bsMain.CancelEdit();
      }
      return result;
    }
    //-------------------------------------------------------------------------------
    public DialogResult AddScript()
    {
      // The default name comes from the clock, for example a job added at 14:05:09 is named
      // NEW_140509. Two adds in the same second get the same name.
      var newJob = new JobSettings();
      newJob.JobName = string.Format("NEW_{0}", DateTime.Now.ToString("HHmmss"));
      newJob.WorkFolder = "C:\\Logs";
      //
      BatchJobsSettings.JoblistOptions.JobList.Add(newJob);
      // The job is added to JobList before the binding is reset, so MoveLast lands on it.
      CheckBinding();
      bsMain.ResetBindings(false);
      bsMain.MoveLast();
      //
      DialogResult result = this.ShowDialog();
      if (result != DialogResult.OK)
      {
        // The job is removed through bsMain on any result but OK, so a cancelled add leaves no
        // entry in the list.
        bsMain.Remove(newJob);
      }
      return result;
    }
    //-------------------------------------------------------------------------------
    // Duplcate Job
    //-------------------------------------------------------------------------------
    void Duplicate()
    {
      // The settings are saved before the copy is made, so the copy is based on the job as it
      // stands. The clone is appended and made current with MoveLast.
      BatchJobsSettings.Save();
      //
      var currentJob = bsMain.CurrentJob();
      var newJob = currentJob.Clone();
      BatchJobsSettings.JoblistOptions.JobList.Add(newJob);
      bsMain.MoveLast();
    }
    //===============================================================================
    // EVENTS
    //===============================================================================
    private void edtProviderName_TextChanged(object sender, EventArgs e)
    {

    }
    //-------------------------------------------------------------------------------
    private void btnEditConnectionString_Click(object sender, EventArgs e)
    {
      using (ConnectionStringDialog d = new ConnectionStringDialog())
      {
        if (d.ShowDialog() == DialogResult.OK)
        {
          // Both boxes are bound OnPropertyChanged, so text set from code reaches the job.
          // edtProviderName is read-only, so this is its only route in.
          edtConnectionstring.Text = d.ConnectionString;
          edtProviderName.Text = d.Provider;
        }
      }
      // EndEdit runs whether or not the dialog returned OK.
      bsMain.EndEdit();
    }
    //-------------------------------------------------------------------------------
    private void edtDataQueryTest_Click(object sender, EventArgs e)
    {
      using (dlgQueryTester d = new dlgQueryTester())
      {
        // The tester starts from the current query, provider and connection string. Only on OK is
        // the query box replaced, and that box is bound OnPropertyChanged.
        if (d.ShowDialogEx(edtDatasourceQuery.Text, edtProviderName.Text, edtConnectionstring.Text) == DialogResult.OK)
        {
          edtDatasourceQuery.Text = d.DataSourceQuery;
        }
      }
      bsMain.EndEdit();
    }
    //-------------------------------------------------------------------------------
    private void tbcDataSource_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The designer gives the selected tab image 0 (RadioOn) and the rest image 1 (RadioOff). The
      // helper moves these images to follow the selection.
      tbcDataSource.RefreshSelectedTabImageIndex();
    }
    //-------------------------------------------------------------------------------
    private void tbcJobType_SelectedIndexChanged(object sender, EventArgs e)
    {
      tbcJobType.RefreshSelectedTabImageIndex();
      // Changing the job type may force the data source to None.
      EnableControls();
    }
    //-------------------------------------------------------------------------------
    private void edtWinExecute_TextChanged(object sender, EventArgs e)
    {

    }
    //-------------------------------------------------------------------------------
    private void btnSave_Click(object sender, EventArgs e)
    {
      // Any earlier status text is cleared before the save.
      StatusLabel.ClearMessage();
      BatchJobsSettings.Save();
    }
    //-------------------------------------------------------------------------------
    private void edtLastExecuted_ValueChanged(object sender, EventArgs e)
    {

    }
    //-------------------------------------------------------------------------------
    private void dlgScriptDetails_Load(object sender, EventArgs e)
    {
      CheckBinding();
      // Load runs on each show. Mono destroys the handles of a closed dialog and there sets a bound
      // tab without hiding the page shown before and without SelectedIndexChanged, so both are
      // done here.
      foreach (var tabs in new[] { tbcJobType, tbcDataSource })
      {
        foreach (Control page in tabs.TabPages)
        {
          page.Visible = page == tabs.SelectedTab;
        }
      }
      // The handlers are called directly so the radio images and EnableControls follow the values
      // that were just bound.
      tbcJobType_SelectedIndexChanged(tbcJobType, EventArgs.Empty);
      tbcDataSource_SelectedIndexChanged(tbcDataSource, EventArgs.Empty);
    }
    //-------------------------------------------------------------------------------
    private void btnTestMessage_Click(object sender, EventArgs e)
    {
      using (dlgEmailTest dlg = new dlgEmailTest())
      {
        // The mock stands in for a finished job, so the placeholders in the topic and message can
        // be filled in for the preview.
        var mock = new JobWorkerMessageMockup(edtName.Text);
        //
        string toFrom = edtEmailFrom.Text;
        string toEmail = edtEmailRecepients.Text;
        //     
        var toSubject = "[TEST MESSAGE] " + edtEmailTopic.Text.Inject(mock);
        var toMessage = edtEmailMessage.Text.Inject(mock);
        //
        dlg.Init(toFrom, toEmail, toSubject, toMessage);
        // The user can edit the values in the test dialog. The message is sent only on OK, using
        // the edited From, To, Subject and Message.
        if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        {
          return;
        }
        // Send message 
        try
        {
          // The To text is passed as one array element. A send failure is shown in the status bar
          // and is not thrown further.
          var mailSender = BatchJobsSettings.EmailOptions.SendMail();
          mailSender.SendMessage(dlg.From, new string[] { dlg.To }, dlg.Subject, dlg.Message, string.Empty);
          StatusLabel.ShowMessage("Email was successfully. Please check your mailbox!", MessageType.Info);
        }
        catch (Exception exc)
        {
          StatusLabel.ShowMessage(exc.Message, MessageType.Error);
        }
      }
    }

    private void btnFolder_Click(object sender, EventArgs e)
    {
      if (dlgBrowseFolder.ShowDialog() == DialogResult.OK)
      {
        // EndEdit is only reached when a folder was picked.
        edtWorkfolder.Text = dlgBrowseFolder.SelectedPath;
        bsMain.EndEdit();
      }
    }

    private void mnuHelp_Click(object sender, EventArgs e)
    {
      string helpFileName = "Iris4BatchJobs.chm";
      // The help file is opened by name, with fmMain.HelpParent as its parent.
      Help.ShowHelp(fmMain.HelpParent, helpFileName);
    }

    private void btnDuplicate_Click(object sender, EventArgs e)
    {
      this.Duplicate();
    }

    private void tsbBack_Click(object sender, EventArgs e)
    {
      bsMain.MovePrevious();
    }

    private void tsbForward_Click(object sender, EventArgs e)
    {
      bsMain.MoveNext();
    }

    private void bsMain_ListChanged(object sender, ListChangedEventArgs e)
    {
      // Back is enabled past the first job and Forward before the last. With 3 jobs at position 2,
      // Forward is off; with an empty list (position -1, count 0), both are off.
      tsbBack.Enabled = bsMain.Position > 0;
      tsbForward.Enabled = bsMain.Position < (bsMain.Count - 1);
    }

    private void bsMain_PositionChanged(object sender, EventArgs e)
    {
      tsbBack.Enabled = bsMain.Position > 0;
      tsbForward.Enabled = bsMain.Position < (bsMain.Count - 1);
    }

    private void btnTemplate_Click(object sender, EventArgs e)
    {
      // The template only fills a field that is empty. A filled field is kept and gets a warning
      // instead. Topic and message are checked separately, so one can be filled while the other is
      // left as it was.
      if (string.IsNullOrEmpty(edtEmailTopic.Text))
      {
        edtEmailTopic.Text = "Solrivo Batch Job '{JobName}' was completed at {JobFinishedTime} (result = '{JobResult}').";
      }
      else
      {
        StatusLabel.ShowMessage("Please clear topic before applying template", MessageType.Warning);
      }
      //
      if (string.IsNullOrEmpty(edtEmailMessage.Text))
      {
        StringBuilder builder = new StringBuilder();
        builder.AppendLine("Solrivo Batch Job Completed");
        builder.AppendLine("Job ID : {JobId}");
        builder.AppendLine("Started at : {JobStartedTime}");
        builder.AppendLine("Completed at : {JobFinishedTime}");
        builder.AppendLine("Result : {JobResult}");
        builder.AppendLine("Records Processed : {JobCount}");
        //
        edtEmailMessage.Text = builder.ToString();
      }
      else
      {
        StatusLabel.ShowMessage("Please clear message before applying template", MessageType.Warning);
      }
      bsMain.EndEdit();
    }

    private void btnExecute_Click(object sender, EventArgs e)
    {
      // The menu opens just below the button, with its top-left corner at the button's height.
      mnuExecute.Show(btnExecute, new System.Drawing.Point(0, btnExecute.Height));
    }

    private void AddToScheduler()
    {
      // The pending edit is ended and the settings are saved before the current job is passed to
      // the scheduler.
      bsMain.EndEdit();
      BatchJobsSettings.Save();
      dlgScheduleTask.AddToScheduler(bsMain.CurrentJob());
    }

    private void RunNow()
    {
      // Nothing runs unless the user confirms with OK.
      if (MessageBox.Show(this, "Would you like to run the batch job now?", "Run Batch Job", MessageBoxButtons.OKCancel) != DialogResult.OK)
      {
        return;
      }
      bsMain.EndEdit();
      BatchJobsSettings.Save();
      //
      using (dlgJobProgress dlg = new dlgJobProgress())
      {
        dlg.TerminateOnClose = false;
        // Only the current job runs, named in a one-element array. TerminateOnClose is false.
        dlg.ExecuteBatchJobs(new string[] { bsMain.CurrentJob().JobName });
      }
      //
      bsMain.ResetBindings(false);
    }

    private void edtName_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Only letters, digits, underscore and control keys such as Backspace get through. The
      // designer's CharacterCasing.Upper then upper-cases the letters.
      if (!Char.IsLetterOrDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '_')
      {
        e.Handled = true;
      }
    }

    private void btnSourceFilename_Click(object sender, EventArgs e)
    {
      if (dlgBrowseFile.ShowDialog() == DialogResult.OK)
      {
        edtSourceFile.Text = dlgBrowseFile.FileName;
        bsMain.EndEdit();
      }
    }

    private void cbUseColumnMapping_CheckedChanged(object sender, EventArgs e)
    {
      // This also fires when the binding sets the checkbox, so the mapping box and button follow
      // each job as it is shown.
      edtUseColumnMapping.Enabled = cbUseColumnMapping.Checked;
      btnUseColumnMapping.Enabled = cbUseColumnMapping.Checked;
    }

    private void btnUseColumnMapping_Click(object sender, EventArgs e)
    {
      if (dlgBrowseMappingFile.ShowDialog() == DialogResult.OK)
      {
        edtUseColumnMapping.Text = dlgBrowseMappingFile.FileName;
        bsMain.EndEdit();
      }
    }

    private void bsMain_CurrentChanged(object sender, EventArgs e)
    {

    }

    private void bsMain_CurrentItemChanged(object sender, EventArgs e)
    {
      StatusLabel.ClearMessage();
    }

    private void tsmAddToScheduler_Click(object sender, EventArgs e)
    {
      this.AddToScheduler();
    }

    private void tsmRunNow_Click(object sender, EventArgs e)
    {
      this.RunNow();
    }

    private void mnuContextMain_Opening(object sender, CancelEventArgs e)
    {

    }

    private void mnuOpenScheduler_Click(object sender, EventArgs e)
    {
      try
      {
        // The Windows Task Scheduler is opened through control.exe. If it fails to start, the
        // error text goes to the status bar.
        System.Diagnostics.Process.Start("control.exe", "schedtasks");
      }
      catch (Exception exc)
      {
        StatusLabel.ShowMessage(string.Format("Task scheduler could not be opened:{0}", exc.Message), MessageType.Error);
      }
    }

    private void btnCollectionIdOptions_Click(object sender, EventArgs e)
    {
      // Checks
      if (bsMain.Current == null)
      {
        return;
      }
      var job = (JobSettings)bsMain.Current;
      // A job with no stored selection starts from a new CollectionSelection; otherwise the stored
      // text is deserialized.
      var selection = string.IsNullOrEmpty(job.CollectionSelectionObject) ?
                      new CollectionSelection() :
                      Serializer.Deserialize<CollectionSelection>(job.CollectionSelectionObject);
      //
      using var dlg = new dlgCollectionIdOptions()
      {
        Selection = selection
      };
      if (dlg.ShowDialog(this) != DialogResult.OK)
      {
        return;
      }
      // On OK the dialog's selection object is serialized back into the job, and its ToString is
      // stored as the list shown in the read-only box.
      job.CollectionSelectionObject = Serializer.Serialize<CollectionSelection>(selection);
      job.CollectionIdList = selection.ToString();
      // The box is set directly so it shows the new list at once.
      txtCollectionIdList.Text = selection.ToString();
      bsMain.EndEdit();
    }

    private void tsbHelp_Click(object sender, EventArgs e)
    {
      // A support page is opened through the shell, which uses the system's default handler for
      // it.
      System.Diagnostics.Process.Start("https://support.example/Help/Batchjobs/");
    }
  }
}
