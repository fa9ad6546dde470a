// Replacement for PDFSignDll, the outside PDF signing library that Common.SignUtility calls.
// Only the members SignUtility uses; the work is handed on to PDFsharp 6.2.4 (MIT): a PKCS#7
// detached SHA-256 signature by a certificate of the user's store, with an optional visible stamp.
// The key of a software certificate has no PIN: SmartCardPIN is kept, and nothing checks it.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace PDFSignDll
{
    public enum SignatureImageType { BeforeText, AfterText, Behind }

    public enum TextDirection { LeftToRight, RightToLeft }

    public enum DigitalCertificateSearchCriteria { CertificateSubjectName }

    public enum DigitalCertificateScope { LocalContext }

    public class DocumentProperties
    {
        internal PdfDocument Document;

        public string Password { get; set; }

        public int NumberOfPages
        {
            get { return Document.PageCount; }
        }

        /// <summary>Width and height of the page (1-based) in points.</summary>
        public Point DocumentPageSize(int page)
        {
            PdfPage pdfPage = Document.Pages[page - 1];
            return new Point((int)pdfPage.Width.Point, (int)pdfPage.Height.Point);
        }
    }

    public class PDFSign
    {
        static PDFSign()
        {
            // PDFsharp finds no fonts by itself on Linux.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
        }

        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
        public int SignaturePage { get; set; } = 1;
        public bool SignatureToAllPages { get; set; }
        /// <summary>The stamp in PDF user space: origin at the bottom left of the page.</summary>
        public Rectangle SignaturePosition { get; set; }
        public bool VisibleSignature { get; set; }
        public string SigningReason { get; set; } = "";
        public string SigningLocation { get; set; } = "";
        public string SignatureText { get; set; } = "";
        public TextDirection TextDirection { get; set; }
        public byte[] SignatureImage { get; set; }
        public SignatureImageType SignatureImagePosition { get; set; }
        public string SmartCardPIN { get; set; }
        public X509Certificate2 DigitalSignatureCertificate { get; set; }

        /// <summary>
        /// Opens the document for signing with DocumentProperties.Password. A protected document
        /// without the right password throws an IOException (HRESULT -2146232800); PDFsharp changes
        /// a protected document only when it is opened with its owner password.
        /// </summary>
        public void LoadPDFDocument(byte[] document)
        {
            PdfDocument pdf = PdfReader.Open(new MemoryStream(document), DocumentProperties.Password,
                PdfDocumentOpenMode.Modify, args => args.Abort = true);
            if (pdf == null)
                throw new IOException("The document is password protected.");
            DocumentProperties.Document = pdf;
        }

        /// <summary>
        /// The certificate of the current user's personal store whose subject name is the given
        /// name and that has a private key.
        /// </summary>
        public X509Certificate2 LoadCertificate(bool unused, DigitalCertificateSearchCriteria criteria, string name, DigitalCertificateScope scope)
        {
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                X509Certificate2 certificate = store.Certificates.Cast<X509Certificate2>().FirstOrDefault(
                    c => c.GetNameInfo(X509NameType.DnsName, false) == name && c.HasPrivateKey);
                if (certificate == null)
                    throw new CryptographicException("Certificate not found: " + name);
                return certificate;
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>Signs the loaded document and returns the signed document's bytes.</summary>
        public byte[] ApplyDigitalSignature()
        {
            PdfDocument document = DocumentProperties.Document;
            Rectangle r = SignaturePosition;
            Stamp stamp = new Stamp(this);
            DigitalSignatureOptions options = new DigitalSignatureOptions
            {
                Reason = SigningReason,
                Location = SigningLocation,
                AppName = "PDFSignDll",
                PageIndex = SignatureToAllPages ? 0 : SignaturePage - 1,
                Rectangle = VisibleSignature ? new XRect(r.X, r.Y, r.Width, r.Height) : new XRect(),
                AppearanceHandler = VisibleSignature ? stamp : null
            };
            if (VisibleSignature && SignatureToAllPages)
            {
                // The signature's own widget is on the first page; the others get the same stamp.
                for (int i = 1; i < document.PageCount; i++)
                {
                    PdfPage page = document.Pages[i];
                    using (XGraphics gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                    {
                        gfx.TranslateTransform(r.X, page.Height.Point - r.Y - r.Height);
                        stamp.DrawAppearance(gfx, new XRect(0, 0, r.Width, r.Height));
                    }
                }
            }
            DigitalSignatureHandler.ForDocument(document,
                new PdfSharpDefaultSigner(DigitalSignatureCertificate, PdfMessageDigestType.SHA256, null), options);
            MemoryStream output = new MemoryStream();
            document.Save(output);
            return output.ToArray();
        }

        /// <summary>Draws SignatureText and SignatureImage in the stamp's rectangle.</summary>
        class Stamp : IAnnotationAppearanceHandler
        {
            readonly PDFSign sign;

            public Stamp(PDFSign sign)
            {
                this.sign = sign;
            }

            /// <summary>Draws from the origin of gfx, which is the stamp's top left corner.</summary>
            public void DrawAppearance(XGraphics gfx, XRect rect)
            {
                rect = new XRect(0, 0, rect.Width, rect.Height);
                XRect textRect = rect;
                if (sign.SignatureImage != null)
                {
                    XRect imageRect = rect;
                    if (sign.SignatureImagePosition != SignatureImageType.Behind)
                    {
                        imageRect.Width = textRect.Width = rect.Width / 2;
                        if (sign.SignatureImagePosition == SignatureImageType.BeforeText)
                            textRect.X += imageRect.Width;
                        else
                            imageRect.X += textRect.Width;
                    }
                    using (XImage image = XImage.FromStream(new MemoryStream(sign.SignatureImage)))
                        gfx.DrawImage(image, imageRect);
                }
                string text = sign.SignatureText.TrimEnd('\r', '\n');
                int lines = text.Split('\n').Length;
                XFont font = new XFont("DejaVu Sans", Math.Max(3, Math.Min(9, textRect.Height / (lines * 1.3))));
                XTextFormatter formatter = new XTextFormatter(gfx);
                formatter.Alignment = sign.TextDirection == TextDirection.RightToLeft ? XParagraphAlignment.Right : XParagraphAlignment.Left;
                formatter.DrawString(text, font, XBrushes.Black, textRect);
            }
        }

        /// <summary>Every family resolves to DejaVu Sans from Debian's fonts-dejavu-core.</summary>
        class DejaVuFontResolver : IFontResolver
        {
            const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(FontFile);
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes(faceName);
            }
        }
    }
}
