/*
 * Wraps one INI file as a set of typed settings. Every property getter calls INIUtility.INIRead
 * with a fixed section, key and default. Every setter calls INIUtility.INIWrite with the value
 * turned into text. Configure caches nothing, so each read goes back to INIUtility and each
 * assignment is written at once. Keys fall into three sections, "Sign", "Email" and "Common".
 * Elsewhere in this document a Configure is built for PIDPrinter.ini beside the assembly and
 * another for license.ini under the startup path.
 */
using System;

namespace Common
{
    public class Configure
    {
        /// <summary>
        /// Folder name used to build the default paths of _ImagePath, _SignedPath and _FailedPath,
        /// each directly under the C: drive root.
        /// </summary>
        private string sVenName = "PIDPrinter";
        /// <summary>
        /// Path of the INI file that every property reads and writes; the constructor sets it, and
        /// it stays public, so a caller can point the same object at another file.
        /// </summary>
        public string _INIPath
        {
            get;
            set;
        }

        /// <summary>
        /// No file is touched here; the path is first used on the first property access.
        /// </summary>
        public Configure(string iniPath)
        {
            _INIPath = iniPath;
        }
 
        /// <summary>
        /// Integer settings pass their default as text, so a missing key gives the parsed default,
        /// here 2; if INIRead hands back text that is not a whole number, an empty string included,
        /// Convert.ToInt32 throws FormatException rather than using the default.
        /// </summary>
        public int _SignType
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SignType", "2"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "SignType", value.ToString());
            }
        }

        /// <summary>
        /// Stored under the key "SmartSign Port", with a space; the setter writes the int as
        /// decimal text, so 12345 round-trips as "12345".
        /// </summary>
        public int _SSPort
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SmartSign Port", "12345"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "SmartSign Port", value.ToString());
            }
        }

        /// <summary>
        /// Pairs with _SSPort; with both keys absent the two defaults give localhost and port
        /// 12345.
        /// </summary>
        public string _SSServer
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "SmartSign Server", "localhost");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "SmartSign Server", value);
            }
        }

        public string _SSCard
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "CardName", "Unknown");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "CardName", value);
            }
        }

        public string _Certificate
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "Certificate", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Certificate", value);
            }
        }

        public int _EmptyPIN
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "EmptyPIN", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "EmptyPIN", value.ToString());
            }
        }

        /// <summary>
        /// The PIN is stored as given; its callers hand it in protected by CryptUtility.
        /// </summary>
        public string _PIN
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "PIN", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "PIN", value);
            }
        }

        public int _SavePass
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "SavePass", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "SavePass", value.ToString());
            }
        }

        /// <summary>
        /// Kept as raw text with default "000000"; nothing here parses it, so any format check is
        /// up to the caller.
        /// </summary>
        public string _PassExpDate
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "PassExpDate", "000000");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "PassExpDate", value);
            }
        }

        /// <summary>
        /// Stored under the key "Signature Visible" and defaults to 1, while most other Sign flags
        /// default to 0.
        /// </summary>
        public int _Visible
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Signature Visible", "1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Signature Visible", value.ToString());
            }
        }

        /// <summary>
        /// _Left, _Top, _Width and _Height are separate keys; together their defaults give a 50 by
        /// 50 box at 0,0, and the setters write any int, negative ones included.
        /// </summary>
        public int _Left
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Left", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Left", value.ToString());
            }
        }

        public int _Top
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Top", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Top", value.ToString());
            }
        }

        public int _Width
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Width", "50"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Width", value.ToString());
            }
        }

        public int _Height
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Height", "50"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Height", value.ToString());
            }
        }

        public int _RTL
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "RTL", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "RTL", value.ToString());
            }
        }

        public int _Page
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Page", "1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Page", value.ToString());
            }
        }

        /// <summary>
        /// _Reason, _Location, _Information and _By are free text with empty defaults, written as
        /// given.
        /// </summary>
        public string _Reason
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "Reason", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Reason", value);
            }
        }

        public string _Location
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "Location", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Location", value);
            }
        }

        public string _Information
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "Information", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Information", value);
            }
        }

        public string _By
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "By", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "By", value);
            }
        }

        public int _Date
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "Date", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "Date", value.ToString());
            }
        }

        /// <summary>
        /// With the key absent this resolves to C:\PIDPrinter\personalid.jpg; whether that file
        /// exists is not checked.
        /// </summary>
        public string _ImagePath
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Sign", "ImagePath", @"C:\" + sVenName + @"\personalid.jpg");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "ImagePath", value);
            }
        }


        /// <summary>
        /// Defaults to -1, the only negative default in the class.
        /// </summary>
        public int _ImageView
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Sign", "ImageView", "-1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Sign", "ImageView", value.ToString());
            }
        }

        //Email
        public int _Email
        {
            // _Email opens the "Email" section, whose settings EmailUtility.LoadSettings reads
            // before each send.
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Email", "Email", "1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Email", "Email", value.ToString());
            }
        }

        /// <summary>
        /// SendLicense uses this as the sender on its SMTP path and as the recipient on its Outlook
        /// path; a fixed default address is returned when the key is absent.
        /// </summary>
        public string _LicenseEmail
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Email", "LicenseEmail", "office@vendor.example");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Email", "LicenseEmail", value);
            }
        }

        /// <summary>
        /// The default subject is a fixed Hebrew sentence; SendEmail uses the stored value as the
        /// message subject unchanged.
        /// </summary>
        public string _Subject
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Email", "Subject", "מצורף מסמך ממוחשב חתום דיגיטלית");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Email", "Subject", value);
            }
        }

        /// <summary>
        /// EmailUtility treats 0 as plain text from _Body; any other value makes SendEmail load the
        /// HTML file named by _HtmlPath.
        /// </summary>
        public int _BodyType
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Email", "BodyType", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Email", "BodyType", value.ToString());
            }
        }

        /// <summary>
        /// An INI value holds one line, so line breaks are kept as the literal two-character
        /// escapes \r\n, which EmailUtility.LoadSettings turns back into CR LF.
        /// </summary>
        public string _Body
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Email", "Body", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Email", "Body", value);
            }
        }

        /// <summary>
        /// SendEmail reads the whole file at this path as the HTML body when _BodyType is not 0.
        /// </summary>
        public string _HtmlPath
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Email", "HtmlPath", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Email", "HtmlPath", value);
            }
        }

        /// <summary>
        /// Extra file that SendEmail attaches after the signed document; an empty value, or a path
        /// that does not exist, is skipped.
        /// </summary>
        public string _Attachment
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Email", "Attachment", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Email", "Attachment", value);
            }
        }

        /// <summary>
        /// When this is 1, EmailUtility loads the first Outlook signature .htm file; any other
        /// value leaves the signature empty.
        /// </summary>
        public int _Signature
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Email", "Signature", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Email", "Signature", value.ToString());
            }
        }

        //Common 
        public int _SaveSigned
        {
            // _SaveSigned opens the "Common" section, which holds output, printing, logging and
            // license-state settings.
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "SaveSigned", "1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "SaveSigned", value.ToString());
            }
        }
        /// <summary>
        /// Global.CheckLicense treats 1, the default, as Hebrew and lays the license form out right
        /// to left; any other value gives left to right.
        /// </summary>
        public int _Language
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Language", "1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "Language", value.ToString());
            }
        }
        /// <summary>
        /// With the key absent this resolves to C:\PIDPrinter\Archive.
        /// </summary>
        public string _SignedPath
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Common", "SignedPath", @"C:\" + sVenName + @"\Archive");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "SignedPath", value);
            }
        }

        public int _Subfolder
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Subfolder", "1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "Subfolder", value.ToString());
            }
        }

        public int _SaveFailed
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "SaveFailed", "1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "SaveFailed", value.ToString());
            }
        }

        /// <summary>
        /// With the key absent this resolves to C:\PIDPrinter\Error.
        /// </summary>
        public string _FailedPath
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Common", "FailedPath", @"C:\" + sVenName + @"\Error");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "FailedPath", value);
            }
        }

        /// <summary>
        /// Global.CheckLicense sets this to 1 after it shows the 30-day expiry notice, so the
        /// notice appears once for each stored 0.
        /// </summary>
        public int _Warning30days
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Warning30days", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "Warning30days", value.ToString());
            }
        }

        /// <summary>
        /// Same once-only flag as _Warning30days, set by Global.CheckLicense after the 14-day
        /// notice.
        /// </summary>
        public int _Warning14days
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Warning14days", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "Warning14days", value.ToString());
            }
        }

        /// <summary>
        /// Stored under the key "Advance", not "Advanced", so the INI file must use that spelling.
        /// </summary>
        public int _Advanced
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Advance", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "Advance", value.ToString());
            }
        }

        /// <summary>
        /// Stored under the key "Message", with a default of 1.
        /// </summary>
        public int _Msg
        {

            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Message", "1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "Message", value.ToString());
            }
        }

        public int _DynamicSign
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "DynamicSign", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "DynamicSign", value.ToString());
            }
        }

        public int _Print
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "Print", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "Print", value.ToString());
            }
        }
        public int _ShowPrintDialog
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "ShowPrintDialog", "1"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "ShowPrintDialog", value.ToString());
            }
        }

        public string _PrinterName
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Common", "PrinterName", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "PrinterName", value);
            }
        }

        public int _ChangeName
        {

            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "ChangeName", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "ChangeName", value.ToString());
            }
        }

        public string _BaseFileName
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Common", "BaseFileName", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "BaseFileName", value);
            }
        }

        /// <summary>
        /// Global reads _SN and _Preview through a Configure on license.ini, not on PIDPrinter.ini;
        /// they hold the license key and the preview flag as text.
        /// </summary>
        public string _SN
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Common", "SN", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "SN", value);
            }
        }

        /// <summary>
        /// Global turns an empty value into "0" by writing "0" back on read, and treats "1" as the
        /// blocked state.
        /// </summary>
        public string _Preview
        {
            get
            {
                return INIUtility.INIRead(_INIPath, "Common", "Preview", "");
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "Preview", value);
            }
        }

        /// <summary>
        /// Global.Write2Log returns at once while this is 0, the default; any other value turns
        /// logging on.
        /// </summary>
        public int _WriteToLog
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, "Common", "WriteToLog", "0"));
            }

            set
            {
                INIUtility.INIWrite(_INIPath, "Common", "WriteToLog", value.ToString());
            }
        }
    }
}
