/*
 * Lets one configuration window run per Windows user through a named mutex; a second launch
 * instead reads the language setting from PIDPrinter.ini beside the executable and shows a warning
 * in Hebrew or English.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace ConfigTORDALORPrinter
{
	static class Program
	{
		/// <summary>
		/// Main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			string UserN = Environment.UserName;
			// Adding the user name makes the lock per user, so different users can each run one
			// copy.
			Mutex mutex = new Mutex(false, "TORDALORPrinterConfig_" + UserN);
			try
			{
				// A zero timeout checks the lock without waiting; false means another instance
				// already holds it.
				if (mutex.WaitOne(0, false))
				{
	 				Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);
					Application.Run(new ConfigForm());
					return;
				}
                string szName = "PIDPrinter";
                string sModulePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + szName + ".ini";
                Common.Configure Config = new Common.Configure(sModulePath);
				// A language value of 1 selects Hebrew; any other value selects English.
				bool bHebrew = Config._Language == 1;
				if (bHebrew)
				{
					MessageBox.Show("התוכנה כבר מופעלת במחשב", szName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show("An instance of the application is already running.", szName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			finally
			{
				if (mutex != null)
				{
					mutex.Close();
					mutex = null;
				}
			}
		}
	}
}
