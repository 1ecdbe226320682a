using CommunityToolkit.Mvvm.Input;

using Microsoft.UI.Xaml;

using System;



namespace Visualizer.Controls.AppWidget;

/// <summary>
/// The WidgetChanger
/// </summary>
public sealed partial class WidgetChanger : BaseControl
{
    /// <summary>
    /// AppWidgetModeProperty Dependency Property
    /// </summary>
    public static readonly DependencyProperty AppWidgetModeProperty =
        DependencyProperty.Register(nameof(AppWidgetMode), typeof(AppWidgetMode), typeof(WidgetChanger), new PropertyMetadata(AppWidgetMode.Snapshot));

    /// <summary>
    /// Gets or sets the AppWidgetMode property.
    /// </summary>
    public AppWidgetMode AppWidgetMode
    {
        get => (AppWidgetMode)GetValue(AppWidgetModeProperty);
        set => SetValue(AppWidgetModeProperty, value);
    }

    private RelayCommand<object>? appSelectedCommand;

    public RelayCommand<object>? AppSelectedCommand
    {
        get => appSelectedCommand;
        // Raised through SetField so the OneWay x:Bind on each button picks up the command
        // assigned after InitializeComponent.
        set => SetField(ref appSelectedCommand, value);
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="WidgetChanger"/> class.
    /// </summary>
    public WidgetChanger()
    {
        InitializeComponent();
        AppSelectedCommand = new(o =>
        {
            // The parameter is the same asset URI the button shows as its image, so the mode is
            // picked by string match against AssetsUri; a null, non-string or empty parameter
            // changes nothing and leaves the control's visibility as it was.
            if (o is not string app || string.IsNullOrEmpty(app)) { return; }
            if (string.Equals(app, Visualizer.Resources.AssetsUri.Snapshot)) { AppWidgetMode = AppWidgetMode.Snapshot; }
            if (string.Equals(app, Visualizer.Resources.AssetsUri.Record)) { AppWidgetMode = AppWidgetMode.Record; }
            if (string.Equals(app, Visualizer.Resources.AssetsUri.SlowMotion)) { AppWidgetMode = AppWidgetMode.SlowMotion; }
            if (string.Equals(app, Visualizer.Resources.AssetsUri.TimeLapse)) { AppWidgetMode = AppWidgetMode.TimeLapse; }
            if (string.Equals(app, Visualizer.Resources.AssetsUri.StopMotion)) { AppWidgetMode = AppWidgetMode.StopMotion; }
            if (string.Equals(app, Visualizer.Resources.AssetsUri.BarCode)) { AppWidgetMode = AppWidgetMode.BarCode; }
            if (string.Equals(app, Visualizer.Resources.AssetsUri.ScanDoc)) { AppWidgetMode = AppWidgetMode.ScanDoc; }
            // Runs for any non-empty string, even one matching no mode, so an unknown URI still
            // closes the switch menu with the current mode unchanged.
            Visibility = Visibility.Collapsed;
        });
    }
}
