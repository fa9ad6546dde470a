/*
 * Fills five stacked labels from the executing assembly's metadata in the constructor. Each
 * attribute is read through AssemblyAttribute, so a missing attribute leaves its label empty
 * instead of failing, and only the title has a fallback.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ConfigTORDALORPrinter
{
    /// <summary>
    /// Help > About: the title, version, copyright, company and description that the project file
    /// sets on this assembly.
    /// </summary>
    public class frmAbout : Form
    {
        private Label lblTitle;
        private Label lblVersion;
        private Label lblCopyright;
        private Label lblCompany;
        private Label lblDescription;
        private Button btnOK;

        public frmAbout()
        {
            InitializeComponent();
            Text = "About " + AssemblyTitle;
            lblTitle.Text = AssemblyTitle;
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            lblCopyright.Text = AssemblyAttribute<AssemblyCopyrightAttribute>(a => a.Copyright);
            lblCompany.Text = AssemblyAttribute<AssemblyCompanyAttribute>(a => a.Company);
            lblDescription.Text = AssemblyAttribute<AssemblyDescriptionAttribute>(a => a.Description);
        }

        /// <summary>
        /// Labels sit 24 pixels apart from y 12, the last ending at 125, above the OK button at
        /// 135. OK is both the accept and the cancel button, so Enter and Esc both close the form
        /// with OK.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitle = new Label();
            lblVersion = new Label();
            lblCopyright = new Label();
            lblCompany = new Label();
            lblDescription = new Label();
            btnOK = new Button();
            SuspendLayout();
            Label[] labels = { lblTitle, lblVersion, lblCopyright, lblCompany, lblDescription };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(12, 12 + i * 24);
                labels[i].Size = new Size(330, 17);
                labels[i].TabIndex = i;
            }
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(267, 135);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 5;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // frmAbout
            // 
            AcceptButton = btnOK;
            CancelButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(354, 170);
            Controls.AddRange(labels);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>The title attribute, or the file name of the assembly when it has none.</summary>
        public string AssemblyTitle
        {
            get
            {
                string title = AssemblyAttribute<AssemblyTitleAttribute>(a => a.Title);
                // An empty title attribute also falls back: a code base ending in Tool.exe gives
                // Tool.
                return title != "" ? title : Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>A value of the first attribute of that type on this assembly, or "" when there is none.</summary>
        private static string AssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            return attributes.Length == 0 ? "" : value((T)attributes[0]);
        }
    }
}
