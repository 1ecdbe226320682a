/*
 * Shows a small map with a crop rectangle on it, lets the user move that crop by pointer, and
 * hides itself after a few seconds without activity. A change of CropRect or CropAreaDragCommand,
 * a press, or a drag over the crop pushes the hide deadline 3 seconds ahead, makes the control
 * visible and starts a 100 ms timer. The timer collapses the control once the deadline has passed,
 * unless IsZoomerKeeping returns true. Each change to Visible plays the scale-up storyboard. The
 * two static helpers turn map and crop values into a margin and a visibility.
 */
using System;
using System.Drawing;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Visualizer.Controls.CamVisual;
using Visualizer.Helpers;

namespace Visualizer.Controls.Common;

public sealed partial class ZoomerMap : BaseControl
{
    private readonly DispatcherTimer autoDisappearTimer;
    private long? visibilityCallbackToken;

    public static readonly DependencyProperty MapWidthProperty = DependencyProperty.Register(nameof(MapWidth), typeof(int), typeof(ZoomerMap), new PropertyMetadata(0));
    public static readonly DependencyProperty MapHeightProperty = DependencyProperty.Register(nameof(MapHeight), typeof(int), typeof(ZoomerMap), new PropertyMetadata(0));
    /// <summary>
    /// The changed callback runs only when the value actually changes, so the control reappears on
    /// each new crop position.
    /// </summary>
    public static readonly DependencyProperty CropRectProperty = DependencyProperty.Register(nameof(CropRect), typeof(Rectangle), typeof(ZoomerMap), new PropertyMetadata(default(Rectangle), (dpo, _) => (dpo as ZoomerMap)?.PlusDisappearTime()));
    public static readonly DependencyProperty CamVisualModeProperty = DependencyProperty.Register(nameof(CamVisualMode), typeof(CamVisualMode), typeof(ZoomerMap), new PropertyMetadata(CamVisualMode.Full));
    public static readonly DependencyProperty CropAreaDragCommandProperty = DependencyProperty.Register(nameof(CropAreaDragCommand), typeof(RelayCommand<(int dx, int dy)>), typeof(ZoomerMap), new PropertyMetadata(null, (dpo, _) => (dpo as ZoomerMap)?.PlusDisappearTime()));

    public int MapWidth { get => (int)GetValue(MapWidthProperty); set => SetValue(MapWidthProperty, value); }
    public int MapHeight { get => (int)GetValue(MapHeightProperty); set => SetValue(MapHeightProperty, value); }
    public Rectangle CropRect { get => (Rectangle)GetValue(CropRectProperty); set => SetValue(CropRectProperty, value); }
    public CamVisualMode CamVisualMode { get => (CamVisualMode)GetValue(CamVisualModeProperty); set => SetValue(CamVisualModeProperty, value); }
    public RelayCommand<(int dx, int dy)>? CropAreaDragCommand { get => (RelayCommand<(int dx, int dy)>)GetValue(CropAreaDragCommandProperty); set => SetValue(CropAreaDragCommandProperty, value); }

    /// <summary>
    /// Polled on each timer tick after the deadline; while it returns true, the control stays shown
    /// and the timer keeps running.
    /// </summary>
    public Func<bool>? IsZoomerKeeping { get; set; }

    public ZoomerMap()
    {
        this.InitializeComponent();

        this.InitMouseTracker();

        this.autoDisappearTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
        this.autoDisappearTimer.Tick += this.AutoDisappearTimerOnTick;

        // Registered on Loaded and removed on Unloaded, so the grow animation starts whenever the
        // control turns Visible.
        Loaded += (_, _) =>
        {
            // The null check keeps a repeated Loaded from registering a second callback.
            if (this.visibilityCallbackToken == null)
                this.visibilityCallbackToken = this.RegisterPropertyChangedCallback(VisibilityProperty, OnVisibilityChanged);
        };
        Unloaded += (_, _) =>
        {
            if (this.visibilityCallbackToken is long token)
            {
                this.UnregisterPropertyChangedCallback(VisibilityProperty, token);
                this.visibilityCallbackToken = null;
            }
        };
    }

    /// <summary>
    /// Starts at MinValue, so a tick with no call to PlusDisappearTime collapses the control at
    /// once.
    /// </summary>
    private DateTime disappearTime = DateTime.MinValue;

    private void AutoDisappearTimerOnTick(object sender, object e)
    {
        // Until the deadline passes, each tick does nothing.
        if (this.disappearTime > DateTime.Now)
            return;

        if (this.IsZoomerKeeping?.Invoke() ?? false)
            return;

        this.Visibility = Visibility.Collapsed;
        // Stopping here is safe because PlusDisappearTime restarts the timer when needed.
        autoDisappearTimer.Stop();
    }

    private void PlusDisappearTime()
    {
        this.disappearTime = DateTime.Now.AddSeconds(3);
        if (!this.autoDisappearTimer.IsEnabled)
            this.autoDisappearTimer.Start();
        if (this.Visibility == Visibility.Collapsed)
            this.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Right and Bottom are exclusive: a crop at X 50 with Width 40 covers X 50 up to 89.99.
    /// </summary>
    private bool IsPointOverCrop(PointerPoint p) => p.Position.X >= CropRect.Left && p.Position.X < CropRect.Right && p.Position.Y >= CropRect.Top && p.Position.Y < CropRect.Bottom;

    private MouseTracker? mouseTracker;

    private void InitMouseTracker() => this.mouseTracker = new MouseTracker(this.MouseReceiver, false)
    {
        PressCallback = (_, _) =>
        {
            var p = this.mouseTracker.StartPoint;
            // A press outside the crop sends its offset from the crop centre, which recentres the
            // crop on that point. For a crop at (50,20) sized 40x30, the centre is (70,35), so a
            // press at (100,50) sends (30,15). The int cast truncates toward zero.
            if (p != null && !IsPointOverCrop(p))
            {
                var dx = p.Position.X - (CropRect.X + CropRect.Width / 2.0);
                var dy = p.Position.Y - (CropRect.Y + CropRect.Height / 2.0);
                CropAreaDragCommand?.Execute(((int)dx, (int)dy));
            }

            PlusDisappearTime();
        },
        DragShiftCallback = (dx, dy) =>
        {
            // Drag deltas are forwarded only while the pointer is over the crop, so dragging
            // starts from inside it.
            if (IsPointOverCrop(this.mouseTracker.ShiftPoint))
            {
                CropAreaDragCommand?.Execute((dx, dy));
                PlusDisappearTime();
            }
        },
        IsEnabled = true,
    };

    /// <summary>
    /// Converts the crop into distances from each map edge. For a 200x100 map and a crop at (50,20)
    /// sized 40x30, the margin is left 50, top 20, right 110, bottom 50.
    /// </summary>
    public static Thickness GetCropMargin(int mapWidth, int mapHeight, Rectangle cropRect) => new(left: cropRect.Left,
                                                                                                 top: cropRect.Top,
                                                                                                 right: mapWidth - cropRect.Width - cropRect.Left,
                                                                                                 bottom: mapHeight - cropRect.Height - cropRect.Top);

    public static Visibility GetSplitCropVisibility(CamVisualMode mode)
    {
        // Only these two modes show the split crop. Every other mode collapses it.
        if (mode is CamVisualMode.Split53 or CamVisualMode.Split52)
            return Visibility.Visible;

        return Visibility.Collapsed;
    }

    private void OnVisibilityChanged(DependencyObject sender, DependencyProperty property)
    {
        // Hiding plays nothing. If the resource is missing or is not a Storyboard, nothing plays
        // either.
        if (this.Visibility != Visibility.Visible)
            return;
        (this.Resources["ScaleUpStoryboard"] as Microsoft.UI.Xaml.Media.Animation.Storyboard)?.Begin();
    }
}
