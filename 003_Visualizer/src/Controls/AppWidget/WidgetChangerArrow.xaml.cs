/*
 * A WinUI control that exposes two bindable dependency properties, the visibility of the
 * app-changer part and a RelayCommand, and a static helper that turns that visibility into one of
 * two icon glyph strings. Being public and static, the helper can be called from markup function
 * bindings.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;

namespace Visualizer.Controls.AppWidget;

/// <summary>
/// Widget change button, it pops up with widget switch menu: Snapshot / Record / ScanDocument...
/// </summary>
public sealed partial class WidgetChangerArrow : BaseControl
{
  /// <summary>
  /// Defaults to Visible, so the changer shows until a binding sets it otherwise.
  /// </summary>
  public static readonly DependencyProperty AppChangerVisibilityProperty =
    DependencyProperty.Register(nameof(AppChangerVisibility), typeof(Visibility), typeof(WidgetChangerArrow), new PropertyMetadata(Visibility.Visible));

  public Visibility AppChangerVisibility
  {
    get => (Visibility)GetValue(AppChangerVisibilityProperty);
    set => SetValue(AppChangerVisibilityProperty, value);
  }

  /// <summary>
  /// Defaults to null until a command is bound.
  /// </summary>
  public static readonly DependencyProperty InvokeAppWidgetChangerProperty =
    DependencyProperty.Register(nameof(InvokeAppWidgetChanger), typeof(RelayCommand), typeof(WidgetChangerArrow), new PropertyMetadata(null));

  public RelayCommand InvokeAppWidgetChanger
  {
    get => (RelayCommand)GetValue(InvokeAppWidgetChangerProperty);
    set => SetValue(InvokeAppWidgetChangerProperty, value);
  }

  public WidgetChangerArrow()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Only Visible selects the first glyph; Collapsed selects the second.
  /// </summary>
  public static string GetMainIconGlyph(Visibility changerVisibility)
  {
    return changerVisibility == Visibility.Visible ? "\uE972" : "\uE971";
  }
}
