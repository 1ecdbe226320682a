/*
 * Holds one decoded barcode's text with its corner points; both are set only by the constructor.
 */
using WinRT;

namespace Visualizer.Controls.Common
{
    [WinRTExposedType(typeof(global::WinRT.VisualizerVtableClasses.Visualizer_Controls_Common_BarCodeWinRTTypeDetails))]
    public class BarCodeResult
    {
        public string? Value { get; }

        public Windows.Foundation.Point[] Points { get; }

        /// <summary>
        /// A null Value yields false here; only an empty string counts as empty.
        /// </summary>
        public bool IsEmpty => Value?.Length == 0;

        public BarCodeResult(string? value, Windows.Foundation.Point[] points)
        {
            Value = value;
            Points = points;
        }
    }
}
