// Stand-in for Microsoft Outlook, the CoClass of the Outlook interop types that Common embeds.
// There is no Outlook and no COM here: each mail item that is saved, displayed or sent is recorded
// as one text file (recipients, subject, body format, body or HTML body, attachment paths) in the
// folder named by OUTLOOK_STANDIN_DIR, by default "outlook-standin" under the temp folder.
// An attachment path that does not exist is refused, as Outlook does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    class ApplicationStandIn : Application
    {
        public object CreateItem(OlItemType ItemType)
        {
            return new MailItemStandIn();
        }
    }

    class MailItemStandIn : MailItem
    {
        readonly AttachmentsStandIn attachments = new AttachmentsStandIn();
        readonly RecipientsStandIn recipients = new RecipientsStandIn();
        readonly List<string> actions = new List<string>();
        readonly string recordPath = Path.Combine(Folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-") + Guid.NewGuid().ToString("N") + ".txt");

        static string Folder
        {
            get
            {
                return Environment.GetEnvironmentVariable("OUTLOOK_STANDIN_DIR")
                    ?? Path.Combine(Path.GetTempPath(), "outlook-standin");
            }
        }

        public Attachments Attachments { get { return attachments; } }
        public string Body { get; set; }
        public string Subject { get; set; }
        public string HTMLBody { get; set; }
        public Recipients Recipients { get { return recipients; } }
        public OlBodyFormat BodyFormat { get; set; } = OlBodyFormat.olFormatPlain;

        public void Display(object Modal) { Record("Display"); }
        public void Save() { Record("Save"); }
        public void Send() { Record("Send"); }

        void Record(string action)
        {
            actions.Add(action);
            StringBuilder text = new StringBuilder();
            text.AppendLine("Actions: " + string.Join(", ", actions));
            text.AppendLine("To: " + string.Join("; ", recipients.Names));
            text.AppendLine("Subject: " + Subject);
            text.AppendLine("BodyFormat: " + BodyFormat);
            foreach (string path in attachments.Paths)
                text.AppendLine("Attachment: " + path);
            text.AppendLine();
            text.Append(BodyFormat == OlBodyFormat.olFormatHTML ? HTMLBody : Body);
            Directory.CreateDirectory(Folder);
            File.WriteAllText(recordPath, text.ToString());
        }
    }

    class AttachmentsStandIn : Attachments, Attachment
    {
        public readonly List<string> Paths = new List<string>();

        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            string path = Source as string;
            if (!File.Exists(path))
                throw new COMException("Cannot find this file. Verify the path and file name are correct.");
            Paths.Add(Path.GetFullPath(path));
            return this;
        }

        public IEnumerator GetEnumerator() { return Paths.GetEnumerator(); }
    }

    class RecipientsStandIn : Recipients, Recipient
    {
        public readonly List<string> Names = new List<string>();

        public Recipient Add(string Name)
        {
            Names.Add(Name);
            return this;
        }

        public IEnumerator GetEnumerator() { return Names.GetEnumerator(); }
    }
}
