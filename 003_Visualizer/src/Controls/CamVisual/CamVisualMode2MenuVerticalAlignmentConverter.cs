/*
 * Converts a CamVisualMode binding value into the vertical alignment used for a menu. Every listed
 * mode, any other value and any failed cast all yield VerticalAlignment.Top, so the bound
 * element's alignment stays the same whatever the mode.
 */
using BelreLix.BindingContext;
using BelreLix.Core;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Numerics;
using Visualizer.Controls.CamVisual;
using Visualizer.Resources;

namespace Visualizer.Controls.CamVisual
{
    public class CamVisualMode2MenuVerticalAlignmentConverter : Microsoft.UI.Xaml.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            try
            {
                // Unboxing throws when the value is null or not a CamVisualMode, and the catch
                // below turns that into the same Top result.
                var camVisualMode = (CamVisualMode)value;
                return camVisualMode switch
                {
                    CamVisualMode.Full => VerticalAlignment.Top,
                    CamVisualMode.Left => VerticalAlignment.Top,
                    CamVisualMode.Right => VerticalAlignment.Top,
                    CamVisualMode.Pip => VerticalAlignment.Top,
                    _ => VerticalAlignment.Top,
                };
            }
            catch (Exception)
            {
                return VerticalAlignment.Top;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // The binding is one-way, so any attempt to write the alignment back throws.
            throw new NotSupportedException();
        }
    }
}
