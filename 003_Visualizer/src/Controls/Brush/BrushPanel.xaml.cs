/*
 * Holds the settings for a brush tool: the tool mode, pen and eraser sizes, colour, highlighter
 * size and intensity, and the magnetic and mask flags, all as dependency properties that can be
 * bound. The tool mode stays in step both ways between the ActionMode property and a segmented
 * selector bar. The colour flows one way, from the embedded ColorPicker into BrushColor. Turning
 * on the magnetic highlighter closes the settings flyout.
 */
using System.Windows.Input;
using CommunityToolkit.WinUI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using Visualizer.Helpers;
using Visualizer.Resources;
using Windows.UI;

namespace Visualizer.Controls.Brush;

[DependencyProperty<BrushActionMode>("ActionMode", DefaultValue = BrushActionMode.Pen, Callback = nameof(ActionModeChangedCallback))]
[DependencyProperty<double>("BrushSize")]
[DependencyProperty<Color>("BrushColor")]
[DependencyProperty<double>("EraserSize")]
[DependencyProperty<ICommand>("ClearCommand")]
[DependencyProperty<int>("HighLighterWidth")]
[DependencyProperty<int>("MaxHighLighterWidth")]
[DependencyProperty<int>("HighLighterHeight")]
[DependencyProperty<int>("MaxHighLighterHeight")]
[DependencyProperty<int>("HighLighterIntensity", DefaultValue = 50)]
[DependencyProperty<bool>("IsHighLighterMagnetic", DefaultValue = false, Callback = nameof(IsHighLighterMagneticPropertyChangedCallback))]
[DependencyProperty<bool>("IsMaskEnabled", DefaultValue = false)]
public sealed partial class BrushPanel : BaseControl
{
    #region ActionMode

    /// <summary>
    /// Maps the new mode to its matching segment; a mode outside the three handled cases leaves the
    /// bar's selection unchanged.
    /// </summary>
    private static void ActionModeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not BrushPanel brushPanel)
            return;

        switch ((BrushActionMode)e.NewValue)
        {
            case BrushActionMode.Pen:
                brushPanel.ActionSelectorBar.SelectedItem = brushPanel.PenItem;
                break;
            case BrushActionMode.Eraser:
                brushPanel.ActionSelectorBar.SelectedItem = brushPanel.EraserItem;
                break;
            case BrushActionMode.HighLighter:
                brushPanel.ActionSelectorBar.SelectedItem = brushPanel.HighLighterItem;
                break;
        }
    }

    #endregion

    #region ButtonClick

    private void ActionSelectorBar_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Each check compares the selected item with a named segment by reference, so a selection
        // that matches none of the three leaves ActionMode as it was.
        if ((SegmentedItem)ActionSelectorBar.SelectedItem == PenItem)
        {
            ActionMode = BrushActionMode.Pen;
        }

        if ((SegmentedItem)ActionSelectorBar.SelectedItem == EraserItem)
        {
            ActionMode = BrushActionMode.Eraser;
        }

        if ((SegmentedItem)ActionSelectorBar.SelectedItem == HighLighterItem)
        {
            ActionMode = BrushActionMode.HighLighter;
        }
    }

    #endregion

    #region IsHighLighterMagneticPropertyChanged

    private static void IsHighLighterMagneticPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not BrushPanel brushPanel)
            return;

        // Only a change to true does anything; turning magnetism off leaves the flyout as it is.
        if (brushPanel.IsHighLighterMagnetic)
        {
            brushPanel.ConfigFlyout.Hide();
        }
    }

    #endregion

    public BrushPanel()
    {
        InitializeComponent();

        BrushColorPicker.Loaded += BrushColorPickerOnLoaded;
    }

    /// <summary>
    /// Runs on Loaded because the ellipse it looks up by name is part of the picker's template and
    /// can only be found once that has loaded. If the ellipse or its tooltip is missing, the method
    /// returns without change.
    /// </summary>
    private void BrushColorPickerOnLoaded(object sender, RoutedEventArgs e)
    {
        var selectionEllipse = XmlHelpers.FindChildByName<Ellipse>(BrushColorPicker, "SelectionEllipse");
        if (selectionEllipse == null)
            return;

        if (ToolTipService.GetToolTip(selectionEllipse) is not ToolTip toolTip)
            return;

        toolTip.Visibility = Visibility.Collapsed;
    }

    private void BrushColorPicker_OnColorChanged(ColorPicker sender, ColorChangedEventArgs args)
    {
        BrushColor = sender.Color;
    }

    public void InitBrushColor(Color color)
    {
        // Sets the picker rather than BrushColor, so the picker shows the colour; BrushColor
        // follows when the picker raises its colour-changed event.
        BrushColorPicker.Color = color;
    }
}
