/*
 * Signs PDF files with a digital certificate, either locally through PDFSignDll or by handing the
 * file to a native client library loaded at run time. Every public Sign overload first calls
 * LoadSettings, which fills static fields from PIDPrinter.ini beside the assembly. The caller's
 * arguments then overwrite some of those fields, and the sign type picks the path. SignDirect
 * places and styles the signature and writes the signed bytes back over the input file. The remote
 * path loads the client, checks the connection and calls its Sign export.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using PDFSignDll;
using System.Drawing;
using PrinterPlusPlusSDK;
using System.Management;

namespace Common
{
    public class SignUtility
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// The library is loaded from the application's startup folder, and the next three names
        /// are the exports looked up in it.
        /// </summary>
        private const string SmartSignClientDLL = "SmartSignClientDLL.dll";
        private const string SmartSignProcCheckConnection = "CheckConnection";
        private const string SmartSignProcSign = "Sign";
        private const string SmartSignProcGetErrorString = "GetErrorString";

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate bool dCheckConnection(string szHost, uint uPort);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate bool dSign(string szHost, uint uPort, string szDocIn, string szDocOut);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate string dGetErrorString();

        /// <summary>
        /// These settings are shared static state. Each signing entry point except
        /// SignDirect(string) reloads them, so values set by one call last until the next load.
        /// Numbers are kept as their ToString text and parsed again in SignDirect.
        /// </summary>
        private static string sCertName;
        private static string sPIN;
        private static string sLeft;
        private static string sTop;
        private static string sWidth;
        private static string sHeight;
        private static string sImagePath;
        private static string sPage;
        private static string sReason;
        private static string sLoc;
        private static string sInfo;
        private static string sBy;
        private static string sRightToLeft;
        private static string sVisible;
        private static string sDate;
        private static string sImageView;

        /// <summary>
        /// nEmptyPin 0 means a PIN is expected, and any other value leaves the PIN empty.
        /// </summary>
        private static int nSignType;
        private static int nEmptyPin;

        private static string SmartSignHost;
        private static uint SmartSignPort;
        private static string SmartSignChannel;

        private static int SmartSignTimeout;
 
        /// <summary>
        /// Returns false if the library or its CheckConnection export cannot be found, and
        /// otherwise returns the export's answer for host and port. The library is loaded and freed
        /// around this single call.
        /// </summary>
        public static bool CheckConnection(string host, uint port)
        {
            IntPtr pDll = LoadLibrary(Path.Combine(Application.StartupPath, SmartSignClientDLL));
            if (pDll == IntPtr.Zero)
                return false;


            IntPtr pCheckConnection = GetProcAddress(pDll, SmartSignProcCheckConnection);

            if (pCheckConnection == IntPtr.Zero)
            {
                FreeLibrary(pDll);
                return false;
            }

            dCheckConnection dllCheckConnection = (dCheckConnection)Marshal.GetDelegateForFunctionPointer(pCheckConnection, typeof(dCheckConnection));

            bool result = dllCheckConnection(host, port);

            FreeLibrary(pDll);

            return result;
        }

        private static void LoadSettings()
        {
            // The settings file is found beside the executing assembly, not in the working
            // directory.
            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\PIDPrinter.ini";
            Configure cConfigure = new Configure(filePath);
            sCertName = cConfigure._Certificate;
            nEmptyPin = cConfigure._EmptyPIN;
            // A stored PIN is decrypted and, when longer than six characters, loses its first six:
            // a ten-character result keeps its last four.
            if (nEmptyPin == 0)
            {
                sPIN = CryptUtility.Decrypt(cConfigure._PIN, "<crypto-key>");
                if (sPIN.Length > 6)
                {
                    sPIN = sPIN.Substring(6);
                }
            }
            else
            { sPIN = ""; }
            sLeft = cConfigure._Left.ToString();
            sTop = cConfigure._Top.ToString();
            sWidth = cConfigure._Width.ToString();
            sHeight = cConfigure._Height.ToString();
            sImagePath = cConfigure._ImagePath;
            sPage = cConfigure._Page.ToString();
            sReason = cConfigure._Reason;
            sLoc = cConfigure._Location;
            sInfo = cConfigure._Information;
            sBy = cConfigure._By;
            sDate = cConfigure._Date.ToString();
            sRightToLeft = cConfigure._RTL.ToString();
            sVisible = cConfigure._Visible.ToString();
            sImageView = cConfigure._ImageView.ToString();
            nSignType = cConfigure._SignType;
            SmartSignHost = cConfigure._SSServer;
            SmartSignPort = Convert.ToUInt32(cConfigure._SSPort);
            SmartSignChannel = cConfigure._SSCard;
        }

        /// <summary>
        /// Settings are loaded first so that the given certificate and PIN replace the file's
        /// values rather than being overwritten by them.
        /// </summary>
        public static bool SignDirect(string sFilePath, string sCert, string sPin)
        {
            LoadSettings();
            sCertName = sCert;
            // The caller's PIN gets the same six-character trim as the stored one: "123456" is
            // kept whole, while "1234567" becomes "7". With a nonzero empty-PIN setting, sPin is
            // ignored and the PIN stays empty.
            if (nEmptyPin == 0)
            {
                
                if (sPin.Length > 6)
                {
                    sPIN = sPin.Substring(6);
                }
                else
                {
                    sPIN = sPin;
                }
            }
            return SignDirect(sFilePath);
        }

        /// <summary>
        /// x and y replace the configured left and top offsets. Sign type 2 signs locally, and type
        /// 1 sends the file to the client with the host, port and channel from the settings file.
        /// Any other type returns true without signing.
        /// </summary>
        public static bool Sign(string sFilePath, int x, int y)
        {
            LoadSettings();
            sLeft = x.ToString();
            sTop = y.ToString();
            if (nSignType == (int)Common.MessageType.GetState)
            { return SignDirect(sFilePath); }
            if (nSignType == (int)Common.MessageType.GetFile)
            { 
              return SignUtility.Sign(sFilePath, SmartSignHost, SmartSignPort, SmartSignChannel);
            }
            return true;
          
        }


        /// <summary>
        /// Combines the certificate and PIN overrides of SignDirect(string, string, string) with
        /// the position overrides of Sign(string, int, int). It then picks the path by sign type
        /// the same way.
        /// </summary>
        public static bool Sign(string sFilePath, string sCert, string sPin, int x, int y)
        {
            LoadSettings();
            sLeft = x.ToString();
            sTop = y.ToString();
            sCertName = sCert;
            if (nEmptyPin == 0)
            {
                
                if (sPin.Length > 6)
                {
                    sPIN = sPin.Substring(6);
                }
                else
                {
                    sPIN = sPin;
                }
            }

            if (nSignType == (int)Common.MessageType.GetState)
            { return SignDirect(sFilePath); }
            if (nSignType == (int)Common.MessageType.GetFile)
            {
                return SignUtility.Sign(sFilePath, SmartSignHost, SmartSignPort, SmartSignChannel);
            }
           
            return true;
        }
       
        /// <summary>
        /// Uses the settings file unchanged and picks the path by sign type.
        /// </summary>
        public static bool Sign(string sFilePath)
        {
              LoadSettings();
              if (nSignType == (int)Common.MessageType.GetState)
              { return SignDirect(sFilePath); }
              if (nSignType == (int)Common.MessageType.GetFile)
              {
                  return SignUtility.Sign(sFilePath, SmartSignHost, SmartSignPort, SmartSignChannel);
              }
              return true;
        }
        /// <summary>
        /// Relies on the static fields having been filled by LoadSettings. It returns false for an
        /// empty certificate name. Load, certificate and write failures surface as exceptions. A
        /// true result means the signed document was written over sFilePath.
        /// </summary>
        public static bool SignDirect(string sFilePath)
        {
            if (sCertName.Length < 1)
            {
                IO.Log("Missing Certificate");
                return false;
              }
            if (nEmptyPin == 0 &&  sPIN.Length < 0 )
            {
                IO.Log("Missing Pin Code");
                return false;
            }
            IO.Log("Begin signing");
            PDFSign pdfSign = new PDFSign();
            //load pdf document
            try
            {
                pdfSign.LoadPDFDocument(File.ReadAllBytes(sFilePath));
            }
            catch (System.Exception ex)
            {
                // For one specific HRESULT, the user is asked for the document password and the
                // load is tried once more with it. A cancelled prompt or any other error rethrows,
                // and a failing second load propagates.
                var result = Marshal.GetHRForException(ex);
                if (result == -2146232800)
                {
                    string sInput = "";
                    if (InputBox("TORDALORDirectSign", "הקלד סיסמה:", ref sInput) == DialogResult.OK)
                    {
                        pdfSign.DocumentProperties.Password = sInput;
                        pdfSign.LoadPDFDocument(File.ReadAllBytes(sFilePath));
                    }
                    else
                    { throw; }
                }
                else
                { throw; }

            }

            //set signature properties
            if (sPage == "0")
            { pdfSign.SignatureToAllPages = true; }
            else if (sPage == "-1")
            {
                // -1 selects the last page. A page value of 0 signs every page, and any other
                // value is parsed as a page number.
                pdfSign.SignaturePage = pdfSign.DocumentProperties.NumberOfPages;
            }
            else
            {
                pdfSign.SignaturePage = Convert.ToInt32(sPage);
            }
            // Offsets are measured from the top of the page in the settings but from the bottom in
            // PDF space, using page 1's size for every page. With a page Y of 842, top 100 and
            // height 50, the rectangle starts at y = 692. Each value must fit in a 16-bit integer.
            Point point = pdfSign.DocumentProperties.DocumentPageSize(1);
            pdfSign.SignaturePosition = new Rectangle(Convert.ToInt16(sLeft),
                                     point.Y - Convert.ToInt16(sTop) - Convert.ToInt16(sHeight),
                                     Convert.ToInt16(sWidth),
                                     Convert.ToInt16(sHeight));
            // Text, image and direction are set only for a visible signature, while an invisible
            // one still gets the position and the certificate.
            pdfSign.VisibleSignature = (sVisible == "1");
            if (sVisible == "1")
            {
                //set the visible signature properties
                pdfSign.SigningReason = sReason;
                pdfSign.SigningLocation = sLoc;

                //set the visible signature image file bytes
                if (sImagePath.Length > 0)
                {

                    // An image path that does not exist is skipped. Image view 1 puts the image
                    // after the text, -1 puts it before, and any other value puts it behind.
                    if (File.Exists(sImagePath))
                    {
                        pdfSign.SignatureImage = File.ReadAllBytes(sImagePath);

                        switch (sImageView)
                        {
                            case "1":
                                pdfSign.SignatureImagePosition = SignatureImageType.AfterText;
                                break;
                            case "-1":
                                pdfSign.SignatureImagePosition = SignatureImageType.BeforeText;
                                break;
                            default:
                                pdfSign.SignatureImagePosition = SignatureImageType.Behind;
                                break;
                        }
                    }

                }
                // Adds one CRLF-ended line per non-empty field, in the order by, location,
                // contact, reason, date. The date is the current local time unless the date
                // setting is 0. With only sBy = "A" set and date 0, the text is "Signed by:A" plus
                // CRLF.
                string signdetails = "";
                if (sBy != "")
                    signdetails = "Signed by:" + sBy + "\r\n";
                if (sLoc != "")
                    signdetails = signdetails + "Signing Location:" + sLoc + "\r\n";
                if (sInfo != "")
                    signdetails = signdetails + "Contact Information:" + sInfo + "\r\n";
                if (sReason != "")
                    signdetails = signdetails + "Signing Reason:" + sReason + "\r\n";
                if (sDate != "0")
                    signdetails = signdetails + "Date:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm") + "\r\n";
                pdfSign.SignatureText = signdetails;

                if (sRightToLeft == "1")
                {
                    pdfSign.TextDirection = TextDirection.RightToLeft;
                }
                else
                {
                    pdfSign.TextDirection = TextDirection.LeftToRight;
                }
            }
            // The PIN reaches the signer only when one is expected and non-empty. The certificate
            // is then looked up by subject name in the local context, and the signed bytes replace
            // the input file.
            if (nEmptyPin == 0 && sPIN.Length > 0)
            {
                pdfSign.SmartCardPIN = sPIN;
            }

            //get the selected certificate
            pdfSign.DigitalSignatureCertificate = pdfSign.LoadCertificate(false,
                                                    DigitalCertificateSearchCriteria.CertificateSubjectName,
                                                    sCertName,
                                                    DigitalCertificateScope.LocalContext);


            //apply signature and save to destination path
            File.WriteAllBytes(sFilePath,
                                            pdfSign.ApplyDigitalSignature());
              return true;
        }

        /// <summary>
        /// Builds a modal, top-most dialog with no control box, whose OK button is the accept
        /// button so that Enter confirms. The width is max(300, label.Right + 10): the label ends
        /// at 9 + 372 = 381, so the client area is 391 wide. The text is copied back into value
        /// whatever the result, and the form is disposed before returning.
        /// </summary>
        private static DialogResult InputBox(string title, string promptText, ref string value)
        {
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
            buttonOk.DialogResult = DialogResult.OK;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(309, 85, 75, 23);

            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 130);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk });
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.ControlBox = false;

            textBox.Focus();
           

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Signs a file in place through the native client, passing DocIn as both input and output.
        /// Once loaded, the library is freed on each exit. Both exports must exist and the
        /// connection check must pass before Sign is called.
        /// </summary>
        public static bool Sign(string DocIn, string host, uint port, string channel)
        {
            IntPtr pDll = IntPtr.Zero;
            try
            {

                pDll = LoadLibrary(Path.Combine(Application.StartupPath, SmartSignClientDLL));

                if (pDll == IntPtr.Zero)
                    return false;

                IntPtr pCheckConnection = GetProcAddress(pDll, SmartSignProcCheckConnection);
                IntPtr pSign = GetProcAddress(pDll, SmartSignProcSign);

                if ((pCheckConnection == IntPtr.Zero) || (pSign == IntPtr.Zero))
                {
                    FreeLibrary(pDll);
                    return false;
                }

                dCheckConnection dllCheckConnection = (dCheckConnection)Marshal.GetDelegateForFunctionPointer(pCheckConnection, typeof(dCheckConnection));
                dSign dllSign = (dSign)Marshal.GetDelegateForFunctionPointer(pSign, typeof(dSign));


                if (!dllCheckConnection(host, port))
                {
                    FreeLibrary(pDll);
                    return false;
                }

                bool result = false;
                // "Unknown" and an empty channel both mean no channel. Otherwise the channel is
                // appended to the host, so host "srv" with channel "2" is sent as "srv:2".
                if (channel == "Unknown") channel = "";
                try
                {
                    result = dllSign(host + (channel == string.Empty ? "" : ":" + channel), port, DocIn, DocIn);
                }
                catch
                {
                    // A Sign call that throws is retried once after one second. An exception on
                    // the retry goes to the outer handler, which frees the library, shows a
                    // message box and returns false.
                    System.Threading.Thread.Sleep(1000);
                    result = dllSign(host + (channel == string.Empty ? "" : ":" + channel), port, DocIn, DocIn);
                }
                FreeLibrary(pDll);

                return result;
                         
            }
            catch (Exception ex)
            {
                if (pDll != IntPtr.Zero)
                    FreeLibrary(pDll);
                MessageBox.Show(ex.Message);
                return false;
            }
        }
       
    }
}
