namespace Visualizer.Resources
{
    /// <summary>
    /// Fixed sizes shared by the app's windows and bound from XAML.
    /// </summary>
    public static class UiConst
    {
        /// <summary>
        /// Height of a custom title bar, the same 40 that CamVisual reserves above its picture
        /// (ReservedTitleHeight).
        /// </summary>
        public static readonly double AppTitleBarHeight = 40;
    }
}
