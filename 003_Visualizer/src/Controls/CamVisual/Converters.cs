/*
 * Value converters that turn camera data into what the camera view displays. They map camera info
 * to a type icon, a raw exposure value to a signed EV label, a camera context to a firmware and
 * PID line, and a zoom factor to and from a logarithmic slider position. Each converter works
 * independently and is one-way, except the zoom converter.
 */
using BelreLix.BindingContext;
using BelreLix.Core;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using System;
using System.Runtime.InteropServices;
using Visualizer.Resources;

namespace Visualizer.Controls.CamVisual;

public class CameraInfoToIconConverter : Microsoft.UI.Xaml.Data.IValueConverter
{
    /// <summary>
    /// The icons are static, so each SVG source is created once and shared by every instance of
    /// this converter and every binding that uses it.
    /// </summary>
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamOthers = new(new Uri(AssetsUri.CamOthers));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamIDocCam = new(new Uri(AssetsUri.CamIDocCam));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamP2v = new(new Uri(AssetsUri.CamP2v));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamP2vUltra = new(new Uri(AssetsUri.CamP2vUltra));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamDoCam = new(new Uri(AssetsUri.CamDoCam));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamV4k = new(new Uri(AssetsUri.CamV4k));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamV4kPro = new(new Uri(AssetsUri.CamV4kPro));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamVz1 = new(new Uri(AssetsUri.CamVz1));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamVzrx = new(new Uri(AssetsUri.CamVzrx));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamTotem120 = new(new Uri(AssetsUri.CamTotem120));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamTotem180 = new(new Uri(AssetsUri.CamTotem180));
    private static readonly Microsoft.UI.Xaml.Media.Imaging.SvgImageSource SvgCamTotem360 = new(new Uri(AssetsUri.CamTotem360));

    /// <summary>
    /// Returns the icon image for the camera type of a <see cref="CameraInfo"/>.
    /// </summary>
    /// <param name="value">Expected to be a <see cref="CameraInfo"/></param>
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // Null or any other type gets the generic icon instead of an exception.
        if (value is not CameraInfo info)
        {
            return SvgCamOthers;
        }

        // Several hardware variants share one icon; for example, CAM_TYPE_V4K_PRO_10X gets the V4k
        // icon rather than the V4kPro one. Any type not listed here falls back to the generic
        // icon.
        return info.Camera.CamType switch
        {
            IcCameraType.CAM_TYPE_IDOC_CAM => SvgCamIDocCam,
            IcCameraType.CAM_TYPE_P2V or
            IcCameraType.CAM_TYPE_P2V_M => SvgCamP2v,

            IcCameraType.CAM_TYPE_P2V_ULTRA or
            IcCameraType.CAM_TYPE_P2V_ULTRA_M => SvgCamP2vUltra,

            IcCameraType.CAM_TYPE_DOC_CAM => SvgCamDoCam,
            IcCameraType.CAM_TYPE_V4K or
            IcCameraType.CAM_TYPE_V4K_M => SvgCamV4k,

            IcCameraType.CAM_TYPE_V4K_PRO or
            IcCameraType.CAM_TYPE_V4K_PRO_IR or
            IcCameraType.CAM_TYPE_V4K_PRO_UV or
            IcCameraType.CAM_TYPE_V4K_PRO_M => SvgCamV4kPro,

            IcCameraType.CAM_TYPE_VZ1 => SvgCamVz1,

            IcCameraType.CAM_TYPE_VZRX or
            IcCameraType.CAM_TYPE_VZRX_IR or
            IcCameraType.CAM_TYPE_VZRX_IRPRO or
            IcCameraType.CAM_TYPE_V4KX or
            IcCameraType.CAM_TYPE_V4KX_UV or
            IcCameraType.CAM_TYPE_V4K_UV or
            IcCameraType.CAM_TYPE_V4K_BOND_COPLAY => SvgCamVzrx,

            IcCameraType.CAM_TYPE_V4K_TOTEM_120 => SvgCamTotem120,
            IcCameraType.CAM_TYPE_V4K_TOTEM_180 => SvgCamTotem180,
            IcCameraType.CAM_TYPE_V4K_TOTEM_360 => SvgCamTotem360,

            IcCameraType.CAM_TYPE_V4K_PRO_10X or
            IcCameraType.CAM_TYPE_V4K_PRO_10X_M or
            IcCameraType.CAM_TYPE_COPLAY_God_EYE => SvgCamV4k,

            _ => SvgCamOthers,
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }
}



public class CameraExposureCompensationConverter : Microsoft.UI.Xaml.Data.IValueConverter
{
    private readonly int zeroBase;

    /// <summary>
    /// The zero base is read once from the context here, so a later change to the context does not
    /// affect labels this instance produces.
    /// </summary>
    public CameraExposureCompensationConverter(CameraContext context)
    {
        zeroBase = Visualizer.Helpers.CameraContextHelper.GetExposureCompensationZeroBase(context);
    }

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value == null)
        {
            return null;
        }

        // Parsing the string form accepts a boxed int or a numeric string; "1.5" or other text
        // gives null, so nothing is shown.
        if (!int.TryParse(value.ToString(), out int intValue))
        {
            return null;
        }

        // Raw values are shifted so the zero base reads as 0. With a zero base of 5, a raw 7 gives
        // "+2 EV", a raw 3 gives "-2 EV", and 5 gives "0 EV"; only positive values get an explicit
        // plus sign.
        int displayValue = intValue - zeroBase;

        string prefix = displayValue > 0 ? "+" : "";
        return $"{prefix}{displayValue} EV";
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }
}

public class CameraContextToFirmwareStringConverter : Microsoft.UI.Xaml.Data.IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // A missing context or camera gives an empty line rather than partial text.
        if (value is not CameraContext context || context.Camera is null)
        {
            return string.Empty;
        }

        var firmwareString = string.Empty;
        // The literal "Unknown", in any letter case, counts as no firmware.
        if (!string.IsNullOrEmpty(context.FirmwareVersion) &&
            !string.Equals(context.FirmwareVersion, "Unknown", StringComparison.OrdinalIgnoreCase))
        {
            firmwareString = context.FirmwareVersion;
        }

        if (!string.IsNullOrEmpty(context.Pid))
        {
            // The PID is appended after two spaces, so firmware "1.2.3" with PID "a1b" gives
            // "1.2.3  PID 0xA1B", and with no firmware the result starts with the two spaces.
            firmwareString += "  PID 0x" + context.Pid.ToUpper();
        }

        return firmwareString;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }
}

/// <summary>
/// Maps a zoom factor onto a 0 to 1 logarithmic scale and back, so equal slider steps multiply the
/// zoom by the same ratio.
/// </summary>
public class ZoomScaleConverter : Microsoft.UI.Xaml.Data.IValueConverter
{
    /// <summary>
    /// Can be set, for example from XAML, to change the top of the range; the scale is log base
    /// MaxScale.
    /// </summary>
    public int MaxScale { get; set; } = DefaultMaxScale;
    public const int DefaultMaxScale = 30;

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is double valueToConvert)
        {
            // With MaxScale 30, a factor of 1 gives 0, 30 gives 1, and about 5.48 gives 0.5; zero
            // gives negative infinity and negative input gives NaN.
            return Math.Log(valueToConvert) / Math.Log(MaxScale);

        }
        // A non-double value returns the int 30 itself rather than a scaled position.
        return DefaultMaxScale;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        if (value is double valueToConvert)
        {
            // This inverts Convert: 0.5 gives about 5.48 and 1 gives MaxScale.
            return Math.Pow(MaxScale, valueToConvert);
        }
        return DefaultMaxScale;
    }
}
