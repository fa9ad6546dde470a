/*
 * Reads and writes Windows INI values through the Win32 profile-string functions, called by
 * P/Invoke with UTF-16 strings. It also declares the MessageType codes that SignUtility compares
 * its sign-type setting against. Both INI helpers are static and take the file path on each call.
 */
using System;
using System.Runtime.InteropServices;

namespace Common
{
    class INIUtility
    {
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true,
         CharSet = CharSet.Unicode, ExactSpelling = true,
         CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPrivateProfileString(
        string lpAppName,
        string lpKeyName,
        string lpDefault,
        string lpReturnString,
        int nSize,
        string lpFilename);
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", SetLastError = true,
         CharSet = CharSet.Unicode, ExactSpelling = true,
         CallingConvention = CallingConvention.StdCall)]
        private static extern int WritePrivateProfileString(
        string lpAppName,
        string lpKeyName,
        string lpString,
        string lpFilename);
        private string m_sINIFileName = "";

        public INIUtility(string sINIFileName)
        {
            m_sINIFileName = sINIFileName;
        }

        /// <summary>
        /// Passes a 1024-character buffer to GetPrivateProfileString and keeps the first num
        /// characters it reports. When the key is absent, the default comes back through the same
        /// buffer. An empty default or a zero count therefore yields an empty string, as does any
        /// exception.
        /// </summary>
        public static string INIRead(string INIPath, string SectionName, string KeyName, string DefaultValue)
        {
            try
            {
                string str = new string(' ', 1024);
                int num = GetPrivateProfileString(SectionName, KeyName, DefaultValue, str, 1024, INIPath);
                if (num > 0)
                {
                    return str.Substring(0, num);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                return "";
            }
        }

        public static void INIWrite(string sINIPath, string sSectionName, string sKeyName, string sValue)
        {
            WritePrivateProfileString(sSectionName, sKeyName, sValue, sINIPath);
        }

    }

    /// <summary>
    /// SignUtility treats a sign type of 2 (GetState) as local signing and 1 (GetFile) as signing
    /// through the native client.
    /// </summary>
    public enum MessageType
    {
        SendFile = 0,
        GetFile = 1,
        GetState = 2,
        FreeFile = 3,
        CancelFile = 4,
        Invalid = -1,
        TestConnection = 5
    }


}
