/*
 * Holds one capture device's type GUID, friendly name and symbolic link as produced by the
 * WmfLibrary enumeration calls.
 */
namespace BelreLix.ImageFlow.WMF;

public class DeviceInfo {

  public Guid DeviceType { get; private set; }
  public string? FriendlyName { get; private set; }
  public string? SymbolicLink { get; private set; }

  public DeviceInfo( Guid deviceType, string? friendlyName, string? symbolicLink ) {
    DeviceType = deviceType;
    FriendlyName = friendlyName;
    SymbolicLink = symbolicLink;
  }
}
