using System;
using Microsoft.UI.Xaml.Data;

namespace Visualizer.Controls.CamVisual
{
    /// <summary>
    /// Maps a camera view mode to the scale of its menu: the small picture-in-picture view gets a
    /// smaller menu, every other mode the full size.
    /// </summary>
    public class CamVisualPip2SmallScaleConverter : IValueConverter
    {
        public const double PipScale = 0.8;

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return value is CamVisualMode.Pip ? PipScale : 1.0;
        }

        /// <summary>
        /// One-way converter; binding back to the source is not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
