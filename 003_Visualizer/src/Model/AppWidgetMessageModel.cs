using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI;
using Microsoft.UI.Xaml.Media;

namespace Visualizer.Model
{
    /// <summary>
    /// A model for a message displayed as part of an <see cref="IAppWidget"/> instance.
    /// </summary>
    public class AppWidgetMessageModel : BaseModel
    {
        private SolidColorBrush textColor;
        private string text;
        private MessageType textType;

        /// <summary>
        /// An enumeration of supported message types.
        /// </summary>
        public enum MessageType
        {
            Normal,
            Warning,
            Error
        }

        /// <summary>
        /// Gets or sets the color of the text in the message.
        /// </summary>
        public SolidColorBrush TextColor
        {
            get => textColor;
            set => SetField(ref textColor, value);
        }

        /// <summary>
        /// Gets or sets the text of the message.
        /// </summary>
        public string Text
        {
            get => text;
            set => SetField(ref text, value);
        }

        /// <summary>
        /// Gets or sets the type of the message indicating how it should be interpreted.
        /// </summary>
        public MessageType TextType
        {
            get => textType;
            set => SetField(ref textType, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppWidgetMessageModel"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        public AppWidgetMessageModel(string text) : this(text, MessageType.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppWidgetMessageModel"/> class.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="textType">The type of text contained in the message.</param>
        public AppWidgetMessageModel(string text, MessageType textType)
        {
            // The color is derived only here, so setting TextType later does not change TextColor.
            TextType = textType;
            // Unknown enum values fall back to white, like Normal messages.
            TextColor = textType switch
            {
                MessageType.Normal => new SolidColorBrush(Colors.White),
                MessageType.Warning => new SolidColorBrush(Colors.Orange),
                MessageType.Error => new SolidColorBrush(Colors.Red),
                _ => new SolidColorBrush(Colors.White),
            };
            // Text is set last, after the type and color are in place.
            Text = text;
        }
    }
}
