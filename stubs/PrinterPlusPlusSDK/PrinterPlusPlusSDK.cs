// Stand-in for PrinterPlusPlusSDK, the SDK of the virtual printer host that loads the print
// processor. Only the members the processor and Common call: IProcessor, ProcessResult, IO.Log
// and Shell.ExecuteShellCommand.
using System;
using System.Diagnostics;
using System.IO;

namespace PrinterPlusPlusSDK
{
    /// <summary>The host calls Process with each print job captured as a PostScript file.</summary>
    public interface IProcessor
    {
        ProcessResult Process(string key, string psFilename);
    }

    public class ProcessResult
    {
    }

    public static class IO
    {
        /// <summary>Appends a time-stamped line to PrinterPlusPlus.log beside this assembly.</summary>
        public static void Log(string message)
        {
            string logPath = Path.Combine(Path.GetDirectoryName(typeof(IO).Assembly.Location), "PrinterPlusPlus.log");
            File.AppendAllText(logPath, DateTime.Now + " " + message + Environment.NewLine);
        }
    }

    public static class Shell
    {
        /// <summary>Runs the program and returns its standard output; its standard error goes to errorOut.</summary>
        public static string ExecuteShellCommand(string program, string arguments, ref string errorOut)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                errorOut = error.Result;
                return output;
            }
        }
    }
}
