using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using BelreLix.BindingContext;
using BelreLix.CaptureSession;
using BelreLix.Core;
using BelreLix.ImageFlow;
using BelreLix.ImageFlow.Flow;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Visualizer.Model;
using Windows.Security.Authorization.AppCapabilityAccess;

namespace Visualizer.Controls.CamVisual;

/// <summary>
/// The private state the other CamVisual parts read and write.
/// </summary>
public sealed partial class CamVisual
{
    #region Flow
    // set by the host window (MainWindow) through the public properties
    private Adjuster adjuster;
    private Filter filter;
    private Freezer freezer;
    private NativeBufferPool bufferPool;
    private ushort flowChannel;
    private double enhanceLevel;
    private ObservableCollection<FilterModel> filterList;
    private FilterModel selectedFilter;
    #endregion

    #region Camera
    private ManagerContext managerContext;
    /// <summary>
    /// A new context waiting for the selected camera change to come back (see DealCameraChanged).
    /// </summary>
    private CameraContext? pendingCameraContext;
    /// <summary>
    /// The current open or restart work; completed while nothing runs.
    /// </summary>
    private Task cameraWorkTask = Task.CompletedTask;
    private CancellationTokenSource? dealCameraCts;
    private AppCapability? webcamCapability;
    private bool hasCameraAccessBeenDenied;
    private Visibility displayStoppedVisibility = Visibility.Collapsed;
    private Visibility cameraNoImageVisibility = Visibility.Collapsed;
    /// <summary>
    /// White balance and focus move by this share of their range per step.
    /// </summary>
    private const int shiftRatio = 20;
    #endregion

    #region Auto exposure
    private AeFirstFrameRequest? aeFirstFrameRequest;
    private AeConvergenceTracker? aeRelockTracker;
    private int aeRelockGeneration;
    #endregion

    #region First frame
    /// <summary>
    /// How long a selected camera may stay silent before it is restarted once, then the no-image hint shows.
    /// </summary>
    private const int FirstFrameTimeoutMs = 5000;
    private FirstFrameWatch? firstFrameWatch;
    private int firstFrameWatchGeneration;
    private FirstFrameWatchPhase firstFrameWatchPhase = FirstFrameWatchPhase.Idle;
    private bool hasFirstFrameRetried;
    private FirstFrameRetryInfo firstFrameRetryInfo;
    private FirstFrameExpectation? firstFrameExpectation;
    #endregion

    #region Frame path
    /// <summary>
    /// Camera, width, height, fps and inner-camera position of the last format seen.
    /// </summary>
    private (IcCamera cam, int w, int h, int fps, int pos) lastImageTuple;
    /// <summary>
    /// When the last camera change started (Stopwatch ticks; 0 = none pending) and how long its setup took.
    /// </summary>
    private long cameraChangeStartTimestamp;
    private long cameraSetupMs;
    private RelayCommand<(int, int)> cropAreaDragCommand;
    /// <summary>
    /// Set while a loaded camera config still waits to be bound; the first frame of the camera binds it.
    /// </summary>
    private bool isCamConfigBindPending;
    private DateTime lastPoolExhaustReportTime;
    private FrameData? preFrameData;
    #endregion

    #region Login
    private bool isLoginClosedHooked;
    private TaskCompletionSource<bool>? loginClosedTcs;
    #endregion

    private Windows.UI.Color borderColor;

    /// <summary>
    /// Border highlight of this view, chosen by <see cref="VisualIndex"/>.
    /// </summary>
    public Windows.UI.Color BorderColor
    {
        get => borderColor;
        set => SetField(ref borderColor, value);
    }
}
