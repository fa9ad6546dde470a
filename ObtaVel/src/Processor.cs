/*
 * Converts a PostScript print job into a PDF next to it. After a license check it may sign, print,
 * rename and move the PDF into a signed or failed folder, then either reports locally or hands the
 * file to e-mail. Process drives this flow and calls ConvertPsToPdf, SignDoc and the naming
 * helpers in that order. Each step reads its own settings from an ini file next to the assembly,
 * named after sVenName. The static bHeb flag, set by Process before signing, picks Hebrew
 * right-to-left or English text for every message box; the file also has a keyword-driven text
 * extractor and an Outlook draft helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrinterPlusPlusSDK;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using Common;
using System.Diagnostics;
using System.Security.Cryptography;
namespace ObtaVel
{
    internal class Processor : IProcessor
    {
        /// <summary>
        /// Win32 import that returns the handle of the desktop window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetDesktopWindow();
        /// <summary>
        /// Native conversion entry point that takes the whole ps2pdf-style command line as one
        /// string; ConvertPsToPdf treats a return of 0 as failure and anything else as success.
        /// </summary>
        [DllImport("ps2pdfsdk.dll")]
        internal static extern int VeryPDF_PSToPDF(string strCommandLine);
                   
        /// <summary>
        /// Returns a new default ProcessResult on every path, including conversion and license
        /// failure. The outcome shows only in the log, in message boxes and in where the PDF ends
        /// up.
        /// </summary>
        public ProcessResult Process(string key, string psFilename)
        {            
            
            string pdfFilename;
            bool bSuccess = false;        

            // The PDF takes the job's directory and base name, so "C:\spool\job.ps" becomes
            // "C:\spool\job.pdf".
            pdfFilename = Path.GetDirectoryName(psFilename) + "\\" + Path.GetFileNameWithoutExtension(psFilename) + ".pdf";

            PrinterPlusPlusSDK.IO.Log("File " + psFilename + " try convert to file " + pdfFilename);
            // ConvertPsToPdf moves the .ps file away whatever the outcome. On failure the job ends
            // up in the failed folder and no PDF is produced.
            bSuccess = ConvertPsToPdf(psFilename, pdfFilename);
            
            if (bSuccess)
            
                PrinterPlusPlusSDK.IO.Log("File " + psFilename + " successfully converted to file " + pdfFilename);
            
            else
            {
                // DefaultDesktopOnly shows the box on the active desktop, even though this code
                // opens it without an owner window.
                MessageBox.Show("Failed to convert File " + psFilename + " to file " + pdfFilename, "", 
                    MessageBoxButtons.OK , MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                return new PrinterPlusPlusSDK.ProcessResult();
            }
            // Process, SignDoc and ConvertPsToPdf each build their own Configure from this same
            // path.
            string sIniFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + Processor.sVenName + ".ini";
            Common.Configure cConfig = new Common.Configure(sIniFilePath);

            // The license is checked only after conversion. If it fails, the method returns with
            // no message and the converted PDF left beside the job file.
            bSuccess = Common.Global.CheckLicense();
            if (!bSuccess)
                return new PrinterPlusPlusSDK.ProcessResult();
            // bHeb must be set before SignDoc runs, because SignDoc reads it to choose form
            // direction and message language.
            bHeb = (cConfig._Language == 1);
            // When _SignType is 0 or less, no signing happens and bSuccess keeps the true value
            // from the license check, so the file goes down the success branches below.
            if (cConfig._SignType > 0)
                bSuccess = SignDoc(pdfFilename);

            
                

            bool bSaveFailed = (cConfig._SaveFailed == 1);
            bool bSaveSigned = (cConfig._SaveSigned == 1);

            // Printing happens only after a successful sign, or when signing is off. If the print
            // dialog is enabled, the overload without a printer name is called; otherwise the
            // configured printer is passed.
            if (bSuccess && cConfig._Print == 1)
            {
                if (cConfig._ShowPrintDialog == 1)
                    Common.PrintUtility.PrintDocument(pdfFilename);
                else
                    Common.PrintUtility.PrintDocument(pdfFilename, cConfig._PrinterName);
            }
                        
            // Only the bare file name is carried forward; the destination folder is chosen per
            // branch below.
            string sFilename = Path.GetFileName(pdfFilename);
            string sName;
            // Mode 1 asks the user for a name. Leading backslashes are stripped, and an empty
            // answer keeps the original name.
            if (cConfig._ChangeName == 1)
            {
                
                 sName = GetNewFileName(sFilename);
                 sName = sName.TrimStart(new char[] { '\\' });
                 if (sName.Length > 0)
                     sFilename = sName;
               
            }
            else if (cConfig._ChangeName == 2 )
            {
                // Mode 2 builds the name from the configured base, so "Invoice" becomes
                // "Invoice_01.pdf", which IncrementFileName can then step upward on collisions.
                sName=cConfig._BaseFileName;
                sName += "_01.pdf";
                sFilename = sName;
            }
            string filePath = "";
            // _Email equal to 0 files the PDF locally. Any other value takes the branch that also
            // passes the file to EmailUtility.SendEmail.
            if (cConfig._Email == 0)
            {
                if (bSuccess==false)
                {
                    // With _SaveFailed off, an unsigned PDF stays at its conversion path and only
                    // the failure message below is shown.
                    if (bSaveFailed)
                    {
                        if (!Directory.Exists(cConfig._FailedPath))
                            Directory.CreateDirectory(cConfig._FailedPath);

                        // With _Subfolder set, each Windows user gets a folder of their own, as in
                        // "<FailedPath>\<user>\job.pdf".
                        if (cConfig._Subfolder == 1)
                            filePath = Path.Combine(cConfig._FailedPath, System.Environment.UserName, sFilename);
                        else
                            filePath = Path.Combine(cConfig._FailedPath, sFilename);
                        if (File.Exists(filePath))
                        {
                            // The loop repeats until the target name is free. Mode 2 increments
                            // the numeric suffix; the other modes re-prompt, and keeping the same
                            // name shows the prompt again.
                            while (File.Exists(filePath))
                            {
                                if (cConfig._ChangeName == 2)
                                    filePath = IncrementFileName(filePath);
                                else
                                {
                                    // A right-to-left message box is shown before each re-prompt
                                    // for a new name.
                                    MessageBox.Show("שם הקובץ כבר קיים, יש להקליד שם קובץ חדש", "", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);

                                    // Renaming restarts from the current bare name, and the path
                                    // is rebuilt under the same folder and user subfolder rule.
                                    sName = GetNewFileName(sFilename);
                                    sName = sName.TrimStart(new char[] { '\\' });
                                    if (sName.Length > 0)
                                        sFilename = sName;
                                    if (cConfig._Subfolder == 1)
                                        filePath = Path.Combine(cConfig._FailedPath, System.Environment.UserName, sFilename);
                                    else
                                        filePath = Path.Combine(cConfig._FailedPath, sFilename);
                                }
                            }

                        }
                        // Here the per-user folder is created after the collision loop. The other
                        // three branches create it before their loop.
                        if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                        // After this move the PDF no longer exists at pdfFilename, although the
                        // messages below still show that original path.
                        File.Move(pdfFilename, filePath);
                       
                    }
                    // The failure message appears whether or not the file was kept.
                    if (bHeb)
                        MessageBox.Show(pdfFilename + sVenName + " לא הצליח לחתום את הקובץ", "חתימה דיגיטלית", MessageBoxButtons.OK, MessageBoxIcon.Stop,
                                                MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("Failed sign file " + pdfFilename, "Sign file", MessageBoxButtons.OK, MessageBoxIcon.Stop,
                           MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
                else
                {
                    // With _SaveSigned off, the PDF stays at its conversion path.
                    if (bSaveSigned)
                    {
                        if (!Directory.Exists(cConfig._SignedPath))
                            Directory.CreateDirectory(cConfig._SignedPath);

                        if (cConfig._Subfolder == 1)
                            filePath = Path.Combine(cConfig._SignedPath, System.Environment.UserName , sFilename);
                        else
                            filePath = Path.Combine(cConfig._SignedPath, sFilename);

                        if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                        // Same collision loop as in the failed branch, this time resolving names
                        // under _SignedPath.
                        while (File.Exists(filePath))
                        {
                            if (cConfig._ChangeName == 2)
                                filePath = IncrementFileName(filePath);
                            else
                            {
                                MessageBox.Show("שם הקובץ כבר קיים, יש להקליד שם קובץ חדש", "",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);

                                sName = GetNewFileName(sFilename);
                                sName = sName.TrimStart(new char[] { '\\' });
                                if (sName.Length > 0)
                                    sFilename = sName;
                                if (cConfig._Subfolder == 1)
                                    filePath = Path.Combine(cConfig._SignedPath, System.Environment.UserName, sFilename);
                                else
                                    filePath = Path.Combine(cConfig._SignedPath, sFilename);
                                
                            }
                        }

                        // The signed PDF is moved out of the spool directory into the signed
                        // folder.
                        File.Move(pdfFilename, filePath);
                    }

                    // The success message is optional and only appears when _Msg is 1.
                    if (cConfig._Msg == 1)
                    {
                        if (bHeb)
                            MessageBox.Show("נחתם בהצלחה " + pdfFilename + " הקובץ ", "חתימה דיגיטלית", 
                                MessageBoxButtons.OK, MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                        else
                            MessageBox.Show("File " + pdfFilename + " successfully signed", "Sign file", 
                                MessageBoxButtons.OK, MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                }
            }
            else
            {
                // The failed case in the e-mail branch repeats the local failed handling: the file
                // is optionally kept, the failure is shown, and nothing is sent.
                if (bSuccess == false)
                {
                    if (bSaveFailed)
                    {
                        if (!Directory.Exists(cConfig._FailedPath))
                            Directory.CreateDirectory(cConfig._FailedPath);

                        if (cConfig._Subfolder == 1)
                            filePath = Path.Combine(cConfig._FailedPath, System.Environment.UserName, sFilename);
                        else
                            filePath = Path.Combine(cConfig._FailedPath, sFilename);
                        if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                         
                        while (File.Exists(filePath))
                        {
                            if (cConfig._ChangeName == 2)
                                filePath = IncrementFileName(filePath);
                            else
                            {
                                MessageBox.Show("שם הקובץ כבר קיים, יש להקליד שם קובץ חדש", "",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);

                                sName = GetNewFileName(sFilename);
                                sName = sName.TrimStart(new char[] { '\\' });
                                if (sName.Length > 0)
                                    sFilename = sName;
                                if (cConfig._Subfolder == 1)
                                    filePath = Path.Combine(cConfig._FailedPath, System.Environment.UserName, sFilename);
                                else
                                    filePath = Path.Combine(cConfig._FailedPath, sFilename);
                            }
                        }
                        File.Move(pdfFilename, filePath);
                    }
                    if (bHeb)
                        MessageBox.Show(pdfFilename + sVenName + " לא הצליח לחתום את הקובץ", "חתימה דיגיטלית", MessageBoxButtons.OK, MessageBoxIcon.Stop,
                                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                    else
                        MessageBox.Show("Failed sign file " + pdfFilename, "Sign file", MessageBoxButtons.OK, MessageBoxIcon.Stop,
                            MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
                else
                {
                    
                    // A signed file may be filed in the signed folder before it is e-mailed. That
                    // move changes which path must be handed to SendEmail.
                    if (bSaveSigned)
                    {
                        //check for folder exist
                        if (!Directory.Exists(cConfig._SignedPath))
                        {
                            // Creating the base folder first lets the per-user subfolder check
                            // below create just one level.
                            Directory.CreateDirectory(cConfig._SignedPath);
                        }
                        if (cConfig._Subfolder == 1)
                            filePath = Path.Combine(cConfig._SignedPath, System.Environment.UserName, sFilename);
                        else
                            filePath = Path.Combine(cConfig._SignedPath,sFilename);

                        if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                        // Same collision loop as above, resolving names under _SignedPath.
                        while (File.Exists(filePath))
                        {
                            if (cConfig._ChangeName == 2)
                                filePath = IncrementFileName(filePath);
                            else
                            {
                                MessageBox.Show("שם הקובץ כבר קיים, יש להקליד שם קובץ חדש", "",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);

                                sName = GetNewFileName(sFilename);
                                sName = sName.TrimStart(new char[] { '\\' });
                                if (sName.Length > 0)
                                    sFilename = sName;
                                if (cConfig._Subfolder == 1)
                                    filePath = Path.Combine(cConfig._SignedPath, System.Environment.UserName, sFilename);
                                else
                                    filePath = Path.Combine(cConfig._SignedPath, sFilename);
                            }
                        }
                        // Moves the PDF, so from here on only filePath points at the file.
                        File.Move(pdfFilename, filePath);
                    }
                    // The moved path is used when the file was filed, because pdfFilename no
                    // longer exists after the move.
                    bSuccess = Common.EmailUtility.SendEmail(bSaveSigned ? filePath : pdfFilename);
                    if (bSuccess == true)
                        PrinterPlusPlusSDK.IO.Log("File " + pdfFilename + " successfully sent to outlook");                    
                    else
                    {
                        // A send failure is logged and shown, but the PDF stays wherever it was
                        // placed.
                        PrinterPlusPlusSDK.IO.Log("Failed sent file " + pdfFilename + " to outlook");
                        if (bHeb)
                            MessageBox.Show(" לאאוטלוק" + pdfFilename  + sVenName + " לא הצליח לשלוח את הקובץ", "שליחה לאאוטלוק",
                                            MessageBoxButtons.OK, MessageBoxIcon.Stop,
                                            MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                        else
                            MessageBox.Show("Failed sent file " + pdfFilename , "Send file to Outlook", MessageBoxButtons.OK, MessageBoxIcon.Stop,
                                MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                }
            }
            
            // This is the normal exit for every branch that gets past the license check.
            return new PrinterPlusPlusSDK.ProcessResult();
        }
        /// <summary>
        /// Increments the number after the last underscore and forces a .pdf extension.
        /// "C:\out\Report_01.pdf" becomes "C:\out\Report_2.pdf", and then "Report_3.pdf" on the
        /// next collision.
        /// </summary>
        private static string IncrementFileName(string sFileName)
        {
            try
            {
                string sNewname, sDir,sName,sNumber;
                int iSep,iNum;

                sNewname = sFileName;
                sDir = Path.GetDirectoryName(sFileName);
                sName = Path.GetFileNameWithoutExtension(sFileName);
                // Despite their names, sNumber gets the part before the underscore and sName the
                // digits after it.
                iSep = sName.LastIndexOf('_');
                sNumber = sName.Substring(0, iSep);
                sName = sName.Substring(iSep + 1);
                // A name with no underscore, or a non-numeric suffix, throws here or on the
                // Substring above, and the catch handles it.
                iNum = Convert.ToInt32(sName);
                iNum++;
                sNumber = sNumber + "_" + iNum.ToString() + ".pdf";
                sNewname = Path.Combine(sDir, sNumber);

                return sNewname;
            }
            catch (Exception ex)
            {
                // On any error the exception text is shown and an empty string is returned instead
                // of a path.
                MessageBox.Show(ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Shows InputBox prefilled with the old name. On OK it strips forbidden characters and
        /// makes sure the result ends in .pdf, so "my:file?" becomes "myfile.pdf".
        /// </summary>
        private static string GetNewFileName(string sOldName)
        {
            string sNewname;            
            
            sNewname = sOldName;
            // InputBox writes the box's text back whatever the result. On a result other than OK,
            // the text is returned as typed, without filtering or the extension check.
            if (InputBox("New File Name", "Choose new file name", ref sNewname) == DialogResult.OK)
            {
                // Splitting on these characters with RemoveEmptyEntries and joining with ""
                // deletes every occurrence of them. Backslashes are not in the list, which is why
                // callers trim leading ones.
                char[] chars = new char[] {'*', ';', '|', '@', '?', ':','!','/'
                                          ,'<','>','\'','-','\"','\t' };
                string[] strs = sNewname.Split(chars, StringSplitOptions.RemoveEmptyEntries); 
                sNewname =  string.Join("", strs);
                // The comparison ignores case, so "a.PDF" is kept as it is, while "a.txt" becomes
                // "a.txt.pdf".
                if (Path.GetExtension(sNewname).ToUpper() != ".PDF")
                    sNewname = sNewname + ".pdf";

                return sNewname;
            }
            else
                return sNewname;
            
        }
        // Function Name: InputBox
        // Description: Brings up a textbox and requests input from user
        // Parameters:  title     The caption of the new form
        //              promptText    The text to appear above the textbox
        //              value         Where to send the data they entered
        // Returns: DialogResult since we want to use this like a
        //          Windows MessageBox


        private static DialogResult InputBox(string title, string promptText, ref string value)
        {
            // Builds a small modal dialog with a label, a prefilled text box and an OK button. It
            // returns the dialog result and passes the edited text back through value.
            Form form = new Form();
            form.TopMost = true;
            form.TopLevel = true;
            
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;            
            buttonOk.Text = "OK";
            // Clicking OK closes the modal form with DialogResult.OK, and that value is returned.
            buttonOk.DialogResult = DialogResult.OK;
            
            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            
            buttonOk.SetBounds(309, 85, 75, 23);

            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            
            form.ClientSize = new System.Drawing.Size(396, 130);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk  });
            // The label ends at 9 + 372 = 381 pixels, so the client width becomes max(300, 391) =
            // 391.
            form.ClientSize = new System.Drawing.Size(System.Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            // Without a control box there is no close button, so OK is the on-screen way to
            // dismiss the dialog.
            form.ControlBox = false;
            // A hidden TopMost owner form keeps the dialog in front when it is shown from a
            // process that has no visible window.
            Form f = new Form();
            f.TopMost = true;
            f.Visible = false;
            textBox.Focus();
            DialogResult dialogResult = form.ShowDialog(f);
            // The text is read back after the dialog closes and before Dispose.
            value = textBox.Text;
            form.Dispose();
            f.Dispose();
            return dialogResult;
        }
        //check that file not protected,
        // check password
        // in the end sign the file
        private static bool SignDoc(string pdfFilename)
        {
            // bOk stays true only if no signing branch below sets it otherwise.
            bool bOk = true;
            try
            {
                string sIniFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + Processor.sVenName + ".ini";
                Common.Configure cConfig = new Common.Configure(sIniFilePath);
                // Type 2 signs with a certificate and PIN, which may be stored encrypted. Any
                // other sign type hands the file to SignUtility.Sign.
                if (cConfig._SignType == 2)
                {
                    // lets check if password exist if not,  it will need get password from user
                    
                    // decrypt by now
                    string sPassword = Common.CryptUtility.Decrypt(cConfig._PIN, "<crypto-key>");
                    // A stored PIN holds six leading characters, either "000000" or an expiry date
                    // in ddMMyy, followed by the password itself.
                    int days = 0;
                    string sCert = cConfig._Certificate;
                    // An empty stored PIN makes the user pick a certificate and enter a password
                    // in SignPinForm, shown right-to-left when bHeb is set.
                    if (sPassword == "")
                    {
                        SignPinForm sForm = new SignPinForm(sCert);
                        if (bHeb)
                        {
                            sForm.RightToLeft = RightToLeft.Yes;
                            
                        }
                        else
                            sForm.RightToLeft = RightToLeft.No;
                   
                        if (sForm.ShowDialog() == DialogResult.OK)
                        {
                            sPassword = sForm.Pass;
                            sCert = sForm.Cert;
                            days = sForm.Days;
                            // Only when the user ticks Save are the certificate and encrypted PIN
                            // written to the configuration. Otherwise the password is prefixed in
                            // memory only.
                            if (sForm.Save)
                            {
                                cConfig._Certificate = sCert;
                                // A days value of 0 stores "000000", which is not checked for
                                // expiry. Otherwise the prefix is the date that many days from
                                // now, so 30 days stores the ddMMyy of the date 30 days ahead.
                                if (days == 0)
                                    sPassword = "000000" + sPassword;
                                else
                                    sPassword = String.Format("{0:ddMMyy}{1}", System.DateTime.Now.AddDays(days),sPassword);
                               
                                
                                cConfig._PIN = Common.CryptUtility.Encrypt(sPassword, "<crypto-key>");
                            }
                            else
                            {
                                sPassword = "000000" + sPassword;

                            }
                            


                        }
                        else
                        {
                            // Cancelling the PIN form counts as a failed sign, and Process then
                            // follows its failure path.
                            return (false);
                        }
                        // With dynamic signing, DocForm runs the signing interactively, and only a
                        // Yes result counts as success. Otherwise SignDirect signs with no further
                        // UI.
                        if (cConfig._DynamicSign == 1)
                        {
                            Common.DocForm DForm = new Common.DocForm(pdfFilename, sCert, sPassword);
                            DialogResult dRet = DForm.ShowDialog();
                            bOk = (dRet == DialogResult.Yes);

                        }
                        else
                        {
                            // The password is passed on with its six-character prefix still
                            // attached, both here and in the other calls to DocForm and
                            // SignDirect.
                            bOk = SignUtility.SignDirect(pdfFilename, sCert, sPassword);
                        }
                    }
                    else
                    {
                        
                        string sSaveDate;
                        // A stored value shorter than six characters throws here, which reaches
                        // the catch below as a general error with Retry offered.
                        sSaveDate = sPassword.Substring(0, 6);
                        // The prefix "000000" marks a PIN with no expiry, so it is used at once.
                        if (sSaveDate == "000000")
                        {
                            if (cConfig._DynamicSign == 1)
                            {
                                Common.DocForm DForm = new Common.DocForm(pdfFilename, sCert, sPassword);                          
                                DialogResult dRet = DForm.ShowDialog();
                                bOk = (dRet == DialogResult.Yes);
                            
                            }
                            else
                            {
                                bOk = SignUtility.SignDirect(pdfFilename, sCert, sPassword);
                            }

                            return bOk;

                        }
                        else
                        {
                            // check date for pin validation 
                            // if not ok remove from ini file and ask user for new password 
                            DateTime dPin;
                            // The six characters are read as an invariant day-month-two-digit-year
                            // date.
                            dPin = DateTime.ParseExact(sSaveDate, "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
                            // This is the date difference rounded to whole days. An expiry two
                            // days ago gives -2, and one that falls today gives 0.
                            int TotalDaysLeft = Convert.ToInt32((dPin - DateTime.Now.Date).TotalDays);

                            // Only a date already in the past counts as expired. The stored PIN
                            // and the save flag are cleared and the user is asked again.
                            if (TotalDaysLeft < 0)
                            {
                                cConfig._PIN = "";
                                cConfig._SavePass = 0;
                                SignPinForm sForm = new SignPinForm(sCert);
                                if (bHeb)
                                {
                                    sForm.RightToLeft = RightToLeft.Yes;
                                    
                                }
                                else
                                    sForm.RightToLeft = RightToLeft.No;
                                if (sForm.ShowDialog() == DialogResult.OK)
                                {
                                    sPassword = sForm.Pass;
                                    sCert = sForm.Cert;
                                    days = sForm.Days;

                                    if (sForm.Save)
                                    {
                                        cConfig._Certificate = sCert;
                                        // On this path a saved PIN always gets a date prefix. With
                                        // days equal to 0 that is today's date, which stays valid
                                        // until today ends and expires on the next day's check.
                                        sPassword = String.Format("{0:ddMMyy}{1}", System.DateTime.Now.AddDays(days),sPassword);
                                        cConfig._PIN = Common.CryptUtility.Encrypt(sPassword, "<crypto-key>");
                                    }
                                    else
                                    {
                                        sPassword = "000000" + sPassword;
                                    }
                                }
                                else
                                {
                                    return (false);
                                }
                            }
                            // Both a still-valid and a freshly re-entered PIN end up signing here.
                            if (cConfig._DynamicSign == 1)
                            {
                                Common.DocForm DForm = new Common.DocForm(pdfFilename, sCert, sPassword);
                                DialogResult dRet = DForm.ShowDialog();
                                bOk = (dRet == DialogResult.Yes);
                            
                            }
                            else
                            {
                                bOk = SignUtility.SignDirect(pdfFilename, sCert, sPassword);
                            }
                        }
                    }
                }
                else
                     bOk=SignUtility.Sign(pdfFilename);
            }
            catch(Exception ex)
            {
                DialogResult dErr;
                // The exception is turned into its HRESULT so that two specific codes can be told
                // apart from all other errors.
                int iErrorCode = Marshal.GetHRForException(ex);
                // The message shown for this code says the card PIN was wrong. The stored PIN is
                // cleared on a fresh Configure before Retry or Cancel is offered.
                if (iErrorCode == -2146434965)
                {                    
                    string sIniFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + Processor.sVenName + ".ini";
                    Common.Configure cConfig = new Common.Configure(sIniFilePath);
                    cConfig._PIN = "";

                    if (bHeb)
                    {
                        dErr = MessageBox.Show("לא ניתן לבצע חתימה מכיוון שסיסמת הכרטיס שגויה", "TORDALOR Direct Sign", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                    }
                    else
                    {
                        dErr = MessageBox.Show("The card cannot be accessed because the wrong PIN was presented", "TORDALOR Direct Sign", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                }
                else
                {
                    // For this code the message says the file is password protected. The method
                    // returns false whichever button is pressed, so Retry does nothing here.
                    if (iErrorCode == -2146232800)
                    {
                        if (bHeb)
                        {
                            dErr = MessageBox.Show("לא ניתן לבצע חתימה מכיוון שהקובץ שנבחר הוא מוגן בסיסמא", "TORDALOR Direct Sign", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop,
                            MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                        }
                        else
                        {
                            dErr = MessageBox.Show("The selected file is password protected and cannot be signed", "TORDALOR Direct Sign", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop,
                            MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        }
                        return false;
                    }
                    else
                    {
                        // Any other exception shows its own message with Retry or Cancel.
                        dErr = MessageBox.Show(ex.Message, "", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop,
                            MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }

                }
                // Retry runs the whole of SignDoc again from the start, re-reading the
                // configuration. Cancel reports failure.
                if (dErr == DialogResult.Retry)
                    return SignDoc(pdfFilename);
                else
                    return false;
            }
            return bOk;
        }
        

       
        /// <summary>
        /// Runs ps2pdf.exe through Shell.ExecuteShellCommand with both paths quoted and returns its
        /// standard output. Any error output is collected but discarded.
        /// </summary>
        public static string ConvertPsToTxt(string psFilename, string txtFilename)
        {
            string StandardOut = string.Empty;
            string ErrorOut = string.Empty;

            // This relative path is resolved against the process's current directory, not the
            // assembly's folder.
            string Program = "..\\bin\\ps2pdf.exe";
            string Arguments = string.Format(" \"{0}\" \"{1}\"", psFilename, txtFilename);

            StandardOut = Shell.ExecuteShellCommand(Program, Arguments, ref ErrorOut);

            return StandardOut;
        }

        /// <summary>
        /// Renames the job to a timestamped temporary name and converts it with the native library.
        /// On success the temporary PDF becomes pdfFilename; on failure the job is filed in the
        /// failed folder.
        /// </summary>
        public bool ConvertPsToPdf(string psFilename, string pdfFilename)
        {
            string sIniFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + Processor.sVenName + ".ini";
            Common.Configure cConfig = new Common.Configure(sIniFilePath);

            // The name is a 14-digit timestamp plus a tenths-of-a-second digit, which the F format
            // leaves out when it is zero.
            string temp = DateTime.Now.ToString("yyyyMMddHHmmssF");
            string TempPsFilename = Path.Combine(Path.GetDirectoryName(psFilename), temp + ".ps");
            string TempPdfFilename = Path.Combine(Path.GetDirectoryName(psFilename),
                                                                 temp + ".pdf");
           

            try
            {
                
                // The job is renamed in its own directory first, so the conversion call only ever
                // sees the temporary paths.
                File.Move(psFilename, TempPsFilename);
                // Both paths are quoted because spool paths can contain spaces.
                string sCommandLine = "ps2pdf -$ YOUR_LICENSE_KEY \"" + TempPsFilename + "\" \"" + TempPdfFilename + "\" ";
                int iResult = VeryPDF_PSToPDF(sCommandLine);
                // On this failure the job goes back to its original file name inside the failed
                // folder.
                if (iResult == 0)
                {
                    if (!Directory.Exists(cConfig._FailedPath))
                        Directory.CreateDirectory(cConfig._FailedPath);
                    File.Move(TempPsFilename, Path.Combine(cConfig._FailedPath, Path.GetFileName(psFilename)));
                    return (false);
                }
                else
                {
                    // File.Move throws if pdfFilename already exists. The catch below then files
                    // the still-present temporary .ps.
                    File.Move(TempPdfFilename, pdfFilename);
                    File.Delete(TempPsFilename);
                }

                return true;
            }
            catch (Exception)
            {
                if (!Directory.Exists(cConfig._FailedPath))
                    Directory.CreateDirectory(cConfig._FailedPath);
                // The job is in TempPsFilename only when the first move went through; a name taken
                // in the failed folder keeps the job's temporary name there.
                string sFailedPs = Path.Combine(cConfig._FailedPath, Path.GetFileName(psFilename));
                if (File.Exists(sFailedPs))
                    sFailedPs = Path.Combine(cConfig._FailedPath, Path.GetFileName(TempPsFilename));
                if (File.Exists(TempPsFilename) && !File.Exists(psFilename))
                    File.Move(TempPsFilename, sFailedPs);
                return false;
            }

        }

        /// <summary>
        /// Plain data holder that ProcessTextFile fills; only Title, UpdatedDateTime, the two
        /// temperatures and Forecast are set.
        /// </summary>
        public class ExtractedValue
        {
            public string Title { get; set; }
            public string UpdatedDateTime { get; set; }
            public double TemperatureFahrenheit { get; set; }
            public double TemperatureCelcius { get; set; }
            public string Forecast { get; set; }
        }

        /// <summary>
        /// Scans a text file for fixed lines after a marker line and maps them to ExtractedValue in
        /// order. It returns whatever was filled when the file ends or once the forecast is read.
        /// </summary>
        public ExtractedValue ProcessTextFile(string txtFilename)
        {
            ExtractedValue ev = new ExtractedValue();

            
            // Becomes true at the first trimmed line equal to "farming", ignoring case. Lines
            // before it, and the marker itself, are never stored.
            bool startGrabbing = false;

            using (StreamReader sr = File.OpenText(txtFilename))
            {
                // Peek returns -1 at end of stream, so the loop stops when there are no lines left
                // even if some fields are still empty.
                while (sr.Peek() > -1)
                {
                    string s = sr.ReadLine().Trim();
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        if (startGrabbing)
                        {
                            // Each later non-blank line fills the first empty field in the order
                            // Title, UpdatedDateTime, temperature, Forecast. A "right now" line is
                            // skipped once Title is set.
                            if (string.IsNullOrWhiteSpace(ev.Title))
                                ev.Title = s;
                            else if (s.ToLower() == "right now")
                                continue;
                            else if (string.IsNullOrWhiteSpace(ev.UpdatedDateTime))
                                ev.UpdatedDateTime = s;
                            else if (ev.TemperatureFahrenheit == 0.0)
                            {
                                // drop the trailing unit characters by taking the first part
                                ev.TemperatureFahrenheit = Convert.ToDouble(s.Substring(0, s.Length - 2));
                                // Celsius is derived from the parsed Fahrenheit value. A line like
                                // "77°F" gives 77 and then (77 - 32) / 1.8 = 25.
                                ev.TemperatureCelcius = (ev.TemperatureFahrenheit - 32) / 1.8;
                            }
                            else if (string.IsNullOrWhiteSpace(ev.Forecast))
                            {
                                ev.Forecast = s;
                                // Reading stops right after the forecast line, so anything later
                                // in the file is ignored.
                                break;
                            }
                        }
                        else if ((s.ToLower() == "farming"))
                            startGrabbing = true;
                    }
                }
            }

            return ev;
        }

        /// <summary>
        /// Opens an Outlook mail item with the PDF attached and leaves it open for the user. Any
        /// SystemException, COM errors included, is swallowed, so a failure leaves no trace.
        /// </summary>
        public void SendEmail(string pdfFilename)
        {
            try
            {
                Microsoft.Office.Interop.Outlook.MailItem mailItem = null;
                Microsoft.Office.Interop.Outlook.Application outlookApp = new Microsoft.Office.Interop.Outlook.Application();
                mailItem = outlookApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem) as Microsoft.Office.Interop.Outlook.MailItem;
                // The file is attached by value at position 1 with the display name "Attachment".
                mailItem.Attachments.Add(pdfFilename, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, "Attachment");
                mailItem.Save();
                // Display(false) shows the item without blocking, so the method returns while the
                // message is still open.
                mailItem.Display(false);
            }
            catch (System.SystemException) 
            {
            }
            
        }

        /// <summary>
        /// Set by Process from _Language on every call, before SignDoc reads it. The initial true
        /// only holds for code that runs before the first Process call.
        /// </summary>
        private static bool bHeb = true;
        /// <summary>
        /// Used as the base name of the ini file and inserted into some of the Hebrew error
        /// messages.
        /// </summary>
        private static string sVenName = "PIDPrinter";



    }
}
