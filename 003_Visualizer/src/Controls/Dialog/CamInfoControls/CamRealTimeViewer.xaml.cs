/*
 * A WinUI user control that shows a camera's live settings, with two dependency properties, Info
 * and Locale, and static helpers that turn raw values into display text. The constructor sets the
 * control as its own DataContext, so bindings in its markup read these properties. Each helper is
 * a pure function. The exposure, white-balance and focus helpers show "N/A" when the value is not
 * available.
 */
using BelreLix.Core;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Visualizer.Model;
using Visualizer.Languages;

#nullable enable
namespace Visualizer.Controls.Dialog.CamInfoControls
{
    public sealed partial class CamRealTimeViewer : UserControl
    {
        /// <summary>
        /// Returned by the three formatters that take an isAvailed flag, whenever that flag is
        /// false.
        /// </summary>
        private const string InvalidText = "N/A";

        /// <summary>
        /// Defaults to null, so the Info getter can return null until a value is set.
        /// </summary>
        public static readonly DependencyProperty InfoProperty =
            DependencyProperty.Register(nameof(Info), typeof(CamRealtimeInfo), typeof(CamRealTimeViewer), new PropertyMetadata(null));
        public static readonly DependencyProperty LocaleProperty =
            DependencyProperty.Register(nameof(Locale), typeof(Localization), typeof(CamRealTimeViewer), new PropertyMetadata(null));

        public CamRealtimeInfo? Info
        {
            get => (CamRealtimeInfo?)GetValue(InfoProperty);
            set => SetValue(InfoProperty, value);
        }

        public Localization? Locale
        {
            get => (Localization?)GetValue(LocaleProperty);
            set => SetValue(LocaleProperty, value);
        }

        public CamRealTimeViewer()
        {
            InitializeComponent();
            // Without this, bindings would resolve against an inherited DataContext instead of
            // Info and Locale.
            DataContext = this;
        }

        public static string GetResString(int width, int height, double fps)
        {
            // The check is strictly greater than 30: 1920, 1080, 30.0 gives "1920 x 1080", and
            // 60.0 adds " (Hi-FPS)".
            if (fps > 30)
            {
                return $"{width} x {height} (Hi-FPS)";
            }
            return $"{width} x {height}";
        }

        public static string GetExposureCompensationString(int ev, bool isAutoExposure, bool isAvailed, Localization? locale)
        {
            if (!isAvailed)
            {
                return InvalidText;
            }

            // Negative values already format with a minus sign and zero gets none, so only
            // positive values need "+": 2 gives "+2 EV", -1 gives "-1 EV".
            var plus = (ev > 0) ? "+" : "";
            // With a null locale the null-conditional gives null, which concatenates as empty, so
            // the suffix becomes " ()".
            var lockStr = (!isAutoExposure) ? " (" + locale?.InfoWindowLocked + ")" : "";
            return $"{plus}{ev} EV{lockStr}";
        }

        public static string GetWhiteBalanceString(int wb, bool isAutoWhiteBalance, bool isAvailed, Localization? locale)
        {
            if (!isAvailed)
            {
                return InvalidText;
            }

            // Same lock suffix as exposure: 5500 under manual white balance gives "5500 K (" plus
            // the locked label plus ")".
            var lockStr = (!isAutoWhiteBalance) ? " (" + locale?.InfoWindowLocked + ")" : "";
            return $"{wb} K{lockStr}";
        }

        public static string GetFocusString(int focus, AutoFocusMode mode, bool isAutoFocus, bool isAvailed)
        {
            if (!isAvailed)
            {
                return InvalidText;
            }

            // Any other mode gives an empty label, so automatic focus renders as " (120)" with a
            // leading space.
            var modeStr = mode switch
            {
                AutoFocusMode.AutoFocusModeSingle => "AF-S",
                AutoFocusMode.AutoFocusModeContinuous => "AF-C",
                _ => ""
            };
            // Manual focus overrides the mode label, so a locked lens reads "MF (focus)" even when
            // the mode is AutoFocusModeSingle or AutoFocusModeContinuous.
            if (!isAutoFocus)
            {
                modeStr = "MF";
            }

            return $"{modeStr} ({focus})";
        }

        public static string GetFpsString(double fps)
        {
            // Rounds to one decimal place with the current culture's separator, so 29.97 shows as
            // "30.0".
            return $"{fps:0.0}";
        }

        public static string GetScaleString(double scale)
        {
            return $"{scale:0.0} X";
        }

        public static string GetRotateString(int degree)
        {
            return $"{degree} °";
        }
    }
}
