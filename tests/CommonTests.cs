/*
 * Checks the Common library against the real program folder: settings kept by Configure, the
 * licence key check, binary round trips of the Pad, Doc and Sign protocol types through Global,
 * e-mail drafts and the mailed licence request, and PDF signing both directly and through the
 * SmartSign server. xUnit builds a new instance for each fact, so every test starts after a fresh
 * ProgramFolder.Reset. The mail and SmartSign tests start a server program with
 * ProgramFolder.StartServer inside a using block, and the calls that fail after that block show
 * the server is gone once it ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common;
using Xunit;

/// <summary>
/// xUnit runs the classes of one collection one at a time, which both test classes need because
/// they share the program folder, its settings and license.ini.
/// </summary>
[Collection("Program folder")]
public class CommonTests
{
    public CommonTests()
    {
        ProgramFolder.Reset();
    }

    [Fact]
    public void SettingWrittenIsReadBackByAnotherConfigureAndMissingKeysGiveDefaults()
    {
        string path = Path.Combine(ProgramFolder.Work, "settings.ini");
        // Each write goes through its own Configure, so reading through a third one proves the
        // value reached the file; the Hebrew letters and the '=' check that the value comes back
        // whole.
        new Configure(path)._Subject = "מסמך חתום = signed";
        new Configure(path)._Left = 42;

        Configure other = new Configure(path);
        Assert.Equal("מסמך חתום = signed", other._Subject);
        Assert.Equal(42, other._Left);
        // Keys never written come back as defaults: 50 for the width, 12345 for the SmartSign port
        // and six zeros for the password expiry.
        Assert.Equal(50, other._Width);
        Assert.Equal(12345, other._SSPort);
        Assert.Equal("000000", other._PassExpDate);
    }

    [Fact]
    public void FirstLicenceCheckStoresATrialKeyOfThirtyDaysAndAnAlteredKeyIsRefused()
    {
        // With no key stored yet, the first check passes and leaves a trial key in license.ini
        // beside the program, which the next lines read back.
        Assert.True(Global.CheckLicense());

        string key = new Configure(Path.Combine(Application.StartupPath, "license.ini"))._SN;
        LicenseUtility license = new LicenseUtility();
        Assert.True(license.Load(key));
        // Comparing dates only drops the time of day, so a trial made now ends exactly 30 calendar
        // days from today.
        Assert.Equal(30, (license.ExpiredDate.Date - DateTime.Now.Date).TotalDays);
        Assert.Equal(1, license.Devices);

        // The 11th character becomes 'B' when it was 'A' and 'A' otherwise, so the altered key
        // always differs in exactly one place.
        char changed = key[10] == 'A' ? 'B' : 'A';
        Assert.False(new LicenseUtility().Load(key.Substring(0, 10) + changed + key.Substring(11)));
        Assert.False(new LicenseUtility().Load("1234-5678-ABCD"));
    }

    [Fact]
    public void ProtocolTypesRoundTripAndTheBinderRefusesOtherTypes()
    {
        // A second document added under ID 7 is the one GetDocByID finds, as the a.pdf assertion
        // after the round trip shows.
        Pad pad = new Pad("10.0.0.1", 9000);
        pad.AddDoc(7, "old.pdf");
        pad.AddDoc(7, "a.pdf");
        pad.GetDocByID(7).AddSignature(10, 20, 30, 40, 2, true);

        byte[] bytes = Global.ObjectToByteArray(pad);
        Assert.Equal(bytes.Length, Global.SizeOf(pad));
        string file = Path.Combine(ProgramFolder.Work, "pad.bin");
        Assert.True(Global.ByteArrayToFile(file, bytes));
        Pad copy = (Pad)Global.ByteArrayToObject(File.ReadAllBytes(file));
        Doc doc = copy.GetDocByID(7);
        Assert.Equal("a.pdf", doc.DocPath);
        Sign sign = doc.Signs.Single();
        Assert.Equal(new[] { 10, 20, 30, 40, 2 }, new[] { sign.Left, sign.Top, sign.Width, sign.Height, sign.Page });
        // The object may start further on in the buffer, behind other bytes.
        byte[] behindHeader = new byte[] { 1, 2, 3 }.Concat(bytes).ToArray();
        // The offset 3 skips the three leading bytes 1, 2 and 3.
        Assert.Equal("a.pdf", ((Pad)Global.ByteArrayToObject(behindHeader, 3)).GetDocByID(7).DocPath);

        // A Uri serializes without trouble, but reading it back is refused with
        // SerializationException, since it is not a protocol type.
        Assert.Throws<SerializationException>(() => Global.ByteArrayToObject(Global.ObjectToByteArray(new Uri("http://x"))));
    }

    [Fact]
    public void EmailDraftAttachesTheDocumentWithTheSettingsSubjectAndBody()
    {
        Configure config = ProgramFolder.Config;
        config._Subject = "Signed document";
        // The verbatim string holds a backslash, 'r', a backslash and 'n' as text; the draft ends
        // with a real CR LF there, so these escapes become a line break when mailed.
        config._Body = @"Hello\r\nBye";
        string document = ProgramFolder.Pdf("mail");
        string html = Path.Combine(ProgramFolder.Work, "body.htm");
        File.WriteAllText(html, "<b>From file</b>");
        config._Attachment = html;

        Assert.True(EmailUtility.SendEmail(document));
        // Body type 1 with an HTML path makes the second draft an HTML mail whose body is that
        // file's content instead of the body setting.
        config._BodyType = 1;
        config._HtmlPath = html;
        Assert.True(EmailUtility.SendEmail(document));

        // Drafts are ordered by write time, so drafts[0] comes from the first send and drafts[1]
        // from the second.
        string[] drafts = OutlookDrafts();
        Assert.Equal(2, drafts.Length);
        Assert.Contains("Actions: Save, Display", drafts[0]);
        Assert.Contains("Attachment: " + document + "\n" + "Attachment: " + html, drafts[0]);
        Assert.Contains("Subject: Signed document", drafts[0]);
        Assert.Contains("BodyFormat: olFormatPlain", drafts[0]);
        Assert.EndsWith("\n\nHello\r\nBye", drafts[0]);
        Assert.Contains("BodyFormat: olFormatHTML", drafts[1]);
        Assert.EndsWith("\n\n<b>From file</b>", drafts[1]);
    }

    /// <summary>
    /// Gives no drafts when OUTLOOK_STANDIN_DIR is unset or names no folder, as Directory.Exists is
    /// false for null.
    /// </summary>
    public static string[] OutlookDrafts()
    {
        string folder = Environment.GetEnvironmentVariable("OUTLOOK_STANDIN_DIR");
        return Directory.Exists(folder)
            ? Directory.GetFiles(folder).OrderBy(File.GetLastWriteTimeUtc).Select(File.ReadAllText).ToArray()
            : new string[0];
    }

    [Fact]
    public void LicenceRequestIsMailedToTheServerAndFailsWhenNoneRuns()
    {
        string folder = Path.Combine(ProgramFolder.Work, "smtp");
        ProgramFolder.Config._LicenseEmail = "licences@customer.example";
        using (ProgramFolder.StartServer("SmtpServer.exe", folder))
            Assert.True(EmailUtility.SendLicense("<p>key ABC</p>", "Dana Levi", "Acme"));

        // Single fails unless the mail server wrote exactly one message file into the folder.
        string mail = File.ReadAllText(Directory.GetFiles(folder).Single());
        Assert.Contains("From: licences@customer.example", mail);
        // Folded header lines, a CR LF followed by a space, are joined before the Subject is taken
        // up to its CR, and its encoded words are then decoded.
        Assert.Equal("רישיון חדש לPIDPrinter - Dana Levi Acme", DecodeWords(Regex.Match(mail.Replace("\r\n ", " "), "Subject: (.*)\r").Groups[1].Value));
        Assert.Contains("Content-Type: text/html", mail);
        Assert.EndsWith("\r\n\r\n<p>key ABC</p>\r\n", mail);

        // Once the server's using block has ended nothing listens on the port, so the same request
        // now returns false.
        Assert.False(EmailUtility.SendLicense("<p>key ABC</p>", "Dana Levi", "Acme"));
    }

    /// <summary>Decodes the RFC 2047 encoded words of a header.</summary>
    public static string DecodeWords(string header)
    {
        // Adjacent encoded words are joined first, as the space between them carries no text; B
        // words are then Base64 and Q words turn '_' into a space and =XX into one byte, both read
        // as UTF-8, so "=?utf-8?Q?a_=C3=A9?=" gives "a é".
        return Regex.Replace(header.Replace("?= =?", "?==?"), @"=\?utf-8\?([BQ])\?(.*?)\?=", m => m.Groups[1].Value == "B"
            ? Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[2].Value))
            : Encoding.UTF8.GetString(Regex.Replace(m.Groups[2].Value.Replace('_', ' '), "=([0-9A-F]{2})", h => ((char)Convert.ToByte(h.Groups[1].Value, 16)).ToString())
                .Select(c => (byte)c).ToArray()), RegexOptions.IgnoreCase);
    }

    [Fact]
    public void DirectSignGivesAValidSignatureWithTheStampWhereTheSettingsPutIt()
    {
        Configure config = ProgramFolder.Config;
        config._Left = 100;
        config._Top = 100;
        config._Width = 150;
        config._Height = 80;
        config._By = "Dana";
        string pdf = ProgramFolder.Pdf("direct");

        Assert.True(SignUtility.Sign(pdf));

        Assert.Contains("Signature is Valid", ProgramFolder.PdfSig(pdf));
        // A4 is 842 points high: the stamp's bottom is 842 - 100 - 80 from the bottom of the page.
        Assert.Contains("/Rect[100 662 250 742]", File.ReadAllText(pdf));
    }

    [Fact]
    public void DirectSignFailsWithoutACertificateAndThrowsForAnUnknownOne()
    {
        string pdf = ProgramFolder.Pdf("nocert");
        // An empty certificate name makes Sign return false, while a name matching no certificate
        // throws CryptographicException out of it; either way the file stays unsigned.
        ProgramFolder.Config._Certificate = "";
        Assert.False(SignUtility.Sign(pdf));
        ProgramFolder.Config._Certificate = "Nobody";
        Assert.Throws<System.Security.Cryptography.CryptographicException>(() => SignUtility.Sign(pdf));
        Assert.DoesNotContain("Signature is Valid", ProgramFolder.PdfSig(pdf));
    }

    [Fact]
    public void SmartSignSignsThroughTheServer()
    {
        Configure config = ProgramFolder.Config;
        config._SignType = 1;
        config._SSPort = 12399;
        // The server looks the certificate up by the subject name it receives as the channel, so
        // the card name is the test certificate's name, and the port matches the server's
        // argument.
        config._SSCard = ProgramFolder.Certificate;
        string pdf = ProgramFolder.Pdf("smart");

        using (ProgramFolder.StartServer("SmartSignServer.exe", "12399"))
        {
            Assert.True(SignUtility.CheckConnection("localhost", 12399));
            Assert.True(SignUtility.Sign(pdf));
        }

        Assert.Contains("Signature is Valid", ProgramFolder.PdfSig(pdf));
    }

    [Fact]
    public void SmartSignIsRefusedForAnUnknownCardAndWhenTheServerIsDown()
    {
        Configure config = ProgramFolder.Config;
        config._SignType = 1;
        config._SSPort = 12399;
        // The server refuses an unknown card, so Sign returns false even while the server is
        // running.
        config._SSCard = "Unknown card";
        string pdf = ProgramFolder.Pdf("refused");

        using (ProgramFolder.StartServer("SmartSignServer.exe", "12399"))
            Assert.False(SignUtility.Sign(pdf));
        config._SSCard = ProgramFolder.Certificate;
        // With the server stopped, both the connection check and signing fail, even with a known
        // card.
        Assert.False(SignUtility.CheckConnection("localhost", 12399));
        Assert.False(SignUtility.Sign(pdf));
    }
}
