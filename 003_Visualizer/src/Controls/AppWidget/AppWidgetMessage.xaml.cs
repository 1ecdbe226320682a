/*
 * Shows a message model in a widget control, with a second property whose value clears itself
 * after a fixed delay. Setting AutoHideMessage to a non-null value starts a DispatcherTimer. When
 * the timer ticks, the control sets the property back to null. Static helpers map a message's
 * TextType to a shared icon and brush, so bindings can style either property.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Visualizer.Model;
using Visualizer.Resources;
using Windows.Foundation;
using Windows.System;

namespace Visualizer.Controls.AppWidget;

public sealed partial class AppWidgetMessage : BaseControl
{
	/// <summary>
	/// Auto-hide delay in milliseconds, used as the timer interval.
	/// </summary>
	public const int DisplayMs = 2000;

	public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(nameof(Message), typeof(AppWidgetMessageModel), typeof(AppWidgetMessage), new PropertyMetadata(null));
	public static readonly DependencyProperty AutoHideMessageProperty = DependencyProperty.Register(nameof(AutoHideMessage), typeof(AppWidgetMessageModel), typeof(AppWidgetMessage), new PropertyMetadata(null, OnAutoHideMessageChanged));

    /// <summary>
    /// Started only from OnAutoHideMessageChanged and stopped on each tick, so it fires at most
    /// once per assignment.
    /// </summary>
    private readonly DispatcherTimer autoHideTimer;

    public AppWidgetMessage()
    {
        InitializeComponent();

        this.autoHideTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(DisplayMs) };
        this.autoHideTimer.Tick += this.AutoHideTimer_Tick;
    }

    public AppWidgetMessageModel Message
    {
        get => (AppWidgetMessageModel)this.GetValue(MessageProperty);
        set => this.SetValue(MessageProperty, value);
    }

    public AppWidgetMessageModel AutoHideMessage
    {
        get => (AppWidgetMessageModel)this.GetValue(AutoHideMessageProperty);
        set => this.SetValue(AutoHideMessageProperty, value);
    }

    /// <summary>
    /// The timer is stopped first so that each new value gets a full 2000 ms countdown. A null
    /// value only stops it. Assigning the same instance again is not a value change, so the
    /// countdown is not restarted.
    /// </summary>
    private static void OnAutoHideMessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (AppWidgetMessage)d;
        control.autoHideTimer.Stop();

        if (e.NewValue is not null)
        {
            control.autoHideTimer.Start();
        }
    }

    private void AutoHideTimer_Tick(object sender, object e)
    {
        // Setting null re-enters OnAutoHideMessageChanged, which sees null and leaves the timer
        // stopped.
        this.autoHideTimer.Stop();
        this.AutoHideMessage = null;
    }

    private static readonly SvgImageSource SvgMessageError = new(new Uri(AssetsUri.ToastError));
    private static readonly SvgImageSource SvgMessageWarning = new(new Uri(AssetsUri.ToastWarning));
    private static readonly SolidColorBrush BrushMessageNormal = new(Windows.UI.Color.FromArgb(255, 255, 255, 255));
    /// <summary>
    /// This is read once, at type initialization, so the AppBrandColor resource must already exist
    /// as a Color before the control is first used.
    /// </summary>
    private static readonly SolidColorBrush BrushMessageWarning = new((Windows.UI.Color)Application.Current.Resources["AppBrandColor"]);
    private static readonly SolidColorBrush BrushMessageError = new(Windows.UI.Color.FromArgb(255, 255, 59, 48));

    /// <summary>
    /// Only Warning and Error get an icon. Null or any other type yields null, meaning no icon.
    /// </summary>
    public static SvgImageSource GetMessageIcon(AppWidgetMessageModel message)
    {
        if (message is null) return null;

        return message.TextType switch
        {
            AppWidgetMessageModel.MessageType.Warning => SvgMessageWarning,
            AppWidgetMessageModel.MessageType.Error => SvgMessageError,
            _ => null
        };
    }

    /// <summary>
    /// Null and types other than Warning or Error fall back to opaque white.
    /// </summary>
    public static SolidColorBrush GetMessageBrush(AppWidgetMessageModel message)
    {
        if (message is null) return BrushMessageNormal;

        return message.TextType switch
        {
            AppWidgetMessageModel.MessageType.Warning => BrushMessageWarning,
            AppWidgetMessageModel.MessageType.Error => BrushMessageError,
            _ => BrushMessageNormal
        };
    }
}
