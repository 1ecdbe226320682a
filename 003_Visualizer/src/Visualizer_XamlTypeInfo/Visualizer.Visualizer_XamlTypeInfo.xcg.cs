/*
 * Resolves type names and Type objects used by the UI markup to positions in two lookup tables,
 * creates fresh instances of those types, and forces their static constructors to run. Both
 * lookups fill their tables through InitTypeTables on first use, then scan them front to back and
 * return the first matching position, or -1 when nothing matches. Each Activate method calls one
 * parameterless constructor and hands back the new object typed as object, so the caller must cast
 * it. Each StaticInitializer method asks the runtime to run one type's static constructor, which
 * it does at most once per process, so calling these repeatedly or in any order is harmless.
 */
namespace Visualizer.Visualizer_XamlTypeInfo
{
    using g = global::System.Collections.Generic;
    using wux = global::Microsoft.UI.Xaml;
    using m = global::CommunityToolkit.WinUI;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal partial class XamlTypeInfoProvider
    {
        /// <summary>
        /// GetTypeIndexByName
        /// </summary>
        private int LookupTypeIndexByName(string typeName)
        {
            // Only _typeNameTable is checked here, so the loop below depends on InitTypeTables
            // leaving this field non-null. If it did not, reading Length would throw
            // NullReferenceException instead of returning -1.
            if (_typeNameTable == null)
            {
                // The tables are built on the first lookup and reused afterwards, so only the
                // first name lookup pays the cost of building them.
                InitTypeTables();
            }

            // This is a linear scan with no cache of earlier answers, so every call costs up to
            // one comparison per table entry. For a table holding "A", "B" and "C", asking for "C"
            // compares three times and returns 2, and asking for "D" compares three times and
            // returns -1.
            for (int i = 0; i < _typeNameTable.Length; i++)
            {
                // CompareOrdinal compares character codes one by one, so the match is
                // case-sensitive and ignores culture. A name that differs from a table entry only
                // in letter case does not match. A null typeName sorts before every non-null
                // entry, so it matches only an entry that is itself null.
                if (string.CompareOrdinal(_typeNameTable[i], typeName) == 0)
                {
                    // The first equal entry wins, so if a name appeared twice, the later position
                    // could never be returned by this method.
                    return i;
                }
            }

            // -1 means not found and is not a valid index, so callers must test for it before
            // using the result to index any table.
            return -1;
        }

        /// <summary>
        /// GetTypeIndexByType
        /// </summary>
        private int LookupTypeIndexByType(global::System.Type type)
        {
            // This method checks _typeTable rather than _typeNameTable, so InitTypeTables must
            // fill both tables in one call for either lookup to work after the other has run
            // first.
            if (_typeTable == null)
            {
                InitTypeTables();
            }

            // This is the same front-to-back scan as the name lookup, costing one comparison per
            // entry on every call, with the first hit returned.
            for (int i = 0; i < _typeTable.Length; i++)
            {
                // For runtime types, == compares type identity, so a base type does not match its
                // subclasses. Asking for CamVisual will not return the position of BaseControl,
                // even though CamVisual may derive from it. Each closed generic is its own type,
                // so ObservableCollection<int> and ObservableCollection<DocRatioModel> never match
                // each other. A null argument matches only a null entry.
                if (type == _typeTable[i])
                {
                    // The position is returned as soon as the type is found, so a type listed
                    // twice always resolves to its first position.
                    return i;
                }
            }

            // As with the name lookup, -1 is the not-found result and must be checked before the
            // value is used as an index.
            return -1;
        }

        // Activator methods
        object Activate_0_XamlControlsResources() { return new global::Microsoft.UI.Xaml.Controls.XamlControlsResources(); }
        /// <summary>
        /// Every activator builds a brand-new object on each call and shares nothing with earlier
        /// results. An exception thrown by the constructor reaches the caller unchanged, and the
        /// result is typed as object, so the caller casts it to the expected type.
        /// </summary>
        object Activate_5_BaseControl() { return new global::Visualizer.Controls.BaseControl(); }
        object Activate_8_BaseModel() { return new global::Visualizer.Model.BaseModel(); }
        /// <summary>
        /// A plain SynchronizationContext is not tied to any thread: its Post method queues work to
        /// the thread pool and its Send method runs the callback inline on the calling thread.
        /// </summary>
        object Activate_15_SynchronizationContext() { return new global::System.Threading.SynchronizationContext(); }
        /// <summary>
        /// MainControl sits in the global namespace, which is why it is named with global:: and no
        /// namespace prefix.
        /// </summary>
        object Activate_16_MainControl() { return new global::MainControl(); }
        object Activate_17_Localization() { return new global::Visualizer.Languages.Localization(); }
        object Activate_18_LocalizationHelperBase() { return new global::WinAppTools.MultiLanguage.LocalizationHelperBase(); }
        object Activate_19_FileNameHelper() { return new global::Visualizer.Helpers.FileNameHelper(); }
        object Activate_23_WidgetChangerArrow() { return new global::Visualizer.Controls.AppWidget.WidgetChangerArrow(); }
        object Activate_24_CustomPlateButton() { return new global::Visualizer.Controls.CustomControl.CustomPlateButton(); }
        object Activate_27_CustomCircularBorder() { return new global::Visualizer.Controls.CustomControl.CustomCircularBorder(); }
        object Activate_29_AppBarCoder() { return new global::Visualizer.Controls.AppWidget.AppBarCoder(); }
        object Activate_30_CustomPlateToggle() { return new global::Visualizer.Controls.CustomControl.CustomPlateToggle(); }
        object Activate_35_AppGlobal() { return new global::Visualizer.Controls.AppWidget.AppGlobal(); }
        object Activate_39_AppRecorder() { return new global::Visualizer.Controls.AppWidget.AppRecorder(); }
        /// <summary>
        /// The ObservableCollection activator and the Collection activator below it each return an
        /// empty list of AudioDeviceModel. Only the ObservableCollection raises CollectionChanged
        /// when items are added or removed, which lets bound lists update themselves.
        /// </summary>
        object Activate_41_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.AudioDeviceModel>(); }
        object Activate_42_Collection() { return new global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.AudioDeviceModel>(); }
        object Activate_45_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.VideoQualityModel>(); }
        object Activate_46_Collection() { return new global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.VideoQualityModel>(); }
        object Activate_50_RadioButtons() { return new global::Microsoft.UI.Xaml.Controls.RadioButtons(); }
        object Activate_56_AppScanDoc() { return new global::Visualizer.Controls.AppWidget.AppScanDoc(); }
        /// <summary>
        /// DocRatioModel gets the same pair of activators: an empty list that raises change
        /// notifications and an empty plain Collection that does not.
        /// </summary>
        object Activate_58_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.DocRatioModel>(); }
        object Activate_59_Collection() { return new global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.DocRatioModel>(); }
        object Activate_64_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.DocScanAutoModeModel>(); }
        object Activate_65_Collection() { return new global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.DocScanAutoModeModel>(); }
        object Activate_74_SlowMotionRatioConverter() { return new global::Visualizer.Controls.Dialog.SettingPages.SlowMotionRatioConverter(); }
        object Activate_75_AppSlowMotion() { return new global::Visualizer.Controls.AppWidget.AppSlowMotion(); }
        /// <summary>
        /// The element type here is the value type int, so this is a different closed type from the
        /// model collections above, and each one needs its own activator.
        /// </summary>
        object Activate_76_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<int>(); }
        object Activate_77_Collection() { return new global::System.Collections.ObjectModel.Collection<int>(); }
        object Activate_78_SnapshotDelaySecondConverter() { return new global::Visualizer.Controls.Dialog.SettingPages.SnapshotDelaySecondConverter(); }
        object Activate_81_AppSnapshoter() { return new global::Visualizer.Controls.AppWidget.AppSnapshoter(); }
        object Activate_82_AppStopMotion() { return new global::Visualizer.Controls.AppWidget.AppStopMotion(); }
        object Activate_85_TimeLapseIntervalConverter() { return new global::Visualizer.Controls.Dialog.SettingPages.TimeLapseIntervalConverter(); }
        object Activate_86_AppTimeLapser() { return new global::Visualizer.Controls.AppWidget.AppTimeLapser(); }
        object Activate_90_AppWidgetMessageVisibilityConverter() { return new global::Visualizer.Controls.AppWidget.AppWidgetMessageVisibilityConverter(); }
        object Activate_91_AppWidgetMessage() { return new global::Visualizer.Controls.AppWidget.AppWidgetMessage(); }
        /// <summary>
        /// The animation types from the toolkit are created here with their default property
        /// values, so markup must set any durations, targets or values after creation.
        /// </summary>
        object Activate_95_ImplicitAnimationSet() { return new global::CommunityToolkit.WinUI.Animations.ImplicitAnimationSet(); }
        object Activate_98_TranslationAnimation() { return new global::CommunityToolkit.WinUI.Animations.TranslationAnimation(); }
        object Activate_112_OpacityAnimation() { return new global::CommunityToolkit.WinUI.Animations.OpacityAnimation(); }
        object Activate_118_WidgetChanger() { return new global::Visualizer.Controls.AppWidget.WidgetChanger(); }
        object Activate_120_Segmented() { return new global::CommunityToolkit.WinUI.Controls.Segmented(); }
        object Activate_123_SegmentedItem() { return new global::CommunityToolkit.WinUI.Controls.SegmentedItem(); }
        object Activate_126_CustomSlider() { return new global::Visualizer.Controls.CustomControl.CustomSlider(); }
        object Activate_128_ColorPicker() { return new global::Microsoft.UI.Xaml.Controls.ColorPicker(); }
        object Activate_133_BrushPanel() { return new global::Visualizer.Controls.Brush.BrushPanel(); }
        object Activate_136_PowerFrequencyToTextConvert() { return new global::Visualizer.Controls.CamVisual.PowerFrequencyToTextConvert(); }
        object Activate_137_CameraScaleModeToTextConvert() { return new global::Visualizer.Controls.CamVisual.CameraScaleModeToTextConvert(); }
        object Activate_138_CamVisualMode2FlyoutPlacementConverter() { return new global::Visualizer.Controls.CamVisual.CamVisualMode2FlyoutPlacementConverter(); }
        object Activate_139_CamVisualMode2MenuHorizontalAlignmentConverter() { return new global::Visualizer.Controls.CamVisual.CamVisualMode2MenuHorizontalAlignmentConverter(); }
        object Activate_140_CamVisualMode2MenuVerticalAlignmentConverter() { return new global::Visualizer.Controls.CamVisual.CamVisualMode2MenuVerticalAlignmentConverter(); }
        object Activate_141_CamVisualPip2SmallScaleConverter() { return new global::Visualizer.Controls.CamVisual.CamVisualPip2SmallScaleConverter(); }
        object Activate_142_LightIconConverter() { return new global::Visualizer.Controls.CamVisual.LightIconConverter(); }
        object Activate_143_CameraInfoToIconConverter() { return new global::Visualizer.Controls.CamVisual.CameraInfoToIconConverter(); }
        object Activate_144_FocusModeToText() { return new global::Visualizer.Controls.CamVisual.FocusModeToText(); }
        object Activate_145_DormetroCameraToBoolConverter() { return new global::Visualizer.Controls.CamVisual.DormetroCameraToBoolConverter(); }
        object Activate_146_MenuItemForegroundColorConverter() { return new global::Visualizer.Controls.CamVisual.MenuItemForegroundColorConverter(); }
        object Activate_147_FormatInfoTextConverter() { return new global::Visualizer.Controls.CamVisual.FormatInfoTextConverter(); }
        object Activate_148_CameraContextToBoolConverter() { return new global::Visualizer.Controls.CamVisual.CameraContextToBoolConverter(); }
        object Activate_149_CameraContextToFirmwareStringConverter() { return new global::Visualizer.Controls.CamVisual.CameraContextToFirmwareStringConverter(); }
        object Activate_150_ZoomScaleConverter() { return new global::Visualizer.Controls.CamVisual.ZoomScaleConverter(); }
        object Activate_151_AiStageModeToBoolConverter() { return new global::Visualizer.Controls.CamVisual.AiStageModeToBoolConverter(); }
        object Activate_152_ZoomerMap() { return new global::Visualizer.Controls.Common.ZoomerMap(); }
        /// <summary>
        /// Segmented and SegmentedItem are created separately, so each item is a new object that
        /// markup then places into a Segmented control.
        /// </summary>
        object Activate_157_UniformGrid() { return new global::CommunityToolkit.WinUI.Controls.UniformGrid(); }
        object Activate_161_AnimatedVisualPlayer() { return new global::Microsoft.UI.Xaml.Controls.AnimatedVisualPlayer(); }
        object Activate_165_LoginDialog() { return new global::Visualizer.Controls.Dialog.LoginDialog(); }
        object Activate_166_BaseDialog() { return new global::Visualizer.Controls.BaseDialog(); }
        object Activate_169_CustomSegmented() { return new global::Visualizer.Controls.CustomControl.CustomSegmented(); }
        object Activate_170_CamVisual() { return new global::Visualizer.Controls.CamVisual.CamVisual(); }
        object Activate_183_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.FilterModel>(); }
        object Activate_184_Collection() { return new global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.FilterModel>(); }
        object Activate_189_AgentLogo() { return new global::Visualizer.Controls.Common.AgentLogo(); }
        object Activate_191_Counter() { return new global::Visualizer.Controls.Common.Counter(); }
        object Activate_192_Magnifier() { return new global::Visualizer.Controls.Common.Magnifier(); }
        object Activate_194_AssertDialog() { return new global::Visualizer.Controls.Dialog.AssertDialog(); }
        object Activate_196_BarCodeDialog() { return new global::Visualizer.Controls.Dialog.BarCodeDialog(); }
        object Activate_198_CamRealTimeViewer() { return new global::Visualizer.Controls.Dialog.CamInfoControls.CamRealTimeViewer(); }
        /// <summary>
        /// Each call makes a separate WindowEx instance, so calling it twice gives two unrelated
        /// window objects.
        /// </summary>
        object Activate_200_WindowEx() { return new global::WinUIEx.WindowEx(); }
        object Activate_208_OffsetAnimation() { return new global::CommunityToolkit.WinUI.Animations.OffsetAnimation(); }
        object Activate_209_SwitchPresenter() { return new global::CommunityToolkit.WinUI.Controls.SwitchPresenter(); }
        object Activate_211_CaseCollection() { return new global::CommunityToolkit.WinUI.Controls.CaseCollection(); }
        object Activate_212_Case() { return new global::CommunityToolkit.WinUI.Controls.Case(); }
        object Activate_215_ScrollView() { return new global::Microsoft.UI.Xaml.Controls.ScrollView(); }
        object Activate_223_ScrollPresenter() { return new global::Microsoft.UI.Xaml.Controls.Primitives.ScrollPresenter(); }
        object Activate_227_FontIconExtension() { return new global::CommunityToolkit.WinUI.FontIconExtension(); }
        /// <summary>
        /// The Win2D panel starts with default settings. Calling this activator does not create or
        /// share a drawing device.
        /// </summary>
        object Activate_235_CanvasSwapChainPanel() { return new global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasSwapChainPanel(); }
        object Activate_239_ProgressRing() { return new global::Microsoft.UI.Xaml.Controls.ProgressRing(); }
        object Activate_241_OcrLanguageDialog() { return new global::Visualizer.Controls.Dialog.OcrLanguageDialog(); }
        object Activate_246_BaseSettingPage() { return new global::Visualizer.Controls.Dialog.SettingPages.BaseSettingPage(); }
        object Activate_247_BasePage() { return new global::Visualizer.Controls.BasePage(); }
        object Activate_249_SettingsCard() { return new global::CommunityToolkit.WinUI.Controls.SettingsCard(); }
        object Activate_252_CameraPage() { return new global::Visualizer.Controls.Dialog.SettingPages.CameraPage(); }
        object Activate_253_CommonPage() { return new global::Visualizer.Controls.Dialog.SettingPages.CommonPage(); }
        object Activate_254_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.FileNameStyleModel>(); }
        object Activate_255_Collection() { return new global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.FileNameStyleModel>(); }
        object Activate_259_ObservableCollection() { return new global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.LangModel>(); }
        object Activate_260_Collection() { return new global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.LangModel>(); }
        object Activate_266_KeyVisual() { return new global::Visualizer.Controls.Dialog.SettingPages.HotkeyControl.KeyVisual(); }
        object Activate_267_Hotkey() { return new global::Visualizer.Controls.Dialog.SettingPages.HotkeyControl.Hotkey(); }
        object Activate_270_HotkeyPage() { return new global::Visualizer.Controls.Dialog.SettingPages.HotkeyPage(); }
        object Activate_271_RecordPage() { return new global::Visualizer.Controls.Dialog.SettingPages.RecordPage(); }
        object Activate_272_SlowMotionPage() { return new global::Visualizer.Controls.Dialog.SettingPages.SlowMotionPage(); }
        object Activate_273_SnapshotPage() { return new global::Visualizer.Controls.Dialog.SettingPages.SnapshotPage(); }
        object Activate_274_ThirdPartyPage() { return new global::Visualizer.Controls.Dialog.SettingPages.ThirdPartyPage(); }
        object Activate_275_TimeLapsePage() { return new global::Visualizer.Controls.Dialog.SettingPages.TimeLapsePage(); }
        object Activate_277_NavigationView() { return new global::Microsoft.UI.Xaml.Controls.NavigationView(); }
        object Activate_288_NavigationViewTemplateSettings() { return new global::Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings(); }
        object Activate_289_NavigationViewItem() { return new global::Microsoft.UI.Xaml.Controls.NavigationViewItem(); }
        object Activate_291_InfoBadge() { return new global::Microsoft.UI.Xaml.Controls.InfoBadge(); }
        object Activate_292_ImageIcon() { return new global::Microsoft.UI.Xaml.Controls.ImageIcon(); }
        object Activate_296_CanvasControl() { return new global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasControl(); }
        /// <summary>
        /// Each call builds a new Win2D CanvasDevice rather than reusing an existing one, so
        /// resources made for one such device belong to that device only.
        /// </summary>
        object Activate_297_CanvasDevice() { return new global::Microsoft.Graphics.Canvas.CanvasDevice(); }
        /// <summary>
        /// MainWindow is declared in the global namespace, and every call returns a new window
        /// object instead of an existing one.
        /// </summary>
        object Activate_299_MainWindow() { return new global::MainWindow(); }
        object Activate_302_TitleSplitIconConverter() { return new global::TitleSplitIconConverter(); }
        object Activate_303_TitlePipIconConverter() { return new global::TitlePipIconConverter(); }
        object Activate_304_TeachingTip() { return new global::Microsoft.UI.Xaml.Controls.TeachingTip(); }
        object Activate_309_TeachingTipTemplateSettings() { return new global::Microsoft.UI.Xaml.Controls.TeachingTipTemplateSettings(); }
        /// <summary>
        /// These toolkit converters start with default property values, so any value they should
        /// produce, such as what to return for an empty string or a null object, has to be set by
        /// markup after creation.
        /// </summary>
        object Activate_310_EmptyStringToObjectConverter() { return new global::CommunityToolkit.WinUI.Converters.EmptyStringToObjectConverter(); }
        object Activate_311_EmptyObjectToObjectConverter() { return new global::CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter(); }
        object Activate_312_BoolToVisibilityConverter() { return new global::CommunityToolkit.WinUI.Converters.BoolToVisibilityConverter(); }
        object Activate_313_BoolToObjectConverter() { return new global::CommunityToolkit.WinUI.Converters.BoolToObjectConverter(); }
        /// <summary>
        /// TreeViewNode is the final activator. Each activator in this list is independent, so
        /// their order has no effect on what any of them returns.
        /// </summary>
        object Activate_315_TreeViewNode() { return new global::Microsoft.UI.Xaml.Controls.TreeViewNode(); }

        // Static initializer methods
        void StaticInitializer_0_XamlControlsResources() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.XamlControlsResources).TypeHandle); }
        /// <summary>
        /// RunClassConstructor runs a type's static constructor only if it has not already run, and
        /// does nothing on later calls. If that constructor throws, the error surfaces as
        /// TypeInitializationException. Running it ahead of time sets the type's static fields
        /// before markup reads them by reflection.
        /// </summary>
        void StaticInitializer_4_AppWidgetBase() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppWidgetBase).TypeHandle); }
        void StaticInitializer_5_BaseControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.BaseControl).TypeHandle); }
        void StaticInitializer_7_AppWidgetMessageModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.AppWidgetMessageModel).TypeHandle); }
        void StaticInitializer_8_BaseModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.BaseModel).TypeHandle); }
        /// <summary>
        /// The non-generic RelayCommand and RelayCommand&lt;DateTime&gt; are separate types, each
        /// with its own static constructor, so each gets its own initializer method.
        /// </summary>
        void StaticInitializer_10_RelayCommand() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.RelayCommand).TypeHandle); }
        void StaticInitializer_11_Snapshoter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.ImageFlow.Flow.Snapshoter).TypeHandle); }
        void StaticInitializer_12_BaseFlow() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.ImageFlow.Flow.BaseFlow).TypeHandle); }
        /// <summary>
        /// IServiceProvider is an interface. RunClassConstructor still accepts it and runs a static
        /// constructor only if the interface declares one.
        /// </summary>
        void StaticInitializer_13_IServiceProvider() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.IServiceProvider).TypeHandle); }
        void StaticInitializer_14_DispatcherQueue() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Dispatching.DispatcherQueue).TypeHandle); }
        /// <summary>
        /// This initializer touches only SynchronizationContext's static state. It creates no
        /// instance, unlike the activator for the same type.
        /// </summary>
        void StaticInitializer_15_SynchronizationContext() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Threading.SynchronizationContext).TypeHandle); }
        void StaticInitializer_16_MainControl() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::MainControl).TypeHandle); }
        void StaticInitializer_17_Localization() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Languages.Localization).TypeHandle); }
        void StaticInitializer_18_LocalizationHelperBase() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::WinAppTools.MultiLanguage.LocalizationHelperBase).TypeHandle); }
        void StaticInitializer_19_FileNameHelper() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Helpers.FileNameHelper).TypeHandle); }
        /// <summary>
        /// ICommonConfig is also run through the type handle, so any static members the interface
        /// declares are set up here as well.
        /// </summary>
        void StaticInitializer_20_ICommonConfig() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Settings.ICommonConfig).TypeHandle); }
        void StaticInitializer_21_SoundEffectPlayer() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Helpers.SoundEffectPlayer).TypeHandle); }
        void StaticInitializer_22_InsightTracer() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Helpers.InsightTracer).TypeHandle); }
        void StaticInitializer_23_WidgetChangerArrow() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.WidgetChangerArrow).TypeHandle); }
        void StaticInitializer_24_CustomPlateButton() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CustomControl.CustomPlateButton).TypeHandle); }
        void StaticInitializer_27_CustomCircularBorder() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CustomControl.CustomCircularBorder).TypeHandle); }
        void StaticInitializer_29_AppBarCoder() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppBarCoder).TypeHandle); }
        void StaticInitializer_30_CustomPlateToggle() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CustomControl.CustomPlateToggle).TypeHandle); }
        /// <summary>
        /// WindowRatioMode is initialized as its own type, next to the runtime base types Enum and
        /// ValueType, from which every C# enum derives.
        /// </summary>
        void StaticInitializer_32_WindowRatioMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.WindowRatioMode).TypeHandle); }
        /// <summary>
        /// System.Enum derives from System.ValueType, so these two entries follow the base-type
        /// chain of the enum types listed around them.
        /// </summary>
        void StaticInitializer_33_Enum() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Enum).TypeHandle); }
        void StaticInitializer_34_ValueType() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.ValueType).TypeHandle); }
        void StaticInitializer_35_AppGlobal() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppGlobal).TypeHandle); }
        void StaticInitializer_37_AppWidgetMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppWidgetMode).TypeHandle); }
        void StaticInitializer_38_CustomWindowStatus() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CustomWindowStatus).TypeHandle); }
        void StaticInitializer_39_AppRecorder() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppRecorder).TypeHandle); }
        /// <summary>
        /// Recorder's static constructor runs independently of AppRecorder's, so initializing the
        /// widget does not by itself initialize this type.
        /// </summary>
        void StaticInitializer_40_Recorder() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.ImageFlow.Flow.Recorder).TypeHandle); }
        /// <summary>
        /// Each closed collection type has its own static constructor, so the AudioDeviceModel
        /// collections, and the other model collections further down, each need an initializer of
        /// their own.
        /// </summary>
        void StaticInitializer_41_ObservableCollection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.AudioDeviceModel>).TypeHandle); }
        void StaticInitializer_42_Collection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.AudioDeviceModel>).TypeHandle); }
        void StaticInitializer_43_AudioDeviceModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.AudioDeviceModel).TypeHandle); }
        void StaticInitializer_45_ObservableCollection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.VideoQualityModel>).TypeHandle); }
        void StaticInitializer_46_Collection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.VideoQualityModel>).TypeHandle); }
        void StaticInitializer_47_VideoQualityModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.VideoQualityModel).TypeHandle); }
        /// <summary>
        /// BaseEnumModel&lt;VideoQuality&gt; is one closed generic type. Its static constructor is
        /// separate from those of BaseEnumModel&lt;DocRatioType&gt; and
        /// BaseEnumModel&lt;AutoMode&gt; further down, so initializing one leaves the others
        /// untouched.
        /// </summary>
        void StaticInitializer_48_BaseEnumModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.BaseEnumModel<global::BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality>).TypeHandle); }
        void StaticInitializer_49_VideoQuality() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality).TypeHandle); }
        void StaticInitializer_50_RadioButtons() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.RadioButtons).TypeHandle); }
        /// <summary>
        /// The initializer for IList&lt;object&gt; applies to that exact closed interface only.
        /// IList of any other element type is a different type and is not affected.
        /// </summary>
        void StaticInitializer_52_IList() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<object>).TypeHandle); }
        /// <summary>
        /// AppScanDoc's own static constructor is run here. The enums nested inside it are separate
        /// types and are initialized by their own methods below.
        /// </summary>
        void StaticInitializer_56_AppScanDoc() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppScanDoc).TypeHandle); }
        void StaticInitializer_57_RelayCommand() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.DateTime>).TypeHandle); }
        void StaticInitializer_58_ObservableCollection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.DocRatioModel>).TypeHandle); }
        void StaticInitializer_59_Collection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.DocRatioModel>).TypeHandle); }
        void StaticInitializer_60_DocRatioModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.DocRatioModel).TypeHandle); }
        /// <summary>
        /// This closed BaseEnumModel takes the nested DocRatioType as its argument, so it is
        /// distinct from the VideoQuality version above.
        /// </summary>
        void StaticInitializer_61_BaseEnumModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.BaseEnumModel<global::Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType>).TypeHandle); }
        /// <summary>
        /// DocRatioType is nested inside AppScanDoc, but nesting does not link their static
        /// constructors, so running this one does not run AppScanDoc's.
        /// </summary>
        void StaticInitializer_62_DocRatioType() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType).TypeHandle); }
        void StaticInitializer_64_ObservableCollection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.DocScanAutoModeModel>).TypeHandle); }
        void StaticInitializer_65_Collection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.DocScanAutoModeModel>).TypeHandle); }
        void StaticInitializer_66_DocScanAutoModeModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.DocScanAutoModeModel).TypeHandle); }
        void StaticInitializer_67_BaseEnumModel() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.BaseEnumModel<global::Visualizer.Controls.AppWidget.AppScanDoc.AutoMode>).TypeHandle); }
        void StaticInitializer_68_AutoMode() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppScanDoc.AutoMode).TypeHandle); }
        /// <summary>
        /// The element type is System.Drawing.Point, not the Windows.Foundation point type, and
        /// Func of an array of them is its own closed delegate type.
        /// </summary>
        void StaticInitializer_69_Func() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Func<global::System.Drawing.Point[]>).TypeHandle); }
        /// <summary>
        /// Every delegate type, including the Func and Action listed here, derives from
        /// MulticastDelegate, which derives from Delegate. These entries follow that base-type
        /// chain.
        /// </summary>
        void StaticInitializer_70_MulticastDelegate() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.MulticastDelegate).TypeHandle); }
        void StaticInitializer_71_Delegate() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Delegate).TypeHandle); }
        void StaticInitializer_72_Action() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Action).TypeHandle); }
        void StaticInitializer_74_SlowMotionRatioConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.SlowMotionRatioConverter).TypeHandle); }
        void StaticInitializer_75_AppSlowMotion() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppSlowMotion).TypeHandle); }
        /// <summary>
        /// ObservableCollection&lt;int&gt; and Collection&lt;int&gt; are separate types, so each
        /// gets its own initializer, just as each gets its own activator.
        /// </summary>
        void StaticInitializer_76_ObservableCollection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<int>).TypeHandle); }
        void StaticInitializer_77_Collection() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<int>).TypeHandle); }
        void StaticInitializer_78_SnapshotDelaySecondConverter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.SnapshotDelaySecondConverter).TypeHandle); }
        void StaticInitializer_79_ToggleSwitchStateFix() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CustomControl.ToggleSwitchStateFix).TypeHandle); }
        void StaticInitializer_81_AppSnapshoter() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppSnapshoter).TypeHandle); }
        /// <summary>
        /// No StaticInitializer method calls another, so nothing runs until a caller invokes the
        /// method for a specific type. After that, the runtime's once-per-type rule makes further
        /// calls do nothing.
        /// </summary>
        void StaticInitializer_82_AppStopMotion() { global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppStopMotion).TypeHandle); }
    }
}
