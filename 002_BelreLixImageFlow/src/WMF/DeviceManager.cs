/*
 * Static entry points that forward video and audio device enumeration to WmfLibrary.
 */
namespace BelreLix.ImageFlow.WMF;

public class DeviceManager {

  public static List<DeviceInfo> EnumVideoDevice() {
    return WmfLibrary.EnumAllVideoDevice();
  }
  public static List<DeviceInfo> EnumAudioDevice() {
    return WmfLibrary.EnumAllAudioDevice();
  }
}
