/*
 * Sends mail in two ways: SendLicense mails a license key, and SendEmail opens an Outlook message
 * that carries a signed file for the user. Both first call LoadSettings, which reads
 * PIDPrinter.ini beside the assembly into static fields. Each send therefore uses the settings as
 * they stand at that moment. ReadSignature supplies the HTML of the user's first Outlook signature
 * when the Signature setting is 1.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Mail;
using System.IO;
using System.Reflection;

namespace Common
{
    public class EmailUtility
    {
        /// <summary>
        /// These static fields are shared by every call and are overwritten by each LoadSettings.
        /// </summary>
        static string sSubject;
        static bool bBodyText;
        static string sBody;
        static string sHTML;
        static string sAttach;
        static string sLicenseEmail;
        static string sSignature;
        /// <summary>
        /// With prodName fixed to PIDPrinter, SendLicense takes the SMTP branch; its Outlook branch
        /// runs only if this value differs.
        /// </summary>
        static string prodName = "PIDPrinter";
        static void LoadSettings()
        {
            var iniPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\PIDPrinter.ini";
            Configure cfg = new Configure(iniPath);

            sSignature = "";
            if (cfg._Signature == 1)
            {
                sSignature = ReadSignature();
            }

            sSubject = cfg._Subject;
            bBodyText = (cfg._BodyType == 0);
            // Turns the literal text \r\n kept in the single-line INI value back into real line
            // breaks.
            sBody = cfg._Body.Replace("\\r\\n", "\r\n");

            sHTML = cfg._HtmlPath;
            sAttach = cfg._Attachment;

            sLicenseEmail = cfg._LicenseEmail;
        }

        /// <summary>
        /// Returns false on any exception, a failed settings read included, so the caller learns
        /// only whether sending worked, not why it failed.
        /// </summary>
        public static bool SendLicense(string sKey, string sName, string sCompany)
        {
            try
            {
                LoadSettings();
                if (prodName == "PIDPrinter")
                {
                    MailMessage mail = new MailMessage();
                    SmtpClient SmtpServer = new SmtpClient();

                    SmtpServer.Port = 587;
                    SmtpServer.Host = "smtp.gmail.com";
                    SmtpServer.EnableSsl = true;
                    SmtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;
                    SmtpServer.UseDefaultCredentials = false;
                    SmtpServer.Credentials = new NetworkCredential("sender@mail.example", "<SMTP_PASSWORD>");

                    // Here the configured license address is the sender and the recipient is
                    // fixed, while the Outlook branch sends to the license address.
                    mail.From = new MailAddress(sLicenseEmail);
                    mail.To.Add(new MailAddress("sender@mail.example"));
                    mail.IsBodyHtml = true;

                    mail.Subject = "רישיון חדש ל" + prodName + " - " + sName + " " + sCompany;
                    mail.Body = sKey;

                    SmtpServer.Send(mail);
                           
                }
                else
                {
                    Microsoft.Office.Interop.Outlook.MailItem oMsg = null;
                    Microsoft.Office.Interop.Outlook.Application objOutlook =
                        new Microsoft.Office.Interop.Outlook.Application();
                    oMsg = objOutlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem)
                        as Microsoft.Office.Interop.Outlook.MailItem;
    
                    oMsg.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatHTML;
                    // Only the Outlook branch appends the signature HTML after the key; the SMTP
                    // branch sends the key alone.
                    oMsg.HTMLBody = sKey + sSignature;
                    oMsg.Recipients.Add(sLicenseEmail);

                    oMsg.Subject = "רישיון חדש ל" + prodName + " - " + sName + " " + sCompany;
                    oMsg.Save();
                    oMsg.Send();
                }


                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Reads only the first *.htm file that GetFiles returns; returns "" when the folder or
        /// file is missing or the file is empty.
        /// </summary>
        public static string ReadSignature()
        {
            string sFullPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Signatures";
            string sHTML = string.Empty;
 
            DirectoryInfo info = new DirectoryInfo(sFullPath);
            if (info.Exists)
            {
                FileInfo[] info1 = info.GetFiles("*.htm");
                if (info1.Length > 0)
                {
                    StreamReader read = new StreamReader(info1[0].FullName, Encoding.Default);
                    
                    sHTML = read.ReadToEnd();
                    read.Close();

                    if (!string.IsNullOrEmpty(sHTML))
                    {
                        string sFileName = info1[0].Name.Replace(info1[0].Extension, string.Empty);
                        // Signature HTML refers to its images as Name_files/...; prefixing the
                        // full folder path lets them load from elsewhere, so for Work.htm
                        // "Work_files/a.png" becomes "<folder>/Work_files/a.png".
                        sHTML = sHTML.Replace(sFileName + "_files/", sFullPath + "/" + sFileName + "_files/");

                    }
                }
            }
    
            return sHTML;                 
        }
        
        /// <summary>
        /// Has no catch, so an Outlook or file error propagates to the caller; otherwise it returns
        /// true. The message is shown non-modally with Display(false) for the user to send, not
        /// sent here.
        /// </summary>
        public static bool SendEmail(string sFilePath)
        {
            LoadSettings();

            Microsoft.Office.Interop.Outlook.MailItem oMsg = null;
            Microsoft.Office.Interop.Outlook.Application objOutlook =
                new Microsoft.Office.Interop.Outlook.Application();
            oMsg = objOutlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem)
                as Microsoft.Office.Interop.Outlook.MailItem;

            // The signed file is attached first; both attachments pass position 1 and the display
            // name "Attachment".
            oMsg.Attachments.Add(sFilePath, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, "Attachment");
            if (sAttach.Length > 0)
            {
                if (System.IO.File.Exists(sAttach))
                {
                    oMsg.Attachments.Add(sAttach, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, "Attachment");
                }
            }

            if (!bBodyText)
            {
                oMsg.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatHTML;
                // Reads the file named by _HtmlPath; an empty or missing path makes ReadAllText
                // throw here.
                oMsg.HTMLBody = System.IO.File.ReadAllText(sHTML);
            }
            else
            {
                // Plain-text mode still switches to HTML when the body holds any '<': "Hi
                // <b>x</b>" goes as HTML, "Hi" as plain text.
                if (sBody.IndexOf('<') >= 0)
                {
                    oMsg.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatHTML;
                    oMsg.HTMLBody = sBody;
                }
                else
                {
                    oMsg.Body = sBody;
                }
            }

            oMsg.Subject = sSubject;
            oMsg.Save();
            ((Microsoft.Office.Interop.Outlook._MailItem)oMsg).Display(false);

            return true;
        }
    }
}
