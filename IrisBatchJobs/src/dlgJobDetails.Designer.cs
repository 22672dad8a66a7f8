namespace Iris.BatchJobs
{
  partial class dlgJobDetails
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgJobDetails));
      this.edtEmailMessage = new System.Windows.Forms.TextBox();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.edtProviderName = new System.Windows.Forms.TextBox();
      this.btnEditConnectionString = new System.Windows.Forms.Button();
      this.edtDatasourceQuery = new System.Windows.Forms.TextBox();
      this.lblName = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.dlgBrowseFolder = new System.Windows.Forms.FolderBrowserDialog();
      this.edtConnectionstring = new System.Windows.Forms.TextBox();
      this.cbDeleteDataSourceFile = new System.Windows.Forms.CheckBox();
      this.edtSourceFile = new System.Windows.Forms.TextBox();
      this.tbcDataSource = new System.Windows.Forms.TabControl();
      this.tpNone = new System.Windows.Forms.TabPage();
      this.tpFile = new System.Windows.Forms.TabPage();
      this.label13 = new System.Windows.Forms.Label();
      this.btnUseColumnMapping = new System.Windows.Forms.Button();
      this.edtUseColumnMapping = new System.Windows.Forms.TextBox();
      this.cbUseColumnMapping = new System.Windows.Forms.CheckBox();
      this.btnSourceFilename = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.tpDatabase = new System.Windows.Forms.TabPage();
      this.lblMaxRecordCount = new System.Windows.Forms.Label();
      this.lblSplitOnrecordCount = new System.Windows.Forms.Label();
      this.updMaxRecordCount = new System.Windows.Forms.NumericUpDown();
      this.edtDataQueryTest = new System.Windows.Forms.Button();
      this.updSplitOnrecordCount = new System.Windows.Forms.NumericUpDown();
      this.label4 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.lblConnectionString = new System.Windows.Forms.Label();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.btnFolder = new System.Windows.Forms.Button();
      this.lblEmailMessage = new System.Windows.Forms.Label();
      this.edtEmailTopic = new System.Windows.Forms.TextBox();
      this.lblEmailTopic = new System.Windows.Forms.Label();
      this.edtEmailRecepients = new System.Windows.Forms.TextBox();
      this.lblEmailrecepients = new System.Windows.Forms.Label();
      this.tbcJobType = new System.Windows.Forms.TabControl();
      this.tpDataImport = new System.Windows.Forms.TabPage();
      this.label12 = new System.Windows.Forms.Label();
      this.updRetryRowcount = new System.Windows.Forms.NumericUpDown();
      this.cbEmailDataOnError = new System.Windows.Forms.CheckBox();
      this.edtImportParameters = new System.Windows.Forms.TextBox();
      this.lblParameters = new System.Windows.Forms.Label();
      this.cbAutoCommit = new System.Windows.Forms.CheckBox();
      this.tpUpload = new System.Windows.Forms.TabPage();
      this.edtUploadParameters = new System.Windows.Forms.TextBox();
      this.lblUploadParams = new System.Windows.Forms.Label();
      this.tpReport = new System.Windows.Forms.TabPage();
      this.cbReportSendByEmail = new System.Windows.Forms.CheckBox();
      this.edtReportOutputFile = new System.Windows.Forms.TextBox();
      this.label11 = new System.Windows.Forms.Label();
      this.edtReportFilterCode = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.cbReportOutputZip = new System.Windows.Forms.CheckBox();
      this.tpAppMan = new System.Windows.Forms.TabPage();
      this.cmbAppManOperation = new System.Windows.Forms.ComboBox();
      this.label14 = new System.Windows.Forms.Label();
      this.tpCustom = new System.Windows.Forms.TabPage();
      this.cbWaitForExecute = new System.Windows.Forms.CheckBox();
      this.label5 = new System.Windows.Forms.Label();
      this.edtWinExecute = new System.Windows.Forms.TextBox();
      this.edtPassword = new System.Windows.Forms.TextBox();
      this.edtUserName = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.lblUsername = new System.Windows.Forms.Label();
      this.pnlFooter = new System.Windows.Forms.Panel();
      this.txtCollectionIdList = new System.Windows.Forms.TextBox();
      this.btnSave = new System.Windows.Forms.Button();
      this.lblLastExecuted = new System.Windows.Forms.Label();
      this.btnTestMessage = new System.Windows.Forms.Button();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.bsMain = new System.Windows.Forms.BindingSource(this.components);
      this.edtWorkfolder = new System.Windows.Forms.TextBox();
      this.edtName = new System.Windows.Forms.TextBox();
      this.lblJobType = new System.Windows.Forms.Label();
      this.tlpHeader = new System.Windows.Forms.TableLayoutPanel();
      this.edtLastExecuted = new System.Windows.Forms.DateTimePicker();
      this.lblCollectionId = new System.Windows.Forms.Label();
      this.btnDuplicate = new System.Windows.Forms.Button();
      this.label6 = new System.Windows.Forms.Label();
      this.edtLastSuccessful = new System.Windows.Forms.DateTimePicker();
      this.btnExecute = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnCollectionIdOptions = new System.Windows.Forms.Button();
      this.tlpJobtype = new System.Windows.Forms.TableLayoutPanel();
      this.tlpDatasource = new System.Windows.Forms.TableLayoutPanel();
      this.label8 = new System.Windows.Forms.Label();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.label9 = new System.Windows.Forms.Label();
      this.lblEmail = new System.Windows.Forms.Label();
      this.edtEmailFrom = new System.Windows.Forms.TextBox();
      this.btnTemplate = new System.Windows.Forms.Button();
      this.cbNotifySuccess = new System.Windows.Forms.CheckBox();
      this.cbNotifyWarnings = new System.Windows.Forms.CheckBox();
      this.cbNotifyErrors = new System.Windows.Forms.CheckBox();
      this.mnuContextMain = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tsbBack = new System.Windows.Forms.ToolStripButton();
      this.tsbForward = new System.Windows.Forms.ToolStripButton();
      this.tsbHelp = new System.Windows.Forms.ToolStripButton();
      this.dlgBrowseFile = new System.Windows.Forms.OpenFileDialog();
      this.epMain = new System.Windows.Forms.ErrorProvider(this.components);
      this.mnuExecute = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.tsmRunNow = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmAddToScheduler = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOpenScheduler = new System.Windows.Forms.ToolStripMenuItem();
      this.dlgBrowseMappingFile = new System.Windows.Forms.OpenFileDialog();
      this.tbcDataSource.SuspendLayout();
      this.tpFile.SuspendLayout();
      this.tpDatabase.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.updMaxRecordCount)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.updSplitOnrecordCount)).BeginInit();
      this.tbcJobType.SuspendLayout();
      this.tpDataImport.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.updRetryRowcount)).BeginInit();
      this.tpUpload.SuspendLayout();
      this.tpReport.SuspendLayout();
      this.tpAppMan.SuspendLayout();
      this.tpCustom.SuspendLayout();
      this.pnlFooter.SuspendLayout();
      this.statusStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bsMain)).BeginInit();
      this.tlpHeader.SuspendLayout();
      this.panel1.SuspendLayout();
      this.tlpJobtype.SuspendLayout();
      this.tlpDatasource.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.mnuContextMain.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.epMain)).BeginInit();
      this.mnuExecute.SuspendLayout();
      this.SuspendLayout();
      // 
      // edtEmailMessage
      // 
      this.edtEmailMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.tableLayoutPanel1.SetColumnSpan(this.edtEmailMessage, 3);
      this.edtEmailMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.edtEmailMessage.Location = new System.Drawing.Point(8, 148);
      this.edtEmailMessage.Margin = new System.Windows.Forms.Padding(8, 3, 14, 3);
      this.edtEmailMessage.Multiline = true;
      this.edtEmailMessage.Name = "edtEmailMessage";
      this.edtEmailMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.edtEmailMessage.Size = new System.Drawing.Size(575, 49);
      this.edtEmailMessage.TabIndex = 61;
      this.edtEmailMessage.Text = "Solrivo Task Script Completed\r\nJob ID : {0}\r\nStarted at : {3} \r\nCompleted at : {4} \r\nResult : {5}\r\nRecords Processed : {6}";
      // 
      // btnOk
      // 
      this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(580, 10);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(100, 25);
      this.btnOk.TabIndex = 43;
      this.btnOk.Text = "Ok";
      this.btnOk.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(686, 10);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(100, 25);
      this.btnCancel.TabIndex = 42;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // edtProviderName
      // 
      this.edtProviderName.Location = new System.Drawing.Point(12, 22);
      this.edtProviderName.Name = "edtProviderName";
      this.edtProviderName.ReadOnly = true;
      this.edtProviderName.Size = new System.Drawing.Size(170, 20);
      this.edtProviderName.TabIndex = 50;
      this.edtProviderName.TextChanged += new System.EventHandler(this.edtProviderName_TextChanged);
      // 
      // btnEditConnectionString
      // 
      this.btnEditConnectionString.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnEditConnectionString.Location = new System.Drawing.Point(674, 19);
      this.btnEditConnectionString.Name = "btnEditConnectionString";
      this.btnEditConnectionString.Size = new System.Drawing.Size(100, 25);
      this.btnEditConnectionString.TabIndex = 53;
      this.btnEditConnectionString.Text = "Edit/Test";
      this.btnEditConnectionString.UseVisualStyleBackColor = true;
      this.btnEditConnectionString.Click += new System.EventHandler(this.btnEditConnectionString_Click);
      // 
      // edtDatasourceQuery
      // 
      this.edtDatasourceQuery.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.edtDatasourceQuery.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.edtDatasourceQuery.Location = new System.Drawing.Point(12, 61);
      this.edtDatasourceQuery.Multiline = true;
      this.edtDatasourceQuery.Name = "edtDatasourceQuery";
      this.edtDatasourceQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.edtDatasourceQuery.Size = new System.Drawing.Size(627, 55);
      this.edtDatasourceQuery.TabIndex = 52;
      this.edtDatasourceQuery.Text = "<please write your SQL Query here>";
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(11, 8);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(38, 13);
      this.lblName.TabIndex = 45;
      this.lblName.Text = "Name:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(11, 52);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(79, 13);
      this.label2.TabIndex = 51;
      this.label2.Text = "Working folder:";
      // 
      // dlgBrowseFolder
      // 
      this.dlgBrowseFolder.RootFolder = System.Environment.SpecialFolder.MyComputer;
      // 
      // edtConnectionstring
      // 
      this.edtConnectionstring.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.edtConnectionstring.Location = new System.Drawing.Point(199, 22);
      this.edtConnectionstring.Name = "edtConnectionstring";
      this.edtConnectionstring.Size = new System.Drawing.Size(440, 20);
      this.edtConnectionstring.TabIndex = 51;
      // 
      // cbDeleteDataSourceFile
      // 
      this.cbDeleteDataSourceFile.AutoSize = true;
      this.cbDeleteDataSourceFile.Location = new System.Drawing.Point(13, 54);
      this.cbDeleteDataSourceFile.Name = "cbDeleteDataSourceFile";
      this.cbDeleteDataSourceFile.Size = new System.Drawing.Size(215, 17);
      this.cbDeleteDataSourceFile.TabIndex = 55;
      this.cbDeleteDataSourceFile.Text = "Delete file(s) after successful processing";
      this.cbDeleteDataSourceFile.UseVisualStyleBackColor = true;
      // 
      // edtSourceFile
      // 
      this.edtSourceFile.Location = new System.Drawing.Point(12, 23);
      this.edtSourceFile.Name = "edtSourceFile";
      this.edtSourceFile.Size = new System.Drawing.Size(560, 20);
      this.edtSourceFile.TabIndex = 54;
      // 
      // tbcDataSource
      // 
      this.tbcDataSource.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
      this.tbcDataSource.Controls.Add(this.tpNone);
      this.tbcDataSource.Controls.Add(this.tpFile);
      this.tbcDataSource.Controls.Add(this.tpDatabase);
      this.tbcDataSource.ImageList = this.imageList;
      this.tbcDataSource.Location = new System.Drawing.Point(3, 29);
      this.tbcDataSource.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
      this.tbcDataSource.Name = "tbcDataSource";
      this.tbcDataSource.SelectedIndex = 0;
      this.tbcDataSource.Size = new System.Drawing.Size(792, 192);
      this.tbcDataSource.TabIndex = 58;
      this.tbcDataSource.SelectedIndexChanged += new System.EventHandler(this.tbcDataSource_SelectedIndexChanged);
      // 
      // tpNone
      // 
      this.tpNone.ImageIndex = 0;
      this.tpNone.Location = new System.Drawing.Point(4, 26);
      this.tpNone.Name = "tpNone";
      this.tpNone.Padding = new System.Windows.Forms.Padding(3);
      this.tpNone.Size = new System.Drawing.Size(784, 162);
      this.tpNone.TabIndex = 0;
      this.tpNone.Text = "None";
      this.tpNone.UseVisualStyleBackColor = true;
      // 
      // tpFile
      // 
      this.tpFile.Controls.Add(this.label13);
      this.tpFile.Controls.Add(this.btnUseColumnMapping);
      this.tpFile.Controls.Add(this.edtUseColumnMapping);
      this.tpFile.Controls.Add(this.cbUseColumnMapping);
      this.tpFile.Controls.Add(this.btnSourceFilename);
      this.tpFile.Controls.Add(this.cbDeleteDataSourceFile);
      this.tpFile.Controls.Add(this.label3);
      this.tpFile.Controls.Add(this.edtSourceFile);
      this.tpFile.ImageIndex = 1;
      this.tpFile.Location = new System.Drawing.Point(4, 26);
      this.tpFile.Name = "tpFile";
      this.tpFile.Padding = new System.Windows.Forms.Padding(3);
      this.tpFile.Size = new System.Drawing.Size(784, 162);
      this.tpFile.TabIndex = 1;
      this.tpFile.Text = "File(s)";
      this.tpFile.UseVisualStyleBackColor = true;
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(9, 102);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(135, 13);
      this.label13.TabIndex = 63;
      this.label13.Text = "Mapping filename (csv file):";
      // 
      // btnUseColumnMapping
      // 
      this.btnUseColumnMapping.Enabled = false;
      this.btnUseColumnMapping.Location = new System.Drawing.Point(588, 118);
      this.btnUseColumnMapping.Name = "btnUseColumnMapping";
      this.btnUseColumnMapping.Size = new System.Drawing.Size(27, 20);
      this.btnUseColumnMapping.TabIndex = 62;
      this.btnUseColumnMapping.Text = "...";
      this.btnUseColumnMapping.UseVisualStyleBackColor = true;
      this.btnUseColumnMapping.Click += new System.EventHandler(this.btnUseColumnMapping_Click);
      // 
      // edtUseColumnMapping
      // 
      this.edtUseColumnMapping.Enabled = false;
      this.edtUseColumnMapping.Location = new System.Drawing.Point(12, 118);
      this.edtUseColumnMapping.Name = "edtUseColumnMapping";
      this.edtUseColumnMapping.Size = new System.Drawing.Size(560, 20);
      this.edtUseColumnMapping.TabIndex = 61;
      // 
      // cbUseColumnMapping
      // 
      this.cbUseColumnMapping.AutoSize = true;
      this.cbUseColumnMapping.Location = new System.Drawing.Point(13, 83);
      this.cbUseColumnMapping.Name = "cbUseColumnMapping";
      this.cbUseColumnMapping.Size = new System.Drawing.Size(125, 17);
      this.cbUseColumnMapping.TabIndex = 60;
      this.cbUseColumnMapping.Text = "Use column mapping";
      this.cbUseColumnMapping.UseVisualStyleBackColor = true;
      this.cbUseColumnMapping.CheckedChanged += new System.EventHandler(this.cbUseColumnMapping_CheckedChanged);
      // 
      // btnSourceFilename
      // 
      this.btnSourceFilename.Location = new System.Drawing.Point(588, 23);
      this.btnSourceFilename.Name = "btnSourceFilename";
      this.btnSourceFilename.Size = new System.Drawing.Size(27, 20);
      this.btnSourceFilename.TabIndex = 55;
      this.btnSourceFilename.Text = "...";
      this.btnSourceFilename.UseVisualStyleBackColor = true;
      this.btnSourceFilename.Click += new System.EventHandler(this.btnSourceFilename_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(10, 7);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(270, 13);
      this.label3.TabIndex = 59;
      this.label3.Text = "Filename (use * wildcard search to include multiple files):";
      // 
      // tpDatabase
      // 
      this.tpDatabase.Controls.Add(this.lblMaxRecordCount);
      this.tpDatabase.Controls.Add(this.lblSplitOnrecordCount);
      this.tpDatabase.Controls.Add(this.updMaxRecordCount);
      this.tpDatabase.Controls.Add(this.edtDataQueryTest);
      this.tpDatabase.Controls.Add(this.updSplitOnrecordCount);
      this.tpDatabase.Controls.Add(this.label4);
      this.tpDatabase.Controls.Add(this.label1);
      this.tpDatabase.Controls.Add(this.lblConnectionString);
      this.tpDatabase.Controls.Add(this.edtDatasourceQuery);
      this.tpDatabase.Controls.Add(this.btnEditConnectionString);
      this.tpDatabase.Controls.Add(this.edtConnectionstring);
      this.tpDatabase.Controls.Add(this.edtProviderName);
      this.tpDatabase.ImageIndex = 1;
      this.tpDatabase.Location = new System.Drawing.Point(4, 26);
      this.tpDatabase.Name = "tpDatabase";
      this.tpDatabase.Padding = new System.Windows.Forms.Padding(3);
      this.tpDatabase.Size = new System.Drawing.Size(784, 162);
      this.tpDatabase.TabIndex = 2;
      this.tpDatabase.Text = "Database";
      this.tpDatabase.UseVisualStyleBackColor = true;
      // 
      // lblMaxRecordCount
      // 
      this.lblMaxRecordCount.AutoSize = true;
      this.lblMaxRecordCount.Location = new System.Drawing.Point(200, 121);
      this.lblMaxRecordCount.Name = "lblMaxRecordCount";
      this.lblMaxRecordCount.Size = new System.Drawing.Size(178, 13);
      this.lblMaxRecordCount.TabIndex = 68;
      this.lblMaxRecordCount.Text = "Cancel when record count exceeds:";
      // 
      // lblSplitOnrecordCount
      // 
      this.lblSplitOnrecordCount.AutoSize = true;
      this.lblSplitOnrecordCount.Location = new System.Drawing.Point(10, 120);
      this.lblSplitOnrecordCount.Name = "lblSplitOnrecordCount";
      this.lblSplitOnrecordCount.Size = new System.Drawing.Size(189, 13);
      this.lblSplitOnrecordCount.TabIndex = 69;
      this.lblSplitOnrecordCount.Text = "Split data when record count exceeds:";
      // 
      // updMaxRecordCount
      // 
      this.updMaxRecordCount.Increment = new decimal(new int[] { 100, 0, 0, 0 });
      this.updMaxRecordCount.Location = new System.Drawing.Point(203, 136);
      this.updMaxRecordCount.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
      this.updMaxRecordCount.Name = "updMaxRecordCount";
      this.updMaxRecordCount.Size = new System.Drawing.Size(189, 20);
      this.updMaxRecordCount.TabIndex = 54;
      this.updMaxRecordCount.ThousandsSeparator = true;
      // 
      // edtDataQueryTest
      // 
      this.edtDataQueryTest.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.edtDataQueryTest.Location = new System.Drawing.Point(674, 59);
      this.edtDataQueryTest.Name = "edtDataQueryTest";
      this.edtDataQueryTest.Size = new System.Drawing.Size(100, 25);
      this.edtDataQueryTest.TabIndex = 54;
      this.edtDataQueryTest.Text = "Test";
      this.edtDataQueryTest.UseVisualStyleBackColor = true;
      this.edtDataQueryTest.Click += new System.EventHandler(this.edtDataQueryTest_Click);
      // 
      // updSplitOnrecordCount
      // 
      this.updSplitOnrecordCount.Increment = new decimal(new int[] { 100, 0, 0, 0 });
      this.updSplitOnrecordCount.Location = new System.Drawing.Point(13, 136);
      this.updSplitOnrecordCount.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
      this.updSplitOnrecordCount.Name = "updSplitOnrecordCount";
      this.updSplitOnrecordCount.Size = new System.Drawing.Size(169, 20);
      this.updSplitOnrecordCount.TabIndex = 53;
      this.updSplitOnrecordCount.ThousandsSeparator = true;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(10, 45);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(62, 13);
      this.label4.TabIndex = 57;
      this.label4.Text = "Data query:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(10, 6);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(49, 13);
      this.label1.TabIndex = 56;
      this.label1.Text = "Provider:";
      // 
      // lblConnectionString
      // 
      this.lblConnectionString.AutoSize = true;
      this.lblConnectionString.Location = new System.Drawing.Point(200, 6);
      this.lblConnectionString.Name = "lblConnectionString";
      this.lblConnectionString.Size = new System.Drawing.Size(89, 13);
      this.lblConnectionString.TabIndex = 55;
      this.lblConnectionString.Text = "Connectionstring:";
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0, "RadioOn.png");
      this.imageList.Images.SetKeyName(1, "RadioOff.png");
      // 
      // btnFolder
      // 
      this.btnFolder.Location = new System.Drawing.Point(405, 68);
      this.btnFolder.Name = "btnFolder";
      this.btnFolder.Size = new System.Drawing.Size(27, 20);
      this.btnFolder.TabIndex = 5;
      this.btnFolder.Text = "...";
      this.btnFolder.UseVisualStyleBackColor = true;
      this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
      // 
      // lblEmailMessage
      // 
      this.lblEmailMessage.AutoSize = true;
      this.lblEmailMessage.Location = new System.Drawing.Point(8, 132);
      this.lblEmailMessage.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
      this.lblEmailMessage.Name = "lblEmailMessage";
      this.lblEmailMessage.Size = new System.Drawing.Size(53, 13);
      this.lblEmailMessage.TabIndex = 62;
      this.lblEmailMessage.Text = "Message:";
      // 
      // edtEmailTopic
      // 
      this.edtEmailTopic.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.tableLayoutPanel1.SetColumnSpan(this.edtEmailTopic, 3);
      this.edtEmailTopic.Location = new System.Drawing.Point(8, 104);
      this.edtEmailTopic.Margin = new System.Windows.Forms.Padding(8, 3, 14, 3);
      this.edtEmailTopic.Name = "edtEmailTopic";
      this.edtEmailTopic.Size = new System.Drawing.Size(575, 20);
      this.edtEmailTopic.TabIndex = 60;
      this.edtEmailTopic.Text = "Solrivo Batch Job \"{jobname}\" was completed at {jobenddatetime} (result = \"{jobresult}\").";
      // 
      // lblEmailTopic
      // 
      this.lblEmailTopic.AutoSize = true;
      this.lblEmailTopic.Location = new System.Drawing.Point(8, 78);
      this.lblEmailTopic.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
      this.lblEmailTopic.Name = "lblEmailTopic";
      this.lblEmailTopic.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.lblEmailTopic.Size = new System.Drawing.Size(37, 23);
      this.lblEmailTopic.TabIndex = 59;
      this.lblEmailTopic.Text = "Topic:";
      // 
      // edtEmailRecepients
      // 
      this.edtEmailRecepients.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.tableLayoutPanel1.SetColumnSpan(this.edtEmailRecepients, 2);
      this.edtEmailRecepients.Location = new System.Drawing.Point(202, 55);
      this.edtEmailRecepients.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.edtEmailRecepients.Name = "edtEmailRecepients";
      this.edtEmailRecepients.Size = new System.Drawing.Size(381, 20);
      this.edtEmailRecepients.TabIndex = 58;
      // 
      // lblEmailrecepients
      // 
      this.lblEmailrecepients.AutoSize = true;
      this.lblEmailrecepients.Location = new System.Drawing.Point(207, 29);
      this.lblEmailrecepients.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
      this.lblEmailrecepients.Name = "lblEmailrecepients";
      this.lblEmailrecepients.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.lblEmailrecepients.Size = new System.Drawing.Size(130, 23);
      this.lblEmailrecepients.TabIndex = 57;
      this.lblEmailrecepients.Text = "To (separated by comma):";
      // 
      // tbcJobType
      // 
      this.tbcJobType.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
      this.tbcJobType.Controls.Add(this.tpDataImport);
      this.tbcJobType.Controls.Add(this.tpUpload);
      this.tbcJobType.Controls.Add(this.tpReport);
      this.tbcJobType.Controls.Add(this.tpAppMan);
      this.tbcJobType.Controls.Add(this.tpCustom);
      this.tbcJobType.ImageList = this.imageList;
      this.tbcJobType.Location = new System.Drawing.Point(3, 29);
      this.tbcJobType.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
      this.tbcJobType.Name = "tbcJobType";
      this.tbcJobType.SelectedIndex = 0;
      this.tbcJobType.Size = new System.Drawing.Size(792, 94);
      this.tbcJobType.TabIndex = 59;
      this.tbcJobType.SelectedIndexChanged += new System.EventHandler(this.tbcJobType_SelectedIndexChanged);
      // 
      // tpDataImport
      // 
      this.tpDataImport.Controls.Add(this.label12);
      this.tpDataImport.Controls.Add(this.updRetryRowcount);
      this.tpDataImport.Controls.Add(this.cbEmailDataOnError);
      this.tpDataImport.Controls.Add(this.edtImportParameters);
      this.tpDataImport.Controls.Add(this.lblParameters);
      this.tpDataImport.Controls.Add(this.cbAutoCommit);
      this.tpDataImport.ImageIndex = 0;
      this.tpDataImport.Location = new System.Drawing.Point(4, 26);
      this.tpDataImport.Name = "tpDataImport";
      this.tpDataImport.Padding = new System.Windows.Forms.Padding(3);
      this.tpDataImport.Size = new System.Drawing.Size(784, 64);
      this.tpDataImport.TabIndex = 0;
      this.tpDataImport.Text = "Import Data";
      this.tpDataImport.UseVisualStyleBackColor = true;
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(500, 9);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(157, 13);
      this.label12.TabIndex = 71;
      this.label12.Text = "Retry on fail when row count <=";
      // 
      // updRetryRowcount
      // 
      this.updRetryRowcount.Location = new System.Drawing.Point(503, 27);
      this.updRetryRowcount.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.updRetryRowcount.Maximum = new decimal(new int[] { 19, 0, 0, 0 });
      this.updRetryRowcount.Name = "updRetryRowcount";
      this.updRetryRowcount.Size = new System.Drawing.Size(138, 20);
      this.updRetryRowcount.TabIndex = 70;
      // 
      // cbEmailDataOnError
      // 
      this.cbEmailDataOnError.AutoSize = true;
      this.cbEmailDataOnError.Location = new System.Drawing.Point(326, 28);
      this.cbEmailDataOnError.Name = "cbEmailDataOnError";
      this.cbEmailDataOnError.Size = new System.Drawing.Size(172, 17);
      this.cbEmailDataOnError.TabIndex = 68;
      this.cbEmailDataOnError.Text = "Attach datafile to email on error";
      this.cbEmailDataOnError.UseVisualStyleBackColor = true;
      // 
      // edtImportParameters
      // 
      this.edtImportParameters.Location = new System.Drawing.Point(7, 26);
      this.edtImportParameters.Name = "edtImportParameters";
      this.edtImportParameters.Size = new System.Drawing.Size(150, 20);
      this.edtImportParameters.TabIndex = 66;
      // 
      // lblParameters
      // 
      this.lblParameters.AutoSize = true;
      this.lblParameters.Location = new System.Drawing.Point(8, 9);
      this.lblParameters.Name = "lblParameters";
      this.lblParameters.Size = new System.Drawing.Size(104, 13);
      this.lblParameters.TabIndex = 63;
      this.lblParameters.Text = "Optional parameters:";
      // 
      // cbAutoCommit
      // 
      this.cbAutoCommit.AutoSize = true;
      this.cbAutoCommit.Location = new System.Drawing.Point(170, 28);
      this.cbAutoCommit.Name = "cbAutoCommit";
      this.cbAutoCommit.Size = new System.Drawing.Size(148, 17);
      this.cbAutoCommit.TabIndex = 67;
      this.cbAutoCommit.Text = "Autocommit data to IrisBG";
      this.cbAutoCommit.UseVisualStyleBackColor = true;
      // 
      // tpUpload
      // 
      this.tpUpload.Controls.Add(this.edtUploadParameters);
      this.tpUpload.Controls.Add(this.lblUploadParams);
      this.tpUpload.ImageIndex = 1;
      this.tpUpload.Location = new System.Drawing.Point(4, 26);
      this.tpUpload.Name = "tpUpload";
      this.tpUpload.Padding = new System.Windows.Forms.Padding(3);
      this.tpUpload.Size = new System.Drawing.Size(784, 64);
      this.tpUpload.TabIndex = 2;
      this.tpUpload.Text = "Upload to Web Explorer";
      this.tpUpload.UseVisualStyleBackColor = true;
      // 
      // edtUploadParameters
      // 
      this.edtUploadParameters.Location = new System.Drawing.Point(7, 26);
      this.edtUploadParameters.Name = "edtUploadParameters";
      this.edtUploadParameters.Size = new System.Drawing.Size(150, 20);
      this.edtUploadParameters.TabIndex = 68;
      // 
      // lblUploadParams
      // 
      this.lblUploadParams.AutoSize = true;
      this.lblUploadParams.Location = new System.Drawing.Point(8, 9);
      this.lblUploadParams.Name = "lblUploadParams";
      this.lblUploadParams.Size = new System.Drawing.Size(104, 13);
      this.lblUploadParams.TabIndex = 67;
      this.lblUploadParams.Text = "Optional parameters:";
      // 
      // tpReport
      // 
      this.tpReport.Controls.Add(this.cbReportSendByEmail);
      this.tpReport.Controls.Add(this.edtReportOutputFile);
      this.tpReport.Controls.Add(this.label11);
      this.tpReport.Controls.Add(this.edtReportFilterCode);
      this.tpReport.Controls.Add(this.label10);
      this.tpReport.Controls.Add(this.cbReportOutputZip);
      this.tpReport.ImageIndex = 1;
      this.tpReport.Location = new System.Drawing.Point(4, 26);
      this.tpReport.Name = "tpReport";
      this.tpReport.Padding = new System.Windows.Forms.Padding(3);
      this.tpReport.Size = new System.Drawing.Size(784, 64);
      this.tpReport.TabIndex = 3;
      this.tpReport.Text = "Export Data";
      this.tpReport.UseVisualStyleBackColor = true;
      // 
      // cbReportSendByEmail
      // 
      this.cbReportSendByEmail.AutoSize = true;
      this.cbReportSendByEmail.Location = new System.Drawing.Point(603, 15);
      this.cbReportSendByEmail.Name = "cbReportSendByEmail";
      this.cbReportSendByEmail.Size = new System.Drawing.Size(112, 17);
      this.cbReportSendByEmail.TabIndex = 72;
      this.cbReportSendByEmail.Text = "Attach file to email";
      this.cbReportSendByEmail.UseVisualStyleBackColor = true;
      // 
      // edtReportOutputFile
      // 
      this.edtReportOutputFile.Location = new System.Drawing.Point(199, 26);
      this.edtReportOutputFile.Name = "edtReportOutputFile";
      this.edtReportOutputFile.Size = new System.Drawing.Size(373, 20);
      this.edtReportOutputFile.TabIndex = 70;
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(200, 9);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(200, 13);
      this.label11.TabIndex = 71;
      this.label11.Text = "Output filename (full path with extension):";
      // 
      // edtReportFilterCode
      // 
      this.edtReportFilterCode.Location = new System.Drawing.Point(7, 26);
      this.edtReportFilterCode.Name = "edtReportFilterCode";
      this.edtReportFilterCode.Size = new System.Drawing.Size(171, 20);
      this.edtReportFilterCode.TabIndex = 69;
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(8, 9);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(95, 13);
      this.label10.TabIndex = 68;
      this.label10.Text = "Report Filter Code:";
      // 
      // cbReportOutputZip
      // 
      this.cbReportOutputZip.AutoSize = true;
      this.cbReportOutputZip.Location = new System.Drawing.Point(603, 37);
      this.cbReportOutputZip.Name = "cbReportOutputZip";
      this.cbReportOutputZip.Size = new System.Drawing.Size(123, 17);
      this.cbReportOutputZip.TabIndex = 71;
      this.cbReportOutputZip.Text = "Export data in zip file";
      this.cbReportOutputZip.UseVisualStyleBackColor = true;
      // 
      // tpAppMan
      // 
      this.tpAppMan.Controls.Add(this.cmbAppManOperation);
      this.tpAppMan.Controls.Add(this.label14);
      this.tpAppMan.ImageIndex = 1;
      this.tpAppMan.Location = new System.Drawing.Point(4, 26);
      this.tpAppMan.Name = "tpAppMan";
      this.tpAppMan.Size = new System.Drawing.Size(784, 64);
      this.tpAppMan.TabIndex = 4;
      this.tpAppMan.Text = "App Manager";
      this.tpAppMan.UseVisualStyleBackColor = true;
      // 
      // cmbAppManOperation
      // 
      this.cmbAppManOperation.DisplayMember = "Name";
      this.cmbAppManOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbAppManOperation.FormattingEnabled = true;
      this.cmbAppManOperation.Location = new System.Drawing.Point(7, 27);
      this.cmbAppManOperation.Name = "cmbAppManOperation";
      this.cmbAppManOperation.Size = new System.Drawing.Size(121, 21);
      this.cmbAppManOperation.TabIndex = 71;
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(8, 10);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(56, 13);
      this.label14.TabIndex = 69;
      this.label14.Text = "Operation:";
      // 
      // tpCustom
      // 
      this.tpCustom.Controls.Add(this.cbWaitForExecute);
      this.tpCustom.Controls.Add(this.label5);
      this.tpCustom.Controls.Add(this.edtWinExecute);
      this.tpCustom.ImageIndex = 1;
      this.tpCustom.Location = new System.Drawing.Point(4, 26);
      this.tpCustom.Name = "tpCustom";
      this.tpCustom.Padding = new System.Windows.Forms.Padding(3);
      this.tpCustom.Size = new System.Drawing.Size(784, 64);
      this.tpCustom.TabIndex = 1;
      this.tpCustom.Text = "Custom";
      this.tpCustom.UseVisualStyleBackColor = true;
      // 
      // cbWaitForExecute
      // 
      this.cbWaitForExecute.AutoSize = true;
      this.cbWaitForExecute.Location = new System.Drawing.Point(494, 27);
      this.cbWaitForExecute.Name = "cbWaitForExecute";
      this.cbWaitForExecute.Size = new System.Drawing.Size(117, 17);
      this.cbWaitForExecute.TabIndex = 60;
      this.cbWaitForExecute.Text = "Wait for completion";
      this.cbWaitForExecute.UseVisualStyleBackColor = true;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(8, 9);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(49, 13);
      this.label5.TabIndex = 59;
      this.label5.Text = "Execute:";
      // 
      // edtWinExecute
      // 
      this.edtWinExecute.Location = new System.Drawing.Point(7, 26);
      this.edtWinExecute.Name = "edtWinExecute";
      this.edtWinExecute.Size = new System.Drawing.Size(467, 20);
      this.edtWinExecute.TabIndex = 54;
      this.edtWinExecute.TextChanged += new System.EventHandler(this.edtWinExecute_TextChanged);
      // 
      // edtPassword
      // 
      this.edtPassword.Location = new System.Drawing.Point(206, 107);
      this.edtPassword.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.edtPassword.Name = "edtPassword";
      this.edtPassword.PasswordChar = '*';
      this.edtPassword.Size = new System.Drawing.Size(178, 20);
      this.edtPassword.TabIndex = 7;
      // 
      // edtUserName
      // 
      this.edtUserName.Location = new System.Drawing.Point(11, 107);
      this.edtUserName.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.edtUserName.Name = "edtUserName";
      this.edtUserName.Size = new System.Drawing.Size(178, 20);
      this.edtUserName.TabIndex = 6;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(206, 91);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(87, 13);
      this.label7.TabIndex = 61;
      this.label7.Text = "IrisBG Password:";
      // 
      // lblUsername
      // 
      this.lblUsername.AutoSize = true;
      this.lblUsername.Location = new System.Drawing.Point(11, 91);
      this.lblUsername.Name = "lblUsername";
      this.lblUsername.Size = new System.Drawing.Size(102, 13);
      this.lblUsername.TabIndex = 60;
      this.lblUsername.Text = "IrisBG Logon Name:";
      // 
      // pnlFooter
      // 
      this.pnlFooter.Controls.Add(this.btnOk);
      this.pnlFooter.Controls.Add(this.btnCancel);
      this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlFooter.Location = new System.Drawing.Point(0, 710);
      this.pnlFooter.Name = "pnlFooter";
      this.pnlFooter.Size = new System.Drawing.Size(798, 44);
      this.pnlFooter.TabIndex = 65;
      // 
      // txtCollectionIdList
      // 
      this.txtCollectionIdList.Location = new System.Drawing.Point(3, 0);
      this.txtCollectionIdList.Name = "txtCollectionIdList";
      this.txtCollectionIdList.ReadOnly = true;
      this.txtCollectionIdList.Size = new System.Drawing.Size(96, 20);
      this.txtCollectionIdList.TabIndex = 44;
      // 
      // btnSave
      // 
      this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnSave.Location = new System.Drawing.Point(680, 24);
      this.btnSave.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(100, 25);
      this.btnSave.TabIndex = 9;
      this.btnSave.Text = "Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // lblLastExecuted
      // 
      this.lblLastExecuted.AutoSize = true;
      this.lblLastExecuted.Location = new System.Drawing.Point(405, 8);
      this.lblLastExecuted.Name = "lblLastExecuted";
      this.lblLastExecuted.Size = new System.Drawing.Size(78, 13);
      this.lblLastExecuted.TabIndex = 61;
      this.lblLastExecuted.Text = "Last Executed:";
      // 
      // btnTestMessage
      // 
      this.btnTestMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnTestMessage.Cursor = System.Windows.Forms.Cursors.Default;
      this.btnTestMessage.Location = new System.Drawing.Point(684, 148);
      this.btnTestMessage.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.btnTestMessage.Name = "btnTestMessage";
      this.btnTestMessage.Size = new System.Drawing.Size(100, 25);
      this.btnTestMessage.TabIndex = 63;
      this.btnTestMessage.Text = "Send Test";
      this.btnTestMessage.UseVisualStyleBackColor = true;
      this.btnTestMessage.Click += new System.EventHandler(this.btnTestMessage_Click);
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
      this.statusStrip.Location = new System.Drawing.Point(0, 754);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(798, 22);
      this.statusStrip.SizingGrip = false;
      this.statusStrip.TabIndex = 66;
      this.statusStrip.Text = "statusStrip";
      // 
      // StatusLabel
      // 
      this.StatusLabel.AutoSize = false;
      this.StatusLabel.AutoToolTip = true;
      this.StatusLabel.Name = "StatusLabel";
      this.StatusLabel.Size = new System.Drawing.Size(783, 17);
      this.StatusLabel.Spring = true;
      this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // bsMain
      // 
      this.bsMain.CurrentChanged += new System.EventHandler(this.bsMain_CurrentChanged);
      this.bsMain.CurrentItemChanged += new System.EventHandler(this.bsMain_CurrentItemChanged);
      this.bsMain.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.bsMain_ListChanged);
      this.bsMain.PositionChanged += new System.EventHandler(this.bsMain_PositionChanged);
      // 
      // edtWorkfolder
      // 
      this.edtWorkfolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.tlpHeader.SetColumnSpan(this.edtWorkfolder, 2);
      this.edtWorkfolder.Location = new System.Drawing.Point(11, 68);
      this.edtWorkfolder.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.edtWorkfolder.Name = "edtWorkfolder";
      this.edtWorkfolder.Size = new System.Drawing.Size(377, 20);
      this.edtWorkfolder.TabIndex = 4;
      // 
      // edtName
      // 
      this.edtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.edtName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.edtName.Location = new System.Drawing.Point(11, 24);
      this.edtName.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.edtName.Name = "edtName";
      this.edtName.Size = new System.Drawing.Size(178, 20);
      this.edtName.TabIndex = 1;
      this.edtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtName_KeyPress);
      // 
      // lblJobType
      // 
      this.lblJobType.BackColor = System.Drawing.SystemColors.ControlDark;
      this.lblJobType.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblJobType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblJobType.ForeColor = System.Drawing.Color.White;
      this.lblJobType.Location = new System.Drawing.Point(0, 0);
      this.lblJobType.Margin = new System.Windows.Forms.Padding(0);
      this.lblJobType.Name = "lblJobType";
      this.lblJobType.Size = new System.Drawing.Size(798, 23);
      this.lblJobType.TabIndex = 65;
      this.lblJobType.Text = "Job Type";
      this.lblJobType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tlpHeader
      // 
      this.tlpHeader.ColumnCount = 4;
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.44757F));
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.42455F));
      this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tlpHeader.Controls.Add(this.edtPassword, 1, 6);
      this.tlpHeader.Controls.Add(this.btnSave, 3, 1);
      this.tlpHeader.Controls.Add(this.edtUserName, 0, 6);
      this.tlpHeader.Controls.Add(this.lblName, 0, 0);
      this.tlpHeader.Controls.Add(this.lblLastExecuted, 2, 0);
      this.tlpHeader.Controls.Add(this.edtWorkfolder, 0, 4);
      this.tlpHeader.Controls.Add(this.label7, 1, 5);
      this.tlpHeader.Controls.Add(this.edtName, 0, 1);
      this.tlpHeader.Controls.Add(this.lblUsername, 0, 5);
      this.tlpHeader.Controls.Add(this.label2, 0, 3);
      this.tlpHeader.Controls.Add(this.edtLastExecuted, 2, 1);
      this.tlpHeader.Controls.Add(this.lblCollectionId, 2, 5);
      this.tlpHeader.Controls.Add(this.btnDuplicate, 3, 3);
      this.tlpHeader.Controls.Add(this.label6, 1, 0);
      this.tlpHeader.Controls.Add(this.edtLastSuccessful, 1, 1);
      this.tlpHeader.Controls.Add(this.btnExecute, 3, 5);
      this.tlpHeader.Controls.Add(this.panel1, 2, 6);
      this.tlpHeader.Controls.Add(this.btnFolder, 2, 4);
      this.tlpHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpHeader.Location = new System.Drawing.Point(0, 25);
      this.tlpHeader.Name = "tlpHeader";
      this.tlpHeader.Padding = new System.Windows.Forms.Padding(8);
      this.tlpHeader.RowCount = 7;
      this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpHeader.Size = new System.Drawing.Size(798, 141);
      this.tlpHeader.TabIndex = 67;
      // 
      // edtLastExecuted
      // 
      this.edtLastExecuted.Location = new System.Drawing.Point(405, 24);
      this.edtLastExecuted.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.edtLastExecuted.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      this.edtLastExecuted.Name = "edtLastExecuted";
      this.edtLastExecuted.Size = new System.Drawing.Size(174, 20);
      this.edtLastExecuted.TabIndex = 3;
      // 
      // lblCollectionId
      // 
      this.lblCollectionId.AutoSize = true;
      this.lblCollectionId.Location = new System.Drawing.Point(405, 91);
      this.lblCollectionId.Name = "lblCollectionId";
      this.lblCollectionId.Size = new System.Drawing.Size(67, 13);
      this.lblCollectionId.TabIndex = 62;
      this.lblCollectionId.Text = "Collection ID";
      // 
      // btnDuplicate
      // 
      this.btnDuplicate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnDuplicate.Location = new System.Drawing.Point(680, 60);
      this.btnDuplicate.Margin = new System.Windows.Forms.Padding(3, 8, 10, 3);
      this.btnDuplicate.Name = "btnDuplicate";
      this.tlpHeader.SetRowSpan(this.btnDuplicate, 2);
      this.btnDuplicate.Size = new System.Drawing.Size(100, 25);
      this.btnDuplicate.TabIndex = 10;
      this.btnDuplicate.Text = "New Copy";
      this.btnDuplicate.UseVisualStyleBackColor = true;
      this.btnDuplicate.Click += new System.EventHandler(this.btnDuplicate_Click);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(206, 8);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(85, 13);
      this.label6.TabIndex = 68;
      this.label6.Text = "Last Successful:";
      // 
      // edtLastSuccessful
      // 
      this.edtLastSuccessful.Location = new System.Drawing.Point(206, 24);
      this.edtLastSuccessful.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.edtLastSuccessful.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      this.edtLastSuccessful.Name = "edtLastSuccessful";
      this.edtLastSuccessful.Size = new System.Drawing.Size(178, 20);
      this.edtLastSuccessful.TabIndex = 2;
      // 
      // btnExecute
      // 
      this.btnExecute.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnExecute.Image = global::Iris.BatchJobs.Properties.Resources.dropdown;
      this.btnExecute.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnExecute.Location = new System.Drawing.Point(680, 94);
      this.btnExecute.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
      this.btnExecute.Name = "btnExecute";
      this.tlpHeader.SetRowSpan(this.btnExecute, 2);
      this.btnExecute.Size = new System.Drawing.Size(100, 25);
      this.btnExecute.TabIndex = 69;
      this.btnExecute.Text = "Run";
      this.btnExecute.UseVisualStyleBackColor = true;
      this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.txtCollectionIdList);
      this.panel1.Controls.Add(this.btnCollectionIdOptions);
      this.panel1.Location = new System.Drawing.Point(405, 107);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(184, 28);
      this.panel1.TabIndex = 70;
      // 
      // btnCollectionIdOptions
      // 
      this.btnCollectionIdOptions.Location = new System.Drawing.Point(105, -1);
      this.btnCollectionIdOptions.Name = "btnCollectionIdOptions";
      this.btnCollectionIdOptions.Size = new System.Drawing.Size(27, 20);
      this.btnCollectionIdOptions.TabIndex = 9;
      this.btnCollectionIdOptions.Text = "...";
      this.btnCollectionIdOptions.UseVisualStyleBackColor = true;
      this.btnCollectionIdOptions.Click += new System.EventHandler(this.btnCollectionIdOptions_Click);
      // 
      // tlpJobtype
      // 
      this.tlpJobtype.ColumnCount = 1;
      this.tlpJobtype.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpJobtype.Controls.Add(this.lblJobType, 0, 0);
      this.tlpJobtype.Controls.Add(this.tbcJobType, 0, 1);
      this.tlpJobtype.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpJobtype.Location = new System.Drawing.Point(0, 166);
      this.tlpJobtype.Name = "tlpJobtype";
      this.tlpJobtype.RowCount = 2;
      this.tlpJobtype.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpJobtype.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpJobtype.Size = new System.Drawing.Size(798, 117);
      this.tlpJobtype.TabIndex = 68;
      // 
      // tlpDatasource
      // 
      this.tlpDatasource.ColumnCount = 1;
      this.tlpDatasource.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpDatasource.Controls.Add(this.tbcDataSource, 0, 1);
      this.tlpDatasource.Controls.Add(this.label8, 0, 0);
      this.tlpDatasource.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpDatasource.Location = new System.Drawing.Point(0, 283);
      this.tlpDatasource.Name = "tlpDatasource";
      this.tlpDatasource.RowCount = 2;
      this.tlpDatasource.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpDatasource.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpDatasource.Size = new System.Drawing.Size(798, 227);
      this.tlpDatasource.TabIndex = 69;
      // 
      // label8
      // 
      this.label8.BackColor = System.Drawing.SystemColors.ControlDark;
      this.label8.Dock = System.Windows.Forms.DockStyle.Top;
      this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label8.ForeColor = System.Drawing.Color.White;
      this.label8.Location = new System.Drawing.Point(0, 0);
      this.label8.Margin = new System.Windows.Forms.Padding(0);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(798, 23);
      this.label8.TabIndex = 66;
      this.label8.Text = "Data Source / Data Processing";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 4;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tableLayoutPanel1.Controls.Add(this.label9, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.btnTestMessage, 3, 6);
      this.tableLayoutPanel1.Controls.Add(this.lblEmail, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.edtEmailMessage, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.lblEmailMessage, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.edtEmailRecepients, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.edtEmailTopic, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.lblEmailTopic, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblEmailrecepients, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.edtEmailFrom, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.btnTemplate, 3, 4);
      this.tableLayoutPanel1.Controls.Add(this.cbNotifySuccess, 3, 1);
      this.tableLayoutPanel1.Controls.Add(this.cbNotifyWarnings, 3, 2);
      this.tableLayoutPanel1.Controls.Add(this.cbNotifyErrors, 3, 3);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 510);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 7;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(798, 200);
      this.tableLayoutPanel1.TabIndex = 70;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(8, 29);
      this.label9.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
      this.label9.Name = "label9";
      this.label9.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.label9.Size = new System.Drawing.Size(33, 23);
      this.label9.TabIndex = 68;
      this.label9.Text = "From:";
      // 
      // lblEmail
      // 
      this.lblEmail.BackColor = System.Drawing.SystemColors.ControlDark;
      this.tableLayoutPanel1.SetColumnSpan(this.lblEmail, 4);
      this.lblEmail.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEmail.ForeColor = System.Drawing.Color.White;
      this.lblEmail.Location = new System.Drawing.Point(0, 0);
      this.lblEmail.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
      this.lblEmail.Name = "lblEmail";
      this.lblEmail.Size = new System.Drawing.Size(798, 23);
      this.lblEmail.TabIndex = 67;
      this.lblEmail.Text = "Email Notification";
      this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // edtEmailFrom
      // 
      this.edtEmailFrom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.edtEmailFrom.Location = new System.Drawing.Point(8, 55);
      this.edtEmailFrom.Margin = new System.Windows.Forms.Padding(8, 3, 14, 3);
      this.edtEmailFrom.Name = "edtEmailFrom";
      this.edtEmailFrom.Size = new System.Drawing.Size(177, 20);
      this.edtEmailFrom.TabIndex = 49;
      // 
      // btnTemplate
      // 
      this.btnTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnTemplate.Location = new System.Drawing.Point(684, 104);
      this.btnTemplate.Margin = new System.Windows.Forms.Padding(3, 3, 14, 3);
      this.btnTemplate.Name = "btnTemplate";
      this.btnTemplate.Size = new System.Drawing.Size(100, 25);
      this.btnTemplate.TabIndex = 69;
      this.btnTemplate.Text = "<- Template";
      this.btnTemplate.UseVisualStyleBackColor = true;
      this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
      // 
      // cbNotifySuccess
      // 
      this.cbNotifySuccess.AutoSize = true;
      this.cbNotifySuccess.Location = new System.Drawing.Point(600, 32);
      this.cbNotifySuccess.Name = "cbNotifySuccess";
      this.cbNotifySuccess.Size = new System.Drawing.Size(97, 17);
      this.cbNotifySuccess.TabIndex = 70;
      this.cbNotifySuccess.Text = "Notify Success";
      this.cbNotifySuccess.UseVisualStyleBackColor = true;
      // 
      // cbNotifyWarnings
      // 
      this.cbNotifyWarnings.AutoSize = true;
      this.cbNotifyWarnings.Location = new System.Drawing.Point(600, 55);
      this.cbNotifyWarnings.Name = "cbNotifyWarnings";
      this.cbNotifyWarnings.Size = new System.Drawing.Size(101, 17);
      this.cbNotifyWarnings.TabIndex = 71;
      this.cbNotifyWarnings.Text = "Notify Warnings";
      this.cbNotifyWarnings.UseVisualStyleBackColor = true;
      // 
      // cbNotifyErrors
      // 
      this.cbNotifyErrors.AutoSize = true;
      this.cbNotifyErrors.Location = new System.Drawing.Point(600, 81);
      this.cbNotifyErrors.Name = "cbNotifyErrors";
      this.cbNotifyErrors.Size = new System.Drawing.Size(83, 17);
      this.cbNotifyErrors.TabIndex = 72;
      this.cbNotifyErrors.Text = "Notify Errors";
      this.cbNotifyErrors.UseVisualStyleBackColor = true;
      // 
      // mnuContextMain
      // 
      this.mnuContextMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp});
      this.mnuContextMain.Name = "mnuContextMain";
      this.mnuContextMain.Size = new System.Drawing.Size(119, 26);
      this.mnuContextMain.Opening += new System.ComponentModel.CancelEventHandler(this.mnuContextMain_Opening);
      // 
      // mnuHelp
      // 
      this.mnuHelp.Name = "mnuHelp";
      this.mnuHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this.mnuHelp.Size = new System.Drawing.Size(118, 22);
      this.mnuHelp.Text = "Help";
      this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbBack,
            this.tsbForward,
            this.tsbHelp});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(798, 25);
      this.toolStrip1.TabIndex = 72;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // tsbBack
      // 
      this.tsbBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbBack.Image = ((System.Drawing.Image)(resources.GetObject("tsbBack.Image")));
      this.tsbBack.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbBack.Name = "tsbBack";
      this.tsbBack.Size = new System.Drawing.Size(23, 22);
      this.tsbBack.Text = "Previous";
      this.tsbBack.Click += new System.EventHandler(this.tsbBack_Click);
      // 
      // tsbForward
      // 
      this.tsbForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbForward.Image = ((System.Drawing.Image)(resources.GetObject("tsbForward.Image")));
      this.tsbForward.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbForward.Name = "tsbForward";
      this.tsbForward.Size = new System.Drawing.Size(23, 22);
      this.tsbForward.Text = "Next";
      this.tsbForward.Click += new System.EventHandler(this.tsbForward_Click);
      // 
      // tsbHelp
      // 
      this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbHelp.Image = global::Iris.BatchJobs.Properties.Resources.Help16;
      this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbHelp.Name = "tsbHelp";
      this.tsbHelp.Size = new System.Drawing.Size(23, 22);
      this.tsbHelp.Text = "Help";
      this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
      // 
      // dlgBrowseFile
      // 
      this.dlgBrowseFile.Filter = "Import files (*.csv, *.tsv, *.txt, *.xlsx)|*.csv;*.tsv;*.txt;*.xlsx|All Files (*.*)|*.*";
      // 
      // epMain
      // 
      this.epMain.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.epMain.ContainerControl = this;
      this.epMain.DataSource = this.bsMain;
      // 
      // mnuExecute
      // 
      this.mnuExecute.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmRunNow,
            this.tsmAddToScheduler,
            this.mnuOpenScheduler});
      this.mnuExecute.Name = "mnuExecute";
      this.mnuExecute.Size = new System.Drawing.Size(218, 70);
      // 
      // tsmRunNow
      // 
      this.tsmRunNow.Name = "tsmRunNow";
      this.tsmRunNow.Size = new System.Drawing.Size(217, 22);
      this.tsmRunNow.Text = "Run Now";
      this.tsmRunNow.Click += new System.EventHandler(this.tsmRunNow_Click);
      // 
      // tsmAddToScheduler
      // 
      this.tsmAddToScheduler.Name = "tsmAddToScheduler";
      this.tsmAddToScheduler.Size = new System.Drawing.Size(217, 22);
      this.tsmAddToScheduler.Text = "Add to Windows Scheduler";
      this.tsmAddToScheduler.Click += new System.EventHandler(this.tsmAddToScheduler_Click);
      // 
      // mnuOpenScheduler
      // 
      this.mnuOpenScheduler.Name = "mnuOpenScheduler";
      this.mnuOpenScheduler.Size = new System.Drawing.Size(217, 22);
      this.mnuOpenScheduler.Text = "Open Windows Scheduler";
      this.mnuOpenScheduler.Click += new System.EventHandler(this.mnuOpenScheduler_Click);
      // 
      // dlgBrowseMappingFile
      // 
      this.dlgBrowseMappingFile.Filter = "Import files (*.csv)|*.csv;|All Files (*.*)|*.*";
      // 
      // dlgJobDetails
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(798, 776);
      this.ContextMenuStrip = this.mnuContextMain;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.tlpDatasource);
      this.Controls.Add(this.pnlFooter);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.tlpJobtype);
      this.Controls.Add(this.tlpHeader);
      this.Controls.Add(this.toolStrip1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "dlgJobDetails";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Batch Job Details";
      this.Load += new System.EventHandler(this.dlgScriptDetails_Load);
      this.tbcDataSource.ResumeLayout(false);
      this.tpFile.ResumeLayout(false);
      this.tpFile.PerformLayout();
      this.tpDatabase.ResumeLayout(false);
      this.tpDatabase.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.updMaxRecordCount)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.updSplitOnrecordCount)).EndInit();
      this.tbcJobType.ResumeLayout(false);
      this.tpDataImport.ResumeLayout(false);
      this.tpDataImport.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.updRetryRowcount)).EndInit();
      this.tpUpload.ResumeLayout(false);
      this.tpUpload.PerformLayout();
      this.tpReport.ResumeLayout(false);
      this.tpReport.PerformLayout();
      this.tpAppMan.ResumeLayout(false);
      this.tpAppMan.PerformLayout();
      this.tpCustom.ResumeLayout(false);
      this.tpCustom.PerformLayout();
      this.pnlFooter.ResumeLayout(false);
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bsMain)).EndInit();
      this.tlpHeader.ResumeLayout(false);
      this.tlpHeader.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.tlpJobtype.ResumeLayout(false);
      this.tlpDatasource.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.mnuContextMain.ResumeLayout(false);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.epMain)).EndInit();
      this.mnuExecute.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.TextBox edtProviderName;
    private System.Windows.Forms.Button btnEditConnectionString;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.FolderBrowserDialog dlgBrowseFolder;
    private System.Windows.Forms.TextBox edtConnectionstring;
    private System.Windows.Forms.CheckBox cbDeleteDataSourceFile;
    private System.Windows.Forms.TextBox edtSourceFile;
    private System.Windows.Forms.TabControl tbcDataSource;
    private System.Windows.Forms.TabPage tpNone;
    private System.Windows.Forms.TabPage tpFile;
    private System.Windows.Forms.TabPage tpDatabase;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lblConnectionString;
    private System.Windows.Forms.Button edtDataQueryTest;
    private System.Windows.Forms.TextBox edtEmailTopic;
    private System.Windows.Forms.Label lblEmailTopic;
    private System.Windows.Forms.TextBox edtEmailRecepients;
    private System.Windows.Forms.Label lblEmailrecepients;
    private System.Windows.Forms.Label lblEmailMessage;
    private System.Windows.Forms.Button btnFolder;
    private System.Windows.Forms.TextBox edtDatasourceQuery;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.TabControl tbcJobType;
    private System.Windows.Forms.TabPage tpDataImport;
    private System.Windows.Forms.TabPage tpCustom;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox edtWinExecute;
    private System.Windows.Forms.CheckBox cbWaitForExecute;
    private System.Windows.Forms.Label lblUsername;
    private System.Windows.Forms.TextBox edtImportParameters;
    private System.Windows.Forms.TextBox edtPassword;
    private System.Windows.Forms.TextBox edtUserName;
    private System.Windows.Forms.Label lblParameters;
    private System.Windows.Forms.CheckBox cbAutoCommit;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Panel pnlFooter;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.TextBox edtEmailMessage;
    private System.Windows.Forms.Label lblLastExecuted;
    private System.Windows.Forms.Button btnTestMessage;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
    private System.Windows.Forms.BindingSource bsMain;
    private System.Windows.Forms.TextBox edtWorkfolder;
    private System.Windows.Forms.TextBox edtName;
    private System.Windows.Forms.Label lblJobType;
    private System.Windows.Forms.TableLayoutPanel tlpHeader;
    private System.Windows.Forms.TableLayoutPanel tlpJobtype;
    private System.Windows.Forms.TableLayoutPanel tlpDatasource;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label lblEmail;
    private System.Windows.Forms.DateTimePicker edtLastExecuted;
    private System.Windows.Forms.Label lblCollectionId;
    private System.Windows.Forms.TabPage tpUpload;
    private System.Windows.Forms.TextBox edtUploadParameters;
    private System.Windows.Forms.Label lblUploadParams;
    private System.Windows.Forms.ContextMenuStrip mnuContextMain;
    private System.Windows.Forms.ToolStripMenuItem mnuHelp;
    private System.Windows.Forms.Button btnDuplicate;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.DateTimePicker edtLastSuccessful;
    private System.Windows.Forms.Label lblMaxRecordCount;
    private System.Windows.Forms.NumericUpDown updMaxRecordCount;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton tsbBack;
    private System.Windows.Forms.ToolStripButton tsbForward;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox edtEmailFrom;
    private System.Windows.Forms.Button btnTemplate;
    private System.Windows.Forms.Button btnExecute;
    private System.Windows.Forms.Button btnSourceFilename;
    private System.Windows.Forms.OpenFileDialog dlgBrowseFile;
    private System.Windows.Forms.ErrorProvider epMain;
    private System.Windows.Forms.Label lblSplitOnrecordCount;
    private System.Windows.Forms.NumericUpDown updSplitOnrecordCount;
    private System.Windows.Forms.TabPage tpReport;
    private System.Windows.Forms.TextBox edtReportOutputFile;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox edtReportFilterCode;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.CheckBox cbReportOutputZip;
    private System.Windows.Forms.CheckBox cbReportSendByEmail;
    private System.Windows.Forms.ContextMenuStrip mnuExecute;
    private System.Windows.Forms.ToolStripMenuItem tsmRunNow;
    private System.Windows.Forms.ToolStripMenuItem tsmAddToScheduler;
    private System.Windows.Forms.ToolStripMenuItem mnuOpenScheduler;
    private System.Windows.Forms.CheckBox cbNotifySuccess;
    private System.Windows.Forms.CheckBox cbNotifyWarnings;
    private System.Windows.Forms.CheckBox cbNotifyErrors;
    private System.Windows.Forms.CheckBox cbEmailDataOnError;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.NumericUpDown updRetryRowcount;
    private System.Windows.Forms.Button btnUseColumnMapping;
    private System.Windows.Forms.TextBox edtUseColumnMapping;
    private System.Windows.Forms.CheckBox cbUseColumnMapping;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.OpenFileDialog dlgBrowseMappingFile;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btnCollectionIdOptions;
    private System.Windows.Forms.TextBox txtCollectionIdList;
    private System.Windows.Forms.TabPage tpAppMan;
    private System.Windows.Forms.ComboBox cmbAppManOperation;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.ToolStripButton tsbHelp;
  }
}
