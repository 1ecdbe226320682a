/*
 * Holds one update attempt: the fetched version info, whether it is newer, and the installer path
 * in its own folder. It also carries the status, progress and error that the updater sets.
 */
namespace WinAppTools.AutoUpdate {
  public class VersionTicket {
    public Guid Id { get; }

    public DirectoryInfo WorkDirectory { get; set; }

    public VersionInfo Version { get; internal set; }

    public bool IsHigher { get; internal set; }

    public VersionTicket(VersionInfo version, DirectoryInfo workDirectory, Version currentVersion) {
      Id = Guid.NewGuid();
      Status = TicketStatus.None;
      Version = version;
      // The source's version string is parsed here and throws on a bad format; for example,
      // "1.2.0" against 1.1.5 gives IsHigher true.
      IsHigher = new Version(version.Version).CompareTo(currentVersion) > 0;
      // Each ticket gets a subfolder named by its Id, so files of different tickets do not
      // collide.
      WorkDirectory = new DirectoryInfo(Path.Combine(workDirectory.FullName, Id.ToString()));
      if (WorkDirectory.Exists) {
        WorkDirectory.Delete();
      }
      WorkDirectory.Create();
      var file = $"Setup.{version.Extension}";
      File = Path.Combine(WorkDirectory.FullName, file);
    }

    /// <summary>
    /// Error tickets leave Version, File and WorkDirectory null.
    /// </summary>
    public VersionTicket(Exception e) {
      Id = Guid.NewGuid();
      Status = TicketStatus.Error;
      ErrorException = e;
    }

    public string File { get; internal set; }

    public TicketStatus Status { get; internal set; }

    public int ProgressRatio { get; internal set; }

    public Exception ErrorException { get; internal set; }

    public enum TicketStatus {
      None,
      Downloading,
      DownloadCompleted,
      Error
    }
  }
}
