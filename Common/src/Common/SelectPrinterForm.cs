/*
 * Lets the user pick one of the installed Windows printers and records the choice. On load, the
 * form fills a combo box from PrinterSettings.InstalledPrinters and reads the language setting
 * from an ini file next to the executing assembly, which chooses English or Hebrew captions.
 * Pressing OK checks that a printer name is present, keeps it for PrinterName and assigns it to
 * the same ini file through Configure.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Common
{
    public class SelectPrinterForm : Form
    {
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private ComboBox cmbPrinters;
        private Configure config;
        /// <summary>
        /// Stays null until OK is accepted with non-empty combo text, so callers should read
        /// PrinterName only after the dialog returns OK.
        /// </summary>
        private string m_sPrinter;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectPrinterForm));
            btnOK = new Button();
            btnCancel = new Button();
            cmbPrinters = new ComboBox();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(230, 39);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 13;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(311, 39);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 12;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // cmbPrinters
            // 
            cmbPrinters.FormattingEnabled = true;
            cmbPrinters.Location = new Point(12, 12);
            cmbPrinters.Name = "cmbPrinters";
            cmbPrinters.Size = new Size(374, 21);
            cmbPrinters.TabIndex = 14;
            // 
            // SelectPrinterForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(398, 73);
            Controls.Add(cmbPrinters);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectPrinterForm";
            RightToLeftLayout = true;
            ShowInTaskbar = false;
            Text = "Select Printer";
            Load += new EventHandler(SelectPrinterForm_Load);
            ResumeLayout(false);
        }

        public string PrinterName
        {
            get
            {
                return m_sPrinter;
            }
        }

        private bool bHeb = true;
        /// <summary>
        /// Base name of the ini file, built as the executing assembly's directory plus "\" plus
        /// this name plus ".ini", in both Load and the OK handler.
        /// </summary>
        private string sVenName = "PIDPrinter";
        public SelectPrinterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The config is reread and the language applied once per installed printer, so with no
        /// printers installed neither step runs and the designer's English texts remain.
        /// </summary>
        private void SelectPrinterForm_Load(object sender, EventArgs e)
        {
            string configFile;
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini";

                config = new Configure(configFile);
                if (config._Language == 1)
                    bHeb = true;
                else
                    bHeb = false;

                switch_language();
                SetRTL(bHeb);

                cmbPrinters.Items.Add(printer);
            }
        }
        private void SetRTL(bool setRTL)
        {
            ApplyRTL(setRTL, this);
        }
        /// <summary>
        /// Only children of a Panel or GroupBox are moved. The form itself is neither, so its own
        /// direct controls keep their positions, and the recursion still visits every nested
        /// control.
        /// </summary>
        private void ApplyRTL(bool yes, Control startControl)
        {
            if (startControl is Panel || startControl is GroupBox)
            {
                foreach (Control ctrl in startControl.Controls)
                {
                    ctrl.Location = CalculateRTL(ctrl.Location, startControl.Size, ctrl.Size);
                }
            }
            foreach (Control ctrl in startControl.Controls)
            {
                ApplyRTL(yes, ctrl);
            }
        }
        /// <summary>
        /// Mirrors the left edge inside the parent's width. For example, parent width 400, control
        /// width 100 and X 20 give a new X of 400 - 100 - 20 = 280, with Y unchanged.
        /// </summary>
        private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            return new Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);
        }
        private void switch_language()
        { // switch_language 
            if (bHeb)
            {
                btnOK.Text = "אישור";
                btnCancel.Text = "ביטול";

                Text = "בחר מדפסת";
            }
            else
            {
                btnOK.Text = "OK";
                btnCancel.Text = "Cancel";

                Text = "Select Printer";
            }
        }

        /// <summary>
        /// btnOK's DialogResult is OK, so the dialog would close on click. Setting DialogResult to
        /// None on empty text keeps it open for another try.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbPrinters.Text.Length == 0)
            {
                MessageBox.Show("Please select printer");
                cmbPrinters.Focus();
                DialogResult = DialogResult.None;
                return;
            }

            // The combo text is used, so a name typed by hand is accepted even if it is not in the
            // list.
            m_sPrinter = cmbPrinters.Text;

            string configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + sVenName + ".ini";
            config = new Configure(configFile);
            config._PrinterName = m_sPrinter;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

        }
    }
}
