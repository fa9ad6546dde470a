/*
 * Loads settings from a configuration object built on the .ini path into the dialog's controls,
 * lets the user edit email, archive, print and signing options, and writes them back on OK or
 * Apply. ConfigForm_Load picks the language from _Language, then fills the controls through
 * LoadEmailSettings, LoadSignSettings and LoadCommonSettings, in that order. SaveSettings writes
 * through the matching Save methods, with the common settings last. The config instance and the
 * bHeb flag are shared by nearly every handler. Event handlers keep enabled states consistent; the
 * owner-drawn tab strip greys out disabled pages and the Selecting handler blocks them. Changing
 * the language also mirrors the layout, swaps the UI texts and renames the PDF shell verbs in the
 * registry through RefreshMenu.
 */
using System;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ConfigTORDALORPrinter
{
    public partial class ConfigForm : Form
    {
        /// <summary>
        /// Static fields are set before any instance field, and sVenName is declared before
        /// sIniPath, so this field sees the full path, e.g. "&lt;startup
        /// folder&gt;\PIDPrinter.ini".
        /// </summary>
        private Common.Configure config = new Common.Configure(sIniPath);
        /// <summary>
        /// Base name shared by the .ini path, the default "&lt;name&gt;Action.exe" command that
        /// RefreshMenu writes, and the .ini path rebuilt in the test-sign error handler.
        /// </summary>
        static string sVenName = "PIDPrinter";
        static string sIniPath = Application.StartupPath + "\\" + sVenName + ".ini";

        /// <summary>
        /// Only builds the controls; no setting is read until the Load event.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The language is applied before the settings are loaded, so ManageCheckGroupBox inside
        /// the Load methods works from already mirrored coordinates. For English nothing is
        /// changed, because the designer layout and texts are already English.
        /// </summary>
        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // Only the value 1 selects Hebrew; every other stored value falls back to English.
            bHeb = (config._Language == 1);
            if (bHeb)
            {
                // Sets the form's RightToLeft first, then mirrors control positions, then replaces
                // texts and widths. refreshControls relies on the mirrored positions because it
                // sets absolute Left values for two checkboxes.
                switch_language();
                this.SetRTL(bHeb);
                refreshControls();
            }
            // Runs on every open, whatever the language.
            LoadSettings();
        }

        private void SetRTL(bool setRTL)
        {
            ApplyRTL(setRTL, this);
        }

        /// <summary>
        /// Walks the whole control tree depth-first. Each Panel or GroupBox has its direct
        /// children's X flipped inside its own width. TabPage derives from Panel, so the tab pages'
        /// contents are mirrored as well. The flag is not read, so the same walk serves both
        /// directions: mirroring twice gives W-w-(W-w-x) = x and restores the original layout. This
        /// is why the menu handlers return early when the language does not actually change.
        /// </summary>
        private void ApplyRTL(bool yes, Control startControl)
        {
            // Only the children are moved here; the container's own position is handled by its
            // parent's pass.
            if (startControl is Panel || startControl is GroupBox)
            {
                foreach (Control control in startControl.Controls)
                    control.Location = CalculateRTL(control.Location, startControl.Size, control.Size);
            }
            // Recursion reaches nested groups such as grSign and grImage inside grDirect, each
            // flipped within its own bounds.
            foreach (Control child in startControl.Controls)
                ApplyRTL(yes, child);
        }

        /// <summary>
        /// Keeps Y and reflects X about the parent's width. For example, a 25-wide button at X 636
        /// in a 680-wide group moves to 680-25-636 = 19.
        /// </summary>
        Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            return new Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);
        }

        /// <summary>
        /// Current UI language. It is read by tab drawing, message boxes, the license dialog and
        /// SaveCommonSettings, and changed only by Load and the two language menu items.
        /// </summary>
        bool bHeb;

        /// <summary>
        /// Sets only the form's RightToLeft; child controls inherit it unless they set their own.
        /// </summary>
        private void switch_language()
        {
            if (bHeb)
                this.RightToLeft = RightToLeft.Yes;
            else
                this.RightToLeft = RightToLeft.No;
        }

        /// <summary>
        /// Common settings are saved last so that, with advanced settings off, their setting of
        /// _SignType to 2 overrides what SaveSignSettings wrote. The result is false when the sign
        /// or the common step reports an error.
        /// </summary>
        private bool SaveSettings()
        {
            // The sign step's result replaces this value directly, and the common step can only
            // lower it. The email step has no failure path.
            bool bRes = true;

            // Email
            SaveEmailSettings();

            // Signature
            bRes = SaveSignSettings();

            // Common
            if (!SaveCommonSettings())
                bRes = false;

            return bRes;
        }

        /// <summary>
        /// Sign settings must load before common settings, because LoadCommonSettings reads
        /// rdoDirectSign.Checked to decide whether chkDynamicSign is usable.
        /// </summary>
        private void LoadSettings()
        {
            // Email
            LoadEmailSettings();

            // Signature
            LoadSignSettings();

            // Common
            LoadCommonSettings();
        }

        /// <summary>
        /// Copies the flags, archive, naming and print settings into the controls, and removes the
        /// SmartSign tab when advanced mode is off.
        /// </summary>
        private void LoadCommonSettings()
        {
            // Common
            if (config._Advanced == 1)
                mnuAdvanced.Checked = true;
            else
            {
                // Unchecking fires mnuAdvanced_CheckedChanged, which hides the sign-type group.
                // The designer starts this item checked, so the event fires only in this branch.
                mnuAdvanced.Checked = false;
                tabDirectSign.Enabled = true;
                // Removed from the tab collection rather than disabled, so it no longer shows in
                // the strip. mnuAdvanced_Click adds it back at the end.
                tabConfig.TabPages.Remove(tabSmartSign);
            }

            // Stored flags use 1 for on; any other value leaves the box unchecked.
            chkMsg.Checked = (config._Msg == 1);
            chkDynamicSign.Checked = (config._DynamicSign == 1);
            chkLog.Checked = (config._WriteToLog == 1);
            chkSignature.Checked = (config._Signature == 1);

            chkSaveSigned.Checked = (config._SaveSigned == 1);
            txtPathSigned.Text = config._SignedPath;
            // The path box and its browse button follow the checkbox here, and later through
            // chkSaveSigned_CheckedChanged.
            txtPathSigned.Enabled = chkSaveSigned.Checked;
            btnSigned.Enabled = chkSaveSigned.Checked;

            chkSaveFailed.Checked = (config._SaveFailed == 1);
            txtPathFailed.Text = config._FailedPath;
            txtPathFailed.Enabled = chkSaveFailed.Checked;
            btnFailed.Enabled = chkSaveFailed.Checked;

            chkSubfolder.Checked = (config._Subfolder == 1);
            // _ChangeName 0, 1 and 2 select the three naming radios. Any other value leaves all
            // three unchecked.
            rdoDefaultName.Checked = (config._ChangeName == 0);
            rdoUserName.Checked = (config._ChangeName == 1);
            rdoBasicName.Checked = (config._ChangeName == 2);
            txtBaseName.Text = config._BaseFileName;

            chkPrint.Checked = (config._Print == 1);
            rdoPrintDialog.Checked = (config._ShowPrintDialog == 1);
            rdoSelectedPrinter.Checked = (config._ShowPrintDialog == 0);
            // Items are appended each time this runs. It runs once per open, from Load.
            foreach (string sPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                cmbPrinters.Items.Add(sPrinter);
            // Set as text, so a stored printer name appears even when it is not among the
            // installed printers.
            cmbPrinters.Text = config._PrinterName;
            cmbPrinters.Enabled = rdoSelectedPrinter.Checked;

            // Dynamic positioning is offered only with Direct Sign; otherwise it is cleared as
            // well as disabled, so it is saved as 0.
            if (rdoDirectSign.Checked)
                chkDynamicSign.Enabled = true;
            else
            {
                chkDynamicSign.Checked = false;
                chkDynamicSign.Enabled = false;
            }

            txtBaseName.Enabled = rdoBasicName.Checked;
            lblBaseName.Enabled = rdoBasicName.Checked;

            // Moves chkPrint out of grPrint so that it stays clickable while the group is
            // disabled.
            ManageCheckGroupBox(chkPrint, grPrint);
        }

        /// <summary>
        /// Writes the language, archive, naming, advanced and print values into config. It returns
        /// false, after a message, when a save-to-folder box is checked but its path is empty.
        /// Fields after that point are then left unwritten.
        /// </summary>
        private bool SaveCommonSettings()
        {
            config._Language = (bHeb) ? 1 : 0;

            config._SaveSigned = chkSaveSigned.Checked ? 1 : 0;
            // The path is stored even when saving is off, so it survives toggling the checkbox.
            config._SignedPath = txtPathSigned.Text;
            if (chkSaveSigned.Checked)
            {
                if (config._SignedPath.Length == 0)
                {
                    MessageBox.Show("Missing Archive Folder Name");
                    return false;
                }

                // The archive folder is created at save time, so the menu's open-folder command
                // finds it.
                if (!Directory.Exists(config._SignedPath))
                    Directory.CreateDirectory(config._SignedPath);
            }

            config._Msg = chkMsg.Checked ? 1 : 0;
            config._WriteToLog = chkLog.Checked ? 1 : 0;
            config._DynamicSign = chkDynamicSign.Checked ? 1 : 0;

            config._SaveFailed = chkSaveFailed.Checked ? 1 : 0;
            config._FailedPath = txtPathFailed.Text;
            config._Signature = chkSignature.Checked ? 1 : 0;
            config._Subfolder = chkSubfolder.Checked ? 1 : 0;
            if (chkSaveFailed.Checked)
            {
                if (config._FailedPath.Length == 0)
                {
                    MessageBox.Show("Missing Error Folder");
                    return false;
                }

                if (!Directory.Exists(config._FailedPath))
                    Directory.CreateDirectory(config._FailedPath);
            }

            // The base file name is stored only when the increment option is chosen; otherwise the
            // previous value is kept.
            if (rdoDefaultName.Checked)
                config._ChangeName = 0;
            else if (rdoUserName.Checked)
                config._ChangeName = 1;
            else if (rdoBasicName.Checked)
            {
                config._ChangeName = 2;
                config._BaseFileName = txtBaseName.Text;
            }

            // Advanced Settings
            if (mnuAdvanced.Checked)
                config._Advanced = 1;
            else
            {
                // Without advanced mode the sign type is forced to Direct Sign (2). Because this
                // step runs after SaveSignSettings, it overrides whatever radio was chosen.
                config._SignType = 2;
                config._Advanced = 0;
            }

            // Print
            config._Print = chkPrint.Checked ? 1 : 0;
            // Saved as 1 for the dialog and 0 for the chosen printer, matching how
            // LoadCommonSettings checks the radios.
            config._ShowPrintDialog = rdoPrintDialog.Checked ? 1 : 0;
            config._PrinterName = cmbPrinters.Text;
            return true;
        }

        /// <summary>
        /// Fills the mail controls and enables each body source according to _BodyType (0 = text, 1
        /// = HTML file).
        /// </summary>
        private void LoadEmailSettings()
        {
            // Email
            chkMail.Checked = (config._Email == 1);

            txtSubject.Text = config._Subject;

            rdoBodyText.Checked = (config._BodyType == 0);
            rdoBodyHtml.Checked = (config._BodyType == 1);

            string sBody = config._Body;
            // The stored body keeps line breaks as the literal four characters \r\n. For example,
            // the stored "Hi\r\nBye" becomes two lines in the box.
            sBody = sBody.Replace("\\r\\n", "\r\n");
            txtBody.Text = sBody;
            txtBody.Enabled = rdoBodyText.Checked;

            txtHTML.Enabled = btnHTML.Enabled = rdoBodyHtml.Checked;
            txtHTML.Text = config._HtmlPath;

            txtAttach.Text = config._Attachment;

            // Set here and again by ManageCheckGroupBox below. The call matters because it also
            // moves chkMail out of the group.
            grMessageOptions.Enabled = chkMail.Checked;

            // A disabled GroupBox disables all its children, so chkMail has to leave the group to
            // remain usable for re-enabling it.
            ManageCheckGroupBox(chkMail, grMessageOptions);
        }

        /// <summary>
        /// Writes the mail settings; no value is validated.
        /// </summary>
        private void SaveEmailSettings()
        {
            // Email
            if (chkMail.Checked)
                config._Email = 1;
            else
                config._Email = 0;

            config._Subject = txtSubject.Text;

            // Any state other than the text radio is saved as HTML (1).
            if (rdoBodyText.Checked)
                config._BodyType = 0;
            else
                config._BodyType = 1;

            string sBody = txtBody.Text;
            // Reverse of the load step: each real line break becomes the literal \r\n, so the body
            // stays on one stored line.
            sBody = sBody.Replace("\r\n", "\\r\\n");
            config._Body = sBody;

            config._HtmlPath = txtHTML.Text;
            config._Attachment = txtAttach.Text;
        }

        /// <summary>
        /// The parameter means "no PIN is used". It is inverted once, so true disables the PIN box
        /// and all save-PIN controls, and false enables them.
        /// </summary>
        private void RefreshSignControls(bool bPinEmpty)
        {
            bPinEmpty = !bPinEmpty;
            chkSave.Enabled = bPinEmpty;
            rdoTemp.Enabled = bPinEmpty;
            rdoPerm.Enabled = bPinEmpty;
            txtDays.Enabled = bPinEmpty;
            txtPin.Enabled = bPinEmpty;
        }

        /// <summary>
        /// Fills the SmartSign fields, the certificate list, the saved-PIN state, the
        /// visible-signature layout and the sign type. Any exception skips every later step in this
        /// method and shows a single message.
        /// </summary>
        private void LoadSignSettings()
        {
            try
            {
                // Resets the PIN-save radios before the stored PIN is examined. Checking rdoTemp
                // fires its handler, which puts "1" in txtDays.
                rdoPerm.Checked = false;
                rdoTemp.Checked = true;
                txtCardName.Text = config._SSCard;
                txtServerName.Text = config._SSServer;
                txtSignPort.Text = config._SSPort.ToString();
                cmbCertificate.Items.Clear();

                // Opens the current user's personal certificate store read-only.
                X509Store store = new X509Store(StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);

                foreach (X509Certificate2 cert in store.Certificates)
                {
                    string subjectName = cert.GetNameInfo(X509NameType.DnsName, false);

                    // Adds the DNS name only when no item already starts with that text, so
                    // duplicate names appear once.
                    if (cmbCertificate.FindString(subjectName) == -1)
                        cmbCertificate.Items.Add(subjectName);
                }
                cmbCertificate.Text = config._Certificate;

                // A saved PIN decrypts to a six-character prefix followed by the PIN itself. The
                // prefix is either an expiry date in ddMMyy form or "000000" for a permanent save.
                if (config._PIN.Length > 0)
                {
                    string PIN = Common.CryptUtility.Decrypt(config._PIN, "<crypto-key>");
                    // Anything of six characters or fewer holds no PIN after the prefix, so the
                    // save options are switched off.
                    if (PIN.Length > 6)
                    {
                        txtPin.Text = PIN.Substring(6);
                        PIN = PIN.Substring(0, 6);
                        // A prefix other than "000000" is parsed as a date. If it is not a valid
                        // ddMMyy value, ParseExact throws and the catch below ends the load.
                        if (PIN != "000000")
                        {
                            chkSave.Checked = true;
                            rdoTemp.Enabled = true;
                            rdoTemp.Checked = true;
                            txtDays.Enabled = true;

                            // Convert PIN to a date
                            DateTime Date = DateTime.ParseExact(PIN, "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
                            // The expiry date minus today gives the days left. For example, a PIN
                            // saved for 3 days and opened the next day shows 2.
                            int iDays = Convert.ToInt32((Date - DateTime.Now.Date).TotalDays);
                            // On or after the expiry date, the PIN is cleared from both the form
                            // and config._PIN. This is not written out until the next save.
                            if (iDays <= 0)
                            {
                                chkSave.Checked = false;
                                rdoTemp.Enabled = false;
                                rdoPerm.Enabled = false;
                                txtPin.Text = "";
                                config._PIN = "";
                                txtDays.Text = "1";
                            }
                            else
                            {
                                chkSave.Checked = true;
                                rdoPerm.Checked = false;
                                rdoTemp.Checked = true;
                                txtDays.Enabled = true;
                                txtDays.Text = iDays.ToString();
                            }
                        }
                        else
                        {
                            // Permanent save; txtDays is set to 1 only as a starting value in case
                            // the user switches back to temporary.
                            txtDays.Text = "1";
                            chkSave.Checked = true;
                            rdoTemp.Checked = false;
                            rdoPerm.Checked = true;
                        }
                    }
                    else
                    {
                        txtDays.Text = "1";
                        txtDays.Enabled = false;
                        rdoPerm.Enabled = false;
                        rdoTemp.Enabled = false;
                    }
                }
                else
                {
                    txtDays.Text = "1";
                    chkSave.Checked = false;
                    rdoTemp.Enabled = false;
                    rdoPerm.Enabled = false;
                    txtDays.Enabled = false;
                    txtPin.Text = "";
                }
                // _EmptyPIN 0 means a PIN is used. The call after it runs last, so its enable
                // states replace those set in the PIN branches above.
                chkPin.Checked = (config._EmptyPIN == 0);
                RefreshSignControls(config._EmptyPIN == 1);

                chkVisible.Checked = (config._Visible == 1);
                grImage.Enabled = grSign.Enabled = chkVisible.Checked;
                txtLeft.Text = config._Left.ToString();
                txtTop.Text = config._Top.ToString();
                txtWidth.Text = config._Width.ToString();
                txtHeight.Text = config._Height.ToString();
                chkRTL.Checked = (config._RTL == 1);
                // Page encoding: a positive value is that page number, a negative value is the
                // last page, and 0 is all pages. SaveSignSettings writes the same encoding.
                if (config._Page > 0)
                {
                    rdoPage.Checked = true;
                    txtPage.Enabled = true;
                    txtPage.Text = config._Page.ToString();
                }
                else if (config._Page < 0)
                {
                    rdoLastPage.Checked = true;
                    txtPage.Enabled = false;
                }
                else
                {
                    rdoAllPages.Checked = true;
                    txtPage.Enabled = false;
                }
                txtReason.Text = config._Reason;
                txtLoc.Text = config._Location;
                txtInfo.Text = config._Information;
                txtBy.Text = config._By;
                chkDate.Checked = (config._Date == 1);
                txtImage.Text = config._ImagePath;
                // Image view encoding: 1 is image and text, -1 is image only, 0 is image as
                // background. Other values leave no radio checked.
                rdoWithText.Checked = (config._ImageView == 1);
                rdoNoText.Checked = (config._ImageView == -1);
                rdoBG.Checked = (config._ImageView == 0);

                // The preview is shown only when the stored path exists. It is stretched here but
                // zoomed when picked through the browse button.
                if (File.Exists(config._ImagePath))
                {
                    Bitmap image = new Bitmap(config._ImagePath);
                    picImage.SizeMode = PictureBoxSizeMode.StretchImage;
                    picImage.Image = image;
                }

                // Sign Type
                if (config._SignType == 0)
                {
                    // Each sign type enables only its own tab. A value outside 0 to 2 leaves the
                    // designer default, None, and both tabs enabled.
                    rdoNone.Checked = true;
                    tabDirectSign.Enabled = false;
                    tabSmartSign.Enabled = false;
                }
                else if (config._SignType == 1)
                {
                    rdoSmartSign.Checked = true;
                    tabDirectSign.Enabled = false;
                    tabSmartSign.Enabled = true;
                }
                else if (config._SignType == 2)
                {
                    rdoDirectSign.Checked = true;
                    tabDirectSign.Enabled = true;
                    tabSmartSign.Enabled = false;
                }
            }
            catch (Exception e)
            {
                // Reports the error but does not rethrow, so the form still opens with whatever
                // was filled in before the failure.
                MessageBox.Show("ConfigForm::LoadSignSettings Error : " + e.Message);
            }
        }

        /// <summary>
        /// Writes the sign type and, for SmartSign or Direct Sign, that method's fields. It returns
        /// false after a message for a missing day count or PIN, or when a conversion throws.
        /// </summary>
        private bool SaveSignSettings()
        {
            bool bRes = true;

            try
            {
                // Sign Type
                if (rdoNone.Checked)
                    config._SignType = 0;
                else if (rdoSmartSign.Checked)
                {
                    config._SignType = 1;
                    // SmartSign
                    config._SSCard = txtCardName.Text;
                    config._SSServer = txtServerName.Text;
                    // A non-numeric port throws here. The catch reports it, and the SmartSign
                    // fields already assigned stay in config.
                    config._SSPort = Convert.ToInt32(txtSignPort.Text);
                }
                else // Direct Sign
                {
                    config._SignType = 2;
                    config._Certificate = cmbCertificate.Text;
                    // Stored inverted from the checkbox: 1 means no PIN is used.
                    config._EmptyPIN = chkPin.Checked ? 0 : 1;
                    // The PIN is stored only when one is typed and saving is checked; a typed PIN
                    // with saving off clears any stored one.
                    if (txtPin.Text.Length > 0)
                    {
                        if (chkSave.Checked)
                        {
                            config._SavePass = 1;
                            if (rdoTemp.Checked)
                            {
                                int iDays = 0;
                                // Needs a positive whole number of days. "0", "-2" or blank text
                                // stop the save and focus the box.
                                if (int.TryParse(txtDays.Text, out iDays) && (iDays > 0))
                                {
                                    DateTime Date = DateTime.Now.AddDays(iDays);
                                    // The expiry date is prefixed to the PIN before encryption.
                                    // For example, 3 days gives the ddMMyy of today plus 3,
                                    // followed by the PIN digits.
                                    config._PIN = Common.CryptUtility.Encrypt(string.Format("{0:ddMMyy}{1}", Date, txtPin.Text), "<crypto-key>");
                                }
                                else
                                {
                                    MessageBox.Show("Missing number of days to save password.");
                                    txtDays.Focus();
                                    return false;
                                }
                            }
                            else
                            {
                                config._SavePass = 1;
                                // The "000000" prefix marks a permanent save. LoadSignSettings
                                // tests for exactly this value.
                                config._PIN = Common.CryptUtility.Encrypt("000000" + txtPin.Text, "<crypto-key>");
                            }
                        }
                        else
                        {
                            // Not saving wipes the stored PIN, so a previously saved one does not
                            // survive.
                            config._SavePass = 0;
                            config._PIN = "";
                        }
                    }
                    else if (chkSave.Checked)
                    {
                        // Saving was requested with an empty PIN box; nothing after this point is
                        // written.
                        MessageBox.Show("Missing PIN number for save");
                        txtPin.Focus();
                        return false;
                    }

                    if (chkVisible.Checked)
                        config._Visible = 1;
                    else
                        config._Visible = 0;

                    // Empty or non-numeric position text throws and ends the save through the
                    // catch, leaving the earlier fields written.
                    config._Left = Convert.ToInt32(txtLeft.Text);
                    config._Top = Convert.ToInt32(txtTop.Text);
                    config._Width = Convert.ToInt32(txtWidth.Text);
                    config._Height = Convert.ToInt32(txtHeight.Text);
                    if (chkRTL.Checked)
                        config._RTL = 1;
                    else
                        config._RTL = 0;

                    // The page box must hold a number when "Signature on Page" is checked;
                    // otherwise Convert throws.
                    if (rdoPage.Checked)
                        config._Page = Convert.ToInt32(txtPage.Text);
                    else if (rdoLastPage.Checked)
                        config._Page = -1;
                    else if (rdoAllPages.Checked)
                        config._Page = 0;

                    config._Reason = txtReason.Text;
                    config._Location = txtLoc.Text;
                    config._Information = txtInfo.Text;
                    config._By = txtBy.Text;
                    if (chkDate.Checked)
                        config._Date = 1;
                    else
                        config._Date = 0;

                    config._ImagePath = txtImage.Text;
                    // Uses the same 1 / -1 / 0 encoding that LoadSignSettings reads back.
                    if (rdoWithText.Checked)
                        config._ImageView = 1;
                    else if (rdoNoText.Checked)
                        config._ImageView = -1;
                    else if (rdoBG.Checked)
                        config._ImageView = 0;
                }
            }
            catch (Exception ex)
            {
                // Covers conversion failures in either sign branch. The message is English
                // regardless of the language.
                MessageBox.Show("Failed to Save Configuration : " + ex.Message);
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Closes only when every save step succeeded, so a validation message leaves the dialog
        /// open for correction.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SaveSettings())
                Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves without closing, and ignores the result because the failing step has already shown
        /// its message.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// With None, SmartSign and Direct Sign in one group, a switch fires the handler of both
        /// the radio that was cleared and the one that was set. Each handler derives its state from
        /// the current Checked values, so the final state agrees either way.
        /// </summary>
        private void rdoSmartSign_CheckedChanged(object sender, EventArgs e)
        {
            tabDirectSign.Enabled = !rdoSmartSign.Checked;
            tabSmartSign.Enabled = rdoSmartSign.Checked;
            if (rdoDirectSign.Checked)
                chkDynamicSign.Enabled = true;
            else
            {
                chkDynamicSign.Checked = false;
                chkDynamicSign.Enabled = false;
            }
            // Repaints the tab strip so tabConfig_DrawItem can grey or restore the tab labels.
            tabConfig.Refresh();
        }

        private void rdoDirectSign_CheckedChanged(object sender, EventArgs e)
        {
            tabDirectSign.Enabled = rdoDirectSign.Checked;
            tabSmartSign.Enabled = !rdoDirectSign.Checked;
            if (rdoDirectSign.Checked)
                chkDynamicSign.Enabled = true;
            else
            {
                chkDynamicSign.Checked = false;
                chkDynamicSign.Enabled = false;
            }
            tabConfig.Refresh();
        }

        /// <summary>
        /// Enables each sign tab only while its own radio is checked, so with None both tabs end up
        /// disabled.
        /// </summary>
        private void rdoNone_CheckedChanged(object sender, EventArgs e)
        {
            tabDirectSign.Enabled = rdoDirectSign.Checked;
            tabSmartSign.Enabled = rdoSmartSign.Checked;
            if (rdoDirectSign.Checked)
                chkDynamicSign.Enabled = true;
            else
            {
                chkDynamicSign.Checked = false;
                chkDynamicSign.Enabled = false;
            }
            tabConfig.Refresh();
        }

        /// <summary>
        /// Also re-runs the move step, which does nothing once chkMail is already outside the
        /// group.
        /// </summary>
        private void chkMail_CheckedChanged(object sender, EventArgs e)
        {
            ManageCheckGroupBox(chkMail, grMessageOptions);
        }

        /// <summary>
        /// Handles both body radios: only the chosen source's controls stay editable.
        /// </summary>
        private void rdoBodyHtml_CheckedChanged(object sender, EventArgs e)
        {
            txtBody.Enabled = rdoBodyText.Checked;
            txtHTML.Enabled = btnHTML.Enabled = rdoBodyHtml.Checked;
        }

        /// <summary>
        /// Stores only the chosen path; the file is not opened here.
        /// </summary>
        private void btnHTML_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "HTML Files  (*.HTM;*.HTML)|*.htm;*.html|MHT files (*.mht)|*.mht";
            dlg.Title = "Select a HTML File";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtHTML.Text = dlg.FileName;
            }
        }

        private void btnAttach_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "All Files |*.*";
            dlg.Title = "Insert File";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtAttach.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// The folder is validated and created only at save time, not here.
        /// </summary>
        private void chkSaveSigned_CheckedChanged(object sender, EventArgs e)
        {
            txtPathSigned.Enabled = chkSaveSigned.Checked;
            btnSigned.Enabled = chkSaveSigned.Checked;
        }

        private void chkSaveFailed_CheckedChanged(object sender, EventArgs e)
        {
            txtPathFailed.Enabled = chkSaveFailed.Checked;
            btnFailed.Enabled = chkSaveFailed.Checked;
        }

        /// <summary>
        /// Replaces every visible text for the current language. It also sets widths and Left
        /// values for chkPrint and chkMail, which sit outside their groups and are therefore placed
        /// by hand for each direction.
        /// </summary>
        private void refreshControls()
        {
            if (bHeb)
            {
                // general
                btnApply.Text = "החל";
                btnCancel.Text = "בטל";
                btnOK.Text = "אישור";
                chkDate.Text = "תאריך חתימה";
                chkMail.Text = "שלח מסמך באימייל";
                chkRTL.Text = "כיוון טקסט מימין לשמאל";
                chkSave.Text = "שמור סיסמה";
                chkSaveFailed.Text = "שמירת קבצים שגויים";
                chkSubfolder.Text = "צור תת תיקיה לפי שם המשתמש";
                chkSaveSigned.Text = "שמירת קבצים חתומים";
                lblChangeName.Text = "שנה שם לקובץ בעת השמירה לארכיון";
                rdoDefaultName.Text = "שם קובץ קבוע לפי כותרת ההדפסה, שם משתמש ותאריך";
                rdoUserName.Text = "הקלד שם קובץ בעת קבלת מסמך חדש לחתימה";
                rdoBasicName.Text = "שם קובץ קבוע + מספר רץ";
                lblBaseName.Text = "שם קובץ הבסיס";
                chkVisible.Text = "חתימה גלויה";
                this.Text = "הגדרות";

                grArchiveOptions.Text = "הגדרות ארכיון";
                lblAttach.Text = "קבצים נוספים לצירוף:";
                lblBy.Text = "נחתם על ידי:";
                lblCardName.Text = "שם כרטיס:";
                lblCertificate.Text = "תעודה:";
                lblHeight.Text = "גובה:";
                lblImage.Text = "נתיב קובץ תמונה:";
                lblInfo.Text = "מידע התקשרות:";
                lblLeft.Text = "משמאל:";
                lblLoc.Text = "מקום החתימה:";
                chkPin.Text = "סיסמה:";
                lblReason.Text = "סיבת החתימה:";
                lblServerName.Text = "שם שרת:";
                lblSignPort.Text = "ערוץ:";
                lblSubject.Text = "נושא:";
                lblTop.Text = "מלמעלה:";
                lblWidth.Text = "רוחב:";

                mnuAbout.Text = "אודות";
                mnuAdvanced.Text = "הגדרות מתקדמות";
                mnuArchive.Text = "פתח תיקיית ארכיון קבצים";
                mnuEnglish.Text = "אנגלית";
                mnuError.Text = "פתח תיקיית קבצים שגויים";
                mnuHebrew.Text = "עברית";
                mnuHelp.Text = "עזרה";
                mnuLanguage.Text = "שפה";
                mnuLicense.Text = "רישיון";
                mnuTools.Text = "כלים";

                rdoAllPages.Text = "חתימה בכל הדפים";
                rdoBG.Text = "תמונה כרקע";
                rdoBodyText.Text = "גוף ההודעה";
                rdoDirectSign.Text = "TORDALOR DirectSign";
                rdoLastPage.Text = "חתימה בעמוד אחרון";
                rdoNone.Text = "ללא חתימה";
                rdoNoText.Text = "תמונה בלבד";
                rdoPage.Text = "חתימה בעמוד:";
                rdoPerm.Text = "שמור סיסמא באופן קבוע";
                rdoSmartSign.Text = "SmartSign";
                rdoTemp.Text = "שמור סיסמא באופן זמני (ימים)";
                rdoWithText.Text = "תמונה וטקסט";
                tabGeneral.Text = "כללי";
                tabArchive.Text = " ארכיון קבצים";

                grCommon.Text = "הגדרות כלליות";
                chkMsg.Text = "הצג הודעה לאחר חתימה מוצלחת";
                chkLog.Text = "כתב ללוג";
                chkSignature.Text = "הוסף חתימה ברירת מחדל של OUTLOOK";
                chkDynamicSign.Text = "חתום במקום משתנה";
                chkPrint.Text = "הדפס מסמך";
                rdoSelectedPrinter.Text = "בחר מדפסת";
                rdoPrintDialog.Text = "הצג חלון בחירת מדפסת";
                // These absolute positions apply after the layout has been mirrored, and they
                // position the two checkboxes on the right edge of their groups.
                chkPrint.Width = 85;
                chkMail.Width = 127;
                chkPrint.Left = 598;
                chkMail.Left = 557;
                grSignType.Text = "סוג חתימה דיגיטלית";
            }
            else //English
            {
                // general
                btnApply.Text = "Apply";
                btnCancel.Text = "Cancel";
                btnOK.Text = "OK";
                chkDate.Text = "Sign Date";
                chkMail.Text = "Send document to E-Mail";
                chkRTL.Text = "RightToLeft Text Direction:";
                chkSave.Text = "Save PIN";
                chkSaveFailed.Text = "Save failed documents";
                chkSubfolder.Text = "Subfolder under the User Name";
                chkSaveSigned.Text = "Save signed documents";
                lblChangeName.Text = "Change file name when saving file to archive";
                rdoDefaultName.Text = "Fixed file name according to the print title, the user name and the date";
                rdoUserName.Text = "Type a file name when you receive a new document for signature";
                rdoBasicName.Text = "Fixed file name + increment number";
                lblBaseName.Text = "Base file name";
                chkVisible.Text = "Signature is visible";
                this.Text = "Configure";

                grArchiveOptions.Text = "Archive Options";
                lblAttach.Text = "Additional Attachment:";
                lblBy.Text = "Signed By:";
                lblCardName.Text = "Card Name:";
                lblCertificate.Text = "Certificate:";
                lblHeight.Text = "Height:";
                lblImage.Text = "Image File Path:";
                lblInfo.Text = "Contact Information:";
                lblLeft.Text = "Left:";
                lblLoc.Text = "Signing Location:";
                chkPin.Text = "Card PIN:";
                lblReason.Text = "Signing Reason:";
                lblServerName.Text = "Server Name:";
                lblSignPort.Text = "Port:";
                lblSubject.Text = "Subject:";
                lblTop.Text = "Top:";
                lblWidth.Text = "Width:";

                mnuAbout.Text = "About";
                mnuAdvanced.Text = "Advanced Settings";
                mnuArchive.Text = "Open Archive Folder";
                mnuEnglish.Text = "English";
                mnuError.Text = "Open Error Folder";
                mnuHebrew.Text = "Hebrew";
                mnuHelp.Text = "Help";
                mnuLanguage.Text = "Language";
                mnuLicense.Text = "License";
                mnuTools.Text = "Tools";

                rdoAllPages.Text = "Signature on All Pages";
                rdoBG.Text = "Image As Background";
                rdoBodyText.Text = "BodyText";
                rdoDirectSign.Text = "TORDALOR DirectSign";
                rdoLastPage.Text = "Signature on Last Page";
                rdoNone.Text = "None";
                rdoNoText.Text = "Image With No Text";
                rdoPage.Text = "Signature on Page:";
                rdoPerm.Text = "Save PIN permanently";
                rdoSmartSign.Text = "SmartSign";
                rdoTemp.Text = "Save PIN temporarily (days) :";
                rdoWithText.Text = "Image And Text";
                tabGeneral.Text = "General";
                tabArchive.Text = "Archive";

                grCommon.Text = "Common properties";
                chkMsg.Text = "Show message after successfully sign";
                chkLog.Text = "Write to Log";
                chkSignature.Text = "Add default Outlook signature";
                chkDynamicSign.Text = "Dynamic position sign";
                chkPrint.Text = "Print Document";
                rdoSelectedPrinter.Text = "Select a Printer";
                rdoPrintDialog.Text = "Show Print Dialog";
                chkPrint.Width = 99;
                chkMail.Width = 145;
                chkPrint.Left = 20;
                chkMail.Left = 20;
                grSignType.Text = "Digital Signature Type";
            }
            // Renames the two PDF shell verbs from the other language's label to the current one.
            // The -s and -m flags are used only when a verb has no command yet.
            if (bHeb)
            {
                RefreshMenu("Sign", "חתום", "-s");
                RefreshMenu("Sign And Email", "חתום ושלח באימייל", "-m");
            }
            else
            {
                RefreshMenu("חתום", "Sign", "-s");
                RefreshMenu("חתום ושלח באימייל", "Sign And Email", "-m");
            }
        }

        /// <summary>
        /// Finds the ProgID of .pdf from HKCR and follows its CurVer entry under HKLM if one
        /// exists. It copies the command of the oldKey verb, deletes that verb, and writes the same
        /// command under newKey. Writing under HKLM needs administrator rights, and any failure is
        /// shown as a raw exception message.
        /// </summary>
        private void RefreshMenu(string oldKey, string newKey, string action)
        {
            try
            {
                // The default value of the .pdf key names the file type whose shell verbs are
                // edited.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".pdf");
                string val = key.GetValue("").ToString();
                key.Close();
                // When CurVer exists, its default value replaces the ProgID, so the verbs land on
                // the current version's key.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Classes\\" + val + "\\CurVer", true);
                if (key != null)
                    val = key.GetValue("").ToString();
                key?.Close();
                // A missing Shell key leaves key null, and the next line throws into the catch.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Classes\\" + val + "\\Shell", true);
                // Read before deletion so that an existing command, possibly customised, is
                // carried over to the renamed verb.
                Microsoft.Win32.RegistryKey rkcmd = key.OpenSubKey(oldKey + "\\command", true);

                string sCommand = "";
                // No old verb: a fresh command is built from the startup folder, e.g. "<startup
                // folder>\PIDPrinterAction.exe -s "%1"".
                if (rkcmd == null)
                    sCommand = Application.StartupPath + "\\" + sVenName + "Action.exe " + action + " \"%1\"";
                else
                    sCommand = rkcmd.GetValue("").ToString();
                rkcmd?.Close();
                key.Close();

                using (key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Classes\\" + val + "\\Shell", true))
                {
                    // Deleting only when the old verb exists avoids DeleteSubKeyTree throwing on a
                    // missing key.
                    using (Microsoft.Win32.RegistryKey rkOld = key.OpenSubKey(oldKey))
                        if (rkOld != null)
                            key.DeleteSubKeyTree(oldKey);
                }

                using (key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Classes\\" + val + "\\Shell", true))
                {
                    {
                        // CreateSubKey opens the key if it already exists, so repeated runs
                        // overwrite the command rather than fail.
                        Microsoft.Win32.RegistryKey rkApp = key.CreateSubKey(newKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                        Microsoft.Win32.RegistryKey rkCommand = rkApp.CreateSubKey("command", Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                        rkCommand.SetValue("", sCommand, Microsoft.Win32.RegistryValueKind.String);
                        rkCommand.Close();
                        rkApp.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any registry failure, including missing rights, ends here; the form texts have
                // already been switched.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The early return matters: ApplyRTL mirrors unconditionally, so running it when already
        /// in English would flip the layout into the wrong direction.
        /// </summary>
        private void mnuEnglish_Click(object sender, EventArgs e)
        {
            if (!bHeb)
                return;

            bHeb = false;
            switch_language();
            this.SetRTL(bHeb);
            refreshControls();
        }

        private void mnuHebrew_Click(object sender, EventArgs e)
        {
            if (bHeb)
                return;

            // The same reasoning as mnuEnglish_Click applies; the language is persisted only
            // through SaveCommonSettings.
            bHeb = true;
            switch_language();
            this.SetRTL(bHeb);
            refreshControls();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Modal, so the configuration form waits until the About box closes.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            frmAbout About = new frmAbout();
            About.ShowDialog();
        }

        /// <summary>
        /// The license dialog copies the reading direction of the current language before it opens
        /// modally over this form.
        /// </summary>
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Common.frmLicense License = new Common.frmLicense();
            if (bHeb)
                License.RightToLeft = RightToLeft.Yes;
            else
                License.RightToLeft = RightToLeft.No;
            License.ShowDialog(this);
        }

        /// <summary>
        /// A hidden signature has no image or placement, so both groups are disabled together.
        /// </summary>
        private void chkVisible_CheckedChanged(object sender, EventArgs e)
        {
            grImage.Enabled = grSign.Enabled = chkVisible.Checked;
        }

        /// <summary>
        /// Only fills the path; signing happens in btnTestDirectSign_Click.
        /// </summary>
        private void btnTestDirectBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "PDF Files|*.pdf";
            dlg.Title = "Select a PDF File";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtTestDirectSign.Text = dlg.FileName;
            }
        }

        private void btnTestSmartBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "PDF Files|*.pdf";
            dlg.Title = "Select a PDF File";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtTestSmartSign.Text = dlg.FileName;
            }
        }


        /// <summary>
        /// Checks that a certificate is chosen and that a PIN is given when chkPin requires one,
        /// then signs the chosen PDF. Results and known failures are reported in the current
        /// language.
        /// </summary>
        private void btnTestDirectSign_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbCertificate.Text.Length == 0)
                {
                    MessageBox.Show("Missing Certificate");
                    return;
                }

                if (chkPin.Checked && txtPin.Text.Length == 0)
                {
                    MessageBox.Show("Missing Pin Number");
                    return;
                }

                bool bRes = false;
                // Reads the value last saved in config, not the checkbox, so unsaved changes to
                // dynamic positioning do not affect the test.
                if (config._DynamicSign == 1)
                {
                    // Show sign position dialog
                    Common.DocForm Form = new Common.DocForm(txtTestDirectSign.Text, cmbCertificate.Text, txtPin.Text);
                    // The position dialog reports success by returning Yes; any other result
                    // counts as failure.
                    DialogResult dlgRes = Form.ShowDialog();
                    bRes = (dlgRes == DialogResult.Yes);
                }
                else
                {
                    // Sign the document
                    bRes = Common.SignUtility.Sign(txtTestDirectSign.Text);
                }
                if (bRes)
                {
                    if (bHeb)
                        MessageBox.Show("!המסמך נחתם בהצלחה", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("The document signed successfully!", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if (bHeb)
                        MessageBox.Show("שגיאה בתהליך החתימה", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("An error occurred during the signing process.", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception eSign)
            {
                // The exception is turned into its HRESULT so that specific errors can be matched
                // by code.
                int hr = Marshal.GetHRForException(eSign);
                if (hr == -2146434965) // pin number is wrong
                {
                    // Builds a separate configuration object from the executing assembly's folder
                    // and clears its stored PIN. The form's own config field is left unchanged.
                    string sPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini";
                    Common.Configure config = new Common.Configure(sPath);
                    config._PIN = "";

                    if (bHeb)
                        MessageBox.Show("לא ניתן לבצע חתימה מכיוון שסיסמת הכרטיס שגויה", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("The card cannot be accessed because the wrong PIN was presented", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (hr == -2146232800) //Password protected
                {
                    if (bHeb)
                        MessageBox.Show("לא ניתן לבצע חתימה מכיוון שהקובץ שנבחר הוא מוגן בסיסמא", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("The selected file is password protected and cannot be signed", "TORDALOR Direct Sign", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(eSign.Message);
                }
            }
        }

        /// <summary>
        /// Saves the form first, so config holds the current SmartSign values before the test. The
        /// save result is not checked, and the messages are English only.
        /// </summary>
        private void btnTestSmartSign_Click(object sender, EventArgs e)
        {
            SaveSettings();
            if (Common.SignUtility.Sign(txtTestSmartSign.Text))
                MessageBox.Show("The document signed successfully!");
            else
                MessageBox.Show("An error occurred during the signing process.");
        }


        /// <summary>
        /// The designer sets OwnerDrawFixed, so this handler paints all tab labels: grey for
        /// disabled pages, the page colour otherwise. In Hebrew the X is mirrored across the
        /// control; for example, width 710, bounds Left 4, Width 60 gives 710-4-60+5 = 651.
        /// </summary>
        private void tabConfig_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPage page = tabConfig.TabPages[e.Index];
            if (page.Enabled == false)
            {
                // Draw greyed out
                using (SolidBrush brush = new SolidBrush(SystemColors.GrayText))
                    if (bHeb)
                        e.Graphics.DrawString(page.Text, page.Font, brush,
                          new Point(this.tabConfig.Width - e.Bounds.Left - e.Bounds.Width + 5, e.Bounds.Top + 5));
                    else
                        e.Graphics.DrawString(page.Text, page.Font, brush,
                          new Point(e.Bounds.Left + 5, e.Bounds.Top + 5));
            }
            else
            {
                // Draw normal
                using (SolidBrush brush = new SolidBrush(page.ForeColor))
                    if (bHeb)
                        e.Graphics.DrawString(page.Text, page.Font, brush,
                          new Point(this.tabConfig.Width - e.Bounds.Left - e.Bounds.Width + 5, e.Bounds.Top + 5));
                    else
                        e.Graphics.DrawString(page.Text, page.Font, brush,
                          new Point(e.Bounds.Left + 5, e.Bounds.Top + 5));
            }
        }

        /// <summary>
        /// Cancelling here keeps a disabled page from being selected; the grey label alone does not
        /// stop a click.
        /// </summary>
        private void tabConfig_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == null) return;

            if (e.TabPage.Enabled == false)
                e.Cancel = true;
        }

        /// <summary>
        /// Loads the picked image into the preview, zoomed, and stores its path. A file that cannot
        /// be read as an image is reported by the catch.
        /// </summary>
        private void btnImage_Click_1(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = "Open Image";
                fileDialog.Filter = "JPEG Files (*.JPG;*.JPEG;*.JPE;*.JFIF)|*.JPG;*.JPEG;*.JPE;*.JFIF|" + "BMP Files (*.BMP;*.DIB;*.RLE)|*.BMP;*.DIB;*.RLE|" + "GIF Files (*.GIF)|*.GIF|" + "TIFF Files (*.TIF;*.TIFF)|*.TIF;*.TIFF|" + "PNG Files (*.PNG)|*.PNG|" + "All Files (*.*)|*.*";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    picImage.SizeMode = PictureBoxSizeMode.Zoom;
                    // The old bitmap is disposed only after the new one is assigned, so the
                    // picture box never holds a disposed image.
                    Image oldImage = picImage.Image;
                    picImage.Image = new Bitmap(fileDialog.FileName);
                    oldImage?.Dispose();
                    txtImage.Text = fileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills the box only on OK; cancelling keeps the previous path.
        /// </summary>
        private void btnSigned_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                txtPathSigned.Text = fbd.SelectedPath;
            }
        }

        private void btnFailed_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                txtPathFailed.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Uses the saved config values, not the text box, so an unsaved path change is not opened.
        /// The folder is created first so that Explorer opens it.
        /// </summary>
        private void mnuArchive_Click(object sender, EventArgs e)
        {
            if (config._SignedPath.Length == 0)
            {
                MessageBox.Show("Missing Archive Folder");
                return;
            }

            if (!Directory.Exists(config._SignedPath))
                Directory.CreateDirectory(config._SignedPath);

            // With the subfolder option, the user-name subfolder under the archive path is opened;
            // it is not created here.
            if (config._Subfolder == 1)
                System.Diagnostics.Process.Start("explorer.exe", Path.Combine(config._SignedPath, Environment.UserName));
            else
                System.Diagnostics.Process.Start("explorer.exe", config._SignedPath);
        }

        /// <summary>
        /// Always opens the user-name subfolder of the error folder, unlike the archive command,
        /// which checks _Subfolder.
        /// </summary>
        private void mnuError_Click(object sender, EventArgs e)
        {
            if (config._FailedPath.Length == 0)
            {
                MessageBox.Show("Missing Error Folder");
                return;
            }

            if (!Directory.Exists(config._FailedPath))
                Directory.CreateDirectory(config._FailedPath);

            System.Diagnostics.Process.Start("explorer.exe", Path.Combine(config._FailedPath, Environment.UserName));
        }

        /// <summary>
        /// CheckSave writes the same value back to chkSave, which does not raise this event again.
        /// </summary>
        private void chkSave_CheckedChanged(object sender, EventArgs e)
        {
            CheckSave(chkSave.Checked);
        }

        /// <summary>
        /// Checking the temporary option resets the day count to 1, and unchecking it clears the
        /// box. LoadSignSettings sets the days only after checking rdoTemp, so the stored count
        /// overrides this reset.
        /// </summary>
        private void rdoTemp_CheckedChanged(object sender, EventArgs e)
        {
            txtDays.Enabled = rdoTemp.Checked;
            if (rdoTemp.Checked)
                txtDays.Text = "1";
            else
                txtDays.Text = "";
        }

        /// <summary>
        /// Mirrors rdoTemp_CheckedChanged by reading rdoTemp, so whichever radio fires, the days
        /// box follows the temporary option.
        /// </summary>
        private void rdoPerm_CheckedChanged(object sender, EventArgs e)
        {
            txtDays.Enabled = rdoTemp.Checked;
            if (rdoTemp.Checked)
                txtDays.Text = "1";
            else
                txtDays.Text = "";
        }

        /// <summary>
        /// The days box follows the radios' enabled state, not rdoTemp.Checked, so it becomes
        /// editable whenever saving is on.
        /// </summary>
        private void CheckSave(bool bCheck)
        {
            chkSave.Checked = bCheck;
            rdoTemp.Enabled = bCheck;
            rdoPerm.Enabled = bCheck;
            txtDays.Enabled = rdoTemp.Enabled;
        }

        /// <summary>
        /// Hides the sign-type group when advanced mode is off. The SmartSign page is also removed
        /// from the strip in LoadCommonSettings and mnuAdvanced_Click.
        /// </summary>
        private void mnuAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            grSignType.Visible = mnuAdvanced.Checked;
            if (mnuAdvanced.Checked)
                tabSmartSign.Show();
            else
                tabSmartSign.Hide();
        }

        /// <summary>
        /// The item has no automatic check-on-click, so it is toggled here, which in turn raises
        /// mnuAdvanced_CheckedChanged.
        /// </summary>
        private void mnuAdvanced_Click(object sender, EventArgs e)
        {
            // Re-adding puts SmartSign back as the last tab, its original place.
            mnuAdvanced.Checked = !mnuAdvanced.Checked;
            if (!mnuAdvanced.Checked)
                tabConfig.TabPages.Remove(tabSmartSign);
            else
                tabConfig.TabPages.Add(tabSmartSign);
            tabConfig.Refresh();
        }

        /// <summary>
        /// Both print radios share this logic; the combo is editable only for a fixed printer.
        /// </summary>
        private void rdoSelectedPrinter_CheckedChanged(object sender, EventArgs e)
        {
            cmbPrinters.Enabled = rdoSelectedPrinter.Checked;
        }

        private void rdoPrintDialog_CheckedChanged(object sender, EventArgs e)
        {
            cmbPrinters.Enabled = rdoSelectedPrinter.Checked;
        }

        /// <summary>
        /// Also disables every print option while printing is off.
        /// </summary>
        private void chkPrint_CheckedChanged(object sender, EventArgs e)
        {
            ManageCheckGroupBox(chkPrint, grPrint);
        }

        /// <summary>
        /// Lets a checkbox act as its group's title while the group is disabled. On first use the
        /// checkbox is moved from the group to the group's parent, with its position converted to
        /// the parent's coordinates.
        /// </summary>
        private void ManageCheckGroupBox(CheckBox chk, GroupBox grp)
        {
            // The move is done once; later calls only update Enabled.
            if (chk.Parent == grp)
            {
                grp.Parent.Controls.Add(chk);
                // Offsets by the group's location. For example, chkPrint at (6,-5) in grPrint at
                // (9,233) lands at (15,228) on the tab page.
                chk.Location = new Point(chk.Left + grp.Left, chk.Top + grp.Top);
                // Brought to the front so the group's border does not draw over it.
                chk.BringToFront();
            }

            // The group, and with it all its remaining children, is enabled exactly while the
            // checkbox is checked.
            grp.Enabled = chk.Checked;
        }

        /// <summary>
        /// An unchecked box means no PIN is used, which disables the PIN box and the save-PIN
        /// controls.
        /// </summary>
        private void chkPin_CheckedChanged(object sender, EventArgs e)
        {
            RefreshSignControls(!chkPin.Checked);
        }

        /// <summary>
        /// The base name is editable only with the fixed-name-plus-number option, matching the
        /// state LoadCommonSettings sets on open.
        /// </summary>
        private void rdoBasicName_CheckedChanged(object sender, EventArgs e)
        {
            txtBaseName.Enabled = rdoBasicName.Checked;
            lblBaseName.Enabled = rdoBasicName.Checked;
        }
    }
}
