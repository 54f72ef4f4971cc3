using System.Security.Cryptography.X509Certificates;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace Loding
{
    /// <summary>Signs PDF files with an officer's certificate.</summary>
    public class PDFSign
    {
        /// <summary>Writes a copy of the source PDF signed with the certificate (and its private key) of the .pfx file.</summary>
        public void DigitalSign(string sourcePath, string signedPath, string certificatePath)
        {
            var certificate = new X509Certificate2(certificatePath, "", X509KeyStorageFlags.Exportable);
            using (PdfDocument document = PdfReader.Open(sourcePath, PdfDocumentOpenMode.Modify))
            {
                DigitalSignatureHandler.ForDocument(document, new PdfSharpDefaultSigner(certificate, PdfMessageDigestType.SHA256), new DigitalSignatureOptions());
                document.Save(signedPath);
            }
        }
    }
}
