/*
 * Runs the app's update check and download against an HttpListener on a free loopback port. The
 * listener returns the installer bytes for /setup.exe and a version JSON for every other path. Its
 * hash comes from the captured variable served, so changing that variable changes later responses.
 * One test covers finding a newer version, honouring the ignored-version setting and failing a
 * download on a hash mismatch. A second test checks how installer start info is built for msi and
 * exe tickets.
 */
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Visualizer.Helpers;
using Visualizer.Settings;
using WinAppTools.AutoUpdate;

namespace Visualizer.Tests.WinAppToolsTests;

public class AutoUpdaterTests
{
    // AutoUpdater keeps one instance per process and refuses a second URL, so every AutoUpdater
    // job runs through this one test and one server, reached through the app's AutoUpdateHelper
    // as the main window calls it.
    [Fact]
    public async Task HelperFindsNewerVersionSkipsIgnoredAndDownloadVerifiesMd5()
    {
        // The served hash starts as the payload's lowercase hex MD5, so the first download passes.
        var payload = Encoding.ASCII.GetBytes("installer payload");
        var goodMd5 = Convert.ToHexStringLower(MD5.HashData(payload));
        var served = goodMd5;

        // Binding port 0 lets the system choose a free port, which is then released for the
        // HttpListener to use.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var baseUrl = $"http://127.0.0.1:{port}/";

        using var listener = new HttpListener();
        listener.Prefixes.Add(baseUrl);
        listener.Start();
        var server = Task.Run(async () =>
        {
            // The server answers at most 8 requests and stops early once the listener stops.
            for (var i = 0; i < 8 && listener.IsListening; i++)
            {
                var ctx = await listener.GetContextAsync();
                var body = ctx.Request.Url!.AbsolutePath == "/setup.exe"
                    ? payload
                    : Encoding.UTF8.GetBytes(
                        $"{{\"Version\":\"2.1.0\",\"Extension\":\"exe\",\"DownloadUrl\":\"{baseUrl}setup.exe\"," +
                        $"\"DownloadUrlArm64\":\"{baseUrl}setup.exe\",\"Md5\":\"{served}\",\"Md5Arm64\":\"{served}\"}}");
                ctx.Response.ContentLength64 = body.Length;
                await ctx.Response.OutputStream.WriteAsync(body);
                ctx.Response.Close();
            }
        });

        var workDir = Directory.CreateTempSubdirectory("wat-update").FullName;
        try
        {
            // The update URL is set through the environment before the helper is built, and
            // cleared in finally.
            Environment.SetEnvironmentVariable(AutoUpdateHelper.UpdateUrlSetting, $"{baseUrl}version.json");
            var config = CommonConfig.LoadFromFile(Path.Combine(workDir, "config.json"));
            var helper = new AutoUpdateHelper(workDir, config);
            var updater = helper.Updater!;
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));

            // The app's own version is below the served 2.1.0.
            var ticket = await helper.CheckAsync();
            Assert.NotNull(ticket);
            // The local file name is Setup.exe, although the URL path is setup.exe.
            Assert.Equal("Setup.exe", Path.GetFileName(ticket.File));
            Assert.True(await updater.DownloadAsync(ticket, null, cts.Token));
            Assert.Equal(VersionTicket.TicketStatus.DownloadCompleted, ticket.Status);
            Assert.Equal(payload, File.ReadAllBytes(ticket.File));

            // Ignoring 2.1.0 and below hides the served 2.1.0, so no ticket is returned.
            config.MinIgnoreUpdateVersion = "2.1.0";
            Assert.Null(await helper.CheckAsync());

            config.MinIgnoreUpdateVersion = "2.0.9";
            // With the served hash changed, the downloaded bytes no longer match it: the download
            // fails, the ticket is marked Error with an MD5 message, and the file is removed.
            served = new string('0', 32);
            var bad = await helper.CheckAsync();
            Assert.NotNull(bad);
            Assert.False(await updater.DownloadAsync(bad, null, cts.Token));
            Assert.Equal(VersionTicket.TicketStatus.Error, bad.Status);
            Assert.Contains("MD5", bad.ErrorException.Message);
            Assert.False(File.Exists(bad.File));
        }
        finally
        {
            Environment.SetEnvironmentVariable(AutoUpdateHelper.UpdateUrlSetting, null);
            listener.Stop();
            Directory.Delete(workDir, true);
        }
    }

    [Fact]
    public void InstallerStartInfoUsesMsiexecForMsiAndShellForExe()
    {
        var workDir = Directory.CreateTempSubdirectory("wat-install");
        try
        {
            var msi = new VersionTicket(new VersionInfo { Version = "3.0", Extension = "msi", Arguments = "/qn" },
                                        workDir, new Version(1, 0));
            var msiInfo = AutoUpdater.BuildInstallerStartInfo(msi);
            Assert.Equal("msiexec", msiInfo.FileName);
            // An msi is run as msiexec /i with the quoted file path, followed by the ticket's
            // arguments.
            Assert.Equal($"/i \"{msi.File}\" /qn", msiInfo.Arguments);

            var exe = new VersionTicket(new VersionInfo { Version = "3.0", Extension = "exe", Arguments = "/S" },
                                        workDir, new Version(1, 0));
            var exeInfo = AutoUpdater.BuildInstallerStartInfo(exe);
            Assert.Equal(exe.File, exeInfo.FileName);
            Assert.Equal("/S", exeInfo.Arguments);
            // An exe is started directly through the shell, with only the ticket's arguments.
            Assert.True(exeInfo.UseShellExecute);
        }
        finally
        {
            workDir.Delete(true);
        }
    }
}
