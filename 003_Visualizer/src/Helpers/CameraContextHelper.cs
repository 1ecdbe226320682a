using BelreLix.BindingContext;

namespace Visualizer.Helpers;

/// <summary>
/// Readings of a camera context shown to the user. Exposure compensation is reported by the camera
/// as a raw value in its own range; the middle of that range is 0 EV.
/// </summary>
public static class CameraContextHelper
{
    /// <summary>
    /// Raw exposure value shown as 0 EV: the middle of the camera's range, e.g. 6 for 0..12 and 0
    /// for -6..6. A null context or a camera without the control gives 0.
    /// </summary>
    public static int GetExposureCompensationZeroBase(CameraContext? context)
    {
        if (context?.Camera == null || !context.HasExposureCompensationAbility)
            return 0;
        return (context.ExposureCompensationMin + context.ExposureCompensationMax) / 2;
    }

    /// <summary>
    /// The current exposure compensation in EV steps from the zero point, e.g. raw 8 in 0..12 gives 2.
    /// </summary>
    public static int GetNormalizeExposureCompensation(CameraContext? context)
    {
        if (context?.Camera == null || !context.HasExposureCompensationAbility)
            return 0;
        return context.ExposureCompensationValue - GetExposureCompensationZeroBase(context);
    }
}
