/*
 * Collects the certificate name, the PIN and the save choice, which the caller reads through the
 * four properties after the dialog returns. The constructor fills the certificate list from the
 * user's store, puts the given certificate in the editable box and picks the captions from the
 * ini. The days box is enabled only while Save is checked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace ObtaVel
{
    /// <summary>
    /// Asks for the PIN when none is saved or the saved one has expired: the certificate
    /// (preselected, editable), the PIN, and whether to save it for a number of days, where 0 keeps
    /// it with no expiry.
    /// </summary>
    public class SignPinForm : Form
    {
        private Label lblCert;
        private ComboBox cmbCert;
        private Label lblPin;
        private TextBox txtPin;
        private CheckBox chkSave;
        private Label lblDays;
        private NumericUpDown numDays;
        private Button btnOK;
        private Button btnCancel;

        private string sVenName = "PIDPrinter";

        public SignPinForm(string cert)
        {
            InitializeComponent();

            // The certificates of the current user's personal store, listed as the settings
            // program lists them.
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 certificate in store.Certificates)
            {
                // The DNS form of the subject name, the same form that PDFSign.LoadCertificate
                // compares, so a listed name can be looked up there again.
                string subjectName = certificate.GetNameInfo(X509NameType.DnsName, false);
                // FindString finds an item that begins with the name, ignoring case, so a name is
                // added only when no listed item starts with it.
                if (cmbCert.FindString(subjectName) == -1)
                    cmbCert.Items.Add(subjectName);
            }
            store.Close();
            // Set after the list is filled; the box stays editable, so Cert returns whatever text
            // it holds, listed or not.
            cmbCert.Text = cert;

            string configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini";
            switch_language(new Common.Configure(configFile)._Language == 1);
        }

        public string Pass { get { return txtPin.Text; } }
        public string Cert { get { return cmbCert.Text; } }
        /// <summary>
        /// Ranges from 0 to 3650; it is read even when Save is unchecked and the box is disabled,
        /// and stays 0 unless changed.
        /// </summary>
        public int Days { get { return (int)numDays.Value; } }
        public bool Save { get { return chkSave.Checked; } }

        private void InitializeComponent()
        {
            lblCert = new Label();
            cmbCert = new ComboBox();
            lblPin = new Label();
            txtPin = new TextBox();
            chkSave = new CheckBox();
            lblDays = new Label();
            numDays = new NumericUpDown();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // lblCert
            // 
            lblCert.AutoSize = true;
            lblCert.Location = new Point(9, 15);
            lblCert.Name = "lblCert";
            // 
            // cmbCert
            // 
            cmbCert.Location = new Point(100, 12);
            cmbCert.Name = "cmbCert";
            cmbCert.Size = new Size(250, 21);
            cmbCert.TabIndex = 0;
            // 
            // lblPin
            // 
            lblPin.AutoSize = true;
            lblPin.Location = new Point(9, 42);
            lblPin.Name = "lblPin";
            // 
            // txtPin
            // 
            txtPin.Location = new Point(100, 39);
            txtPin.Name = "txtPin";
            txtPin.Size = new Size(250, 20);
            txtPin.TabIndex = 1;
            txtPin.UseSystemPasswordChar = true;
            // 
            // chkSave
            // 
            chkSave.AutoSize = true;
            chkSave.Location = new Point(12, 68);
            chkSave.Name = "chkSave";
            chkSave.TabIndex = 2;
            chkSave.CheckedChanged += new EventHandler(chkSave_CheckedChanged);
            // 
            // lblDays
            // 
            lblDays.AutoSize = true;
            lblDays.Location = new Point(150, 69);
            lblDays.Name = "lblDays";
            // 
            // numDays
            // 
            numDays.Enabled = false;
            numDays.Location = new Point(290, 66);
            numDays.Maximum = 3650;
            numDays.Name = "numDays";
            numDays.Size = new Size(60, 20);
            numDays.TabIndex = 3;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(194, 100);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 4;
            btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(275, 100);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // SignPinForm
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(362, 135);
            Controls.AddRange(new Control[] { lblCert, cmbCert, lblPin, txtPin, chkSave, lblDays, numDays, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SignPinForm";
            RightToLeftLayout = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        private void switch_language(bool bHeb)
        {
            if (bHeb)
            {
                Text = "הקלד סיסמה";
                lblCert.Text = "תעודה:";
                lblPin.Text = "סיסמה:";
                chkSave.Text = "שמור סיסמה";
                lblDays.Text = "ימים (0 - קבוע):";
                btnOK.Text = "אישור";
                btnCancel.Text = "ביטול";
            }
            else
            {
                Text = "Enter PIN";
                lblCert.Text = "Certificate:";
                lblPin.Text = "Card PIN:";
                chkSave.Text = "Save PIN";
                lblDays.Text = "Days (0 - permanent):";
                btnOK.Text = "OK";
                btnCancel.Text = "Cancel";
            }
        }

        private void chkSave_CheckedChanged(object sender, EventArgs e)
        {
            numDays.Enabled = chkSave.Checked;
        }
    }
}
