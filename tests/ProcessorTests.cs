/*
 * Runs the printing processor end to end on real PostScript jobs, then checks the archive and
 * error folders, the dialogs it showed and what pdfsig reports. xUnit builds a new instance for
 * each test, so the field initializer resets the INI files and empties the work folder before
 * every test. The shared "Program folder" collection keeps the linked files in place for these
 * tests. Settings written through config between two Print calls are picked up by the next job.
 * Dialogs answers the modal forms a job opens so that Print can return.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using PrinterPlusPlusSDK;
using Xunit;

/// <summary>Print jobs handed to the processor as the virtual printer host does.</summary>
[Collection("Program folder")]
public class ProcessorTests
{
    readonly Configure config = ProgramFolder.Reset();
    /// <summary>
    /// These match the _SignedPath and _FailedPath values that Reset writes.
    /// </summary>
    readonly string archive = Path.Combine(ProgramFolder.Work, "Archive");
    readonly string error = Path.Combine(ProgramFolder.Work, "Error");

    /// <summary>
    /// Creates a new instance of the first IProcessor type in the assembly that holds SignPinForm,
    /// so each job starts from a fresh processor.
    /// </summary>
    static void Print(string psFilename)
    {
        Type type = typeof(ObtaVel.SignPinForm).Assembly.GetTypes().First(t => typeof(IProcessor).IsAssignableFrom(t));
        ((IProcessor)Activator.CreateInstance(type)).Process("", psFilename);
    }

    [Fact]
    public void JobIsConvertedSignedAndArchivedInTheUsersSubfolder()
    {
        // With _Subfolder set to 1, the archive gets a folder named after the current user, as the
        // path below expects.
        config._Subfolder = 1;
        string job = ProgramFolder.PostScript("job");

        Print(job);

        string signed = Path.Combine(archive, Environment.UserName, "job.pdf");
        Assert.Contains("Signature is Valid", ProgramFolder.PdfSig(signed));
        // The job file is removed and no files are left in the work folder; Directory.GetFiles
        // ignores the Archive subfolder.
        Assert.False(File.Exists(job));
        Assert.Empty(Directory.GetFiles(ProgramFolder.Work));
    }

    [Fact]
    public void BadPostScriptGoesToTheErrorFolderWithItsMessage()
    {
        string job = Path.Combine(ProgramFolder.Work, "bad.ps");
        File.WriteAllText(job, "this is not PostScript");

        using (Dialogs dialogs = Dialogs.Ok())
        {
            Print(job);
            // A second failing job with the same name must not overwrite the first, so the Error
            // folder ends up holding two files.
            File.WriteAllText(job, "this is not PostScript either");
            Print(job);
            Assert.Equal(2, dialogs.Seen.Count(message => message.StartsWith("Failed to convert File " + job)));
        }

        Assert.True(File.Exists(Path.Combine(error, "bad.ps")));
        Assert.Equal(2, Directory.GetFiles(error).Length);
        Assert.False(Directory.Exists(archive));
    }

    [Fact]
    public void MessagesFollowTheLanguageAndAFailedJobGoesToTheErrorFolder()
    {
        // _Msg 1 makes each outcome show a message. With _SignType 0 the archived PDF still
        // reports "successfully signed", yet pdfsig finds no signature in it.
        config._Msg = 1;
        config._SignType = 0;
        using (Dialogs dialogs = Dialogs.Ok())
        {
            Print(ProgramFolder.PostScript("plain"));
            // A Hebrew message and a certificate that cannot be found make the second job show two
            // dialogs, and its PDF goes to Error.
            config._Language = 1;
            config._SignType = 2;
            config._Certificate = "Nobody";
            Print(ProgramFolder.PostScript("unsigned"));

            Assert.Equal(3, dialogs.Seen.Count);
            Assert.Matches("^File .*plain.pdf successfully signed$", dialogs.Seen[0]);
            Assert.Contains("Nobody", dialogs.Seen[1]);
            Assert.EndsWith("PIDPrinter לא הצליח לחתום את הקובץ", dialogs.Seen[2]);
        }

        Assert.DoesNotContain("Signature #", ProgramFolder.PdfSig(Path.Combine(archive, "plain.pdf")));
        Assert.True(File.Exists(Path.Combine(error, "unsigned.pdf")));
    }

    [Fact]
    public void FirstUseMakesTheTrialAndShowsTheThirtyDayWarningOnce()
    {
        // No license.ini exists after Reset, so the first job creates the trial. The licence
        // dialog is cancelled, appears only once across both jobs, and the warning flag is then
        // stored as 1.
        config._Warning30days = 0;
        using (Dialogs dialogs = new Dialogs(form => DialogResult.Cancel))
        {
            Print(ProgramFolder.PostScript("first"));
            Print(ProgramFolder.PostScript("second"));
            Assert.Equal(new[] { "Enter License key" }, dialogs.Seen);
        }

        Assert.Equal(1, config._Warning30days);
        Assert.True(new LicenseUtility().Load(new Configure(Path.Combine(ProgramFolder.Bin, "license.ini"))._SN));
        Assert.True(File.Exists(Path.Combine(archive, "second.pdf")));
    }

    [Fact]
    public void ALicenceCancelledAtExpiryBlocksEveryJob()
    {
        Print(ProgramFolder.PostScript("trial"));
        // The test names this license.ini state a licence cancelled at expiry; the next job then
        // stops at the licence dialog.
        new Configure(Path.Combine(ProgramFolder.Bin, "license.ini"))._Preview = "1";

        using (Dialogs dialogs = new Dialogs(form => DialogResult.Cancel))
        {
            Print(ProgramFolder.PostScript("blocked"));
            Assert.Equal(new[] { "Enter License key" }, dialogs.Seen);
        }

        Assert.False(File.Exists(Path.Combine(archive, "blocked.pdf")));
    }

    [Fact]
    public void ThePinIsAskedWhenNoneIsSavedOrTheSavedOneHasExpired()
    {
        config._PIN = "";
        // The answer lambda captures days, so setting it to 5 before the second job changes that
        // job's answer.
        int days = 0;
        using (Dialogs dialogs = new Dialogs(form =>
        {
            Dialogs.Control<TextBox>(form, "txtPin").Text = "4321";
            Dialogs.Control<CheckBox>(form, "chkSave").Checked = true;
            Dialogs.Control<NumericUpDown>(form, "numDays").Value = days;
            return DialogResult.OK;
        }))
        {
            Print(ProgramFolder.PostScript("unsaved"));
            // With zero days the saved value is six zeros followed by the PIN, the same permanent
            // form that Reset writes.
            Assert.Equal("0000004321", CryptUtility.Decrypt(config._PIN, "<crypto-key>"));

            // A date prefix of yesterday in ddMMyy form makes the saved PIN expired, so the PIN is
            // asked again. Five days then store today plus five followed by 4321.
            config._PIN = CryptUtility.Encrypt(DateTime.Now.AddDays(-1).ToString("ddMMyy") + "1234", "<crypto-key>");
            days = 5;
            Print(ProgramFolder.PostScript("expired"));
            Assert.Equal(new[] { "Enter PIN", "Enter PIN" }, dialogs.Seen);
        }

        Assert.Equal(DateTime.Now.AddDays(5).ToString("ddMMyy") + "4321", CryptUtility.Decrypt(config._PIN, "<crypto-key>"));
        Assert.Contains("Signature is Valid", ProgramFolder.PdfSig(Path.Combine(archive, "unsaved.pdf")));
        Assert.Contains("Signature is Valid", ProgramFolder.PdfSig(Path.Combine(archive, "expired.pdf")));
    }

    [Fact]
    public void DynamicPositionSignsWhereTheUserClicks()
    {
        config._DynamicSign = 1;
        using (new Dialogs(form =>
        {
            // Clicking at (0, 0) and then signing through the private handlers returns None, so
            // Dialogs leaves the closing to the form itself.
            ProgramFolder.Handle(form, "pnlPage_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            ProgramFolder.Handle(form, "btnSign_Click");
            return DialogResult.None;
        }))
            Print(ProgramFolder.PostScript("dynamic"));

        string signed = Path.Combine(archive, "dynamic.pdf");
        Assert.Contains("Signature is Valid", ProgramFolder.PdfSig(signed));
        // The click at the page's top left corner puts the 50 x 50 stamp there.
        Assert.Contains("/Rect[0 792 50 842]", File.ReadAllText(signed));
    }

    [Fact]
    public void JobIsPrintedOnTheConfiguredPrinterOrTheOneChosenInTheDialog()
    {
        // PRINTER_FOLDER is where files printed to FolderPrinter appear, so the count taken
        // beforehand lets the test expect exactly two new files.
        string printed = Environment.GetEnvironmentVariable("PRINTER_FOLDER");
        int before = Directory.Exists(printed) ? Directory.GetFiles(printed).Length : 0;
        config._Print = 1;
        config._ShowPrintDialog = 0;
        config._PrinterName = "FolderPrinter";
        Print(ProgramFolder.PostScript("configured"));

        config._ShowPrintDialog = 1;
        config._PrinterName = "";
        using (new Dialogs(form =>
        {
            Dialogs.Control<ComboBox>(form, "cmbPrinters").Text = "FolderPrinter";
            Dialogs.Control<Button>(form, "btnOK").PerformClick();
            return DialogResult.None;
        }))
            Print(ProgramFolder.PostScript("chosen"));

        // The printer chosen in the dialog is saved as _PrinterName.
        Assert.Equal("FolderPrinter", config._PrinterName);
        // Waits up to 100 × 100 ms, about 10 s, because the printed files may appear after Print
        // returns.
        for (int i = 0; i < 100 && Directory.GetFiles(printed).Length < before + 2; i++)
            Thread.Sleep(100);
        Assert.Equal(before + 2, Directory.GetFiles(printed).Length);
        Assert.True(File.Exists(Path.Combine(archive, "chosen.pdf")));
    }

    [Fact]
    public void TypedNamesAreCleanedAndBaseNamesGetARunningNumber()
    {
        config._ChangeName = 1;
        using (new Dialogs(form =>
        {
            // From "re:port*-2024" the characters ':', '*' and '-' are dropped, which gives
            // report2024.pdf.
            form.Controls.OfType<TextBox>().Single().Text = "re:port*-2024";
            return DialogResult.OK;
        }))
            Print(ProgramFolder.PostScript("typed"));

        config._ChangeName = 2;
        config._BaseFileName = "Invoice";
        // With _ChangeName 2 the first job becomes Invoice_01 and the second Invoice_2, as the
        // assertion expects.
        Print(ProgramFolder.PostScript("first"));
        Print(ProgramFolder.PostScript("second"));

        Assert.Equal(new[] { "Invoice_01.pdf", "Invoice_2.pdf", "report2024.pdf" },
            Directory.GetFiles(archive).Select(Path.GetFileName).OrderBy(n => n));
    }

    [Fact]
    public void TheSignedDocumentIsMailedAsAnOutlookDraftWithOrWithoutArchiving()
    {
        config._Email = 1;
        Print(ProgramFolder.PostScript("archived"));
        // With _SaveSigned 0 the signed PDF stays in the work folder, and the draft attaches it
        // from there.
        config._SaveSigned = 0;
        Print(ProgramFolder.PostScript("kept"));

        string[] drafts = CommonTests.OutlookDrafts();
        Assert.Contains("Attachment: " + Path.Combine(archive, "archived.pdf"), drafts[0]);
        // Backslashes are turned into slashes so the attachment path compares with Path.Combine's
        // separators.
        Assert.Contains("Attachment: " + Path.Combine(ProgramFolder.Work, "kept.pdf"), drafts[1].Replace('\\', '/'));
        Assert.Contains("Signature is Valid", ProgramFolder.PdfSig(Path.Combine(ProgramFolder.Work, "kept.pdf")));
    }
}
