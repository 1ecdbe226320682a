/*
 * Value converters for the camera view's XAML bindings turn camera enums into display text, a
 * scale model, a toggle state, and a flyout placement and menu alignment chosen by the view's
 * layout mode. Each Convert catches failures and returns a fallback instead of throwing. Only the
 * AI stage converter has a working ConvertBack; the others throw NotImplementedException, so they
 * suit one-way bindings.
 */
namespace Visualizer.Controls.CamVisual;

using System;
using BelreLix.BindingContext;
using BelreLix.Core;
using Microsoft.UI.Xaml;
using Visualizer.Model;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;

public class PowerFrequencyToTextConvert : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        try
        {
            // Null shows as blank text, and a value that is not a PowerlineFrequency fails the
            // cast below and also ends blank through the catch.
            if (value == null)
            {
                return string.Empty;
            }

            var status = (PowerlineFrequency)value;
            return status switch
            {
                PowerlineFrequency.PowerlineFrequencyStatus50Hz => "50 Hz",
                PowerlineFrequency.PowerlineFrequencyStatus60Hz => "60 Hz",
                _ => string.Empty,
            };

        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}

public class CameraScaleModeToTextConvert : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        try
        {
            if (value == null)
            {
                return string.Empty;
            }

            // Returns a CameraScaleModel object, not a string; null input gives an empty string,
            // while a failed cast gives null.
            return new CameraScaleModel((CameraScaleMode)value);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}

public class FocusModeToText : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        try
        {
            // There is no null check, so null or a value of another type fails this unboxing cast,
            // and the catch returns null rather than an empty string.
            var mode = (AutoFocusMode)value;
            return mode switch
            {
                AutoFocusMode.AutoFocusModeSingle => "AF-S",
                AutoFocusMode.AutoFocusModeContinuous => "AF-C",
                _ => string.Empty,
            };

        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}

public class AiStageModeToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        try
        {
            // Any mode other than AiStageOff reads as true.
            return (AiStageMode)value != AiStageMode.AiStageOff;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        // True always writes back as AiStageOn, so any other on-state mode that read as true comes
        // back as AiStageOn after a round trip.
        return (bool)value ? AiStageMode.AiStageOn : AiStageMode.AiStageOff;
    }
}

public class CamVisualMode2FlyoutPlacementConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        try
        {
            var mode = (CamVisualMode)value;
            // Full and Left open the flyout at the anchor's right edge and Right and Pip at its
            // left edge, both top-aligned; other modes let the platform choose.
            return mode switch
            {
                CamVisualMode.Full
                or CamVisualMode.Left => FlyoutPlacementMode.RightEdgeAlignedTop,
                CamVisualMode.Right
                or CamVisualMode.Pip => FlyoutPlacementMode.LeftEdgeAlignedTop,
                _ => FlyoutPlacementMode.Auto,
            };
        }
        catch (Exception)
        {
            return FlyoutPlacementMode.Auto;
        }
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}

public class CamVisualMode2MenuHorizontalAlignmentConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        try
        {
            var mode = (CamVisualMode)value;
            // Uses the same side grouping as the flyout placement converter, and unknown modes or
            // failures fall back to left.
            return mode switch
            {
                CamVisualMode.Full
                or CamVisualMode.Left => HorizontalAlignment.Left,
                CamVisualMode.Right
                or CamVisualMode.Pip => HorizontalAlignment.Right,
                _ => HorizontalAlignment.Left,
            };
        }
        catch (Exception)
        {
            return HorizontalAlignment.Left;
        }
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotImplementedException();
    }
}
