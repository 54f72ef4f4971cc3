using System;
using System.Net;

namespace Common
{
    /// <summary>Sends files to the department's FTP server.</summary>
    public class FTPAgent
    {
        /// <summary>Uploads the bytes to the path under the server's address; a failed transfer throws.</summary>
        public bool UploadFileToFTPFromWEBCLIENT(string server, string userName, string password, byte[] file, string path)
        {
            using (var client = new WebClient())
            {
                client.Credentials = new NetworkCredential(userName, password);
                client.UploadData(new Uri(new Uri(server), path.Replace('\\', '/').TrimStart('/')), WebRequestMethods.Ftp.UploadFile, file);
                return true;
            }
        }
    }
}
