/*
 * Opens the settings window for real and works it the way a user would: controls are reached by
 * name through ProgramFolder.Field, handlers are run by name through ProgramFolder.Handle, and
 * each message or dialog raised meanwhile goes through a Dialogs scope that records its text and
 * picks the answer. The config field holds the settings ProgramFolder.Reset gives each test, and
 * the assertions read what the window saved from it. Open disposes any earlier window before
 * showing a new one, so a second Open reloads the window from the saved settings, and Dispose
 * closes the last window after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Common;
using ConfigTORDALORPrinter;
using Microsoft.Win32;
using Xunit;

/// <summary>The settings window, driven through its own handlers as its menus and buttons run them.</summary>
[Collection("Program folder")]
public class ConfigFormTests : IDisposable
{
    readonly Configure config = ProgramFolder.Reset();
    ConfigForm form;

    ConfigForm Open()
    {
        form?.Dispose();
        form = new ConfigForm();
        form.Show();
        return form;
    }

    T Get<T>(string name)
    {
        return ProgramFolder.Field<T>(form, name);
    }

    /// <summary>Runs a handler of the window and returns the messages it showed, each answered OK.</summary>
    string[] Messages(string handler)
    {
        // The recorded messages are taken while the scope is still open.
        using (Dialogs dialogs = Dialogs.Ok())
        {
            ProgramFolder.Handle(form, handler);
            return dialogs.Seen.ToArray();
        }
    }

    public void Dispose()
    {
        form?.Dispose();
    }

    [Fact]
    public void LoadListsTheUsersCertificatesAndTheInstalledPrinters()
    {
        config._PrinterName = "FolderPrinter";
        Open();

        Assert.Contains(ProgramFolder.Certificate, Get<ComboBox>("cmbCertificate").Items.Cast<string>());
        Assert.Equal(ProgramFolder.Certificate, Get<ComboBox>("cmbCertificate").Text);
        Assert.Contains("FolderPrinter", Get<ComboBox>("cmbPrinters").Items.Cast<string>());
        Assert.Equal("FolderPrinter", Get<ComboBox>("cmbPrinters").Text);
        // With Reset's settings the window shows the PIN 1234 and the permanent option.
        Assert.Equal("1234", Get<TextBox>("txtPin").Text);
        Assert.True(Get<RadioButton>("rdoPerm").Checked);
    }

    [Fact]
    public void OkSavesEveryTab()
    {
        Open();
        Get<CheckBox>("chkMail").Checked = true;
        Get<TextBox>("txtSubject").Text = "Signed";
        Get<TextBox>("txtBody").Text = "Hello\r\nBye";
        Get<TextBox>("txtLeft").Text = "120";
        Get<TextBox>("txtBy").Text = "Dana";
        Get<RadioButton>("rdoLastPage").Checked = true;
        Get<RadioButton>("rdoBasicName").Checked = true;
        Get<TextBox>("txtBaseName").Text = "Invoice";
        Get<CheckBox>("chkSubfolder").Checked = true;
        Get<CheckBox>("chkPrint").Checked = true;
        Get<RadioButton>("rdoSelectedPrinter").Checked = true;
        Get<ComboBox>("cmbPrinters").Text = "FolderPrinter";
        Get<CheckBox>("chkLog").Checked = true;

        Assert.Empty(Messages("btnOK_Click"));

        Assert.Equal(1, config._Email);
        Assert.Equal("Signed", config._Subject);
        // A real CR LF typed into the body is stored as the escapes \r and \n in text, the form
        // the e-mail draft test sees turned back into a line break.
        Assert.Equal(@"Hello\r\nBye", config._Body);
        Assert.Equal(120, config._Left);
        Assert.Equal("Dana", config._By);
        // Last page is stored as page -1, and the base name option as rename mode 2.
        Assert.Equal(-1, config._Page);
        Assert.Equal(2, config._ChangeName);
        Assert.Equal("Invoice", config._BaseFileName);
        Assert.Equal(1, config._Subfolder);
        // Printing to a chosen printer sets printing on and the print dialog off.
        Assert.Equal(new[] { 1, 0 }, new[] { config._Print, config._ShowPrintDialog });
        Assert.Equal("FolderPrinter", config._PrinterName);
        Assert.Equal(1, config._WriteToLog);
        Assert.True(Directory.Exists(config._SignedPath));
        Assert.False(form.Visible);
    }

    [Fact]
    public void SavingReportsMissingDaysPinPortAndFolders()
    {
        Open();
        // A temporary save needs its number of days, and when that is missing OK keeps the window
        // open.
        Get<RadioButton>("rdoTemp").Checked = true;
        Get<TextBox>("txtDays").Text = "";
        Assert.Equal(new[] { "Missing number of days to save password." }, Messages("btnOK_Click"));
        Assert.True(form.Visible);

        Get<TextBox>("txtPin").Text = "";
        // With both the PIN and the days empty, Apply reports only the missing PIN, so each save
        // shows one message.
        Assert.Equal(new[] { "Missing PIN number for save" }, Messages("btnApply_Click"));

        Get<TextBox>("txtPin").Text = "1234";
        Get<TextBox>("txtDays").Text = "3";
        Get<TextBox>("txtPathSigned").Text = "";
        Assert.Equal(new[] { "Missing Archive Folder Name" }, Messages("btnOK_Click"));
        Assert.True(form.Visible);
        Get<TextBox>("txtPathSigned").Text = Path.Combine(ProgramFolder.Work, "Archive");
        Get<TextBox>("txtPathFailed").Text = "";
        Assert.Equal(new[] { "Missing Error Folder" }, Messages("btnApply_Click"));
        Get<TextBox>("txtPathFailed").Text = Path.Combine(ProgramFolder.Work, "Error");

        ProgramFolder.Handle(form, "mnuAdvanced_Click");
        // With SmartSign chosen under the advanced settings, a port that is not a number gives the
        // general save failure message instead of a missing-field one.
        Get<RadioButton>("rdoSmartSign").Checked = true;
        Get<TextBox>("txtSignPort").Text = "port";
        Assert.StartsWith("Failed to Save Configuration : ", Messages("btnApply_Click").Single());
    }

    [Fact]
    public void ThePinIsSavedWithItsExpiryOrForeverAndAnExpiredOneIsDropped()
    {
        Open();
        Get<TextBox>("txtPin").Text = "5678";
        Get<RadioButton>("rdoTemp").Checked = true;
        Get<TextBox>("txtDays").Text = "5";
        Assert.Empty(Messages("btnApply_Click"));
        // A temporary PIN is stored encrypted as its expiry date in ddMMyy, six digits, followed
        // by the PIN itself.
        Assert.Equal(DateTime.Now.AddDays(5).ToString("ddMMyy") + "5678", CryptUtility.Decrypt(config._PIN, "<crypto-key>"));

        Open();
        Assert.Equal("5678", Get<TextBox>("txtPin").Text);
        Assert.Equal("5", Get<TextBox>("txtDays").Text);
        Get<RadioButton>("rdoPerm").Checked = true;
        Assert.Empty(Messages("btnApply_Click"));
        // Only this user's own data protection key reads the saved PIN back.
        byte[] pin = ProtectedData.Unprotect(Convert.FromBase64String(config._PIN), Encoding.UTF8.GetBytes("<crypto-key>"), DataProtectionScope.CurrentUser);
        // A permanent PIN stores six zeros where the date would be, then the PIN.
        Assert.Equal("0000005678", Encoding.UTF8.GetString(pin));

        // A PIN whose expiry is today already counts as expired: opening clears the box, unticks
        // saving and empties the stored PIN.
        config._PIN = CryptUtility.Encrypt(DateTime.Now.ToString("ddMMyy") + "5678", "<crypto-key>");
        Open();
        Assert.Equal("", Get<TextBox>("txtPin").Text);
        Assert.False(Get<CheckBox>("chkSave").Checked);
        Assert.Equal("", config._PIN);
    }

    [Fact]
    public void HebrewTranslatesMirrorsAndRenamesThePdfVerbs()
    {
        // The PDF type's shell verbs are looked up under HKLM Software\Classes by the class name
        // that the .pdf key's default value gives, and an English Sign verb is planted there.
        string shell = "Software\\Classes\\" + Registry.ClassesRoot.OpenSubKey(".pdf").GetValue("") + "\\Shell\\";
        Registry.LocalMachine.CreateSubKey(shell + "Sign\\command").SetValue("", "sign -s \"%1\"");
        Func<string, object> command = verb => Registry.LocalMachine.OpenSubKey(shell + verb + "\\command")?.GetValue("");
        Open();
        TextBox subject = Get<TextBox>("txtSubject");
        int left = subject.Left;

        // Hebrew translates the buttons, turns the window right to left and mirrors positions:
        // with a parent 400 wide, a box 100 wide at left 20 moves to 400 - 100 - 20 = 280.
        Assert.Empty(Messages("mnuHebrew_Click"));
        Assert.Equal("אישור", Get<Button>("btnOK").Text);
        Assert.Equal(RightToLeft.Yes, form.RightToLeft);
        Assert.Equal(subject.Parent.Width - subject.Width - left, subject.Left);
        // The Sign verb is renamed to its Hebrew name with its command kept, and the Hebrew
        // sign-and-mail verb exists as well.
        Assert.Equal("sign -s \"%1\"", command("חתום"));
        Assert.Null(command("Sign"));
        Assert.NotNull(command("חתום ושלח באימייל"));

        // English undoes all three changes, and Apply then stores language 0.
        Assert.Empty(Messages("mnuEnglish_Click"));
        Assert.Equal("OK", Get<Button>("btnOK").Text);
        Assert.Equal(left, subject.Left);
        Assert.Equal("sign -s \"%1\"", command("Sign"));
        Assert.Null(command("חתום"));
        Assert.Empty(Messages("btnApply_Click"));
        Assert.Equal(0, config._Language);
    }

    [Fact]
    public void AdvancedSettingsShowTheSignTypesAndTheSmartSignTab()
    {
        Open();
        TabControl tabs = Get<TabControl>("tabConfig");
        TabPage smartSign = Get<TabPage>("tabSmartSign");
        Assert.False(tabs.TabPages.Contains(smartSign));

        ProgramFolder.Handle(form, "mnuAdvanced_Click");
        Assert.True(Get<GroupBox>("grSignType").Visible);
        Assert.True(tabs.TabPages.Contains(smartSign));
        // Choosing SmartSign disables the direct-sign tab and dynamic signing, and choosing none
        // disables both sign tabs.
        Get<RadioButton>("rdoSmartSign").Checked = true;
        Assert.False(Get<TabPage>("tabDirectSign").Enabled);
        Assert.True(smartSign.Enabled);
        Assert.False(Get<CheckBox>("chkDynamicSign").Enabled);
        Get<RadioButton>("rdoNone").Checked = true;
        Assert.False(smartSign.Enabled || Get<TabPage>("tabDirectSign").Enabled);
        Assert.Empty(Messages("btnApply_Click"));
        // No signing is stored as sign type 0 with advanced on.
        Assert.Equal(new[] { 1, 0 }, new[] { config._Advanced, config._SignType });

        ProgramFolder.Handle(form, "mnuAdvanced_Click");
        Assert.False(Get<GroupBox>("grSignType").Visible);
        Assert.False(tabs.TabPages.Contains(smartSign));
        Assert.Empty(Messages("btnApply_Click"));
        // Turning advanced off again stores sign type 2, although none was the choice before.
        Assert.Equal(new[] { 0, 2 }, new[] { config._Advanced, config._SignType });
    }

    [Fact]
    public void ToolsOpenTheArchiveAndErrorFoldersOfTheUser()
    {
        // With subfolders on, each tool opens the user's own subfolder of the archive or the error
        // folder.
        config._Subfolder = 1;
        Open();
        ProgramFolder.Handle(form, "mnuArchive_Click");
        ProgramFolder.Handle(form, "mnuError_Click");

        string log = Environment.GetEnvironmentVariable("EXPLORER_LOG");
        // The log named by EXPLORER_LOG may fill in after the handlers return, so it is polled up
        // to 50 times at 100 ms, five seconds in all, for both lines.
        for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++)
            Thread.Sleep(100);
        Assert.Equal(new[] { Path.Combine(config._SignedPath, Environment.UserName), Path.Combine(config._FailedPath, Environment.UserName) },
            File.ReadAllLines(log).OrderBy(l => l));
        Assert.True(Directory.Exists(config._FailedPath));
    }

    [Fact]
    public void LicenceDialogShowsTheTrialAndTakesOnlyAKeyTheCodeMade()
    {
        Assert.True(Global.CheckLicense());
        string key = LicenseUtility.GenerateTemporary().Generate();
        string description = null;
        Open();
        using (Dialogs dialogs = new Dialogs(dialog =>
        {
            if (!(dialog is frmLicense))
                return DialogResult.OK;
            description = ProgramFolder.Field<Label>(dialog, "lblDescription").Text;
            TextBox newCode = Dialogs.Control<TextBox>(dialog, "txtNewCode");
            // The first 24 characters with the 25th changed make a key the dialog rejects with
            // "License expired!"; the key as generated is then accepted and stored.
            newCode.Text = key.Substring(0, 24) + (key[24] == 'A' ? 'B' : 'A');
            Dialogs.Control<Button>(dialog, "btnLicense").PerformClick();
            newCode.Text = key;
            Dialogs.Control<Button>(dialog, "btnLicense").PerformClick();
            return DialogResult.None;
        }))
        {
            ProgramFolder.Handle(form, "licenseToolStripMenuItem_Click");
            Assert.Equal(new[] { "Enter License key", "License expired!", "License successfully entered!" }, dialogs.Seen);
        }

        Assert.StartsWith("You have 30 days left in your evaluation period.", description);
        Assert.Equal(key, new Configure(Path.Combine(ProgramFolder.Bin, "license.ini"))._SN);
    }

    [Fact]
    public void LicenceIsSentByMailWithTheDetailsAndCancelSendsNothing()
    {
        Assert.True(Global.CheckLicense());
        string folder = Path.Combine(ProgramFolder.Work, "smtp");
        // The handler below reads this variable, so the first details dialog answers OK and the
        // second Cancel.
        DialogResult details = DialogResult.OK;
        Open();
        using (ProgramFolder.StartServer("SmtpServer.exe", folder))
        using (Dialogs dialogs = new Dialogs(dialog =>
        {
            if (dialog is frmLicense)
            {
                // The first Send mails the details; the second asks for them again but is
                // cancelled, so no second success message appears and only one mail reaches the
                // folder.
                Dialogs.Control<Button>(dialog, "btnSend").PerformClick();
                details = DialogResult.Cancel;
                Dialogs.Control<Button>(dialog, "btnSend").PerformClick();
                return DialogResult.Cancel;
            }
            if (dialog is frmDetails)
            {
                Dialogs.Control<TextBox>(dialog, "txtCompany").Text = "Acme";
                Dialogs.Control<TextBox>(dialog, "txtName").Text = "Dana Levi";
                Dialogs.Control<TextBox>(dialog, "txtEmail").Text = "dana@acme.example";
                return details;
            }
            return DialogResult.OK;
        }))
        {
            ProgramFolder.Handle(form, "licenseToolStripMenuItem_Click");
            Assert.Equal(new[] { "Enter License key", "Contact Details", "Email successfully sent", "Contact Details" }, dialogs.Seen);
        }

        string mail = File.ReadAllText(Directory.GetFiles(folder).Single());
        Assert.Contains("Dana Levi Acme", CommonTests.DecodeWords(mail));
        // The body after the first blank line is Base64 of UTF-8 text; the leading CR LF pairs are
        // whitespace, which FromBase64String skips.
        string body = Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n"))));
        // The Hebrew body keeps the number of days left to right inside a span.
        Assert.Contains("נותרו לך <span dir=\"LTR\">30</span> ימים", body);
        Assert.Contains("Acme", body);
        Assert.Contains("dana@acme.example", body);
        Assert.Contains(Environment.MachineName, body);
        Assert.Contains(new Configure(Path.Combine(ProgramFolder.Bin, "license.ini"))._SN, body);
    }

    [Fact]
    public void AboutShowsTheProgramsAttributes()
    {
        Open();
        string[] lines = null;
        using (new Dialogs(dialog =>
        {
            lines = dialog.Controls.OfType<Label>().Select(l => l.Text).ToArray();
            return DialogResult.OK;
        }))
            ProgramFolder.Handle(form, "mnuAbout_Click");

        Assert.Equal(new[] { "ConfigTORDALORPrinter", "Version 1.0.0.0", "Copyright © TORDALOR", "TORDALOR", "Settings of the PIDPrinter signing printer" }, lines);
    }

    [Fact]
    public void DirectSignTestSignsAtTheFixedOrTheClickedPositionAndReportsMissingInput()
    {
        Open();
        TextBox file = Get<TextBox>("txtTestDirectSign");
        file.Text = ProgramFolder.Pdf("fixed");
        Assert.Equal(new[] { "The document signed successfully!" }, Messages("btnTestDirectSign_Click"));
        Assert.Contains("Signature is Valid", ProgramFolder.PdfSig(file.Text));

        config._DynamicSign = 1;
        file.Text = ProgramFolder.Pdf("clicked");
        using (Dialogs dialogs = new Dialogs(dialog =>
        {
            if (dialog is DocForm)
            {
                // A left click, one click, at x 0 and y 0 on the page panel picks the stamp's
                // position before signing.
                ProgramFolder.Handle(dialog, "pnlPage_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                ProgramFolder.Handle(dialog, "btnSign_Click");
                return DialogResult.None;
            }
            return DialogResult.OK;
        }))
        {
            ProgramFolder.Handle(form, "btnTestDirectSign_Click");
            Assert.Equal("The document signed successfully!", dialogs.Seen.Last());
        }
        // A click at the top left gives a stamp 50 points square there: x from 0 to 50, and with
        // the A4 page 842 high, y from 842 - 50 = 792 to 842.
        Assert.Contains("/Rect[0 792 50 842]", File.ReadAllText(file.Text));

        Get<TextBox>("txtPin").Text = "";
        Assert.Equal(new[] { "Missing Pin Number" }, Messages("btnTestDirectSign_Click"));
        // With both the PIN and the certificate empty only the certificate is reported, so it is
        // checked before the PIN.
        Get<ComboBox>("cmbCertificate").Text = "";
        Assert.Equal(new[] { "Missing Certificate" }, Messages("btnTestDirectSign_Click"));
    }

    [Fact]
    public void SmartSignTestSignsThroughTheServerAndReportsARefusal()
    {
        Open();
        ProgramFolder.Handle(form, "mnuAdvanced_Click");
        Get<RadioButton>("rdoSmartSign").Checked = true;
        Get<TextBox>("txtServerName").Text = "localhost";
        Get<TextBox>("txtSignPort").Text = "12399";
        Get<TextBox>("txtCardName").Text = ProgramFolder.Certificate;
        TextBox file = Get<TextBox>("txtTestSmartSign");
        file.Text = ProgramFolder.Pdf("smart");

        using (ProgramFolder.StartServer("SmartSignServer.exe", "12399"))
        {
            Assert.Equal(new[] { "The document signed successfully!" }, Messages("btnTestSmartSign_Click"));
            Get<TextBox>("txtCardName").Text = "Unknown card";
            // The server refuses the unknown card, and the test button reports that as a general
            // signing error.
            Assert.Equal(new[] { "An error occurred during the signing process." }, Messages("btnTestSmartSign_Click"));
        }

        Assert.Contains("Signature is Valid", ProgramFolder.PdfSig(file.Text));
        Assert.Equal(1, config._SignType);
    }
}
