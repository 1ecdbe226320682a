namespace WinAppTools.AutoUpdate {
  /// <summary>
  /// Version description served by the update source (JSON, keys named as the properties).
  /// </summary>
  public class VersionInfo {
    public string Version { get; set; }

    /// <summary>
    /// Installer suffix without the dot, e.g. msi or exe.
    /// </summary>
    public string Extension { get; set; }

    public string DownloadUrl { get; set; }

    public string DownloadUrlArm64 { get; set; }

    public string Md5 { get; set; }

    public string Md5Arm64 { get; set; }

    /// <summary>
    /// Extra command line for the installer.
    /// </summary>
    public string Arguments { get; set; }
  }
}
