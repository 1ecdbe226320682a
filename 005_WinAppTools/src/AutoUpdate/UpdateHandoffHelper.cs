using System.Diagnostics;

namespace WinAppTools.AutoUpdate {
  /// <summary>
  /// Launches the progress client for the auto-update flow.
  ///
  /// The progress client (with all files of its directory) is copied into a
  /// temp clone directory and the clone is launched, so it runs from a path
  /// outside the app's install directory.
  /// </summary>
  public static class UpdateHandoffHelper {
    internal const string CloneDirectoryPrefix = "DormetroUpdateClient_";

    /// <param name="restartExePath">
    /// Executable passed to the client with --restart. Omit (null) to not pass it.
    /// </param>
    /// <param name="quiet">true = silent install; false = show MSI UI.</param>
    public static Process LaunchProgressClient(string clientExePath, string msiPath,
        string arguments, string taskName, string pipeName,
        string windowTitle = null, string restartExePath = null, bool quiet = false) {
      CleanupStaleClones();

      var cloneDir = Path.Combine(Path.GetTempPath(), CloneDirectoryPrefix + Guid.NewGuid().ToString("N"));
      var cloneExePath = CopyClientFiles(clientExePath, cloneDir);

      return Process.Start(BuildClientStartInfo(cloneExePath, msiPath, arguments,
          taskName, pipeName, windowTitle, restartExePath, quiet))
          ?? throw new InvalidOperationException("failed to start progress client");
    }

    // Removes clone directories left by earlier runs. Best-effort: anything
    // that cannot be deleted is skipped.
    internal static void CleanupStaleClones() {
      foreach (var dir in Directory.GetDirectories(Path.GetTempPath(), CloneDirectoryPrefix + "*")) {
        try { Directory.Delete(dir, recursive: true); }
        catch (Exception) { /* in use or locked — best-effort */ }
      }
    }

    internal static string CopyClientFiles(string clientExePath, string cloneDirectory) {
      var sourceDirectory = Path.GetDirectoryName(clientExePath);
      if (string.IsNullOrEmpty(sourceDirectory)) {
        throw new ArgumentException("invalid client exe path", nameof(clientExePath));
      }
      Directory.CreateDirectory(cloneDirectory);
      foreach (var file in Directory.GetFiles(sourceDirectory)) {
        File.Copy(file, Path.Combine(cloneDirectory, Path.GetFileName(file)), overwrite: true);
      }
      return Path.Combine(cloneDirectory, Path.GetFileName(clientExePath));
    }

    internal static ProcessStartInfo BuildClientStartInfo(string cloneExePath,
        string msiPath, string arguments, string taskName, string pipeName,
        string windowTitle = null, string restartExePath = null, bool quiet = false) {
      var startInfo = new ProcessStartInfo {
        FileName = cloneExePath,
        UseShellExecute = false,
        WorkingDirectory = Path.GetDirectoryName(cloneExePath) ?? string.Empty
      };
      startInfo.ArgumentList.Add("--msi");
      startInfo.ArgumentList.Add(msiPath);
      startInfo.ArgumentList.Add("--task");
      startInfo.ArgumentList.Add(taskName);
      startInfo.ArgumentList.Add("--pipe");
      startInfo.ArgumentList.Add(pipeName);
      startInfo.ArgumentList.Add("--args");
      startInfo.ArgumentList.Add(arguments ?? string.Empty);
      if (!string.IsNullOrWhiteSpace(windowTitle)) {
        startInfo.ArgumentList.Add("--title");
        startInfo.ArgumentList.Add(windowTitle);
      }
      if (!string.IsNullOrWhiteSpace(restartExePath)) {
        startInfo.ArgumentList.Add("--restart");
        startInfo.ArgumentList.Add(restartExePath);
      }
      if (quiet) {
        startInfo.ArgumentList.Add("--quiet");
      }
      return startInfo;
    }
  }
}
