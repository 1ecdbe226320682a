/*
 * Declares the update workflow: check for a version, download it either with events and Cancel or
 * awaited with a callback and token, then install. Each step passes a VersionTicket, and the four
 * events report on such tickets.
 */
namespace WinAppTools.AutoUpdate {
  public interface IAutoUpdater {
    void Check(Version currentVersion);
    Task<VersionTicket> CheckAsync(Version currentVersion);

    void Download(VersionTicket ticket);
    void Cancel(VersionTicket ticket);
    Task<bool> DownloadAsync(VersionTicket versionTicket, Action<VersionTicket> progressCallback, CancellationToken token);

    void Install(VersionTicket ticket);

    event OnTicketHandler OnCheck;
    event OnTicketHandler OnTicketProgress;
    event OnTicketHandler OnTicketError;
    event OnTicketHandler OnTicketCompleted;

    public delegate void OnTicketHandler(VersionTicket ticket);
  }
}
