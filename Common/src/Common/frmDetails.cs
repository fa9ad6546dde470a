/*
 * Four labelled boxes laid out by one loop and read back through the properties once the dialog
 * returns; OK and Cancel set the result, and the captions are filled on Load.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Asks for the contact details sent with a licence request. The language comes from the
    /// product ini beside this assembly, as in frmLicense.
    /// </summary>
    public class frmDetails : Form
    {
        private Label lblCompany;
        private Label lblName;
        private Label lblPhone;
        private Label lblEmail;
        private TextBox txtCompany;
        private TextBox txtName;
        private TextBox txtPhone;
        private TextBox txtEmail;
        private Button btnOK;
        private Button btnCancel;

        private string prodName = "PIDPrinter";

        public frmDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These read the boxes live, so they give the typed text only while the form is not yet
        /// disposed.
        /// </summary>
        public string _Company { get { return txtCompany.Text; } }
        public string _Name { get { return txtName.Text; } }
        public string _Phone { get { return txtPhone.Text; } }
        public string _Email { get { return txtEmail.Text; } }

        /// <summary>
        /// Row i puts its label 3 pixels below its box at y 12 + 26·i and gives them tab indexes 2i
        /// and 2i+1. Phone (i = 2) sits at 64 with indexes 4 and 5, so Tab runs down the rows
        /// before OK (8) and Cancel (9).
        /// </summary>
        private void InitializeComponent()
        {
            lblCompany = new Label();
            lblName = new Label();
            lblPhone = new Label();
            lblEmail = new Label();
            txtCompany = new TextBox();
            txtName = new TextBox();
            txtPhone = new TextBox();
            txtEmail = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            Label[] labels = { lblCompany, lblName, lblPhone, lblEmail };
            TextBox[] boxes = { txtCompany, txtName, txtPhone, txtEmail };
            string[] names = { "Company", "Name", "Phone", "Email" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new Point(7, 15 + i * 26);
                labels[i].Name = "lbl" + names[i];
                labels[i].TabIndex = i * 2;
                boxes[i].Location = new Point(106, 12 + i * 26);
                boxes[i].Name = "txt" + names[i];
                boxes[i].Size = new Size(241, 20);
                boxes[i].TabIndex = i * 2 + 1;
            }
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(191, 120);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 8;
            btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(272, 120);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 9;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmDetails
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(359, 155);
            Controls.AddRange(labels);
            Controls.AddRange(boxes);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDetails";
            RightToLeftLayout = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(frmDetails_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        private void frmDetails_Load(object sender, EventArgs e)
        {
            string configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + prodName + ".ini";
            Configure configClass = new Configure(configFile);
            // Only the value 1 picks the Hebrew texts; any other value gives English.
            if (configClass._Language == 1)
            {
                Text = "פרטי התקשרות";
                lblCompany.Text = "שם חברה:";
                lblName.Text = "שם מלא:";
                lblPhone.Text = "מס טלפון:";
                lblEmail.Text = "אימייל:";
                btnOK.Text = "אישור";
                btnCancel.Text = "ביטול";
            }
            else
            {
                Text = "Contact Details";
                lblCompany.Text = "Company:";
                lblName.Text = "Full Name:";
                lblPhone.Text = "Phone:";
                lblEmail.Text = "E-Mail:";
                btnOK.Text = "OK";
                btnCancel.Text = "Cancel";
            }
        }
    }
}
