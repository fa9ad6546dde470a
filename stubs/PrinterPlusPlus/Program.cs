// Stand-in for the virtual printer host: given a print job captured as a PostScript file (and an
// optional key), it loads ObtaVel.dll from its own folder, creates the IProcessor found there and
// calls Process, as the virtual printer does, and no more.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using PrinterPlusPlusSDK;

namespace PrinterPlusPlus
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PrinterPlusPlus.exe <file.ps> [key]");
                return 2;
            }
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            Assembly plugin = Assembly.LoadFrom(Path.Combine(folder, "ObtaVel.dll"));
            Type type = plugin.GetTypes().First(t => typeof(IProcessor).IsAssignableFrom(t) && !t.IsAbstract);
            IProcessor processor = (IProcessor)Activator.CreateInstance(type);
            processor.Process(args.Length > 1 ? args[1] : "", Path.GetFullPath(args[0]));
            return 0;
        }
    }
}
