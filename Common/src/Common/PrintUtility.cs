using System.Diagnostics;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Prints a signed PDF through the PDF reader's silent print command, AcroRd32.exe /t, which
    /// renders the document and sends it to the printer.
    /// </summary>
    public class PrintUtility
    {
        /// <summary>Lets the user choose the printer (SelectPrinterForm also stores the choice); Cancel prints nothing.</summary>
        public static void PrintDocument(string file)
        {
            SelectPrinterForm form = new SelectPrinterForm();
            if (form.ShowDialog() == DialogResult.OK)
                PrintDocument(file, form.PrinterName);
        }

        /// <summary>Prints to the named printer and waits, so the file may be moved afterwards.</summary>
        public static void PrintDocument(string file, string printer)
        {
            using (Process reader = Process.Start("AcroRd32.exe", "/t \"" + file + "\" \"" + printer + "\""))
                reader.WaitForExit();
        }
    }
}
