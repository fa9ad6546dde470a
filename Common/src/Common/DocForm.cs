/*
 * Places a visible signature on page 1. The constructor reads the page and stamp sizes and shows
 * the page scaled into a white panel. A click stores the point in page units and enables Sign,
 * Paint outlines the stamp there, and Sign passes the point to SignUtility.Sign and closes the
 * dialog. fScale is used both ways: it divides on click and multiplies on paint, so the outline
 * and the signed point agree.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PDFSignDll;

namespace Common
{
    /// <summary>
    /// Dynamic position signing: shows page 1 of the document as a blank page of its size, the user
    /// clicks where the stamp's top left corner goes, and Sign signs there. Closes with Yes when
    /// signing succeeded, No when it failed and Cancel on Cancel.
    /// </summary>
    public class DocForm : Form
    {
        private Panel pnlPage;
        private Button btnSign;
        private Button btnCancel;

        private string sPdfPath;
        private string sCert;
        private string sPin;
        private float fScale;
        private Size stampSize;
        /// <summary>
        /// Null until the first click; until then Paint draws nothing and Sign stays disabled.
        /// </summary>
        private Point? stampPoint;

        public DocForm(string pdfPath, string cert, string pin)
        {
            sPdfPath = pdfPath;
            sCert = cert;
            sPin = pin;

            PDFSign pdf = new PDFSign();
            pdf.LoadPDFDocument(File.ReadAllBytes(pdfPath));
            // DocumentPageSize gives points, so a page 842 high gets fScale 700/842 ≈ 0.83 and a
            // width of 595 shows as 494 pixels; a page 600 high keeps 1, so small pages are never
            // enlarged.
            Point pageSize = pdf.DocumentProperties.DocumentPageSize(1);
            // The page is shown at most 700 pixels high.
            fScale = Math.Min(1f, 700f / pageSize.Y);

            string configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\PIDPrinter.ini";
            Configure config = new Configure(configFile);
            stampSize = new Size(config._Width, config._Height);

            InitializeComponent(new Size((int)(pageSize.X * fScale), (int)(pageSize.Y * fScale)));
            bool bHeb = config._Language == 1;
            Text = bHeb ? "בחר מקום לחתימה" : "Click where the signature goes";
            btnSign.Text = bHeb ? "חתום" : "Sign";
            btnCancel.Text = bHeb ? "ביטול" : "Cancel";
        }

        private void InitializeComponent(Size pageSize)
        {
            pnlPage = new Panel();
            btnSign = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // pnlPage
            // 
            pnlPage.BackColor = Color.White;
            pnlPage.BorderStyle = BorderStyle.FixedSingle;
            pnlPage.Location = new Point(12, 12);
            pnlPage.Name = "pnlPage";
            pnlPage.Size = pageSize;
            pnlPage.Cursor = Cursors.Cross;
            pnlPage.MouseClick += new MouseEventHandler(pnlPage_MouseClick);
            pnlPage.Paint += new PaintEventHandler(pnlPage_Paint);
            // 
            // btnSign
            // 
            btnSign.Enabled = false;
            btnSign.Location = new Point(pageSize.Width - 150, pageSize.Height + 20);
            btnSign.Name = "btnSign";
            btnSign.Size = new Size(75, 23);
            btnSign.TabIndex = 0;
            btnSign.Click += new EventHandler(btnSign_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(pageSize.Width - 63, pageSize.Height + 20);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            // 
            // DocForm
            // 
            CancelButton = btnCancel;
            ClientSize = new Size(pageSize.Width + 24, pageSize.Height + 55);
            Controls.Add(pnlPage);
            Controls.Add(btnSign);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DocForm";
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ResumeLayout(false);
        }

        private void pnlPage_MouseClick(object sender, MouseEventArgs e)
        {
            // Converts panel pixels back to page units: with fScale 0.83, a click at (100, 200)
            // stores (120, 240).
            stampPoint = new Point((int)(e.X / fScale), (int)(e.Y / fScale));
            btnSign.Enabled = true;
            pnlPage.Invalidate();
        }

        private void pnlPage_Paint(object sender, PaintEventArgs e)
        {
            if (stampPoint == null)
                return;
            Point p = stampPoint.Value;
            e.Graphics.DrawRectangle(Pens.Red, p.X * fScale, p.Y * fScale, stampSize.Width * fScale, stampSize.Height * fScale);
        }

        /// <summary>Signs at the chosen point, in page units from the top left.</summary>
        private void btnSign_Click(object sender, EventArgs e)
        {
            bool bSigned = false;
            try
            {
                // stampPoint has a value here because only a click enables this button.
                bSigned = SignUtility.Sign(sPdfPath, sCert, sPin, stampPoint.Value.X, stampPoint.Value.Y);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Setting DialogResult closes the modal form, so an exception from Sign still ends the
            // dialog once its message is shown.
            DialogResult = bSigned ? DialogResult.Yes : DialogResult.No;
        }
    }
}
