/*
 * Shows the state of the license key stored in license.ini in Application.StartupPath, lets the
 * user enter a new key, and can email license details. The language comes from _Language in the
 * product ini beside the executing assembly, where a value of 1 selects Hebrew texts. Load calls
 * switch_language, which calls GetLicenseMessage; that fills the description label and the
 * original-code box from the stored key, judged by LicenseUtility's ExpiredDate. A _Preview value
 * of "1" counts as blocked, the same as a missing key. Cancel keeps the dialog open while blocked
 * unless the user confirms, the license button validates and saves a key, and Send collects
 * contact details with frmDetails and passes an HTML body to EmailUtility.SendLicense.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Common
{
    public class frmLicense : Form
    {
        private IContainer components;
        private Label lblDescription;
        private Label lblOrigCode;
        private Button btnCancel;
        private TextBox txtOrigCode;
        private Button btnLicense;
        private Label lblNewCode;
        private TextBox txtNewCode;
        private Button btnSend;
        /// <summary>
        /// Set by GetLicenseMessage and btnSend_Click to a fresh LicenseUtility loaded with the
        /// stored key.
        /// </summary>
        private LicenseUtility tmpLicense;

        /// <summary>
        /// Overwritten in frmLicense_Load from the product ini, so the default only matters for
        /// calls made before Load.
        /// </summary>
        private bool bHeb = true;
        /// <summary>
        /// Used both as the product ini's base name and inside the user-facing messages.
        /// </summary>
        private string prodName = "PIDPrinter";

        public frmLicense()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblDescription = new Label();
            lblOrigCode = new Label();
            btnCancel = new Button();
            txtOrigCode = new TextBox();
            btnLicense = new Button();
            lblNewCode = new Label();
            txtNewCode = new TextBox();
            btnSend = new Button();
            SuspendLayout();
            // 
            // lblDescription
            // 
            lblDescription.Location = new Point(12, 9);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(334, 81);
            lblDescription.TabIndex = 14;
            lblDescription.Text = "label1";
            // 
            // lblOrigCode
            // 
            lblOrigCode.AutoSize = true;
            lblOrigCode.Location = new Point(7, 104);
            lblOrigCode.Name = "lblOrigCode";
            lblOrigCode.Size = new Size(73, 13);
            lblOrigCode.TabIndex = 8;
            lblOrigCode.Text = "Original Code:";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(176, 163);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 13;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // txtOrigCode
            // 
            txtOrigCode.Location = new Point(106, 101);
            txtOrigCode.Name = "txtOrigCode";
            txtOrigCode.Size = new Size(241, 20);
            txtOrigCode.TabIndex = 9;
            // 
            // btnLicense
            // 
            btnLicense.Location = new Point(257, 163);
            btnLicense.Name = "btnLicense";
            btnLicense.Size = new Size(90, 23);
            btnLicense.TabIndex = 12;
            btnLicense.Text = "License New";
            btnLicense.UseVisualStyleBackColor = true;
            btnLicense.Click += new EventHandler(btnLicense_Click_1);
            // 
            // lblNewCode
            // 
            lblNewCode.AutoSize = true;
            lblNewCode.Location = new Point(7, 130);
            lblNewCode.Name = "lblNewCode";
            lblNewCode.Size = new Size(60, 13);
            lblNewCode.TabIndex = 10;
            lblNewCode.Text = "New Code:";
            // 
            // txtNewCode
            // 
            txtNewCode.Location = new Point(106, 127);
            txtNewCode.Name = "txtNewCode";
            txtNewCode.Size = new Size(241, 20);
            txtNewCode.TabIndex = 11;
            // 
            // btnSend
            // 
            btnSend.Location = new Point(10, 163);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(129, 23);
            btnSend.TabIndex = 15;
            btnSend.Text = "Send license by EMail";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += new EventHandler(btnSend_Click);
            // 
            // frmLicense
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(359, 201);
            ControlBox = false;
            Controls.Add(btnSend);
            Controls.Add(lblDescription);
            Controls.Add(lblOrigCode);
            Controls.Add(btnCancel);
            Controls.Add(txtOrigCode);
            Controls.Add(btnLicense);
            Controls.Add(lblNewCode);
            Controls.Add(txtNewCode);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "frmLicense";
            RightToLeft = RightToLeft.No;
            RightToLeftLayout = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Enter License Key";
            TopMost = true;
            Load += new EventHandler(frmLicense_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Picks one of four messages. An empty key or a _Preview of "1" gives the expired text. A
        /// key whose ExpiredDate is in the past gives the expired text too. A limited key still in
        /// date gives the remaining days. UnlimitedTime gives the licensed text. As a side effect,
        /// it puts the stored key into txtOrigCode.
        /// </summary>
        private string GetLicenseMessage()
        {
            try
            {
                string sOrigCode;
                sOrigCode = GetCurrentLicenseKey();
                txtOrigCode.Text = sOrigCode;
                tmpLicense = new LicenseUtility();
                string msg = "";
                string licenseFile;
                Configure config;
                string Preview;

                licenseFile = System.Windows.Forms.Application.StartupPath + "\\license.ini";
                config = new Configure(licenseFile);
                Preview = config._Preview;
                // An empty _Preview is treated as "0" only locally; license.ini is not written
                // here.
                if (Preview == null || Preview == "")
                {
                    Preview = "0";
                }

                if (sOrigCode == null || sOrigCode == "" || Preview == "1")
                {

                    if (bHeb)
                        msg = "רישיון פג תוקף. על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה";
                    else
                        msg = "License expired." + Environment.NewLine + "Please contact you " + prodName + " vendor to purchase a license.";
                }
                else
                {
                    tmpLicense.Load(sOrigCode);
                    // The expiry test compares full timestamps, while the day count below uses
                    // dates only.
                    if (tmpLicense.ExpiredDate != LicenseUtility.UnlimitedTime && tmpLicense.ExpiredDate < DateTime.Now)
                    {
                        if (bHeb)
                            msg = "רישיון פג תוקף. על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה";
                        else
                            msg = "License expired. Please contact you " + prodName + " vendor to purchase a license.";
                    }
                    else if (tmpLicense.ExpiredDate != LicenseUtility.UnlimitedTime)
                    {
                        // Days between calendar dates. An expiry later today gives 0; an expiry
                        // five days ahead gives 5.
                        int iDays = Convert.ToInt32((tmpLicense.ExpiredDate.Date - DateTime.Now.Date).TotalDays);
                        if (bHeb)
                            msg = "נותרו לך " + iDays + " ימים בתקופת ההערכה שלך. " + Environment.NewLine +
                                  "על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה";
                        else
                            msg = "You have " + iDays + " days left in your evaluation period." + Environment.NewLine +
                                "During evaluation period, all modules are available." + Environment.NewLine +
                                 "To purchase a permanent license, please contact your " + prodName + " vendor.";
                    }
                    else if (tmpLicense.ExpiredDate == LicenseUtility.UnlimitedTime)
                    {
                        if (bHeb)
                            msg = "תוכנת " + prodName + " מורשית לשימוש";
                        else
                            msg = "The " + prodName + " is licensed";
                    }
                }
                return msg;
            }
            catch (Exception exc)
            {
                // Errors come back as the message text, so they appear in the description label
                // rather than being thrown.
                return "frmLicense.GetLicenseMessage : " + exc.Message;
            }
        }

        private void SetRTL(bool setRTL)
        {
            ApplyRTL(setRTL, this);
        }
        /// <summary>
        /// Besides moving Panel and GroupBox children as in CalculateRTL, this sets their
        /// RightToLeft from the flag. An exception is shown in a message box and ends the traversal
        /// at that level.
        /// </summary>
        private void ApplyRTL(bool yes, Control startControl)
        {
            try
            {
                if (startControl is Panel || startControl is GroupBox)
                {
                    foreach (Control ctrl in startControl.Controls)
                    {
                        ctrl.Location = CalculateRTL(ctrl.Location, startControl.Size, ctrl.Size);
                        if (yes)
                            ctrl.RightToLeft = RightToLeft.Yes;
                        else
                            ctrl.RightToLeft = RightToLeft.No;
                    }
                }
                foreach (Control ctrl in startControl.Controls)
                {
                    ApplyRTL(yes, ctrl);
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Same mirroring as in SelectPrinterForm: parent width 359, control width 75 and X 176
        /// give X 108.
        /// </summary>
        private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            Point newPoint = new System.Drawing.Point(parentSize.Width - currentSize.Width - currentPoint.X,
                                                      currentPoint.Y);
            return newPoint;
        }

        /// <summary>
        /// The language must be known before switch_language, because both the captions and the
        /// license message depend on bHeb.
        /// </summary>
        private void frmLicense_Load(object sender, System.EventArgs e)
        {
            string configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + prodName + ".ini";
            Configure configClass = new Configure(configFile);
            if (configClass._Language == 1)
                bHeb = true;
            else
                bHeb = false;

            switch_language();
            SetRTL(bHeb);
        }

        private void switch_language()
        { // switch_language 
            // Runs before the captions are set, so the license file is read and txtOrigCode filled
            // every time the language is applied.
            lblDescription.Text = GetLicenseMessage();
            if (bHeb)
            {
                Text = "הקלד קוד רישיון";
                // Only these two labels and two buttons get RightToLeft here; btnSend and the text
                // boxes are left as they are.
                lblOrigCode.RightToLeft = RightToLeft.Yes;
                lblNewCode.RightToLeft = RightToLeft.Yes;
                btnLicense.RightToLeft = RightToLeft.Yes;
                btnCancel.RightToLeft = RightToLeft.Yes;

                lblOrigCode.Text = "קוד מקורי";
                lblNewCode.Text = "קוד חדש";
                btnLicense.Text = "רישיון חדש";
                btnCancel.Text = "סגור";
                btnSend.Text = "שלח רישיון באימייל";
            }
            else
            {
                lblOrigCode.RightToLeft = RightToLeft.No;
                lblNewCode.RightToLeft = RightToLeft.No;
                btnLicense.RightToLeft = RightToLeft.No;
                btnCancel.RightToLeft = RightToLeft.No;

                Text = "Enter License key";
                lblOrigCode.Text = "Original Code:";
                lblNewCode.Text = "New Code:";
                btnLicense.Text = "License New";
                btnCancel.Text = "Close";
                btnSend.Text = "Send license by EMail";
            }
        }

        /// <summary>
        /// Returns the _SN value from license.ini, or "" (never null) when it is empty or reading
        /// fails; both cases are logged through Global.Write2Log.
        /// </summary>
        private string GetCurrentLicenseKey()
        {
            try
            {
                string licenseFile;
                Configure config;
                
                
                licenseFile = System.Windows.Forms.Application.StartupPath + "\\license.ini";
                config = new Configure(licenseFile);
                string sKey = config._SN;
                if (sKey == null || sKey == "")
                {
                    Global.Write2Log("frmLicense.GetCurrentLicenseKey : License Key is empty");
                    return "";
                }
                return sKey;
            }
            catch (Exception exc)
            {
                Global.Write2Log("frmLicense.GetCurrentLicenseKey : " + exc.Message);

                return "";
            }
        }

        #region Assembly Attribute Accessors

        public string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        /// <summary>
        /// Returns the key's Devices count, or 0 when the key does not load, is past its expiry, or
        /// an exception occurs. Callers treat 0 as failure, so a key whose Devices is 0 also counts
        /// as failure.
        /// </summary>
        public int SaveNewLicenseKey(string sLicenseKey)
        {
            try
            {
                LicenseUtility license = new LicenseUtility();
                if (license.Load(sLicenseKey) == false)
                {
                    return 0;
                }

                string licenseFile;
                Configure config;
                
                
                licenseFile = System.Windows.Forms.Application.StartupPath + "\\license.ini";
                config = new Configure(licenseFile);
                // The key is written to _SN before the expiry test, so an expired key that loads
                // is still stored even though 0 is returned.
                config._SN = sLicenseKey;

                if (license.ExpiredDate != LicenseUtility.UnlimitedTime && license.ExpiredDate < DateTime.Now)
                {
                    return 0;
                }

                return license.Devices;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// GetPreview and SetPreview read and write _Preview in the same license.ini as the key.
        /// </summary>
        private string GetPreview()
        {
            string licenseFile;
            Configure config;
            
            
            licenseFile = System.Windows.Forms.Application.StartupPath + "\\license.ini";
            config = new Configure(licenseFile);
            return config._Preview;
        }

        private void SetPreview(string val)
        {
            string licenseFile;
            Configure config;
            
            
            licenseFile = System.Windows.Forms.Application.StartupPath + "\\license.ini";
            config = new Configure(licenseFile);
            config._Preview = val;
        }
        /// <summary>
        /// Runs before the form closes through btnCancel's DialogResult of Cancel. When the license
        /// is blocked, a warning box asks the user. Choosing Cancel closes the dialog with Cancel.
        /// Choosing OK sets DialogResult to None, which keeps the form open so a key can be
        /// entered. If the license is not blocked, the dialog simply closes.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + prodName + ".ini";
            Configure configClass = new Configure(configFile);
            string strLicense = GetCurrentLicenseKey();
            LicenseUtility license = new LicenseUtility();
            string Preview;

            Preview = GetPreview();
            // Writes "0" when _Preview is empty, but the local Preview stays empty, so the "1"
            // test below is false for this click.
            if (Preview == null || Preview == "")
            {
                SetPreview("0");
            }

            // This local hides the field and is read again from the product ini, so the warning
            // language follows the file rather than the state at Load.
            bool bHeb;
            if (configClass._Language == 1)
                bHeb = true;
            else
                bHeb = false;

            if (strLicense == null || strLicense == "" || Preview == "1")
            {
                DialogResult result;
                if (bHeb)
                {
                    result = MessageBox.Show("לקוח יקר, התוכנה נחסמה לשימוש, יש להקליד קוד רישיון חוקי על מנת להשתמש בתוכנה",
                                      prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                }
                else
                {
                    result = MessageBox.Show("Dear customer, the application you use is blocked. Please insert a valid license code to continue use.",
                                      prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
                if (result == DialogResult.Cancel)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else
                {
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                // The return value of Load is not checked; only ExpiredDate decides whether the
                // warning appears.
                license.Load(strLicense);
                if (license.ExpiredDate != LicenseUtility.UnlimitedTime && license.ExpiredDate < DateTime.Now)
                {
                    DialogResult result;
                    if (bHeb)
                    {
                        result = MessageBox.Show("לקוח יקר, התוכנה נחסמה לשימוש, יש להקליד קוד רישיון חוקי על מנת להשתמש בתוכנה",
                                          prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                    }
                    else
                    {
                        result = MessageBox.Show("Dear customer, the application you use is blocked. Please insert a valid license code to continue use.",
                                          prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                    if (result == DialogResult.Cancel)
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                    else
                    {
                        DialogResult = DialogResult.None;
                    }
                }
            }
        }
        /// <summary>
        /// On success, this clears _Preview, resets both warning counters in the product ini,
        /// refreshes the label from the newly stored key, and closes the dialog with OK.
        /// </summary>
        private void btnLicense_Click_1(object sender, System.EventArgs e)
        {
            LicenseUtility license = new LicenseUtility();
            string sNewLicenseKey =  txtNewCode.Text;
            if (sNewLicenseKey.Length == 0)
            {
                MessageBox.Show("Missing License Key");
                txtNewCode.Focus();
                return;
            }

            int nDevices = SaveNewLicenseKey(sNewLicenseKey);
            // Both an unreadable key and an expired one arrive here as 0 and get the same message.
            if (nDevices == 0)
            {
                MessageBox.Show("License expired!");
                return;
            }
            
            SetPreview("0");
            txtOrigCode.Text = sNewLicenseKey;
            string configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + prodName + ".ini";
            Configure config = new Configure(configFile);
            config._Warning14days = 0;
            config._Warning30days = 0;
            lblDescription.Text = GetLicenseMessage();
            MessageBox.Show("License successfully entered!");
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds a right-to-left HTML body from the stored key's state, then asks for contact
        /// details. Anything but OK from frmDetails ends the click without sending. Otherwise, the
        /// non-empty details, machine name, user name and key are appended and passed to
        /// EmailUtility.SendLicense.
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e)
        {
            string sOrigCode = GetCurrentLicenseKey();
            tmpLicense = new LicenseUtility();

            string body = "";
            int iDays;
            tmpLicense.Load(sOrigCode);
            body = "<div dir=\"RTL\">";
            if (tmpLicense.ExpiredDate != LicenseUtility.UnlimitedTime)
            {
                // Any limited key gets a day count, so an expiry three days ago gives -3.
                iDays = Convert.ToInt32((tmpLicense.ExpiredDate.Date - DateTime.Now.Date).TotalDays);
                body = body + "<p dir=\"RTL\" style=\"text-align: right;\">נותרו לך <span dir=\"LTR\">" + iDays + "</span> ימים בתקופת ההערכה שלך.</p>";
                body = body + "<p dir=\"RTL\" style=\"text-align: right;\">על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה</p>";
            }
            else if (tmpLicense.ExpiredDate == LicenseUtility.UnlimitedTime)
            {
                body = body + "<p dir=\"RTL\" style=\"text-align: right;\">רישיון מאושר</p>";
            }

            frmDetails frmDetailsForm = new frmDetails();
            if (bHeb)
                frmDetailsForm.RightToLeft = RightToLeft.Yes;
            else
                frmDetailsForm.RightToLeft = RightToLeft.No;

            if (frmDetailsForm.ShowDialog(this) == DialogResult.OK)
            {
                // Each detail line is added only when that field is non-empty, and the values go
                // into the HTML unchanged.
                if (frmDetailsForm._Company.Length > 0)
                    body = body + "<p dir=\"RTL\" style=\"text-align: right;\">שם חברה: <span dir=\"RTL\">" + frmDetailsForm._Company + "</span></p>";
                if (frmDetailsForm._Name.Length > 0)
                    body = body + "<p dir=\"RTL\" style=\"text-align: right;\">שם מלא: <span dir=\"RTL\">" + frmDetailsForm._Name + "</span></p>";
                if (frmDetailsForm._Phone.Length > 0)
                    body = body + "<p dir=\"RTL\" style=\"text-align: right;\">מס טלפון: <span dir=\"RTL\">" + frmDetailsForm._Phone + "</span></p>";
                if (frmDetailsForm._Email.Length > 0)
                    body = body + "<p dir=\"RTL\" style=\"text-align: right;\">אימייל: <a href=\"" + frmDetailsForm._Email + "\"><span dir=\"LTR\" style=\"font-family: calibri,sans-serif;\">" + frmDetailsForm._Email + "</span></a></p>";
            }
            else
                return;

            body = body + "<p dir=\"RTL\" style=\"text-align: right;\">שם מחשב: <span dir=\"RTL\">" + Environment.MachineName + "</span></p>";
            body = body + "<p dir=\"RTL\" style=\"text-align: right;\">שם משתמש: <span dir=\"RTL\">" + Environment.UserName + "</span></p>";
            body = body + "<p dir=\"RTL\" style=\"text-align: right;\">קוד רישיון: <span dir=\"LTR\">" + sOrigCode + "</span></p>";
            body += "</div>";
            // Success or failure is reported only by the bool from SendLicense.
            if (EmailUtility.SendLicense(body, frmDetailsForm._Name,frmDetailsForm._Company))
            {
                MessageBox.Show("Email successfully sent");
            }
            else
            {
                MessageBox.Show("Failed to send Email");
            }
        }
    }
}
