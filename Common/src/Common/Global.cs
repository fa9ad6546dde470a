/*
 * Gathers process-wide helpers: optional logging beside the executable, binary serialization of
 * objects, and the license check that decides whether the program may run. CheckLicense reads the
 * key and preview flag from license.ini and the language and warning flags from PIDPrinter.ini,
 * both through Configure. It may create a temporary key through LicenseUtility. It then shows
 * frmLicense when the key is missing, blocked or close to expiry. ByteArrayToObject deserializes
 * through RestrictedBinder, which accepts only a fixed set of types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using Microsoft.Win32;
using System.Diagnostics;
using System.Management;
using System.Net.NetworkInformation;

namespace Common
{
    public class Global
    {
        static string appName = "PIDPrinter";
        /// <summary>
        /// Serializes log appends from different threads, so two messages are never written to the
        /// file at the same time.
        /// </summary>
        static Object lockObj = new Object();

        static public void Write2Log(string msg)
        {
            var iniPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\" + appName + ".ini";
            Configure cfg = new Configure(iniPath);
            // A Configure is built and read on every call, so a change to WriteToLog applies from
            // the next message on.
            if (cfg._WriteToLog == 0)
            {
                return;
            }

            lock (lockObj)
            {
                try
                {
                    DateTime dt = DateTime.Now;
                    // DateTime's default ToString uses the current culture, so the timestamp
                    // format follows the machine's settings.
                    msg = dt + " " + msg;

                    string sFullPath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                    // The log sits beside the running executable with ".log" appended, for example
                    // app.exe.log.
                    string sLogPath = sFullPath + ".log";

                    if (File.Exists(sLogPath) == false)
                    {
                        using (StreamWriter sw = new StreamWriter(new FileStream(sLogPath, FileMode.Create, FileAccess.Write)))
                        {
                            sw.WriteLine(msg);
                        }
                    }
                    else
                    {
                        using (StreamWriter sw = new StreamWriter(new FileStream(sLogPath, FileMode.Open, FileAccess.Write)))
                        {
                            // FileMode.Open starts writing at byte 0, so this seek to the end
                            // keeps the earlier lines; without it new text would overwrite the
                            // start of the file.
                            sw.BaseStream.Seek(0, SeekOrigin.End);
                            sw.WriteLine(msg);
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns null for null input; an object that is not serializable makes Serialize throw.
        /// </summary>
        static public byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, obj );
            return ms.ToArray();
        } 

        /// <summary>
        /// offset skips a leading prefix: with 10 bytes and offset 4, bytes 4 to 9 are copied. The
        /// stream is then rewound because Write leaves the position at the end.
        /// </summary>
        static public object ByteArrayToObject(byte[] arrBytes, int offset = 0)
        {
            MemoryStream memStream = new MemoryStream();

            BinaryFormatter binForm = new BinaryFormatter();
            binForm.Binder = new RestrictedBinder();
            memStream.Write(arrBytes, offset, arrBytes.Length - offset);
            memStream.Seek(0, SeekOrigin.Begin);
            return binForm.Deserialize(memStream);
        }

        /// <summary>
        /// Gives the serialized length in bytes, not memory use; returns 0 if serialization throws.
        /// </summary>
        static public long SizeOf(Object obj)
        {
            long iSize = 0;

            try
            {
                MemoryStream memStream = new MemoryStream();
                BinaryFormatter binForm = new BinaryFormatter();
                binForm.Serialize(memStream, obj);
                iSize = memStream.Length;
              }
            catch (System.Exception)
            {
            }
            return iSize;
        }

        static string GetCurrentLicenseKey()
        {
            string iniPath = System.Windows.Forms.Application.StartupPath + @"\license.ini";
            Configure cfg = new Configure(iniPath);

            string sCurrentLicenseKey = cfg._SN;
            if ((sCurrentLicenseKey != null) && (sCurrentLicenseKey  != ""))
            {
                return sCurrentLicenseKey;
            }
            return "";
        }

        static void SetCurrentLicenseKey(string val)
        {
            string iniPath = System.Windows.Forms.Application.StartupPath + @"\license.ini";
            Configure cfg = new Configure(iniPath);

            cfg._SN = val;
        }
        /// <summary>
        /// Writes "0" back when the stored value is empty, then reads it again, so callers get "0"
        /// instead of "".
        /// </summary>
        static string GetPreview()
        {
            string iniPath = System.Windows.Forms.Application.StartupPath + @"\license.ini";
            Configure cfg = new Configure(iniPath);

            if (cfg._Preview == "")
            {
                cfg._Preview = "0";
            }

            return cfg._Preview;
        }

        static void SetPreview(string val)
        {
            string iniPath = System.Windows.Forms.Application.StartupPath + @"\license.ini";
            Configure cfg = new Configure(iniPath);

            cfg._Preview = val;
        }

        public static string GetOSSerial()
        {
            // The "@" key names the single Win32_OperatingSystem instance in WMI; the serial comes
            // from its SerialNumber property.
            ManagementObject os = new ManagementObject("Win32_OperatingSystem=@");
            return (string)os["SerialNumber"];
        }

        /// <summary>
        /// Returns true to let the program run. With no key and no block, a temporary key is
        /// generated and its first 25 characters saved. The 30- and 14-day notices show once each,
        /// the form shows at every check from 7 days, and below 1 day a modal form decides. Any
        /// exception is logged and gives false.
        /// </summary>
        public static bool CheckLicense()
        {
            try
            {
                bool bRes = true;

                var iniPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\" + appName + ".ini";
                Configure cfg = new Configure(iniPath);

                String sCurrentLicenseKey = GetCurrentLicenseKey();
                Write2Log("CheckLicense:CurrentLicenseKey : " + (string.IsNullOrEmpty(sCurrentLicenseKey) ? "<empty>" : "<set>"));

                LicenseUtility lic = new LicenseUtility();
                string sPreview = GetPreview();

                bool bHebrew = (cfg._Language == 1);

                if ((sPreview == null) || (sPreview == ""))
                {
                    SetPreview("0");
                }

                if ((sCurrentLicenseKey == null) || (sCurrentLicenseKey == ""))
                {

                    // sPreview still holds the value from GetPreview, which has already turned ""
                    // into "0".
                    if ((sPreview == "0") || (sPreview == "") || (sPreview == null))
                    {

                        Write2Log("CheckLicense:LicenseKey is Empty");

                        lic = LicenseUtility.GenerateTemporary();
                        if (lic != null)
                        {
                            sCurrentLicenseKey = lic.Generate();
                            if (sCurrentLicenseKey != "")
                            {
                                // Substring(0, 25) throws if the generated key is shorter than 25
                                // characters, and the outer catch then returns false.
                                sCurrentLicenseKey = sCurrentLicenseKey.Substring(0, 25);
                                SetCurrentLicenseKey(sCurrentLicenseKey);
                            }
                        }
                        else
                        {
                            Write2Log("CheckLicense GenerateTemporay returned null");
                        }

                    }

                }

                bool bShowLicenseForm = false;

                if ((sPreview == null) || (sPreview == ""))
                {
                    SetPreview("0");
                }

                // Preview "1" means the user cancelled at expiry; from then on the license form
                // opens at every check, no expiry checks run, and the program is blocked unless a
                // new key is entered.
                if ((sCurrentLicenseKey == null) || (sCurrentLicenseKey == "") || (sPreview == "1"))
                {
                    bShowLicenseForm = true;
                    bRes = false;
               }
                else
                {
                    // If a temporary key was generated above, lic is the object returned by
                    // GenerateTemporary, not the one created earlier.
                    lic.Load(sCurrentLicenseKey);

                    if (lic.ExpiredDate != LicenseUtility.UnlimitedTime)
                    {
                        // Counts whole calendar days left: a license expiring on the 20th, checked
                        // on the 6th, gives 14, so the 30- and 14-day checks can both fire in one
                        // call.
                        int dd = (Convert.ToInt32((lic.ExpiredDate.Date - DateTime.Now.Date).TotalDays));

                        if ((dd <= 30) && (cfg._Warning30days == 0) && (sPreview == "0"))
                        {
                            bShowLicenseForm = true;
                            cfg._Warning30days = 1;
                            bRes = true;
                        }

                        if ((dd <= 14) && (cfg._Warning14days == 0) && (sPreview == "0"))
                        {
                            bShowLicenseForm = true;
                            cfg._Warning14days = 1;
                            bRes = true;
                        }

                        // No flag guards the 7-day case, so the form shows at every check from
                        // then on.
                        if ((dd <= 7) && (sPreview == "0"))
                        {
                            bShowLicenseForm = true;
                            bRes = true;
                        }

                        // Below 1 day this modal form takes the place of the later one;
                        // bShowLicenseForm is cleared so the user is not shown a second form.
                        if ((dd < 1) && (sPreview == "0"))
                        {
                            bShowLicenseForm = false;
                            frmLicense frm = new frmLicense();
                            if (bHebrew)
                            {
                                frm.RightToLeft = RightToLeft.Yes;
                            }
                            else
                            {
                                frm.RightToLeft = RightToLeft.No;
                            }

                            // Cancel stores "1" in license.ini, which sends later checks into the
                            // blocked branch above.
                            if (DialogResult.Cancel == frm.ShowDialog())
                            {
                                SetPreview("1");
                                bRes = false;
                            }
                            else
                            {
                                bRes = true;
                            }
                        }
                    }
                }

                if (bShowLicenseForm == true)
                {
                    frmLicense frm = new frmLicense();
                    if (bHebrew)
                    {
                        frm.RightToLeft = RightToLeft.Yes;
                    }
                    else
                    {
                        frm.RightToLeft = RightToLeft.No;
                    }
                    // A new key entered in the form (OK) lifts a block set above.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        bRes = true;
                    }
                }

                return bRes;
            }
            catch (Exception ex)
            {
                Write2Log("Failed to check license : " + ex.Message );
                return false;
            }

        }

        /// <summary>
        /// Creates or overwrites the file; on failure it writes the exception to the console and
        /// returns false.
        /// </summary>
        public static bool ByteArrayToFile(string FileName, byte[] ByteArray) 
        {
            try 
            {
                FileStream objfilestream = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                objfilestream.Write(ByteArray, 0, ByteArray.Length);
                objfilestream.Close();
                return true;
            }
            catch (Exception _Exception) 
            {
                Console.WriteLine("Exception caught in process: {0}", _Exception.ToString());
            }
            return false;
        }

    }

    /// <summary>
    /// Serialization binder that resolves each type name found in the stream and throws
    /// SerializationException for any type outside the allowed set.
    /// </summary>
    sealed class RestrictedBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // With throwOnError false an unknown name yields null, so a type that cannot be
            // resolved is rejected by the same check.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if ((type == null) || !IsAllowedType(type))
            {
                throw new SerializationException("Type not allowed: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Arrays are judged by their element type, recursively, so string[][] passes and object[]
        /// fails. Allowed are primitives, enums, string, decimal, DateTime, TimeSpan, Guid, any
        /// type from the assembly holding Global, and List&lt;T&gt; whose type arguments pass the
        /// same test.
        /// </summary>
        static bool IsAllowedType(Type type)
        {
            if (type.IsArray)
                return IsAllowedType(type.GetElementType());
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid))
                return true;
            if (type.Assembly == typeof(Global).Assembly)
                return true;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return type.GetGenericArguments().All(IsAllowedType);
            return false;
        }
    }
   
}
