/*
 * The colour filters a frame can be shown through: ImageFlow's Filter stage applies them to the
 * picture, the app lists them for the user and keeps the chosen one in its settings.
 */
namespace BelreLix.Core
{
    public enum FilterType
    {
        /// <summary>The picture as the camera gives it.</summary>
        None,
        BlackWhite,
        InvertBlackWhite,
        RedBlack,
        YellowBlack,
        YellowBlue,
        WhiteBlue,
        Invert,
        GrayScale,
        Sepia,
    }
}
