/*
 * Turns pointer input on one element into optional callbacks with int values, and is attached only
 * while IsEnabled is true. A left press records start and shift points. Each move with the left
 * button held reports the offset from the start through DragCallback and the step since the
 * previous move through DragShiftCallback, and release clears both points. Window-relative copies
 * of the points are kept so callers can test them with IsPointInsideUserControl, which measures in
 * the same window coordinates.
 */
using System;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;

namespace Visualizer.Helpers;

public class MouseTracker
{
    /// <summary>Wheel delta of one notch.</summary>
    public const int WheelDelta = 120;

    public delegate void DoubleTapCallbackFunction(int x, int y);

    public delegate void DragCallbackFunction(int startX, int startY, int deltaX, int deltaY);

    public delegate void DragShiftCallbackFunction(int shiftX, int shiftY);

    public delegate void PressCallbackFunction(int x, int y);

    public delegate void ReleaseCallbackFunction(int x, int y);

    public delegate void TapCallbackFunction(int x, int y);

    public delegate void WheelCallbackFunction(int delta);

    private bool isEnabled;
    private readonly UIElement targetElement;
    private PointerPoint absStartPoint;
    private PointerPoint startPoint;
    private PointerPoint absShiftPoint;
    private PointerPoint shiftPoint;
    private PointerPoint absWheelPoint;

    /// <summary>
    /// Handlers attach only when isEnabled is true, so the default leaves the tracker idle until
    /// IsEnabled is set.
    /// </summary>
    public MouseTracker(UIElement targetElement, bool isEnabled = false)
    {
        this.targetElement = targetElement ?? throw new ArgumentNullException(nameof(targetElement));
        IsEnabled = isEnabled;
    }

    /// <summary>
    /// Maps the control's corners into window coordinates and tests the point there, and a null
    /// point gives false. Example: a 200 by 100 control placed at window (100,50) spans (100,50) to
    /// (300,150), so (150,80) is inside.
    /// </summary>
    public static bool IsPointInsideUserControl(UserControl userControl, PointerPoint absCurrPoint)
    {
        if (absCurrPoint == null) return false;

        // 获取指针在窗口中的位置
        var absPosition = absCurrPoint.Position;

        // 获取UserControl的边界
        var transform = userControl.TransformToVisual(null);
        var topLeft = transform.TransformPoint(new Point(0, 0));
        var bottomRight = transform.TransformPoint(new Point(userControl.ActualWidth, userControl.ActualHeight));

        var userControlBounds = new Rect(topLeft, bottomRight);

        // 检查指针是否在UserControl的边界内
        return userControlBounds.Contains(absPosition);
    }

    public bool IsEnabled
    {
        get => isEnabled;
        set
        {
            // Skipping an unchanged value keeps handlers from being attached twice, which would
            // fire every callback twice per event.
            if (value == isEnabled) return;
            isEnabled = value;
            if (isEnabled) SubEvents();
            else DisSubEvents();
        }
    }

    public PointerPoint AbsStartPoint => absStartPoint;
    public PointerPoint AbsShiftPoint => absShiftPoint;
    public PointerPoint AbsWheelPoint => absWheelPoint;
    public PointerPoint StartPoint => startPoint;
    public PointerPoint ShiftPoint => shiftPoint;

    public PressCallbackFunction PressCallback { get; set; }
    public ReleaseCallbackFunction ReleaseCallback { get; set; }
    public DragCallbackFunction DragCallback { get; set; }
    public DragShiftCallbackFunction DragShiftCallback { get; set; }
    public TapCallbackFunction TapCallback { get; set; }
    public DoubleTapCallbackFunction DoubleTapCallback { get; set; }
    public WheelCallbackFunction WheelCallback { get; set; }

    private void SubEvents()
    {
        targetElement.PointerPressed += TargetElementOnPointerPressed;
        targetElement.PointerMoved += TargetElementOnPointerMoved;
        targetElement.PointerReleased += TargetElementOnPointerReleased;
        targetElement.Tapped += TargetElement_Tapped;
        targetElement.DoubleTapped += TargetElement_DoubleTapped;
        targetElement.PointerWheelChanged += TargetElementOnPointerWheelChanged;
    }

    private void DisSubEvents()
    {
        targetElement.PointerPressed -= TargetElementOnPointerPressed;
        targetElement.PointerMoved -= TargetElementOnPointerMoved;
        targetElement.PointerReleased -= TargetElementOnPointerReleased;
        targetElement.Tapped -= TargetElement_Tapped;
        targetElement.DoubleTapped -= TargetElement_DoubleTapped;
        targetElement.PointerWheelChanged -= TargetElementOnPointerWheelChanged;
    }

    private void TargetElementOnPointerPressed(object sender, PointerRoutedEventArgs e)
    {
        var currPoint = e.GetCurrentPoint(targetElement);
        // Only the left button starts tracking, and other presses leave the state as it was.
        if (!currPoint.Properties.IsLeftButtonPressed) return;
        startPoint = currPoint;
        absStartPoint = e.GetCurrentPoint(null);
        // The shift point starts at the press, so the first move's step equals its drag offset.
        // Example: a press at (10,20) and a move to (15,22) give drag (5,2) and step (5,2), and a
        // further move to (18,22) gives drag (8,2) and step (3,0).
        shiftPoint = currPoint;
        absShiftPoint = absStartPoint;

        PressCallback?.Invoke((int)currPoint.Position.X, (int)currPoint.Position.Y);
    }

    private void TargetElementOnPointerMoved(object sender, PointerRoutedEventArgs e)
    {
        // Moves with no recorded left press, such as hovering, are ignored.
        if (startPoint == null || shiftPoint == null) return;
        var currPoint = e.GetCurrentPoint(targetElement);
        if (!currPoint.Properties.IsLeftButtonPressed) return;

        // The casts truncate toward zero, so an offset of -2.7 is reported as -2.
        DragCallback?.Invoke((int)startPoint.Position.X, (int)startPoint.Position.Y,
            (int)(currPoint.Position.X - startPoint.Position.X),
            (int)(currPoint.Position.Y - startPoint.Position.Y));

        if (shiftPoint != null)
        {
            DragShiftCallback?.Invoke((int)(currPoint.Position.X - shiftPoint.Position.X),
                (int)(currPoint.Position.Y - shiftPoint.Position.Y));
            // Each step is measured from the unrounded previous position, so truncation does not
            // build up across moves.
            shiftPoint = currPoint;
            absShiftPoint = e.GetCurrentPoint(null);
        }
    }

    private void TargetElementOnPointerReleased(object sender, PointerRoutedEventArgs e)
    {
        var currPoint = e.GetCurrentPoint(targetElement);
        // A release with no recorded press reports nothing, and otherwise all drag state is
        // cleared before ReleaseCallback runs.
        if (startPoint == null) return;
        startPoint = null;
        absStartPoint = null;
        shiftPoint = null;
        absShiftPoint = null;

        ReleaseCallback?.Invoke((int)currPoint.Position.X, (int)currPoint.Position.Y);
    }

    private void TargetElement_Tapped(object sender, TappedRoutedEventArgs e)
    {
        var currPoint = e.GetPosition(targetElement);
        TapCallback?.Invoke((int)currPoint.X, (int)currPoint.Y);
    }

    private void TargetElement_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
    {
        var currPoint = e.GetPosition(targetElement);
        DoubleTapCallback?.Invoke((int)currPoint.X, (int)currPoint.Y);
    }

    private void TargetElementOnPointerWheelChanged(object sender, PointerRoutedEventArgs e)
    {
        var currPoint = e.GetCurrentPoint(targetElement);
        // The window position is stored before the callback so WheelCallback can read
        // AbsWheelPoint. The delta is positive when the wheel turns away from the user, and a
        // standard notch gives 120.
        absWheelPoint = e.GetCurrentPoint(null);

        WheelCallback?.Invoke(currPoint.Properties.MouseWheelDelta);
    }
}
