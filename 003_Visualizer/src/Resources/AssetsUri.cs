/*
 * Holds absolute file paths to the application's bundled icons, animations and sounds. Each path
 * is built once at static initialization from the application base directory, the Assets folder
 * and a chain of subfolders. Private fields name folders and internal fields name files, so other
 * code in the assembly reads a ready path string. The values are plain file-system paths, not Uri
 * objects, and no existence check is made, so a missing asset only shows up where its path is
 * opened. Folder fields must precede the fields built from them, because static readonly fields
 * initialize in declaration order.
 */
namespace Visualizer.Resources
{
    public static class AssetsUri
    {
        #region Constants

        /// <summary>
        /// As a const, it can be used by any initializer regardless of position, unlike the
        /// readonly folder fields below.
        /// </summary>
        private const string AssetsBase = "Assets";

        #endregion

        /// <summary>
        /// Read once; every folder below derives from it, so the whole tree follows the
        /// application's install location.
        /// </summary>
        private static readonly string AppBase = AppContext.BaseDirectory;

        #region IconFolder

        /// <summary>
        /// Icon, Animate and Sound are sibling folders under Assets, and every folder in this
        /// region nests beneath Icon.
        /// </summary>
        private static readonly string IconFolder = Path.Combine(AppBase, AssetsBase, "Icon") ?? "";
        internal static readonly string VisualizerIcon = Path.Combine(IconFolder, "visualizer.ico");
        internal static readonly string SplashScreen = Path.Combine(IconFolder, "splashscreen.png");
        /// <summary>
        /// Nested folders chain off their parent field, so TitleBar files resolve under the base
        /// directory to Assets, then Icon, then TitleBar. Moving a folder on disk needs only its
        /// one folder field changed.
        /// </summary>
        private static readonly string TitleBarFolder = Path.Combine(IconFolder, "TitleBar");
        internal static readonly string DormetroLogo = Path.Combine(TitleBarFolder, "DORMETRO_logo.svg");
        internal static readonly string Setting = Path.Combine(TitleBarFolder, "top_setting.svg");
        internal static readonly string PipOn = Path.Combine(TitleBarFolder, "btn_pip_on.svg");
        /// <summary>
        /// File names for paired states are not uniform. Here the on state has a suffix and the off
        /// state has none, while the clone image pair has suffixes on both, so names cannot be
        /// derived from a pattern.
        /// </summary>
        internal static readonly string PipOff = Path.Combine(TitleBarFolder, "btn_pip.svg");
        internal static readonly string SplitOn = Path.Combine(TitleBarFolder, "btn_split_on.svg");
        internal static readonly string SplitOff = Path.Combine(TitleBarFolder, "btn_split.svg");
        internal static readonly string CloneImageOn = Path.Combine(TitleBarFolder, "clone_image_on.svg");
        internal static readonly string CloneImageOff = Path.Combine(TitleBarFolder, "clone_image_off.svg");
        internal static readonly string WindowMin = Path.Combine(TitleBarFolder, "window_min.svg");
        internal static readonly string WindowMax = Path.Combine(TitleBarFolder, "window_max.svg");
        internal static readonly string WindowFull = Path.Combine(TitleBarFolder, "window_full.svg");
        internal static readonly string WindowNormal = Path.Combine(TitleBarFolder, "window_normal.svg");
        internal static readonly string WindowClose = Path.Combine(TitleBarFolder, "window_close.svg");
        internal static readonly string WindowImageCrop = Path.Combine(TitleBarFolder, "window_image_crop.svg");
        internal static readonly string WindowImageFit = Path.Combine(TitleBarFolder, "window_image_fit.svg");

        /// <summary>
        /// Agent sits inside TitleBar, so its path chains through IconFolder and TitleBarFolder.
        /// Declaring it above TitleBarFolder would leave its parent null during initialization.
        /// </summary>
        private static readonly string AgentFolder = Path.Combine(TitleBarFolder, "Agent");
        internal static readonly string AgentLogoKorean = Path.Combine(AgentFolder, "korean_logo.svg");

        private static readonly string MainMenuFolder = Path.Combine(IconFolder, "MainMenu");
        internal static readonly string MainMenu = Path.Combine(MainMenuFolder, "main_menu.svg");
        internal static readonly string Resolution = Path.Combine(MainMenuFolder, "resolution.svg");
        internal static readonly string Afc = Path.Combine(MainMenuFolder, "afc.svg");
        internal static readonly string Exposure = Path.Combine(MainMenuFolder, "exposure.svg");
        internal static readonly string Filter = Path.Combine(MainMenuFolder, "filter.svg");
        internal static readonly string Wb = Path.Combine(MainMenuFolder, "wb.svg");
        /// <summary>
        /// GridOff, FreezeOff and LightOff point to the unsuffixed file, the same pattern as the
        /// title bar pairs.
        /// </summary>
        internal static readonly string GridOn = Path.Combine(MainMenuFolder, "grid_on.svg");
        internal static readonly string GridOff = Path.Combine(MainMenuFolder, "grid.svg");
        internal static readonly string FreezeOn = Path.Combine(MainMenuFolder, "freeze_on.svg");
        internal static readonly string FreezeOff = Path.Combine(MainMenuFolder, "freeze.svg");
        internal static readonly string LightOn = Path.Combine(MainMenuFolder, "light_on.svg");
        internal static readonly string LightOff = Path.Combine(MainMenuFolder, "light.svg");

        private static readonly string MainMenuSubFolder = Path.Combine(MainMenuFolder, "Sub");
        /// <summary>
        /// The exposure, white balance and focus step fields resolve to the same two files,
        /// minus.svg and plus.svg in MainMenu\Sub. Replacing either file changes all three controls
        /// at once.
        /// </summary>
        internal static readonly string EvDec = Path.Combine(MainMenuSubFolder, "minus.svg");
        internal static readonly string EvInc = Path.Combine(MainMenuSubFolder, "plus.svg");
        internal static readonly string WbDec = Path.Combine(MainMenuSubFolder, "minus.svg");
        internal static readonly string WbInc = Path.Combine(MainMenuSubFolder, "plus.svg");
        internal static readonly string FocusDec = Path.Combine(MainMenuSubFolder, "minus.svg");
        internal static readonly string FocusInc = Path.Combine(MainMenuSubFolder, "plus.svg");

        /// <summary>
        /// Each camera field maps to one svg in Cameras. Field names and file names differ in case
        /// and spelling, so look up the file string rather than inferring it from the field.
        /// </summary>
        private static readonly string CamerasFolder = Path.Combine(MainMenuFolder, "Cameras");
        internal static readonly string CamDoCam = Path.Combine(CamerasFolder, "cam_docam.svg");
        internal static readonly string CamIDocCam = Path.Combine(CamerasFolder, "cam_iDocCam.svg");
        internal static readonly string CamOthers = Path.Combine(CamerasFolder, "cam_others.svg");
        internal static readonly string CamP2v = Path.Combine(CamerasFolder, "cam_p2v.svg");
        internal static readonly string CamP2vUltra = Path.Combine(CamerasFolder, "cam_p2vultra.svg");
        internal static readonly string CamV4k = Path.Combine(CamerasFolder, "cam_v4k.svg");
        internal static readonly string CamV4kPro = Path.Combine(CamerasFolder, "cam_v4kpro.svg");
        internal static readonly string CamVz1 = Path.Combine(CamerasFolder, "cam_vz1.svg");
        internal static readonly string CamVzrx = Path.Combine(CamerasFolder, "cam_vzrx.svg");
        internal static readonly string CamTotem120 = Path.Combine(CamerasFolder, "cam_totem120.svg");
        internal static readonly string CamTotem180 = Path.Combine(CamerasFolder, "cam_totem180.svg");
        internal static readonly string CamTotem360 = Path.Combine(CamerasFolder, "cam_totem360.svg");

        /// <summary>
        /// InnerCam is three folders below Icon (MainMenu, Cameras, InnerCam), so these paths need
        /// MainMenuFolder and CamerasFolder initialized first.
        /// </summary>
        private static readonly string InnerCamerasFolder = Path.Combine(CamerasFolder, "InnerCam");
        internal static readonly string InnerCamFov120 = Path.Combine(InnerCamerasFolder, "cam_fov_120.svg");
        internal static readonly string InnerCamFov80 = Path.Combine(InnerCamerasFolder, "cam_fov_80.svg");
        internal static readonly string InnerCamIDocCamFront = Path.Combine(InnerCamerasFolder, "idoccam_front.svg");
        internal static readonly string InnerCamIDocCamNormal = Path.Combine(InnerCamerasFolder, "idoccam_normal.svg");
        internal static readonly string InnerCamIDocCamTelephoto = Path.Combine(InnerCamerasFolder, "idoccam_telephoto.svg");
        internal static readonly string InnerCamIDocCamUltraWide = Path.Combine(InnerCamerasFolder, "idoccam_ultrawide.svg");

        private static readonly string QuickManuFolder = Path.Combine(IconFolder, "QuickMenu");
        internal static readonly string ZoomOn = Path.Combine(QuickManuFolder, "zoom_on.svg");
        internal static readonly string ZoomOff = Path.Combine(QuickManuFolder, "zoom_off.svg");
        internal static readonly string RotateOn = Path.Combine(QuickManuFolder, "rotate_on.svg");
        internal static readonly string RotateOff = Path.Combine(QuickManuFolder, "rotate_off.svg");
        internal static readonly string KeystoneOn = Path.Combine(QuickManuFolder, "keystone_on.svg");
        internal static readonly string KeystoneOff = Path.Combine(QuickManuFolder, "keystone_off.svg");
        internal static readonly string FocusOn = Path.Combine(QuickManuFolder, "focus_on.svg");
        internal static readonly string FocusOff = Path.Combine(QuickManuFolder, "focus_off.svg");
        /// <summary>
        /// Adds a third file for the focus control beside its on and off pair.
        /// </summary>
        internal static readonly string FocusDisable = Path.Combine(QuickManuFolder, "focus_disable.svg");
        internal static readonly string VMirrorOn = Path.Combine(QuickManuFolder, "mirror_v_on.svg");
        internal static readonly string VMirrorOff = Path.Combine(QuickManuFolder, "mirror_v.svg");
        internal static readonly string HMirrorOn = Path.Combine(QuickManuFolder, "mirror_h_on.svg");
        internal static readonly string HMirrorOff = Path.Combine(QuickManuFolder, "mirror_h.svg");
        internal static readonly string EnhanceOn = Path.Combine(QuickManuFolder, "enhance_on.svg");
        internal static readonly string EnhanceOff = Path.Combine(QuickManuFolder, "enhance_off.svg");

        /// <summary>
        /// ZoomDec and ZoomInc share file names with the MainMenu step icons but resolve to a
        /// different folder, QuickMenu\Sub, so the two sets can look different.
        /// </summary>
        private static readonly string QuickMenuSubFolder = Path.Combine(QuickManuFolder, "Sub");
        internal static readonly string ZoomDec = Path.Combine(QuickMenuSubFolder, "minus.svg");
        internal static readonly string ZoomInc = Path.Combine(QuickMenuSubFolder, "plus.svg");
        internal static readonly string RotateLeft = Path.Combine(QuickMenuSubFolder, "rotate_left.svg");
        internal static readonly string RotateRight = Path.Combine(QuickMenuSubFolder, "rotate_right.svg");

        /// <summary>
        /// Start and stop icons here mark the active variant with a _stop suffix instead of _on,
        /// while the barcode and OCR pairs use _run.
        /// </summary>
        private static readonly string AppWidgetFolder = Path.Combine(IconFolder, "AppWidget");
        internal static readonly string Snapshot = Path.Combine(AppWidgetFolder, "snapshot.svg");
        internal static readonly string SnapshotTimer = Path.Combine(AppWidgetFolder, "snapshot_timer.svg");
        internal static readonly string SnapshotStop = Path.Combine(AppWidgetFolder, "snapshot_stop.svg");
        internal static readonly string Record = Path.Combine(AppWidgetFolder, "record.svg");
        internal static readonly string RecordStop = Path.Combine(AppWidgetFolder, "record_stop.svg");
        internal static readonly string SlowMotion = Path.Combine(AppWidgetFolder, "slow_motion.svg");
        internal static readonly string SlowMotionStop = Path.Combine(AppWidgetFolder, "slow_motion_stop.svg");
        internal static readonly string TimeLapse = Path.Combine(AppWidgetFolder, "timelapse.svg");
        internal static readonly string TimeLapseStop = Path.Combine(AppWidgetFolder, "timelapse_stop.svg");
        /// <summary>
        /// Has a single file with no paired state.
        /// </summary>
        internal static readonly string StopMotion = Path.Combine(AppWidgetFolder, "stop_motion.svg");
        internal static readonly string BarCode = Path.Combine(AppWidgetFolder, "barcode.svg");
        internal static readonly string BarCodeRun = Path.Combine(AppWidgetFolder, "barcode_run.svg");
        internal static readonly string ScanDoc = Path.Combine(AppWidgetFolder, "scandoc.svg");
        internal static readonly string ScanDocStop = Path.Combine(AppWidgetFolder, "scandoc_stop.svg");
        internal static readonly string Ocr = Path.Combine(AppWidgetFolder, "ocr.svg");
        internal static readonly string OcrRun = Path.Combine(AppWidgetFolder, "ocr_run.svg");

        /// <summary>
        /// SubSnapshot resolves to a different file than Snapshot, although both paths end in
        /// snapshot.svg.
        /// </summary>
        private static readonly string AppWidgetSubFolder = Path.Combine(AppWidgetFolder, "Sub");
        internal static readonly string SubMicOn = Path.Combine(AppWidgetSubFolder, "mic_on.svg");
        internal static readonly string SubMicOff = Path.Combine(AppWidgetSubFolder, "mic_off.svg");
        internal static readonly string SubPauseOn = Path.Combine(AppWidgetSubFolder, "pause_on.svg");
        internal static readonly string SubPauseOff = Path.Combine(AppWidgetSubFolder, "pause_off.svg");
        internal static readonly string SubSnapshot = Path.Combine(AppWidgetSubFolder, "snapshot.svg");
        internal static readonly string SubFrame = Path.Combine(AppWidgetSubFolder, "frame.svg");
        internal static readonly string SubAnchorOn = Path.Combine(AppWidgetSubFolder, "anchor_on.svg");
        internal static readonly string SubAnchorOff = Path.Combine(AppWidgetSubFolder, "anchor_off.svg");
        internal static readonly string SubPdfOn = Path.Combine(AppWidgetSubFolder, "pdf_on.svg");
        internal static readonly string SubPdfOff = Path.Combine(AppWidgetSubFolder, "pdf_off.svg");
        /// <summary>
        /// The PDF toggle has four files: on and off, each with and without a lock variant.
        /// </summary>
        internal static readonly string SubPdfOnLock = Path.Combine(AppWidgetSubFolder, "pdf_on_lock.svg");
        internal static readonly string SubPdfOffLock = Path.Combine(AppWidgetSubFolder, "pdf_off_lock.svg");
        internal static readonly string SubDocRatio = Path.Combine(AppWidgetSubFolder, "doc_ratio.svg");
        internal static readonly string SubDocAutoScanOn = Path.Combine(AppWidgetSubFolder, "autoscan_on.svg");
        internal static readonly string SubDocAutoScanOff = Path.Combine(AppWidgetSubFolder, "autoscan_off.svg");
        internal static readonly string SubSetting = Path.Combine(AppWidgetSubFolder, "setting.svg");

        /// <summary>
        /// The two page-order icons, 12 and 21, are separate files.
        /// </summary>
        private static readonly string AppWidgetMenuFolder = Path.Combine(AppWidgetFolder, "Menu");
        internal static readonly string MenuDocPage12 = Path.Combine(AppWidgetMenuFolder, "docscan_order12.svg");
        internal static readonly string MenuDocPage21 = Path.Combine(AppWidgetMenuFolder, "docscan_order21.svg");

        /// <summary>
        /// The drawing and magnify toggles use on and off suffixes, and the stretch icons come as
        /// four files: crop and fit, each with a lock variant.
        /// </summary>
        private static readonly string AppWidgetGlobalFolder = Path.Combine(AppWidgetFolder, "Global");
        internal static readonly string DrawOn = Path.Combine(AppWidgetGlobalFolder, "btn_drawing_on.svg");
        internal static readonly string DrawOff = Path.Combine(AppWidgetGlobalFolder, "btn_drawing_off.svg");
        internal static readonly string MagnifyOn = Path.Combine(AppWidgetGlobalFolder, "btn_magnify_on.svg");
        internal static readonly string MagnifyOff = Path.Combine(AppWidgetGlobalFolder, "btn_magnify_off.svg");
        internal static readonly string StretchCrop = Path.Combine(AppWidgetGlobalFolder, "stretch_crop.svg");
        internal static readonly string StretchFit = Path.Combine(AppWidgetGlobalFolder, "stretch_fit.svg");
        internal static readonly string StretchCropLock = Path.Combine(AppWidgetGlobalFolder, "stretch_crop_lock.svg");
        internal static readonly string StretchFitLock = Path.Combine(AppWidgetGlobalFolder, "stretch_fit_lock.svg");

        /// <summary>
        /// Covers error and warning only; no other toast icon has a path here.
        /// </summary>
        private static readonly string AppWidgetToastFolder = Path.Combine(AppWidgetFolder, "Toast");
        internal static readonly string ToastError = Path.Combine(AppWidgetToastFolder, "error.svg");
        internal static readonly string ToastWarning = Path.Combine(AppWidgetToastFolder, "warning.svg");

        /// <summary>
        /// BrushBar sits directly under Icon, not under AppWidget.
        /// </summary>
        private static readonly string BrushBarFolder = Path.Combine(IconFolder, "BrushBar");
        internal static readonly string BrushBarDrawing = Path.Combine(BrushBarFolder, "drawing.svg");
        internal static readonly string BrushBarErase = Path.Combine(BrushBarFolder, "erase.svg");
        internal static readonly string BrushBarMask = Path.Combine(BrushBarFolder, "mask.svg");

        /// <summary>
        /// Each settings icon file carries a settings_ prefix, one file per field below.
        /// </summary>
        private static readonly string SettingsFolder = Path.Combine(IconFolder, "Settings");
        internal static readonly string SetCamera = Path.Combine(SettingsFolder, "settings_camera.svg");
        internal static readonly string SetGeneral = Path.Combine(SettingsFolder, "settings_general.svg");
        internal static readonly string SetRecord = Path.Combine(SettingsFolder, "settings_record.svg");
        internal static readonly string SetSlowMotion = Path.Combine(SettingsFolder, "settings_slowmotion.svg");
        internal static readonly string SetSnapshot = Path.Combine(SettingsFolder, "settings_snapshot.svg");
        internal static readonly string SetTimeLapse = Path.Combine(SettingsFolder, "settings_timelapse.svg");
        #endregion

        #region Animate

        /// <summary>
        /// Animation files are JSON, not svg, and this folder is built from AppBase directly rather
        /// than from IconFolder.
        /// </summary>
        private static readonly string AnimateFolder = Path.Combine(AppBase, AssetsBase, "Animate");
        internal static readonly string AniLoading = Path.Combine(AnimateFolder, "Loading.json");
        internal static readonly string Focusing = Path.Combine(AnimateFolder, "Focusing.json");
        internal static readonly string FocusDone = Path.Combine(AnimateFolder, "FocusDone.json");

        #endregion

        #region Sound

        /// <summary>
        /// Sound files are wav files under Assets\Sound, and like every folder here the path is
        /// fixed once at type initialization.
        /// </summary>
        private static readonly string SoundFolder = Path.Combine(AppBase, AssetsBase, "Sound");
        internal static readonly string SoundFocusBegin = Path.Combine(SoundFolder, "Focus_Begin.wav");
        internal static readonly string SoundFocusEnd = Path.Combine(SoundFolder, "Focus_End.wav");
        internal static readonly string SoundCamShutter = Path.Combine(SoundFolder, "Camera_Shutter.wav");
        #endregion
    }
}
