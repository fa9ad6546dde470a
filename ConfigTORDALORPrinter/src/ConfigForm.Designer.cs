namespace ConfigTORDALORPrinter
{
    partial class ConfigForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHebrew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuError = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuArchive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.grPrint = new System.Windows.Forms.GroupBox();
            this.chkPrint = new System.Windows.Forms.CheckBox();
            this.cmbPrinters = new System.Windows.Forms.ComboBox();
            this.rdoPrintDialog = new System.Windows.Forms.RadioButton();
            this.rdoSelectedPrinter = new System.Windows.Forms.RadioButton();
            this.grCommon = new System.Windows.Forms.GroupBox();
            this.chkDynamicSign = new System.Windows.Forms.CheckBox();
            this.chkMsg = new System.Windows.Forms.CheckBox();
            this.grSignType = new System.Windows.Forms.GroupBox();
            this.rdoDirectSign = new System.Windows.Forms.RadioButton();
            this.rdoSmartSign = new System.Windows.Forms.RadioButton();
            this.rdoNone = new System.Windows.Forms.RadioButton();
            this.grMessageOptions = new System.Windows.Forms.GroupBox();
            this.chkSignature = new System.Windows.Forms.CheckBox();
            this.btnHTML = new System.Windows.Forms.Button();
            this.txtHTML = new System.Windows.Forms.TextBox();
            this.rdoBodyHtml = new System.Windows.Forms.RadioButton();
            this.rdoBodyText = new System.Windows.Forms.RadioButton();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.btnAttach = new System.Windows.Forms.Button();
            this.txtAttach = new System.Windows.Forms.TextBox();
            this.lblAttach = new System.Windows.Forms.Label();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.tabConfig = new System.Windows.Forms.TabControl();
            this.tabArchive = new System.Windows.Forms.TabPage();
            this.grArchiveOptions = new System.Windows.Forms.GroupBox();
            this.chkSubfolder = new System.Windows.Forms.CheckBox();
            this.lblBaseName = new System.Windows.Forms.Label();
            this.txtBaseName = new System.Windows.Forms.TextBox();
            this.lblChangeName = new System.Windows.Forms.Label();
            this.rdoBasicName = new System.Windows.Forms.RadioButton();
            this.rdoUserName = new System.Windows.Forms.RadioButton();
            this.rdoDefaultName = new System.Windows.Forms.RadioButton();
            this.btnFailed = new System.Windows.Forms.Button();
            this.txtPathFailed = new System.Windows.Forms.TextBox();
            this.chkSaveFailed = new System.Windows.Forms.CheckBox();
            this.btnSigned = new System.Windows.Forms.Button();
            this.txtPathSigned = new System.Windows.Forms.TextBox();
            this.chkSaveSigned = new System.Windows.Forms.CheckBox();
            this.tabDirectSign = new System.Windows.Forms.TabPage();
            this.grTestDirectSign = new System.Windows.Forms.GroupBox();
            this.btnTestDirectBrowse = new System.Windows.Forms.Button();
            this.btnTestDirectSign = new System.Windows.Forms.Button();
            this.txtTestDirectSign = new System.Windows.Forms.TextBox();
            this.grDirect = new System.Windows.Forms.GroupBox();
            this.chkPin = new System.Windows.Forms.CheckBox();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.grImage = new System.Windows.Forms.GroupBox();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.rdoNoText = new System.Windows.Forms.RadioButton();
            this.rdoWithText = new System.Windows.Forms.RadioButton();
            this.rdoBG = new System.Windows.Forms.RadioButton();
            this.btnImage = new System.Windows.Forms.Button();
            this.txtImage = new System.Windows.Forms.TextBox();
            this.lblImage = new System.Windows.Forms.Label();
            this.rdoPerm = new System.Windows.Forms.RadioButton();
            this.rdoTemp = new System.Windows.Forms.RadioButton();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.chkSave = new System.Windows.Forms.CheckBox();
            this.grSign = new System.Windows.Forms.GroupBox();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.txtBy = new System.Windows.Forms.TextBox();
            this.lblBy = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtLoc = new System.Windows.Forms.TextBox();
            this.lblLoc = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.lblReason = new System.Windows.Forms.Label();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.rdoAllPages = new System.Windows.Forms.RadioButton();
            this.rdoLastPage = new System.Windows.Forms.RadioButton();
            this.rdoPage = new System.Windows.Forms.RadioButton();
            this.chkRTL = new System.Windows.Forms.CheckBox();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.txtTop = new System.Windows.Forms.TextBox();
            this.lblTop = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.txtLeft = new System.Windows.Forms.TextBox();
            this.lblLeft = new System.Windows.Forms.Label();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.cmbCertificate = new System.Windows.Forms.ComboBox();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.tabSmartSign = new System.Windows.Forms.TabPage();
            this.grTestSmartSign = new System.Windows.Forms.GroupBox();
            this.btnTestSmartBrowse = new System.Windows.Forms.Button();
            this.btnTestSmartSign = new System.Windows.Forms.Button();
            this.txtTestSmartSign = new System.Windows.Forms.TextBox();
            this.grSmartSign = new System.Windows.Forms.GroupBox();
            this.txtSignPort = new System.Windows.Forms.TextBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.txtCardName = new System.Windows.Forms.TextBox();
            this.lblSignPort = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblCardName = new System.Windows.Forms.Label();
            this.chkLog = new System.Windows.Forms.CheckBox();
            this.menuStrip1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grPrint.SuspendLayout();
            this.grCommon.SuspendLayout();
            this.grSignType.SuspendLayout();
            this.grMessageOptions.SuspendLayout();
            this.tabConfig.SuspendLayout();
            this.tabArchive.SuspendLayout();
            this.grArchiveOptions.SuspendLayout();
            this.tabDirectSign.SuspendLayout();
            this.grTestDirectSign.SuspendLayout();
            this.grDirect.SuspendLayout();
            this.grImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.grSign.SuspendLayout();
            this.tabSmartSign.SuspendLayout();
            this.grTestSmartSign.SuspendLayout();
            this.grSmartSign.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(485, 537);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(566, 537);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(647, 537);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 10;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLanguage,
            this.mnuTools,
            this.mnuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(734, 24);
            this.menuStrip1.TabIndex = 13;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // mnuLanguage
            // 
            this.mnuLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEnglish,
            this.mnuHebrew});
            this.mnuLanguage.Name = "mnuLanguage";
            this.mnuLanguage.Size = new System.Drawing.Size(71, 20);
            this.mnuLanguage.Text = "Language";
            // 
            // mnuEnglish
            // 
            this.mnuEnglish.Name = "mnuEnglish";
            this.mnuEnglish.Size = new System.Drawing.Size(115, 22);
            this.mnuEnglish.Text = "English";
            this.mnuEnglish.Click += new System.EventHandler(this.mnuEnglish_Click);
            // 
            // mnuHebrew
            // 
            this.mnuHebrew.Name = "mnuHebrew";
            this.mnuHebrew.Size = new System.Drawing.Size(115, 22);
            this.mnuHebrew.Text = "Hebrew";
            this.mnuHebrew.Click += new System.EventHandler(this.mnuHebrew_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuError,
            this.mnuArchive,
            this.toolStripSeparator1,
            this.mnuAdvanced,
            this.toolStripSeparator2,
            this.mnuLicense});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(48, 20);
            this.mnuTools.Text = "Tools";
            // 
            // mnuError
            // 
            this.mnuError.Name = "mnuError";
            this.mnuError.Size = new System.Drawing.Size(182, 22);
            this.mnuError.Text = "Open Error Folder";
            this.mnuError.Click += new System.EventHandler(this.mnuError_Click);
            // 
            // mnuArchive
            // 
            this.mnuArchive.Name = "mnuArchive";
            this.mnuArchive.Size = new System.Drawing.Size(182, 22);
            this.mnuArchive.Text = "Open Archive Folder";
            this.mnuArchive.Click += new System.EventHandler(this.mnuArchive_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuAdvanced
            // 
            this.mnuAdvanced.Checked = true;
            this.mnuAdvanced.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuAdvanced.Name = "mnuAdvanced";
            this.mnuAdvanced.Size = new System.Drawing.Size(182, 22);
            this.mnuAdvanced.Text = "Advanced settings";
            this.mnuAdvanced.CheckedChanged += new System.EventHandler(this.mnuAdvanced_CheckedChanged);
            this.mnuAdvanced.Click += new System.EventHandler(this.mnuAdvanced_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuLicense
            // 
            this.mnuLicense.Name = "mnuLicense";
            this.mnuLicense.Size = new System.Drawing.Size(182, 22);
            this.mnuLicense.Text = "License";
            this.mnuLicense.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 20);
            this.mnuHelp.Text = "Help";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(107, 22);
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.chkLog);
            this.tabGeneral.Controls.Add(this.grPrint);
            this.tabGeneral.Controls.Add(this.grCommon);
            this.tabGeneral.Controls.Add(this.grSignType);
            this.tabGeneral.Controls.Add(this.grMessageOptions);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Margin = new System.Windows.Forms.Padding(10);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(10);
            this.tabGeneral.Size = new System.Drawing.Size(702, 471);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General   ";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // grPrint
            // 
            this.grPrint.Controls.Add(this.chkPrint);
            this.grPrint.Controls.Add(this.cmbPrinters);
            this.grPrint.Controls.Add(this.rdoPrintDialog);
            this.grPrint.Controls.Add(this.rdoSelectedPrinter);
            this.grPrint.Location = new System.Drawing.Point(9, 233);
            this.grPrint.Name = "grPrint";
            this.grPrint.Size = new System.Drawing.Size(682, 47);
            this.grPrint.TabIndex = 36;
            this.grPrint.TabStop = false;
            // 
            // chkPrint
            // 
            this.chkPrint.BackColor = System.Drawing.Color.Transparent;
            this.chkPrint.Location = new System.Drawing.Point(6, -5);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(99, 24);
            this.chkPrint.TabIndex = 37;
            this.chkPrint.Text = "Print Document";
            this.chkPrint.UseVisualStyleBackColor = false;
            this.chkPrint.CheckedChanged += new System.EventHandler(this.chkPrint_CheckedChanged);
            // 
            // cmbPrinters
            // 
            this.cmbPrinters.FormattingEnabled = true;
            this.cmbPrinters.Location = new System.Drawing.Point(369, 16);
            this.cmbPrinters.Name = "cmbPrinters";
            this.cmbPrinters.Size = new System.Drawing.Size(292, 21);
            this.cmbPrinters.TabIndex = 6;
            // 
            // rdoPrintDialog
            // 
            this.rdoPrintDialog.Checked = true;
            this.rdoPrintDialog.Location = new System.Drawing.Point(17, 20);
            this.rdoPrintDialog.Name = "rdoPrintDialog";
            this.rdoPrintDialog.Size = new System.Drawing.Size(152, 17);
            this.rdoPrintDialog.TabIndex = 2;
            this.rdoPrintDialog.TabStop = true;
            this.rdoPrintDialog.Text = "Show Print Dialog";
            this.rdoPrintDialog.UseVisualStyleBackColor = true;
            this.rdoPrintDialog.CheckedChanged += new System.EventHandler(this.rdoPrintDialog_CheckedChanged);
            // 
            // rdoSelectedPrinter
            // 
            this.rdoSelectedPrinter.Location = new System.Drawing.Point(187, 20);
            this.rdoSelectedPrinter.Name = "rdoSelectedPrinter";
            this.rdoSelectedPrinter.Size = new System.Drawing.Size(115, 17);
            this.rdoSelectedPrinter.TabIndex = 1;
            this.rdoSelectedPrinter.Text = "Selected Printer";
            this.rdoSelectedPrinter.UseVisualStyleBackColor = true;
            this.rdoSelectedPrinter.CheckedChanged += new System.EventHandler(this.rdoSelectedPrinter_CheckedChanged);
            // 
            // grCommon
            // 
            this.grCommon.Controls.Add(this.chkDynamicSign);
            this.grCommon.Controls.Add(this.chkMsg);
            this.grCommon.Location = new System.Drawing.Point(9, 190);
            this.grCommon.Name = "grCommon";
            this.grCommon.Size = new System.Drawing.Size(680, 37);
            this.grCommon.TabIndex = 35;
            this.grCommon.TabStop = false;
            this.grCommon.Text = "Common Options";
            // 
            // chkDynamicSign
            // 
            this.chkDynamicSign.Location = new System.Drawing.Point(369, 9);
            this.chkDynamicSign.Name = "chkDynamicSign";
            this.chkDynamicSign.Size = new System.Drawing.Size(203, 24);
            this.chkDynamicSign.TabIndex = 1;
            this.chkDynamicSign.Text = "Dinamic position sign";
            this.chkDynamicSign.UseVisualStyleBackColor = true;
            // 
            // chkMsg
            // 
            this.chkMsg.Location = new System.Drawing.Point(17, 10);
            this.chkMsg.Name = "chkMsg";
            this.chkMsg.Size = new System.Drawing.Size(203, 24);
            this.chkMsg.TabIndex = 0;
            this.chkMsg.Text = "Message after successfully sign";
            this.chkMsg.UseVisualStyleBackColor = true;
            // 
            // grSignType
            // 
            this.grSignType.Controls.Add(this.rdoDirectSign);
            this.grSignType.Controls.Add(this.rdoSmartSign);
            this.grSignType.Controls.Add(this.rdoNone);
            this.grSignType.Location = new System.Drawing.Point(9, 286);
            this.grSignType.Name = "grSignType";
            this.grSignType.Size = new System.Drawing.Size(682, 43);
            this.grSignType.TabIndex = 34;
            this.grSignType.TabStop = false;
            this.grSignType.Text = "Digital Sign";
            // 
            // rdoDirectSign
            // 
            this.rdoDirectSign.Location = new System.Drawing.Point(187, 18);
            this.rdoDirectSign.Name = "rdoDirectSign";
            this.rdoDirectSign.Size = new System.Drawing.Size(152, 17);
            this.rdoDirectSign.TabIndex = 2;
            this.rdoDirectSign.Text = "TORDALOR Direct Sign";
            this.rdoDirectSign.UseVisualStyleBackColor = true;
            this.rdoDirectSign.CheckedChanged += new System.EventHandler(this.rdoDirectSign_CheckedChanged);
            // 
            // rdoSmartSign
            // 
            this.rdoSmartSign.Location = new System.Drawing.Point(434, 18);
            this.rdoSmartSign.Name = "rdoSmartSign";
            this.rdoSmartSign.Size = new System.Drawing.Size(115, 17);
            this.rdoSmartSign.TabIndex = 1;
            this.rdoSmartSign.Text = "SmartSign";
            this.rdoSmartSign.UseVisualStyleBackColor = true;
            this.rdoSmartSign.CheckedChanged += new System.EventHandler(this.rdoSmartSign_CheckedChanged);
            // 
            // rdoNone
            // 
            this.rdoNone.Checked = true;
            this.rdoNone.Location = new System.Drawing.Point(17, 18);
            this.rdoNone.Name = "rdoNone";
            this.rdoNone.Size = new System.Drawing.Size(116, 17);
            this.rdoNone.TabIndex = 0;
            this.rdoNone.TabStop = true;
            this.rdoNone.Text = "None";
            this.rdoNone.UseVisualStyleBackColor = true;
            this.rdoNone.CheckedChanged += new System.EventHandler(this.rdoNone_CheckedChanged);
            // 
            // grMessageOptions
            // 
            this.grMessageOptions.Controls.Add(this.chkSignature);
            this.grMessageOptions.Controls.Add(this.btnHTML);
            this.grMessageOptions.Controls.Add(this.txtHTML);
            this.grMessageOptions.Controls.Add(this.rdoBodyHtml);
            this.grMessageOptions.Controls.Add(this.rdoBodyText);
            this.grMessageOptions.Controls.Add(this.chkMail);
            this.grMessageOptions.Controls.Add(this.btnAttach);
            this.grMessageOptions.Controls.Add(this.txtAttach);
            this.grMessageOptions.Controls.Add(this.lblAttach);
            this.grMessageOptions.Controls.Add(this.txtBody);
            this.grMessageOptions.Controls.Add(this.txtSubject);
            this.grMessageOptions.Controls.Add(this.lblSubject);
            this.grMessageOptions.Location = new System.Drawing.Point(11, 4);
            this.grMessageOptions.Name = "grMessageOptions";
            this.grMessageOptions.Size = new System.Drawing.Size(680, 180);
            this.grMessageOptions.TabIndex = 5;
            this.grMessageOptions.TabStop = false;
            // 
            // chkSignature
            // 
            this.chkSignature.Location = new System.Drawing.Point(17, 150);
            this.chkSignature.Name = "chkSignature";
            this.chkSignature.Size = new System.Drawing.Size(359, 24);
            this.chkSignature.TabIndex = 20;
            this.chkSignature.Text = "Add default Outlook signature";
            this.chkSignature.UseVisualStyleBackColor = true;
            // 
            // btnHTML
            // 
            this.btnHTML.Location = new System.Drawing.Point(636, 96);
            this.btnHTML.Name = "btnHTML";
            this.btnHTML.Size = new System.Drawing.Size(25, 23);
            this.btnHTML.TabIndex = 11;
            this.btnHTML.Text = "...";
            this.btnHTML.UseVisualStyleBackColor = true;
            this.btnHTML.Click += new System.EventHandler(this.btnHTML_Click);
            // 
            // txtHTML
            // 
            this.txtHTML.Location = new System.Drawing.Point(189, 98);
            this.txtHTML.Name = "txtHTML";
            this.txtHTML.Size = new System.Drawing.Size(441, 20);
            this.txtHTML.TabIndex = 10;
            // 
            // rdoBodyHtml
            // 
            this.rdoBodyHtml.Location = new System.Drawing.Point(17, 99);
            this.rdoBodyHtml.Name = "rdoBodyHtml";
            this.rdoBodyHtml.Size = new System.Drawing.Size(155, 17);
            this.rdoBodyHtml.TabIndex = 8;
            this.rdoBodyHtml.TabStop = true;
            this.rdoBodyHtml.Text = "Body HTML File";
            this.rdoBodyHtml.UseVisualStyleBackColor = true;
            this.rdoBodyHtml.CheckedChanged += new System.EventHandler(this.rdoBodyHtml_CheckedChanged);
            // 
            // rdoBodyText
            // 
            this.rdoBodyText.Location = new System.Drawing.Point(17, 47);
            this.rdoBodyText.Name = "rdoBodyText";
            this.rdoBodyText.Size = new System.Drawing.Size(104, 17);
            this.rdoBodyText.TabIndex = 7;
            this.rdoBodyText.TabStop = true;
            this.rdoBodyText.Text = "Body Text";
            this.rdoBodyText.UseVisualStyleBackColor = true;
            // 
            // chkMail
            // 
            this.chkMail.Location = new System.Drawing.Point(6, 1);
            this.chkMail.Name = "chkMail";
            this.chkMail.Size = new System.Drawing.Size(145, 17);
            this.chkMail.TabIndex = 4;
            this.chkMail.Text = "Send document to E-Mail";
            this.chkMail.UseVisualStyleBackColor = true;
            this.chkMail.CheckedChanged += new System.EventHandler(this.chkMail_CheckedChanged);
            // 
            // btnAttach
            // 
            this.btnAttach.Location = new System.Drawing.Point(636, 122);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Size = new System.Drawing.Size(25, 23);
            this.btnAttach.TabIndex = 6;
            this.btnAttach.Text = "...";
            this.btnAttach.UseVisualStyleBackColor = true;
            this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
            // 
            // txtAttach
            // 
            this.txtAttach.Location = new System.Drawing.Point(189, 124);
            this.txtAttach.Name = "txtAttach";
            this.txtAttach.Size = new System.Drawing.Size(441, 20);
            this.txtAttach.TabIndex = 5;
            // 
            // lblAttach
            // 
            this.lblAttach.Location = new System.Drawing.Point(17, 127);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(166, 13);
            this.lblAttach.TabIndex = 4;
            this.lblAttach.Text = "Additional Attachment:";
            // 
            // txtBody
            // 
            this.txtBody.Location = new System.Drawing.Point(189, 45);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.Size = new System.Drawing.Size(472, 45);
            this.txtBody.TabIndex = 3;
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(189, 19);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(472, 20);
            this.txtSubject.TabIndex = 1;
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(14, 22);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(58, 13);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Text = "Subject:";
            // 
            // tabConfig
            // 
            this.tabConfig.Controls.Add(this.tabGeneral);
            this.tabConfig.Controls.Add(this.tabArchive);
            this.tabConfig.Controls.Add(this.tabDirectSign);
            this.tabConfig.Controls.Add(this.tabSmartSign);
            this.tabConfig.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabConfig.Location = new System.Drawing.Point(12, 27);
            this.tabConfig.Margin = new System.Windows.Forms.Padding(10);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.RightToLeftLayout = true;
            this.tabConfig.SelectedIndex = 0;
            this.tabConfig.Size = new System.Drawing.Size(710, 497);
            this.tabConfig.TabIndex = 7;
            this.tabConfig.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabConfig_DrawItem);
            this.tabConfig.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabConfig_Selecting);
            // 
            // tabArchive
            // 
            this.tabArchive.Controls.Add(this.grArchiveOptions);
            this.tabArchive.Location = new System.Drawing.Point(4, 22);
            this.tabArchive.Name = "tabArchive";
            this.tabArchive.Size = new System.Drawing.Size(702, 471);
            this.tabArchive.TabIndex = 5;
            this.tabArchive.Text = "Files Archive";
            this.tabArchive.UseVisualStyleBackColor = true;
            // 
            // grArchiveOptions
            // 
            this.grArchiveOptions.Controls.Add(this.chkSubfolder);
            this.grArchiveOptions.Controls.Add(this.lblBaseName);
            this.grArchiveOptions.Controls.Add(this.txtBaseName);
            this.grArchiveOptions.Controls.Add(this.lblChangeName);
            this.grArchiveOptions.Controls.Add(this.rdoBasicName);
            this.grArchiveOptions.Controls.Add(this.rdoUserName);
            this.grArchiveOptions.Controls.Add(this.rdoDefaultName);
            this.grArchiveOptions.Controls.Add(this.btnFailed);
            this.grArchiveOptions.Controls.Add(this.txtPathFailed);
            this.grArchiveOptions.Controls.Add(this.chkSaveFailed);
            this.grArchiveOptions.Controls.Add(this.btnSigned);
            this.grArchiveOptions.Controls.Add(this.txtPathSigned);
            this.grArchiveOptions.Controls.Add(this.chkSaveSigned);
            this.grArchiveOptions.Location = new System.Drawing.Point(11, 14);
            this.grArchiveOptions.Name = "grArchiveOptions";
            this.grArchiveOptions.Size = new System.Drawing.Size(680, 441);
            this.grArchiveOptions.TabIndex = 7;
            this.grArchiveOptions.TabStop = false;
            this.grArchiveOptions.Text = "Archive Options";
            // 
            // chkSubfolder
            // 
            this.chkSubfolder.Location = new System.Drawing.Point(17, 72);
            this.chkSubfolder.Name = "chkSubfolder";
            this.chkSubfolder.Size = new System.Drawing.Size(175, 17);
            this.chkSubfolder.TabIndex = 26;
            this.chkSubfolder.Text = "Subfolder under the User Name";
            this.chkSubfolder.UseVisualStyleBackColor = true;
            // 
            // lblBaseName
            // 
            this.lblBaseName.AutoSize = true;
            this.lblBaseName.Location = new System.Drawing.Point(293, 170);
            this.lblBaseName.Name = "lblBaseName";
            this.lblBaseName.Size = new System.Drawing.Size(79, 13);
            this.lblBaseName.TabIndex = 25;
            this.lblBaseName.Text = "Base file name:";
            // 
            // txtBaseName
            // 
            this.txtBaseName.Location = new System.Drawing.Point(379, 167);
            this.txtBaseName.Name = "txtBaseName";
            this.txtBaseName.Size = new System.Drawing.Size(251, 20);
            this.txtBaseName.TabIndex = 24;
            // 
            // lblChangeName
            // 
            this.lblChangeName.Location = new System.Drawing.Point(15, 98);
            this.lblChangeName.Name = "lblChangeName";
            this.lblChangeName.Size = new System.Drawing.Size(218, 13);
            this.lblChangeName.TabIndex = 23;
            this.lblChangeName.Text = "Change file name when saving file to archive";
            // 
            // rdoBasicName
            // 
            this.rdoBasicName.Location = new System.Drawing.Point(259, 140);
            this.rdoBasicName.Name = "rdoBasicName";
            this.rdoBasicName.Size = new System.Drawing.Size(191, 17);
            this.rdoBasicName.TabIndex = 22;
            this.rdoBasicName.TabStop = true;
            this.rdoBasicName.Text = "Fixed file name + increment number";
            this.rdoBasicName.UseVisualStyleBackColor = true;
            this.rdoBasicName.CheckedChanged += new System.EventHandler(this.rdoBasicName_CheckedChanged);
            // 
            // rdoUserName
            // 
            this.rdoUserName.Location = new System.Drawing.Point(259, 117);
            this.rdoUserName.Name = "rdoUserName";
            this.rdoUserName.Size = new System.Drawing.Size(333, 17);
            this.rdoUserName.TabIndex = 21;
            this.rdoUserName.TabStop = true;
            this.rdoUserName.Text = "Type a file name when you receive a new document for signature";
            this.rdoUserName.UseVisualStyleBackColor = true;
            // 
            // rdoDefaultName
            // 
            this.rdoDefaultName.Location = new System.Drawing.Point(259, 94);
            this.rdoDefaultName.Name = "rdoDefaultName";
            this.rdoDefaultName.Size = new System.Drawing.Size(353, 17);
            this.rdoDefaultName.TabIndex = 20;
            this.rdoDefaultName.TabStop = true;
            this.rdoDefaultName.Text = "Fixed file name according to the print title, the user name and the date";
            this.rdoDefaultName.UseVisualStyleBackColor = true;
            // 
            // btnFailed
            // 
            this.btnFailed.Location = new System.Drawing.Point(636, 42);
            this.btnFailed.Name = "btnFailed";
            this.btnFailed.Size = new System.Drawing.Size(25, 23);
            this.btnFailed.TabIndex = 18;
            this.btnFailed.Text = "...";
            this.btnFailed.UseVisualStyleBackColor = true;
            this.btnFailed.Click += new System.EventHandler(this.btnFailed_Click);
            // 
            // txtPathFailed
            // 
            this.txtPathFailed.Location = new System.Drawing.Point(187, 45);
            this.txtPathFailed.Name = "txtPathFailed";
            this.txtPathFailed.Size = new System.Drawing.Size(443, 20);
            this.txtPathFailed.TabIndex = 17;
            // 
            // chkSaveFailed
            // 
            this.chkSaveFailed.Location = new System.Drawing.Point(17, 48);
            this.chkSaveFailed.Name = "chkSaveFailed";
            this.chkSaveFailed.Size = new System.Drawing.Size(164, 17);
            this.chkSaveFailed.TabIndex = 15;
            this.chkSaveFailed.Text = "Save failed documents";
            this.chkSaveFailed.UseVisualStyleBackColor = true;
            this.chkSaveFailed.CheckedChanged += new System.EventHandler(this.chkSaveFailed_CheckedChanged);
            // 
            // btnSigned
            // 
            this.btnSigned.Location = new System.Drawing.Point(636, 16);
            this.btnSigned.Name = "btnSigned";
            this.btnSigned.Size = new System.Drawing.Size(25, 23);
            this.btnSigned.TabIndex = 14;
            this.btnSigned.Text = "...";
            this.btnSigned.UseVisualStyleBackColor = true;
            this.btnSigned.Click += new System.EventHandler(this.btnSigned_Click);
            // 
            // txtPathSigned
            // 
            this.txtPathSigned.Location = new System.Drawing.Point(187, 19);
            this.txtPathSigned.Name = "txtPathSigned";
            this.txtPathSigned.Size = new System.Drawing.Size(443, 20);
            this.txtPathSigned.TabIndex = 13;
            // 
            // chkSaveSigned
            // 
            this.chkSaveSigned.Location = new System.Drawing.Point(17, 17);
            this.chkSaveSigned.Name = "chkSaveSigned";
            this.chkSaveSigned.Size = new System.Drawing.Size(164, 24);
            this.chkSaveSigned.TabIndex = 0;
            this.chkSaveSigned.Text = "Save signed documents";
            this.chkSaveSigned.UseVisualStyleBackColor = true;
            this.chkSaveSigned.CheckedChanged += new System.EventHandler(this.chkSaveSigned_CheckedChanged);
            // 
            // tabDirectSign
            // 
            this.tabDirectSign.Controls.Add(this.grTestDirectSign);
            this.tabDirectSign.Controls.Add(this.grDirect);
            this.tabDirectSign.Location = new System.Drawing.Point(4, 22);
            this.tabDirectSign.Name = "tabDirectSign";
            this.tabDirectSign.Padding = new System.Windows.Forms.Padding(3);
            this.tabDirectSign.Size = new System.Drawing.Size(702, 471);
            this.tabDirectSign.TabIndex = 3;
            this.tabDirectSign.Text = "DirectSign     ";
            this.tabDirectSign.UseVisualStyleBackColor = true;
            // 
            // grTestDirectSign
            // 
            this.grTestDirectSign.Controls.Add(this.btnTestDirectBrowse);
            this.grTestDirectSign.Controls.Add(this.btnTestDirectSign);
            this.grTestDirectSign.Controls.Add(this.txtTestDirectSign);
            this.grTestDirectSign.Location = new System.Drawing.Point(11, 365);
            this.grTestDirectSign.Name = "grTestDirectSign";
            this.grTestDirectSign.Size = new System.Drawing.Size(682, 47);
            this.grTestDirectSign.TabIndex = 34;
            this.grTestDirectSign.TabStop = false;
            this.grTestDirectSign.Text = "Test Sign";
            // 
            // btnTestDirectBrowse
            // 
            this.btnTestDirectBrowse.Location = new System.Drawing.Point(562, 17);
            this.btnTestDirectBrowse.Name = "btnTestDirectBrowse";
            this.btnTestDirectBrowse.Size = new System.Drawing.Size(33, 23);
            this.btnTestDirectBrowse.TabIndex = 31;
            this.btnTestDirectBrowse.Text = "...";
            this.btnTestDirectBrowse.UseVisualStyleBackColor = true;
            this.btnTestDirectBrowse.Click += new System.EventHandler(this.btnTestDirectBrowse_Click);
            // 
            // btnTestDirectSign
            // 
            this.btnTestDirectSign.Location = new System.Drawing.Point(601, 17);
            this.btnTestDirectSign.Name = "btnTestDirectSign";
            this.btnTestDirectSign.Size = new System.Drawing.Size(75, 23);
            this.btnTestDirectSign.TabIndex = 30;
            this.btnTestDirectSign.Text = "Sign";
            this.btnTestDirectSign.UseVisualStyleBackColor = true;
            this.btnTestDirectSign.Click += new System.EventHandler(this.btnTestDirectSign_Click);
            // 
            // txtTestDirectSign
            // 
            this.txtTestDirectSign.Location = new System.Drawing.Point(16, 17);
            this.txtTestDirectSign.Name = "txtTestDirectSign";
            this.txtTestDirectSign.Size = new System.Drawing.Size(540, 20);
            this.txtTestDirectSign.TabIndex = 30;
            // 
            // grDirect
            // 
            this.grDirect.Controls.Add(this.chkPin);
            this.grDirect.Controls.Add(this.chkVisible);
            this.grDirect.Controls.Add(this.grImage);
            this.grDirect.Controls.Add(this.rdoPerm);
            this.grDirect.Controls.Add(this.rdoTemp);
            this.grDirect.Controls.Add(this.txtDays);
            this.grDirect.Controls.Add(this.chkSave);
            this.grDirect.Controls.Add(this.grSign);
            this.grDirect.Controls.Add(this.txtPin);
            this.grDirect.Controls.Add(this.cmbCertificate);
            this.grDirect.Controls.Add(this.lblCertificate);
            this.grDirect.Location = new System.Drawing.Point(11, 6);
            this.grDirect.Name = "grDirect";
            this.grDirect.Size = new System.Drawing.Size(682, 353);
            this.grDirect.TabIndex = 3;
            this.grDirect.TabStop = false;
            // 
            // chkPin
            // 
            this.chkPin.Location = new System.Drawing.Point(14, 47);
            this.chkPin.Name = "chkPin";
            this.chkPin.Size = new System.Drawing.Size(72, 17);
            this.chkPin.TabIndex = 26;
            this.chkPin.Text = "Card PIN:";
            this.chkPin.UseVisualStyleBackColor = true;
            this.chkPin.CheckedChanged += new System.EventHandler(this.chkPin_CheckedChanged);
            // 
            // chkVisible
            // 
            this.chkVisible.AutoSize = true;
            this.chkVisible.Location = new System.Drawing.Point(391, 328);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.Size = new System.Drawing.Size(113, 17);
            this.chkVisible.TabIndex = 25;
            this.chkVisible.Text = "Signature is visible";
            this.chkVisible.UseVisualStyleBackColor = true;
            this.chkVisible.CheckedChanged += new System.EventHandler(this.chkVisible_CheckedChanged);
            // 
            // grImage
            // 
            this.grImage.Controls.Add(this.picImage);
            this.grImage.Controls.Add(this.rdoNoText);
            this.grImage.Controls.Add(this.rdoWithText);
            this.grImage.Controls.Add(this.rdoBG);
            this.grImage.Controls.Add(this.btnImage);
            this.grImage.Controls.Add(this.txtImage);
            this.grImage.Controls.Add(this.lblImage);
            this.grImage.Location = new System.Drawing.Point(387, 9);
            this.grImage.Name = "grImage";
            this.grImage.Size = new System.Drawing.Size(290, 313);
            this.grImage.TabIndex = 24;
            this.grImage.TabStop = false;
            // 
            // picImage
            // 
            this.picImage.Location = new System.Drawing.Point(8, 65);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(196, 175);
            this.picImage.TabIndex = 9;
            this.picImage.TabStop = false;
            // 
            // rdoNoText
            // 
            this.rdoNoText.Checked = true;
            this.rdoNoText.Location = new System.Drawing.Point(8, 267);
            this.rdoNoText.Name = "rdoNoText";
            this.rdoNoText.Size = new System.Drawing.Size(137, 17);
            this.rdoNoText.TabIndex = 18;
            this.rdoNoText.TabStop = true;
            this.rdoNoText.Text = "Image With No Text";
            this.rdoNoText.UseVisualStyleBackColor = true;
            // 
            // rdoWithText
            // 
            this.rdoWithText.Location = new System.Drawing.Point(8, 246);
            this.rdoWithText.Name = "rdoWithText";
            this.rdoWithText.Size = new System.Drawing.Size(127, 17);
            this.rdoWithText.TabIndex = 17;
            this.rdoWithText.Text = "Image And Text";
            this.rdoWithText.UseVisualStyleBackColor = true;
            // 
            // rdoBG
            // 
            this.rdoBG.Location = new System.Drawing.Point(8, 287);
            this.rdoBG.Name = "rdoBG";
            this.rdoBG.Size = new System.Drawing.Size(147, 17);
            this.rdoBG.TabIndex = 16;
            this.rdoBG.Text = "Image As Background";
            this.rdoBG.UseVisualStyleBackColor = true;
            // 
            // btnImage
            // 
            this.btnImage.Location = new System.Drawing.Point(259, 36);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(26, 23);
            this.btnImage.TabIndex = 8;
            this.btnImage.Text = "...";
            this.btnImage.UseVisualStyleBackColor = true;
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click_1);
            // 
            // txtImage
            // 
            this.txtImage.Location = new System.Drawing.Point(8, 39);
            this.txtImage.Name = "txtImage";
            this.txtImage.Size = new System.Drawing.Size(245, 20);
            this.txtImage.TabIndex = 7;
            // 
            // lblImage
            // 
            this.lblImage.Location = new System.Drawing.Point(6, 18);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(98, 13);
            this.lblImage.TabIndex = 6;
            this.lblImage.Text = "Image File Path:";
            // 
            // rdoPerm
            // 
            this.rdoPerm.Location = new System.Drawing.Point(128, 84);
            this.rdoPerm.Name = "rdoPerm";
            this.rdoPerm.Size = new System.Drawing.Size(197, 24);
            this.rdoPerm.TabIndex = 23;
            this.rdoPerm.TabStop = true;
            this.rdoPerm.Text = "Save PIN permanently";
            this.rdoPerm.UseVisualStyleBackColor = true;
            this.rdoPerm.CheckedChanged += new System.EventHandler(this.rdoPerm_CheckedChanged);
            // 
            // rdoTemp
            // 
            this.rdoTemp.Checked = true;
            this.rdoTemp.Location = new System.Drawing.Point(128, 64);
            this.rdoTemp.Name = "rdoTemp";
            this.rdoTemp.Size = new System.Drawing.Size(197, 24);
            this.rdoTemp.TabIndex = 22;
            this.rdoTemp.TabStop = true;
            this.rdoTemp.Text = "Save PIN temporarily (days) :";
            this.rdoTemp.UseVisualStyleBackColor = true;
            this.rdoTemp.CheckedChanged += new System.EventHandler(this.rdoTemp_CheckedChanged);
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(349, 67);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(32, 20);
            this.txtDays.TabIndex = 21;
            // 
            // chkSave
            // 
            this.chkSave.Location = new System.Drawing.Point(14, 70);
            this.chkSave.Name = "chkSave";
            this.chkSave.Size = new System.Drawing.Size(108, 17);
            this.chkSave.TabIndex = 20;
            this.chkSave.Text = "Save PIN";
            this.chkSave.UseVisualStyleBackColor = true;
            this.chkSave.CheckedChanged += new System.EventHandler(this.chkSave_CheckedChanged);
            // 
            // grSign
            // 
            this.grSign.Controls.Add(this.chkDate);
            this.grSign.Controls.Add(this.txtBy);
            this.grSign.Controls.Add(this.lblBy);
            this.grSign.Controls.Add(this.txtInfo);
            this.grSign.Controls.Add(this.lblInfo);
            this.grSign.Controls.Add(this.txtLoc);
            this.grSign.Controls.Add(this.lblLoc);
            this.grSign.Controls.Add(this.txtReason);
            this.grSign.Controls.Add(this.lblReason);
            this.grSign.Controls.Add(this.txtPage);
            this.grSign.Controls.Add(this.rdoAllPages);
            this.grSign.Controls.Add(this.rdoLastPage);
            this.grSign.Controls.Add(this.rdoPage);
            this.grSign.Controls.Add(this.chkRTL);
            this.grSign.Controls.Add(this.txtHeight);
            this.grSign.Controls.Add(this.lblHeight);
            this.grSign.Controls.Add(this.txtTop);
            this.grSign.Controls.Add(this.lblTop);
            this.grSign.Controls.Add(this.txtWidth);
            this.grSign.Controls.Add(this.lblWidth);
            this.grSign.Controls.Add(this.txtLeft);
            this.grSign.Controls.Add(this.lblLeft);
            this.grSign.Location = new System.Drawing.Point(11, 110);
            this.grSign.Name = "grSign";
            this.grSign.Size = new System.Drawing.Size(370, 237);
            this.grSign.TabIndex = 5;
            this.grSign.TabStop = false;
            // 
            // chkDate
            // 
            this.chkDate.Location = new System.Drawing.Point(16, 211);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(131, 17);
            this.chkDate.TabIndex = 25;
            this.chkDate.Text = "Sign Date";
            this.chkDate.UseVisualStyleBackColor = true;
            // 
            // txtBy
            // 
            this.txtBy.Location = new System.Drawing.Point(153, 186);
            this.txtBy.Name = "txtBy";
            this.txtBy.Size = new System.Drawing.Size(183, 20);
            this.txtBy.TabIndex = 24;
            // 
            // lblBy
            // 
            this.lblBy.Location = new System.Drawing.Point(16, 189);
            this.lblBy.Name = "lblBy";
            this.lblBy.Size = new System.Drawing.Size(131, 13);
            this.lblBy.TabIndex = 23;
            this.lblBy.Text = "Signed By:";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(153, 161);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(183, 20);
            this.txtInfo.TabIndex = 22;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(16, 164);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(131, 13);
            this.lblInfo.TabIndex = 21;
            this.lblInfo.Text = "Contact Information:";
            // 
            // txtLoc
            // 
            this.txtLoc.Location = new System.Drawing.Point(153, 136);
            this.txtLoc.Name = "txtLoc";
            this.txtLoc.Size = new System.Drawing.Size(183, 20);
            this.txtLoc.TabIndex = 20;
            // 
            // lblLoc
            // 
            this.lblLoc.Location = new System.Drawing.Point(16, 139);
            this.lblLoc.Name = "lblLoc";
            this.lblLoc.Size = new System.Drawing.Size(131, 13);
            this.lblLoc.TabIndex = 19;
            this.lblLoc.Text = "Signing Location:";
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(153, 111);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(183, 20);
            this.txtReason.TabIndex = 18;
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(16, 114);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(131, 13);
            this.lblReason.TabIndex = 17;
            this.lblReason.Text = "Signing Reason:";
            // 
            // txtPage
            // 
            this.txtPage.Location = new System.Drawing.Point(186, 63);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(59, 20);
            this.txtPage.TabIndex = 16;
            // 
            // rdoAllPages
            // 
            this.rdoAllPages.Location = new System.Drawing.Point(163, 86);
            this.rdoAllPages.Name = "rdoAllPages";
            this.rdoAllPages.Size = new System.Drawing.Size(151, 17);
            this.rdoAllPages.TabIndex = 15;
            this.rdoAllPages.TabStop = true;
            this.rdoAllPages.Text = "Signature on All Pages";
            this.rdoAllPages.UseVisualStyleBackColor = true;
            // 
            // rdoLastPage
            // 
            this.rdoLastPage.Location = new System.Drawing.Point(16, 86);
            this.rdoLastPage.Name = "rdoLastPage";
            this.rdoLastPage.Size = new System.Drawing.Size(151, 17);
            this.rdoLastPage.TabIndex = 14;
            this.rdoLastPage.TabStop = true;
            this.rdoLastPage.Text = "Signature on Last Page";
            this.rdoLastPage.UseVisualStyleBackColor = true;
            // 
            // rdoPage
            // 
            this.rdoPage.Checked = true;
            this.rdoPage.Location = new System.Drawing.Point(16, 64);
            this.rdoPage.Name = "rdoPage";
            this.rdoPage.Size = new System.Drawing.Size(151, 17);
            this.rdoPage.TabIndex = 13;
            this.rdoPage.TabStop = true;
            this.rdoPage.Text = "Signature on Page";
            this.rdoPage.UseVisualStyleBackColor = true;
            // 
            // chkRTL
            // 
            this.chkRTL.Location = new System.Drawing.Point(153, 211);
            this.chkRTL.Name = "chkRTL";
            this.chkRTL.Size = new System.Drawing.Size(211, 17);
            this.chkRTL.TabIndex = 12;
            this.chkRTL.Text = "RightToLeft Text Direction";
            this.chkRTL.UseVisualStyleBackColor = true;
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(267, 36);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(47, 20);
            this.txtHeight.TabIndex = 11;
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point(201, 39);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(60, 13);
            this.lblHeight.TabIndex = 10;
            this.lblHeight.Text = "Height:";
            // 
            // txtTop
            // 
            this.txtTop.Location = new System.Drawing.Point(267, 11);
            this.txtTop.Name = "txtTop";
            this.txtTop.Size = new System.Drawing.Size(47, 20);
            this.txtTop.TabIndex = 9;
            // 
            // lblTop
            // 
            this.lblTop.Location = new System.Drawing.Point(199, 14);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(62, 13);
            this.lblTop.TabIndex = 8;
            this.lblTop.Text = "Top:";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(81, 36);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(47, 20);
            this.txtWidth.TabIndex = 7;
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(16, 44);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(54, 17);
            this.lblWidth.TabIndex = 6;
            this.lblWidth.Text = "Width:";
            // 
            // txtLeft
            // 
            this.txtLeft.Location = new System.Drawing.Point(81, 11);
            this.txtLeft.Name = "txtLeft";
            this.txtLeft.Size = new System.Drawing.Size(47, 20);
            this.txtLeft.TabIndex = 5;
            // 
            // lblLeft
            // 
            this.lblLeft.Location = new System.Drawing.Point(16, 14);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(54, 13);
            this.lblLeft.TabIndex = 4;
            this.lblLeft.Text = "Left:";
            // 
            // txtPin
            // 
            this.txtPin.Location = new System.Drawing.Point(92, 42);
            this.txtPin.Name = "txtPin";
            this.txtPin.PasswordChar = '*';
            this.txtPin.Size = new System.Drawing.Size(289, 20);
            this.txtPin.TabIndex = 3;
            // 
            // cmbCertificate
            // 
            this.cmbCertificate.FormattingEnabled = true;
            this.cmbCertificate.Location = new System.Drawing.Point(92, 15);
            this.cmbCertificate.Name = "cmbCertificate";
            this.cmbCertificate.Size = new System.Drawing.Size(289, 21);
            this.cmbCertificate.TabIndex = 1;
            // 
            // lblCertificate
            // 
            this.lblCertificate.Location = new System.Drawing.Point(11, 18);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(71, 13);
            this.lblCertificate.TabIndex = 0;
            this.lblCertificate.Text = "Certificate:";
            // 
            // tabSmartSign
            // 
            this.tabSmartSign.Controls.Add(this.grTestSmartSign);
            this.tabSmartSign.Controls.Add(this.grSmartSign);
            this.tabSmartSign.Location = new System.Drawing.Point(4, 22);
            this.tabSmartSign.Name = "tabSmartSign";
            this.tabSmartSign.Padding = new System.Windows.Forms.Padding(3);
            this.tabSmartSign.Size = new System.Drawing.Size(702, 471);
            this.tabSmartSign.TabIndex = 4;
            this.tabSmartSign.Text = "SmartSign     ";
            this.tabSmartSign.UseVisualStyleBackColor = true;
            // 
            // grTestSmartSign
            // 
            this.grTestSmartSign.Controls.Add(this.btnTestSmartBrowse);
            this.grTestSmartSign.Controls.Add(this.btnTestSmartSign);
            this.grTestSmartSign.Controls.Add(this.txtTestSmartSign);
            this.grTestSmartSign.Location = new System.Drawing.Point(8, 84);
            this.grTestSmartSign.Name = "grTestSmartSign";
            this.grTestSmartSign.Size = new System.Drawing.Size(682, 65);
            this.grTestSmartSign.TabIndex = 33;
            this.grTestSmartSign.TabStop = false;
            this.grTestSmartSign.Text = "Test Sign";
            // 
            // btnTestSmartBrowse
            // 
            this.btnTestSmartBrowse.Location = new System.Drawing.Point(546, 24);
            this.btnTestSmartBrowse.Name = "btnTestSmartBrowse";
            this.btnTestSmartBrowse.Size = new System.Drawing.Size(33, 23);
            this.btnTestSmartBrowse.TabIndex = 31;
            this.btnTestSmartBrowse.Text = "...";
            this.btnTestSmartBrowse.UseVisualStyleBackColor = true;
            this.btnTestSmartBrowse.Click += new System.EventHandler(this.btnTestSmartBrowse_Click);
            // 
            // btnTestSmartSign
            // 
            this.btnTestSmartSign.Location = new System.Drawing.Point(592, 24);
            this.btnTestSmartSign.Name = "btnTestSmartSign";
            this.btnTestSmartSign.Size = new System.Drawing.Size(75, 23);
            this.btnTestSmartSign.TabIndex = 30;
            this.btnTestSmartSign.Text = "Sign";
            this.btnTestSmartSign.UseVisualStyleBackColor = true;
            this.btnTestSmartSign.Click += new System.EventHandler(this.btnTestSmartSign_Click);
            // 
            // txtTestSmartSign
            // 
            this.txtTestSmartSign.Location = new System.Drawing.Point(16, 24);
            this.txtTestSmartSign.Name = "txtTestSmartSign";
            this.txtTestSmartSign.Size = new System.Drawing.Size(524, 20);
            this.txtTestSmartSign.TabIndex = 30;
            // 
            // grSmartSign
            // 
            this.grSmartSign.Controls.Add(this.txtSignPort);
            this.grSmartSign.Controls.Add(this.txtServerName);
            this.grSmartSign.Controls.Add(this.txtCardName);
            this.grSmartSign.Controls.Add(this.lblSignPort);
            this.grSmartSign.Controls.Add(this.lblServerName);
            this.grSmartSign.Controls.Add(this.lblCardName);
            this.grSmartSign.Location = new System.Drawing.Point(8, 17);
            this.grSmartSign.Name = "grSmartSign";
            this.grSmartSign.Size = new System.Drawing.Size(682, 61);
            this.grSmartSign.TabIndex = 2;
            this.grSmartSign.TabStop = false;
            // 
            // txtSignPort
            // 
            this.txtSignPort.Location = new System.Drawing.Point(546, 23);
            this.txtSignPort.Name = "txtSignPort";
            this.txtSignPort.Size = new System.Drawing.Size(121, 20);
            this.txtSignPort.TabIndex = 5;
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(295, 23);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(185, 20);
            this.txtServerName.TabIndex = 4;
            // 
            // txtCardName
            // 
            this.txtCardName.Location = new System.Drawing.Point(81, 23);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Size = new System.Drawing.Size(103, 20);
            this.txtCardName.TabIndex = 3;
            // 
            // lblSignPort
            // 
            this.lblSignPort.AutoSize = true;
            this.lblSignPort.Location = new System.Drawing.Point(511, 26);
            this.lblSignPort.Name = "lblSignPort";
            this.lblSignPort.Size = new System.Drawing.Size(29, 13);
            this.lblSignPort.TabIndex = 2;
            this.lblSignPort.Text = "Port:";
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(217, 26);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(72, 13);
            this.lblServerName.TabIndex = 1;
            this.lblServerName.Text = "Server Name:";
            // 
            // lblCardName
            // 
            this.lblCardName.AutoSize = true;
            this.lblCardName.Location = new System.Drawing.Point(11, 27);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new System.Drawing.Size(63, 13);
            this.lblCardName.TabIndex = 0;
            this.lblCardName.Text = "Card Name:";
            // 
            // chkLog
            // 
            this.chkLog.AutoSize = true;
            this.chkLog.Location = new System.Drawing.Point(9, 335);
            this.chkLog.Name = "chkLog";
            this.chkLog.Size = new System.Drawing.Size(84, 17);
            this.chkLog.TabIndex = 37;
            this.chkLog.Text = "Write to Log";
            this.chkLog.UseVisualStyleBackColor = true;
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 572);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabConfig);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.grPrint.ResumeLayout(false);
            this.grCommon.ResumeLayout(false);
            this.grSignType.ResumeLayout(false);
            this.grMessageOptions.ResumeLayout(false);
            this.grMessageOptions.PerformLayout();
            this.tabConfig.ResumeLayout(false);
            this.tabArchive.ResumeLayout(false);
            this.grArchiveOptions.ResumeLayout(false);
            this.grArchiveOptions.PerformLayout();
            this.tabDirectSign.ResumeLayout(false);
            this.grTestDirectSign.ResumeLayout(false);
            this.grTestDirectSign.PerformLayout();
            this.grDirect.ResumeLayout(false);
            this.grDirect.PerformLayout();
            this.grImage.ResumeLayout(false);
            this.grImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.grSign.ResumeLayout(false);
            this.grSign.PerformLayout();
            this.tabSmartSign.ResumeLayout(false);
            this.grTestSmartSign.ResumeLayout(false);
            this.grTestSmartSign.PerformLayout();
            this.grSmartSign.ResumeLayout(false);
            this.grSmartSign.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuLanguage;
        private System.Windows.Forms.ToolStripMenuItem mnuEnglish;
        private System.Windows.Forms.ToolStripMenuItem mnuHebrew;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.GroupBox grMessageOptions;
        private System.Windows.Forms.Button btnHTML;
        private System.Windows.Forms.TextBox txtHTML;
        private System.Windows.Forms.RadioButton rdoBodyHtml;
        private System.Windows.Forms.RadioButton rdoBodyText;
        private System.Windows.Forms.Button btnAttach;
        private System.Windows.Forms.TextBox txtAttach;
        private System.Windows.Forms.Label lblAttach;
        private System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.CheckBox chkMail;
        private System.Windows.Forms.TabControl tabConfig;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuLicense;
        private System.Windows.Forms.GroupBox grSignType;
        private System.Windows.Forms.RadioButton rdoDirectSign;
        private System.Windows.Forms.RadioButton rdoSmartSign;
        private System.Windows.Forms.RadioButton rdoNone;
        private System.Windows.Forms.TabPage tabDirectSign;
        private System.Windows.Forms.GroupBox grTestDirectSign;
        private System.Windows.Forms.Button btnTestDirectBrowse;
        private System.Windows.Forms.Button btnTestDirectSign;
        private System.Windows.Forms.TextBox txtTestDirectSign;
        private System.Windows.Forms.GroupBox grDirect;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.RadioButton rdoNoText;
        private System.Windows.Forms.RadioButton rdoWithText;
        private System.Windows.Forms.RadioButton rdoBG;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.TextBox txtImage;
        private System.Windows.Forms.Label lblImage;
        private System.Windows.Forms.GroupBox grSign;
        private System.Windows.Forms.CheckBox chkDate;
        private System.Windows.Forms.TextBox txtBy;
        private System.Windows.Forms.Label lblBy;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtLoc;
        private System.Windows.Forms.Label lblLoc;
        private System.Windows.Forms.TextBox txtReason;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.TextBox txtPage;
        private System.Windows.Forms.RadioButton rdoAllPages;
        private System.Windows.Forms.RadioButton rdoLastPage;
        private System.Windows.Forms.RadioButton rdoPage;
        private System.Windows.Forms.CheckBox chkRTL;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.TextBox txtTop;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.TextBox txtLeft;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.TextBox txtPin;
        private System.Windows.Forms.ComboBox cmbCertificate;
        private System.Windows.Forms.Label lblCertificate;
        private System.Windows.Forms.TabPage tabSmartSign;
        private System.Windows.Forms.GroupBox grTestSmartSign;
        private System.Windows.Forms.Button btnTestSmartBrowse;
        private System.Windows.Forms.Button btnTestSmartSign;
        private System.Windows.Forms.TextBox txtTestSmartSign;
        private System.Windows.Forms.GroupBox grSmartSign;
        private System.Windows.Forms.TextBox txtSignPort;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.TextBox txtCardName;
        private System.Windows.Forms.Label lblSignPort;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblCardName;
        private System.Windows.Forms.ToolStripMenuItem mnuArchive;
        private System.Windows.Forms.ToolStripMenuItem mnuError;
        private System.Windows.Forms.TextBox txtDays;
        private System.Windows.Forms.CheckBox chkSave;
        private System.Windows.Forms.RadioButton rdoPerm;
        private System.Windows.Forms.RadioButton rdoTemp;
        private System.Windows.Forms.GroupBox grImage;
        private System.Windows.Forms.CheckBox chkVisible;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvanced;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.GroupBox grCommon;
        private System.Windows.Forms.CheckBox chkMsg;
        private System.Windows.Forms.CheckBox chkDynamicSign;
        private System.Windows.Forms.GroupBox grPrint;
        private System.Windows.Forms.ComboBox cmbPrinters;
        private System.Windows.Forms.RadioButton rdoPrintDialog;
        private System.Windows.Forms.RadioButton rdoSelectedPrinter;
        private System.Windows.Forms.CheckBox chkPrint;
        private System.Windows.Forms.CheckBox chkSignature;
        private System.Windows.Forms.TabPage tabArchive;
        private System.Windows.Forms.GroupBox grArchiveOptions;
        private System.Windows.Forms.CheckBox chkSubfolder;
        private System.Windows.Forms.Label lblBaseName;
        private System.Windows.Forms.TextBox txtBaseName;
        private System.Windows.Forms.Label lblChangeName;
        private System.Windows.Forms.RadioButton rdoBasicName;
        private System.Windows.Forms.RadioButton rdoUserName;
        private System.Windows.Forms.RadioButton rdoDefaultName;
        private System.Windows.Forms.Button btnFailed;
        private System.Windows.Forms.TextBox txtPathFailed;
        private System.Windows.Forms.CheckBox chkSaveFailed;
        private System.Windows.Forms.Button btnSigned;
        private System.Windows.Forms.TextBox txtPathSigned;
        private System.Windows.Forms.CheckBox chkSaveSigned;
        private System.Windows.Forms.CheckBox chkPin;
        private System.Windows.Forms.CheckBox chkLog;
    }
}
