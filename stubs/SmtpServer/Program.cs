// Stand-in for the mail server EmailUtility.SendLicense sends to: listens on 127.0.0.1, port 587,
// offers STARTTLS with its own self-signed certificate (SmtpServer.pfx beside this program, made
// by scripts/env.sh for the host name the code names), accepts any login, and writes each message
// it receives (envelope, headers, body) as one file into the folder given on the command line.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace SmtpServer
{
    static class Program
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : "mail";
            X509Certificate2 certificate = new X509Certificate2(
                Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "SmtpServer.pfx"), "smtp");
            Directory.CreateDirectory(folder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 587);
            listener.Start();
            Console.WriteLine("SMTP stand-in listening on 127.0.0.1:587, mail to " + Path.GetFullPath(folder));
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client.GetStream(), certificate, folder);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("session ended: " + ex.Message);
                    }
                }
            }
        }

        static void Serve(Stream stream, X509Certificate2 certificate, string folder)
        {
            StreamReader reader = new StreamReader(stream, Latin1);
            StreamWriter writer = new StreamWriter(stream, Latin1) { NewLine = "\r\n", AutoFlush = true };
            bool secure = false;
            string from = "", to = "", user = "";
            writer.WriteLine("220 " + certificate.GetNameInfo(X509NameType.DnsName, false) + " ESMTP stand-in");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string command = line.Split(' ')[0].ToUpperInvariant();
                if (command == "EHLO" || command == "HELO")
                {
                    writer.WriteLine("250-Hello");
                    writer.WriteLine(secure ? "250 AUTH LOGIN PLAIN" : "250 STARTTLS");
                }
                else if (command == "STARTTLS")
                {
                    writer.WriteLine("220 Ready to start TLS");
                    SslStream ssl = new SslStream(stream);
                    ssl.AuthenticateAsServer(certificate);
                    stream = ssl;
                    reader = new StreamReader(stream, Latin1);
                    writer = new StreamWriter(stream, Latin1) { NewLine = "\r\n", AutoFlush = true };
                    secure = true;
                }
                else if (command == "AUTH")
                {
                    if (line.ToUpperInvariant().StartsWith("AUTH LOGIN"))
                    {
                        writer.WriteLine("334 VXNlcm5hbWU6");
                        user = Latin1.GetString(Convert.FromBase64String(reader.ReadLine()));
                        writer.WriteLine("334 UGFzc3dvcmQ6");
                        reader.ReadLine();
                    }
                    else
                    {
                        // AUTH PLAIN is read only from the same line, after the 11 characters
                        // "AUTH PLAIN "; a real server would also answer 334 and take the
                        // credentials from the next line when they are left off.
                        string[] plain = Latin1.GetString(Convert.FromBase64String(line.Substring(11))).Split('\0');
                        user = plain.Length > 1 ? plain[1] : "";
                    }
                    writer.WriteLine("235 Authenticated");
                }
                else if (command == "MAIL")
                {
                    from = line.Substring(line.IndexOf(':') + 1).Trim();
                    writer.WriteLine("250 OK");
                }
                else if (command == "RCPT")
                {
                    to += (to.Length > 0 ? ", " : "") + line.Substring(line.IndexOf(':') + 1).Trim();
                    writer.WriteLine("250 OK");
                }
                else if (command == "DATA")
                {
                    // DATA is taken even with no MAIL or RCPT before it, where a real server
                    // answers 503 for a bad sequence of commands.
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    StringBuilder message = new StringBuilder();
                    message.Append("X-Envelope-Login: " + user + "\r\nX-Envelope-From: " + from + "\r\nX-Envelope-To: " + to + "\r\n");
                    while ((line = reader.ReadLine()) != ".")
                        message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                    string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-") + Guid.NewGuid().ToString("N") + ".eml");
                    File.WriteAllText(file, message.ToString(), Latin1);
                    Console.WriteLine("message from " + from + " to " + to + " written to " + file);
                    from = to = "";
                    writer.WriteLine("250 OK: queued");
                }
                else if (command == "QUIT")
                {
                    writer.WriteLine("221 Bye");
                    return;
                }
                else if (command == "RSET" || command == "NOOP")
                    writer.WriteLine("250 OK");
                else
                    writer.WriteLine("502 Command not implemented");
            }
        }
    }
}
