namespace BelreLix.ImageFlow.Transform
{
    /// <summary>
    /// Flip mode.
    /// </summary>
    public enum FlipMode
    {
        /// <summary>
        /// Horizontal flip.
        /// </summary>
        Horizontal = 0,

        /// <summary>
        /// Vertical flip.
        /// </summary>
        Vertical = 1,

        /// <summary>
        /// Both of horizontal and vertical flip.
        /// </summary>
        Both = 2,
    }
}
