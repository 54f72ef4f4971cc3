/*
 * Runs the FTP server on a free loopback port over a new temporary folder and uploads bytes
 * through FTPAgent. It checks that they arrive unchanged under Documents, and that a wrong
 * password throws WebException and writes no file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Common;
using FtpServer;
using Xunit;

namespace WnM.Tests
{
    public class FtpTests
    {
        [Fact(Timeout = 60000)]
        public async Task AFileSentByTheAgentArrivesWithItsBytesAndAWrongPasswordIsRefused()
        {
            // Port 0 makes the system pick a free port; the listener is stopped again so the FTP
            // server can bind that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string server = "ftp://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var bytes = new byte[] { 37, 80, 68, 70, 0, 255, 13, 10 };
            // The server is started and disposed inside Task.Run, off the test's own thread;
            // leaving the using block stops it before the last file check runs.
            await Task.Run(() =>
            {
                using (FileServer.Start(new Uri(server), root, "clerk", "secret"))
                {
                    Assert.True(new FTPAgent().UploadFileToFTPFromWEBCLIENT(server, "clerk", "secret", bytes, "Documents/1191_5_1_form.pdf"));
                    Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(root, "Documents", "1191_5_1_form.pdf")));
                    Assert.Throws<WebException>(() => new FTPAgent().UploadFileToFTPFromWEBCLIENT(server, "clerk", "wrong", bytes, "Documents/other.pdf"));
                }
            });
            Assert.False(File.Exists(Path.Combine(root, "Documents", "other.pdf")));
        }
    }
}
