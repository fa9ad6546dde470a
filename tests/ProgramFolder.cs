using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Xunit;

/// <summary>
/// The program's folder as the tests use it. Common finds PIDPrinter.ini beside its assembly, while
/// license.ini, SmartSignClientDLL.dll and the settings program's INI are found beside the started
/// program, here the test host: links there point at this folder, as in the one-folder install.
/// Each test class resets the settings and the work folders.
/// </summary>
public sealed class ProgramFolder : IDisposable
{
    public static readonly string Bin = Path.GetDirectoryName(typeof(Configure).Assembly.Location);
    public static readonly string Work = Path.Combine(Path.GetTempPath(), "pidprinter-tests");
    public const string Certificate = "PIDPrinter Test";
    static readonly string[] Linked = { "PIDPrinter.ini", "license.ini", "SmartSignClientDLL.dll" };

    public ProgramFolder()
    {
        foreach (string name in Linked)
            Run("ln", "-sfn", Path.Combine(Bin, name), Path.Combine(Application.StartupPath, name));
    }

    public void Dispose()
    {
        foreach (string name in Linked)
            File.Delete(Path.Combine(Application.StartupPath, name));
    }

    public static Configure Config
    {
        get { return new Configure(Path.Combine(Bin, "PIDPrinter.ini")); }
    }

    /// <summary>Fresh settings: English, no messages or warnings, DirectSign with a saved permanent PIN.</summary>
    public static Configure Reset()
    {
        File.Delete(Path.Combine(Bin, "PIDPrinter.ini"));
        File.Delete(Path.Combine(Bin, "license.ini"));
        if (Directory.Exists(Work))
            Directory.Delete(Work, true);
        Directory.CreateDirectory(Work);
        Environment.SetEnvironmentVariable("OUTLOOK_STANDIN_DIR", Path.Combine(Work, "outlook"));
        Environment.SetEnvironmentVariable("EXPLORER_LOG", Path.Combine(Work, "explorer.log"));
        Configure config = Config;
        config._Language = 0;
        config._Msg = 0;
        config._Warning30days = 1;
        config._SignedPath = Path.Combine(Work, "Archive");
        config._FailedPath = Path.Combine(Work, "Error");
        config._Subfolder = 0;
        config._Email = 0;
        config._Certificate = Certificate;
        config._PIN = CryptUtility.Encrypt("000000" + "1234", "<crypto-key>");
        return config;
    }

    /// <summary>A one-page PostScript print job in the work folder.</summary>
    public static string PostScript(string name)
    {
        string path = Path.Combine(Work, name + ".ps");
        File.WriteAllText(path, "%!PS\n/Helvetica findfont 24 scalefont setfont 72 720 moveto (Printed page) show showpage\n");
        return path;
    }

    /// <summary>An A4 PDF made from a print job by Ghostscript.</summary>
    public static string Pdf(string name)
    {
        string path = Path.Combine(Work, name + ".pdf");
        Run("gs", "-q", "-dNOPAUSE", "-dBATCH", "-sDEVICE=pdfwrite", "-sPAPERSIZE=a4", "-sOutputFile=" + path, PostScript(name));
        return path;
    }

    /// <summary>What pdfsig reports of a signed PDF.</summary>
    public static string PdfSig(string path)
    {
        return Run("pdfsig", path);
    }

    public static string Run(string program, params string[] args)
    {
        ProcessStartInfo info = new ProcessStartInfo(program, string.Join(" ", args.Select(a => "\"" + a + "\"")));
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        using (Process process = Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>A server stand-in of bin/ started for one test, stopped on Dispose.</summary>
    public static IDisposable StartServer(string exe, params string[] args)
    {
        string path = Path.Combine(Bin, "..", "..", "bin", exe);
        Process server = Process.Start(new ProcessStartInfo("mono", "\"" + path + "\" " + string.Join(" ", args)) { UseShellExecute = false, RedirectStandardOutput = true });
        server.StandardOutput.ReadLine();
        return new Stopper(server);
    }

    sealed class Stopper : IDisposable
    {
        readonly Process process;
        public Stopper(Process process) { this.process = process; }
        public void Dispose() { process.Kill(); process.WaitForExit(); }
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>Runs a private handler of a form, as its control's event would.</summary>
    public static void Handle(object owner, string handler, EventArgs e = null)
    {
        owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, e ?? EventArgs.Empty });
    }
}

[CollectionDefinition("Program folder")]
public class ProgramFolderCollection : ICollectionFixture<ProgramFolder>
{
}

/// <summary>
/// Answers the dialogs a job opens on this thread, as a user would: each modal form is handed to
/// the answer, closed with the result it returns, and its message (or caption) is recorded.
/// </summary>
public sealed class Dialogs : IDisposable
{
    public readonly List<string> Seen = new List<string>();
    readonly HashSet<Form> answered = new HashSet<Form>();
    readonly Timer timer = new Timer { Interval = 100 };

    public Dialogs(Func<Form, DialogResult> answer)
    {
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToList())
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Seen.Add(text != null ? (string)text.GetValue(form) : form.Text);
                // Run in the dialog's own loop, outside the Tick, so the dialogs an answer opens are answered too.
                form.BeginInvoke((Action)(() =>
                {
                    DialogResult result = answer(form);
                    if (result != DialogResult.None)
                        form.DialogResult = result;
                }));
            }
        };
        timer.Start();
    }

    /// <summary>Answers every dialog with OK.</summary>
    public static Dialogs Ok()
    {
        return new Dialogs(form => DialogResult.OK);
    }

    public static T Control<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}
