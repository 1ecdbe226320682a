using BelreLix.BindingContext;

namespace Visualizer.Helpers;

public static class CameraContextHelper
{
    /// <summary>
    /// Raw exposure-compensation value shown as 0 EV: the middle of the camera's range, so a range
    /// of 0..12 gives 6 and a range of -6..6 gives 0. Without a context or the ability it is 0.
    /// </summary>
    public static int GetExposureCompensationZeroBase(CameraContext? context)
    {
        if (context is null || !context.HasExposureCompensationAbility)
        {
            return 0;
        }

        return (context.ExposureCompensationMin + context.ExposureCompensationMax) / 2;
    }

    /// <summary>
    /// Current exposure compensation counted from the zero base, e.g. raw 8 in 0..12 gives +2.
    /// </summary>
    public static int GetNormalizeExposureCompensation(CameraContext? context)
    {
        if (context is null)
        {
            return 0;
        }

        return context.ExposureCompensationValue - GetExposureCompensationZeroBase(context);
    }
}
