// Stand-in for the department's FTP server: the FubarDev.FtpServer package serving a folder on this machine to the user of the settings.
using System;
using System.IO;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using FubarDev.FtpServer;
using FubarDev.FtpServer.AccountManagement;
using FubarDev.FtpServer.FileSystem.DotNet;
using Microsoft.Extensions.DependencyInjection;

namespace FtpServer
{
    /// <summary>Lets in the one user and password that the server is started with.</summary>
    public class SettingsMembershipProvider : IMembershipProvider
    {
        readonly string userName, password;

        public SettingsMembershipProvider(string userName, string password) { this.userName = userName; this.password = password; }

        public Task<MemberValidationResult> ValidateUserAsync(string username, string password)
        {
            if (username != userName || password != this.password)
                return Task.FromResult(new MemberValidationResult(MemberValidationStatus.InvalidLogin));
            var user = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimsIdentity.DefaultNameClaimType, username) }, "FTP"));
            return Task.FromResult(new MemberValidationResult(MemberValidationStatus.AuthenticatedUser, user));
        }
    }

    public static class FileServer
    {
        /// <summary>Serves the root folder, with the folders that the program uploads to, at the host and port of the address; dispose the result to stop it.</summary>
        public static IDisposable Start(Uri address, string root, string userName, string password)
        {
            Directory.CreateDirectory(Path.Combine(root, "Documents"));
            Directory.CreateDirectory(Path.Combine(root, "MailAttachment"));
            var services = new ServiceCollection()
                .Configure<DotNetFileSystemOptions>(o => o.RootPath = root)
                .Configure<FtpServerOptions>(o => { o.ServerAddress = address.Host; o.Port = address.Port; })
                .AddSingleton<IMembershipProvider>(new SettingsMembershipProvider(userName, password))
                .AddFtpServer(builder => builder.UseDotNetFileSystem())
                .BuildServiceProvider();
            var host = services.GetRequiredService<IFtpServerHost>();
            // Off the caller's thread: waited for on the window's thread, the package's continuations would wait for it in turn.
            Task.Run(() => host.StartAsync(CancellationToken.None)).Wait();
            return new Running(host, services);
        }

        class Running : IDisposable
        {
            readonly IFtpServerHost host;
            readonly ServiceProvider services;

            public Running(IFtpServerHost host, ServiceProvider services) { this.host = host; this.services = services; }

            public void Dispose()
            {
                Task.Run(() => host.StopAsync(CancellationToken.None)).Wait();
                // A connection still closing changes its own state, so it is let finish before it is disposed.
                var statistics = services.GetRequiredService<IFtpServer>().Statistics;
                for (int waited = 0; statistics.ActiveConnections > 0 && waited < 5000; waited += 50)
                    Thread.Sleep(50);
                services.Dispose();
            }
        }
    }
}
