// Stand-in for the remote SmartSign signing server that SmartSignClientDLL talks to. Listens on
// this machine (port from the command line, default 12345) and signs each received PDF with the
// PDFSignDll replacement, using the certificate of the user's store whose subject name is the
// channel, or with no channel the first one that has a private key; an unknown channel is refused.
// Protocol (the same as stubs/SmartSignClientDLL): the client sends one line
// "SIGN <length> <channel>\n" (the channel is the rest of the line, maybe empty) and <length>
// bytes of PDF; the server answers "OK <length>\n" and the signed PDF, or "ERR <reason>\n".
// A connection closed without a request is a connection check.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using PDFSignDll;

namespace SmartSignServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 12345;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SmartSign server stand-in listening on port " + port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    try
                    {
                        Serve(stream);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("refused: " + ex.Message);
                        Reply(stream, "ERR " + ex.Message.Replace('\n', ' ') + "\n", null);
                    }
                }
            }
        }

        static void Serve(NetworkStream stream)
        {
            string request = ReadLine(stream);
            if (request == null)
                return;
            string[] parts = request.Split(new[] { ' ' }, 3);
            if (parts.Length != 3 || parts[0] != "SIGN")
                throw new InvalidDataException("bad request");
            byte[] document = new byte[int.Parse(parts[1])];
            for (int read = 0, n; read < document.Length; read += n)
                if ((n = stream.Read(document, read, document.Length - read)) == 0)
                    throw new EndOfStreamException();

            PDFSign sign = new PDFSign();
            sign.LoadPDFDocument(document);
            sign.DigitalSignatureCertificate = parts[2] == "" ? FirstWithKey()
                : sign.LoadCertificate(false, DigitalCertificateSearchCriteria.CertificateSubjectName, parts[2], DigitalCertificateScope.LocalContext);
            sign.SigningReason = "SmartSign";
            byte[] signed = sign.ApplyDigitalSignature();
            Console.WriteLine("signed " + document.Length + " bytes for channel '" + parts[2] + "'");
            Reply(stream, "OK " + signed.Length + "\n", signed);
        }

        static X509Certificate2 FirstWithKey()
        {
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2 certificate = store.Certificates.Cast<X509Certificate2>().FirstOrDefault(c => c.HasPrivateKey);
            store.Close();
            if (certificate == null)
                throw new InvalidOperationException("no certificate with a private key");
            return certificate;
        }

        /// <summary>The request line without its line end, or null when the client closed at once.</summary>
        static string ReadLine(NetworkStream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != '\n')
            {
                if (b < 0)
                    return line.Length == 0 ? null : throw new EndOfStreamException();
                line.Append((char)b);
            }
            return line.ToString();
        }

        static void Reply(NetworkStream stream, string header, byte[] body)
        {
            byte[] head = Encoding.UTF8.GetBytes(header);
            stream.Write(head, 0, head.Length);
            if (body != null)
                stream.Write(body, 0, body.Length);
        }
    }
}
