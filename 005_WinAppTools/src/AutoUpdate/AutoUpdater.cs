/*
 * Checks a remote JSON source for a newer release, downloads the matching installer into a folder
 * for each ticket, and starts it. A check builds a VersionTicket from the fetched VersionInfo
 * after the architecture swap, or from the caught exception. That ticket then carries status,
 * progress, file path and error through download and install. Event-driven downloads run on the
 * thread pool and report through the OnTicket events. There is one current ticket, and it and its
 * cancellation source are guarded by downloadLock. DownloadAsync instead returns a result and
 * reports only to its callback.
 */
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.Json;
using WinAppTools.Helper;

namespace WinAppTools.AutoUpdate {
  public class AutoUpdater : IAutoUpdater {
    /// <summary>
    /// The single process-wide instance. It is created and read only under instanceLock in
    /// GetSingletonInstance.
    /// </summary>
    private static AutoUpdater instance;
    private readonly string updateUrl;
    private readonly string workDirectory;

    /// <summary>
    /// The ticket of the one event-driven download in progress, or null. It is replaced, cleared
    /// and compared only under downloadLock, together with downloadCts.
    /// </summary>
    private VersionTicket downloadTicket;
    private readonly object downloadLock = new();
    /// <summary>
    /// Non-null only while that download is current. CancelDownload cancels and nulls it;
    /// completion or failure disposes and nulls it.
    /// </summary>
    private CancellationTokenSource downloadCts;
    private static readonly object instanceLock = new();

    public static IAutoUpdater GetSingletonInstance(string url, string workDirectory) {
      lock (instanceLock) {
        // Packaged apps are refused on every call, even when an instance already exists.
        if (PackageHelper.IsPackaged) {
          throw new NotSupportedException($"{nameof(IAutoUpdater)} only work in unpacked application");
        }

        var updateDirectory = Path.Combine(workDirectory, "AutoUpdater");
        if (!Directory.Exists(updateDirectory)) {
          Directory.CreateDirectory(updateDirectory);
        }

        if (instance != null) {
          // A later call with a different url, compared ignoring case, throws. A matching url
          // returns the existing instance even if workDirectory differs, though that call's
          // AutoUpdater folder is still created above.
          if (String.Compare(instance.updateUrl, url, StringComparison.OrdinalIgnoreCase) != 0) {
            throw new Exception("multiple instances is not support");
          }

          return instance;
        }

        instance = new AutoUpdater(url, updateDirectory);
        // Leftovers of earlier runs are wiped only when the instance is first created, so a later
        // call cannot delete the files of a download in progress.
        ClearWorkDirectory(updateDirectory);
        return instance;
      }
    }

    private AutoUpdater(string updateUrl, string workDirectory) {
      this.updateUrl = updateUrl;
      this.workDirectory = workDirectory;
    }

    /// <summary>
    /// event callback version
    /// </summary>
    /// <param name="currentVersion"></param>
    public void Check(Version currentVersion) {
      // Returns at once, and OnCheck is raised on a thread-pool thread, so handlers that touch UI
      // must marshal back. Failures, including an unparsable version string, reach OnCheck as an
      // error ticket instead of being thrown.
      Task.Run(async () => {
        try {
          var version = await GetVersionInfoFromSourceAsync(updateUrl);
          var ticket = new VersionTicket(version, new DirectoryInfo(workDirectory), currentVersion);
          OnCheck?.Invoke(ticket);
        }
        catch (Exception e) {
          var ticket = new VersionTicket(e);
          OnCheck?.Invoke(ticket);
        }
      });
    }

    /// <summary>
    /// Fetch and parse failures are not thrown; they come back as a ticket whose Status is Error
    /// and whose ErrorException holds the cause.
    /// </summary>
    public async Task<VersionTicket> CheckAsync(Version currentVersion) {
      try {
        var version = await GetVersionInfoFromSourceAsync(updateUrl);
        return new VersionTicket(version, new DirectoryInfo(workDirectory), currentVersion);
      }
      catch (Exception e) {
        return new VersionTicket(e);
      }
    }

    public void Download(VersionTicket versionTicket) {
      // Asking again for the ticket that is already downloading does nothing. Any other ticket
      // replaces the current download, which InvokeDownload cancels first.
      if (IsDownloading() && downloadTicket.Id == versionTicket.Id) {
        return;
      }
      InvokeDownload(versionTicket);
    }

    public void Cancel(VersionTicket versionTicket) {
      // Only the current event-driven download can be cancelled here; a ticket used with
      // DownloadAsync is stopped through its own token.
      if (downloadTicket != null && versionTicket.Id == downloadTicket.Id) {
        CancelDownload();
      }
    }

    /// <summary>
    /// This download is not tracked in downloadTicket and raises no events. Progress goes to the
    /// callback, and the result is true on success. On failure it returns false, with the ticket
    /// set to Status Error and holding the exception.
    /// </summary>
    public async Task<bool> DownloadAsync(VersionTicket versionTicket, Action<VersionTicket> progressCallback, CancellationToken token) {
      return await InvokeDownloadAsync(versionTicket, progressCallback, token);
    }

    public void Install(VersionTicket versionTicket) {
      if (versionTicket == null) {
        throw new ArgumentNullException(nameof(versionTicket));
      }
      // Error tickets have no File, so passing one throws here.
      if (String.IsNullOrEmpty(versionTicket.File)) {
        throw new ArgumentNullException(nameof(versionTicket.File));
      }
      if (!File.Exists(versionTicket.File)) {
        throw new FileNotFoundException(versionTicket.File);
      }
      RunInstaller(versionTicket);
    }


    #region FetchVersionInfo

    public event IAutoUpdater.OnTicketHandler OnCheck;
    public event IAutoUpdater.OnTicketHandler OnTicketProgress;
    public event IAutoUpdater.OnTicketHandler OnTicketError;
    public event IAutoUpdater.OnTicketHandler OnTicketCompleted;

    private static async Task<VersionInfo> GetVersionInfoFromSourceAsync(string url) {
      using var client = new HttpClient();
      // A short timeout keeps an unreachable source from stalling a check for long; the resulting
      // exception becomes an error ticket.
      client.Timeout = TimeSpan.FromMilliseconds(5000);
      var response = await client.GetAsync(url);
      response.EnsureSuccessStatusCode();
      var content = await response.Content.ReadAsStringAsync();
      var info = JsonSerializer.Deserialize<VersionInfo>(content);
      // The architectures are parameters of ApplyArchitecture, so it can be called with any
      // combination, not only the current machine's.
      ApplyArchitecture(info, RuntimeInformation.ProcessArchitecture, RuntimeInformation.OSArchitecture);
      return info;
    }

    // Swaps the default download url to the arm64 one when the machine is arm64.
    internal static void ApplyArchitecture(VersionInfo info,
        Architecture processArchitecture, Architecture osArchitecture) {
      // An arm64 process can only use an arm64 package, so a source without one fails the check.
      // Md5 is swapped together with the url so that the checksum test after download matches the
      // file that was fetched.
      if (processArchitecture == Architecture.Arm64) {
        if (String.IsNullOrEmpty(info.DownloadUrlArm64)) {
          throw new NotSupportedException("Update source has no arm64 download url");
        }
        info.DownloadUrl = info.DownloadUrlArm64;
        info.Md5 = info.Md5Arm64;
        return;
      }
      // An x64 process on an arm64 OS prefers the arm64 package when one is offered and otherwise
      // keeps the default url. Every other combination, for example x64 on x64, leaves info
      // unchanged.
      if (processArchitecture == Architecture.X64
          && osArchitecture == Architecture.Arm64
          && !String.IsNullOrEmpty(info.DownloadUrlArm64)) {
        info.DownloadUrl = info.DownloadUrlArm64;
        info.Md5 = info.Md5Arm64;
      }
    }

    #endregion

    #region DownloadFile



    private bool IsDownloading() {
      lock (downloadLock) {
        // True only while a source exists and has not been cancelled; a null source compares as
        // not downloading.
        return downloadCts?.IsCancellationRequested == false;
      }
    }

    /// <summary>
    /// Cancels and forgets the current download, then raises OnTicketError for its ticket on the
    /// caller's thread while the lock is held. Clearing downloadTicket here makes the download
    /// task's later FailDownload return false, so the error is reported once.
    /// </summary>
    private void CancelDownload() {
      lock (downloadLock) {
        downloadCts?.Cancel();
        downloadCts?.Dispose();
        downloadCts = null;
        if (downloadTicket != null) {
          downloadTicket.Status = VersionTicket.TicketStatus.Error;
          downloadTicket.ErrorException = new Exception("Cancel download by user");
          OnTicketError?.Invoke(downloadTicket);
          downloadTicket = null;
        }
      }
    }

    private void InvokeDownload(VersionTicket ticket) {
      lock (downloadLock) {
        // Monitor locks are reentrant, so CancelDownload can lock again here. It ends any earlier
        // download before the new ticket becomes current.
        CancelDownload();
        downloadTicket = ticket;
        downloadCts = new CancellationTokenSource();
        var token = downloadCts.Token;
        // The token is passed to Task.Run as well, so a source cancelled before the task starts
        // keeps its body from running at all.
        Task.Run(async () => {
          try {
            ticket.Status = VersionTicket.TicketStatus.Downloading;
            await DownloadFileWithProgressAsync(ticket, token, (t) => {
              OnTicketProgress?.Invoke(t);
            });
            ticket.Status = VersionTicket.TicketStatus.DownloadCompleted;
            ticket.ProgressRatio = 100;
            lock (downloadLock) {
              // A ticket that was replaced or cancelled meanwhile is no longer current, so the
              // newer download's state is left alone. OnTicketCompleted is still raised for this
              // ticket.
              if (ReferenceEquals(downloadTicket, ticket)) {
                CompleteDownload();
              }
            }
            OnTicketCompleted?.Invoke(ticket);
          }
          catch (Exception e) {
            // The error is reported only if this ticket is still current; a cancelled or
            // superseded ticket already got its OnTicketError from CancelDownload.
            if (FailDownload(ticket)) {
              ticket.Status = VersionTicket.TicketStatus.Error;
              ticket.ErrorException = e;
              OnTicketError?.Invoke(ticket);
            }
          }
        }, downloadCts.Token);
      }
    }

    private void CompleteDownload() {
      lock (downloadLock) {
        downloadCts?.Dispose();
        downloadCts = null;
        downloadTicket = null;
      }
    }

    /// <summary>
    /// Returns true and clears the shared state only when the given ticket is still the current
    /// one.
    /// </summary>
    private bool FailDownload(VersionTicket ticket) {
      lock (downloadLock) {
        if (!ReferenceEquals(downloadTicket, ticket)) {
          return false;
        }
        downloadCts?.Dispose();
        downloadCts = null;
        downloadTicket = null;
        return true;
      }
    }

    private static async Task<bool> InvokeDownloadAsync(VersionTicket ticket, Action<VersionTicket> progressCallback, CancellationToken token) {
      try {
        ticket.Status = VersionTicket.TicketStatus.Downloading;
        await DownloadFileWithProgressAsync(ticket, token, progressCallback);
        ticket.Status = VersionTicket.TicketStatus.DownloadCompleted;
        ticket.ProgressRatio = 100;
        return true;
      }
      catch (Exception e) {
        ticket.Status = VersionTicket.TicketStatus.Error;
        ticket.ErrorException = e;
        return false;
      }
    }

    /// <summary>
    /// Streams the response to ticket.File in 8192-byte chunks while reporting progress, then
    /// verifies the MD5 when one is given. Any failure deletes the partial file and rethrows.
    /// </summary>
    private static async Task DownloadFileWithProgressAsync(VersionTicket ticket, CancellationToken token, Action<VersionTicket> progressCallback) {
      try {
        using (var client = new HttpClient()) {
          // ResponseHeadersRead returns once the headers arrive, so the body is read piece by
          // piece below rather than buffered whole.
          using var response = await client.GetAsync(ticket.Version.DownloadUrl, HttpCompletionOption.ResponseHeadersRead, token);
          response.EnsureSuccessStatusCode();
          var totalBytes = response.Content.Headers.ContentLength;
          var contentStream = await response.Content.ReadAsStreamAsync(token);
          await using (contentStream)
          await using (var fileStream = new FileStream(ticket.File, FileMode.Create, FileAccess.Write, FileShare.None, 8192, true)) {
            var totalReadBytes = 0L;
            var buffer = new byte[8192];
            var isMoreToRead = true;
            var ratio = 0;
            do {
              // Cancellation is checked before every chunk as well as being passed to each read
              // and write.
              if (token.IsCancellationRequested) throw new TaskCanceledException("Cancel by user");
              var readCount = await contentStream.ReadAsync(buffer, 0, buffer.Length, token);
              if (readCount == 0) {
                isMoreToRead = false;
              }
              else {
                await fileStream.WriteAsync(buffer, 0, readCount, token);
                totalReadBytes += readCount;
                if (totalBytes.HasValue) {
                  // Progress is a whole percent, truncated. With 20000 bytes expected, the first
                  // 8192-byte chunk gives 8192/20000*100 = 40.96, reported as 40. The callback
                  // fires only when the percent rises, and never when the response has no
                  // Content-Length.
                  var r = (int)((double)totalReadBytes / totalBytes.Value * 100);
                  if (r > ratio) {
                    ratio = r;
                    ticket.ProgressRatio = ratio;
                    progressCallback?.Invoke(ticket);
                  }
                }
              }
            } while (isMoreToRead);
            // Both streams are closed before hashing, so all written data is in the file when it
            // is read back.
            contentStream.Close();
            fileStream.Close();
            if (!String.IsNullOrEmpty(ticket.Version.Md5)) {
              var checkMd5 = FileHelper.CalculateMd5(ticket.File);
              if (!ticket.Version.Md5.Equals(checkMd5, StringComparison.OrdinalIgnoreCase)) {
                throw new Exception($"Inconsistent MD5 : {ticket.Version.Md5} vs {checkMd5}");
              }
            }
          }
        }
      }
      catch (Exception) {
        try {
          // A failed delete is ignored so that the original exception is the one rethrown.
          File.Delete(ticket.File);
        }
        catch (Exception) {
        }
        throw;
      }
    }
    #endregion

    #region Install

    /// <summary>
    /// Non-MSI installers run through the shell with the source's arguments. A .msi file, matched
    /// ignoring case, is instead passed to msiexec as /i with its quoted path, followed by the same
    /// arguments. With VersionTicket's Setup.{Extension} naming, an Extension of msi takes this
    /// path.
    /// </summary>
    internal static ProcessStartInfo BuildInstallerStartInfo(VersionTicket ticket) {
      var startInfo = new ProcessStartInfo {
        FileName = ticket.File,
        UseShellExecute = true,
        Arguments = ticket.Version.Arguments
      };
      var ext = Path.GetExtension(ticket.File);
      if (ext != null && ext.Equals(".msi", StringComparison.OrdinalIgnoreCase)) {
        startInfo = new ProcessStartInfo {
          FileName = "msiexec",
          Arguments = $"/i \"{ticket.File}\" {ticket.Version.Arguments}"
        };
      }
      return startInfo;
    }

    private static void RunInstaller(VersionTicket ticket) {
      Process.Start(BuildInstallerStartInfo(ticket));
    }

    /// <summary>
    /// Deletes every file and, recursively, every subfolder of the updater folder while keeping the
    /// folder itself. It throws if the path is empty or does not exist.
    /// </summary>
    private static void ClearWorkDirectory(string workDirectory) {
      if (String.IsNullOrEmpty(workDirectory)) {
        throw new ArgumentNullException(nameof(workDirectory));
      }
      if (!Directory.Exists(workDirectory)) {
        throw new DirectoryNotFoundException(workDirectory);
      }

      foreach (var f in Directory.GetFiles(workDirectory)) {
        File.Delete(f);
      }
      foreach (var d in Directory.GetDirectories(workDirectory)) {
        Directory.Delete(d, true);
      }
    }

    #endregion
  }
}
