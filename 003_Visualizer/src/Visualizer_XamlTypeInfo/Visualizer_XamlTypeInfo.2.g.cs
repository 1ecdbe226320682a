#pragma warning disable 1591

namespace Visualizer.Visualizer_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class XamlTypeInfoProvider
    {
        private global::Microsoft.UI.Xaml.Markup.IXamlType CreateXamlType(int typeIndex)
        {
            XamlSystemBaseType xamlType = null;
            global::System.Type underlyingType = null;
            string typeName = _typeNameTable[typeIndex];
            underlyingType = _typeTable[typeIndex];

            switch (typeIndex)
            {
            case 0:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.ResourceDictionary"));
                    ((XamlUserType)xamlType).Activator = Activate_0_XamlControlsResources;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_0_XamlControlsResources;
                    ((XamlUserType)xamlType).DictionaryAdd = MapAdd_0_XamlControlsResources;
                    ((XamlUserType)xamlType).AddMemberName("UseCompactResources");
                }
                break;

            case 1:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 2:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 3:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 4:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_4_AppWidgetBase;
                    ((XamlUserType)xamlType).AddMemberName("Message");
                    ((XamlUserType)xamlType).AddMemberName("AutoHideMessage");
                    ((XamlUserType)xamlType).AddMemberName("AppChangerVisibility");
                    ((XamlUserType)xamlType).AddMemberName("InvokeAppWidgetChanger");
                    ((XamlUserType)xamlType).AddMemberName("Snapshoter");
                    ((XamlUserType)xamlType).AddMemberName("SnapshotCommand");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 5:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    ((XamlUserType)xamlType).Activator = Activate_5_BaseControl;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_5_BaseControl;
                    ((XamlUserType)xamlType).AddMemberName("ServiceProvider");
                    ((XamlUserType)xamlType).AddMemberName("UiDispatcherQueue");
                    ((XamlUserType)xamlType).AddMemberName("UiSyncContext");
                    ((XamlUserType)xamlType).AddMemberName("HostMainControl");
                    ((XamlUserType)xamlType).AddMemberName("Locale");
                    ((XamlUserType)xamlType).AddMemberName("FileNameHelper");
                    ((XamlUserType)xamlType).AddMemberName("Config");
                    ((XamlUserType)xamlType).AddMemberName("SoundEffectPlayer");
                    ((XamlUserType)xamlType).AddMemberName("Tracer");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 6:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 7:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseModel"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_7_AppWidgetMessageModel;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 8:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_8_BaseModel;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_8_BaseModel;
                    ((XamlUserType)xamlType).AddMemberName("ServiceProvider");
                    ((XamlUserType)xamlType).AddMemberName("Locale");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 9:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 10:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_10_RelayCommand;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 11:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("BelreLix.ImageFlow.Flow.BaseFlow"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_11_Snapshoter;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 12:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_12_BaseFlow;
                }
                break;

            case 13:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_13_IServiceProvider;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 14:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_14_DispatcherQueue;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 15:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_15_SynchronizationContext;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 16:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_16_MainControl;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_16_MainControl;
                    ((XamlUserType)xamlType).AddMemberName("ReservedTitleHeight");
                    ((XamlUserType)xamlType).AddMemberName("MainImageWidth");
                    ((XamlUserType)xamlType).AddMemberName("MainImageHeight");
                    ((XamlUserType)xamlType).AddMemberName("MainImageFps");
                    ((XamlUserType)xamlType).AddMemberName("IsFixMainImageSizeRequired");
                    ((XamlUserType)xamlType).AddMemberName("ControlVisibility");
                    ((XamlUserType)xamlType).AddMemberName("FunctionBarVisibility");
                    ((XamlUserType)xamlType).AddMemberName("HostWindow");
                    ((XamlUserType)xamlType).AddMemberName("HostMainControl");
                    ((XamlUserType)xamlType).AddMemberName("ContentStretch");
                    ((XamlUserType)xamlType).AddMemberName("WindowRatioMode");
                    ((XamlUserType)xamlType).AddMemberName("IsFixWindowRatio");
                    ((XamlUserType)xamlType).AddMemberName("RatioWidth");
                    ((XamlUserType)xamlType).AddMemberName("RatioHeight");
                    ((XamlUserType)xamlType).AddMemberName("AppWidgetMode");
                    ((XamlUserType)xamlType).AddMemberName("InvokeAppWidgetChangerCommand");
                    ((XamlUserType)xamlType).AddMemberName("ChangerVisibility");
                    ((XamlUserType)xamlType).AddMemberName("StopMotionBitmap");
                    ((XamlUserType)xamlType).AddMemberName("CounterCommand");
                    ((XamlUserType)xamlType).AddMemberName("CurrentAppWidget");
                    ((XamlUserType)xamlType).AddMemberName("LayoutMode");
                    ((XamlUserType)xamlType).AddMemberName("Anchor0X");
                    ((XamlUserType)xamlType).AddMemberName("Anchor0Y");
                    ((XamlUserType)xamlType).AddMemberName("Anchor1X");
                    ((XamlUserType)xamlType).AddMemberName("Anchor1Y");
                    ((XamlUserType)xamlType).AddMemberName("Anchor2X");
                    ((XamlUserType)xamlType).AddMemberName("Anchor2Y");
                    ((XamlUserType)xamlType).AddMemberName("Anchor3X");
                    ((XamlUserType)xamlType).AddMemberName("Anchor3Y");
                    ((XamlUserType)xamlType).AddMemberName("IsAnchorValid");
                    ((XamlUserType)xamlType).AddMemberName("IsAnchorMoveable");
                    ((XamlUserType)xamlType).AddMemberName("AnchorIndex");
                    ((XamlUserType)xamlType).AddMemberName("AnchorVisualSize");
                    ((XamlUserType)xamlType).AddMemberName("PolygonPointCollection");
                    ((XamlUserType)xamlType).AddMemberName("LineX1");
                    ((XamlUserType)xamlType).AddMemberName("LineY1");
                    ((XamlUserType)xamlType).AddMemberName("LineX2");
                    ((XamlUserType)xamlType).AddMemberName("LineY2");
                    ((XamlUserType)xamlType).AddMemberName("IsBrushMode");
                    ((XamlUserType)xamlType).AddMemberName("BrushActionMode");
                    ((XamlUserType)xamlType).AddMemberName("BrushColor");
                    ((XamlUserType)xamlType).AddMemberName("BrushSize");
                    ((XamlUserType)xamlType).AddMemberName("EraserSize");
                    ((XamlUserType)xamlType).AddMemberName("HighLighterX");
                    ((XamlUserType)xamlType).AddMemberName("HighLighterY");
                    ((XamlUserType)xamlType).AddMemberName("HighLighterWidth");
                    ((XamlUserType)xamlType).AddMemberName("HighLighterHeight");
                    ((XamlUserType)xamlType).AddMemberName("IsHighLighterMagnetic");
                    ((XamlUserType)xamlType).AddMemberName("IsHighLighterMaskEnabled");
                    ((XamlUserType)xamlType).AddMemberName("HighLighterIntensity");
                    ((XamlUserType)xamlType).AddMemberName("MagnifierX");
                    ((XamlUserType)xamlType).AddMemberName("MagnifierY");
                    ((XamlUserType)xamlType).AddMemberName("IsMagnifierEnabled");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 17:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("WinAppTools.MultiLanguage.LocalizationHelperBase"));
                    ((XamlUserType)xamlType).Activator = Activate_17_Localization;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_17_Localization;
                    ((XamlUserType)xamlType).AddMemberName("CamCamera");
                    ((XamlUserType)xamlType).AddMemberName("CamResolution");
                    ((XamlUserType)xamlType).AddMemberName("CamExposure");
                    ((XamlUserType)xamlType).AddMemberName("CamWhiteBalance");
                    ((XamlUserType)xamlType).AddMemberName("CamFocus");
                    ((XamlUserType)xamlType).AddMemberName("CamFilter");
                    ((XamlUserType)xamlType).AddMemberName("CamGrid");
                    ((XamlUserType)xamlType).AddMemberName("CamFreeze");
                    ((XamlUserType)xamlType).AddMemberName("CamLed");
                    ((XamlUserType)xamlType).AddMemberName("CamFirmware");
                    ((XamlUserType)xamlType).AddMemberName("CamAcRate");
                    ((XamlUserType)xamlType).AddMemberName("CamScale");
                    ((XamlUserType)xamlType).AddMemberName("CamScaleObj");
                    ((XamlUserType)xamlType).AddMemberName("CamScaleDoc");
                    ((XamlUserType)xamlType).AddMemberName("CamBrightness");
                    ((XamlUserType)xamlType).AddMemberName("CamContrast");
                    ((XamlUserType)xamlType).AddMemberName("CamGamma");
                    ((XamlUserType)xamlType).AddMemberName("CamHue");
                    ((XamlUserType)xamlType).AddMemberName("CamSaturation");
                    ((XamlUserType)xamlType).AddMemberName("CamSharpness");
                    ((XamlUserType)xamlType).AddMemberName("CamAiMic");
                    ((XamlUserType)xamlType).AddMemberName("CamResetDefault");
                    ((XamlUserType)xamlType).AddMemberName("CamAeLock");
                    ((XamlUserType)xamlType).AddMemberName("CamAwLock");
                    ((XamlUserType)xamlType).AddMemberName("CamAfLock");
                    ((XamlUserType)xamlType).AddMemberName("AppRecPause");
                    ((XamlUserType)xamlType).AddMemberName("AppRecRunning");
                    ((XamlUserType)xamlType).AddMemberName("AppSlowPause");
                    ((XamlUserType)xamlType).AddMemberName("AppSlowRunning");
                    ((XamlUserType)xamlType).AddMemberName("AppLapsePause");
                    ((XamlUserType)xamlType).AddMemberName("AppLapseRunning");
                    ((XamlUserType)xamlType).AddMemberName("VideoQuality");
                    ((XamlUserType)xamlType).AddMemberName("VideoQualityExcellent");
                    ((XamlUserType)xamlType).AddMemberName("VideoQualityGood");
                    ((XamlUserType)xamlType).AddMemberName("VideoQualityNormal");
                    ((XamlUserType)xamlType).AddMemberName("AppStopShot");
                    ((XamlUserType)xamlType).AddMemberName("AppStopSettingMessage");
                    ((XamlUserType)xamlType).AddMemberName("AppStopExport");
                    ((XamlUserType)xamlType).AddMemberName("AppStopQuit");
                    ((XamlUserType)xamlType).AddMemberName("AppStopDelYes");
                    ((XamlUserType)xamlType).AddMemberName("AppStopDelNo");
                    ((XamlUserType)xamlType).AddMemberName("AppStopDelMessage");
                    ((XamlUserType)xamlType).AddMemberName("AppStopDelDone");
                    ((XamlUserType)xamlType).AddMemberName("AppStopSaving");
                    ((XamlUserType)xamlType).AddMemberName("WidgetSnapshot");
                    ((XamlUserType)xamlType).AddMemberName("WidgetRecord");
                    ((XamlUserType)xamlType).AddMemberName("WidgetSlowMotion");
                    ((XamlUserType)xamlType).AddMemberName("WidgetTimeLapse");
                    ((XamlUserType)xamlType).AddMemberName("WidgetStopMotion");
                    ((XamlUserType)xamlType).AddMemberName("WidgetBarCode");
                    ((XamlUserType)xamlType).AddMemberName("WidgetDocScan");
                    ((XamlUserType)xamlType).AddMemberName("CfgCommon");
                    ((XamlUserType)xamlType).AddMemberName("CfgCamera");
                    ((XamlUserType)xamlType).AddMemberName("CfgSnapshot");
                    ((XamlUserType)xamlType).AddMemberName("CfgRecord");
                    ((XamlUserType)xamlType).AddMemberName("CfgSlowMotion");
                    ((XamlUserType)xamlType).AddMemberName("CfgTimeLapse");
                    ((XamlUserType)xamlType).AddMemberName("CfgOff");
                    ((XamlUserType)xamlType).AddMemberName("CfgSessionOutput");
                    ((XamlUserType)xamlType).AddMemberName("CfgFolderRequired");
                    ((XamlUserType)xamlType).AddMemberName("GeneralOn");
                    ((XamlUserType)xamlType).AddMemberName("GeneralOff");
                    ((XamlUserType)xamlType).AddMemberName("CfgFolderRequiredSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgFolderPath");
                    ((XamlUserType)xamlType).AddMemberName("CfgFolderPicker");
                    ((XamlUserType)xamlType).AddMemberName("CfgNameStyle");
                    ((XamlUserType)xamlType).AddMemberName("CfgNameStyleSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgNameStyleDefault");
                    ((XamlUserType)xamlType).AddMemberName("CfgNameStyleTimeSn");
                    ((XamlUserType)xamlType).AddMemberName("CfgNameStylePrefixSn");
                    ((XamlUserType)xamlType).AddMemberName("CfgNameStyleAsk");
                    ((XamlUserType)xamlType).AddMemberName("CfgSessionLocale");
                    ((XamlUserType)xamlType).AddMemberName("CfgLang");
                    ((XamlUserType)xamlType).AddMemberName("CfgLangSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgSessionSound");
                    ((XamlUserType)xamlType).AddMemberName("CfgSound");
                    ((XamlUserType)xamlType).AddMemberName("CfgSoundSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgSoundFocus");
                    ((XamlUserType)xamlType).AddMemberName("CfgSoundSnapshot");
                    ((XamlUserType)xamlType).AddMemberName("TimeUnitHour");
                    ((XamlUserType)xamlType).AddMemberName("TimeUnitMinute");
                    ((XamlUserType)xamlType).AddMemberName("TimeUnitSecond");
                    ((XamlUserType)xamlType).AddMemberName("TimeUnitHours");
                    ((XamlUserType)xamlType).AddMemberName("TimeUnitMinutes");
                    ((XamlUserType)xamlType).AddMemberName("TimeUnitSeconds");
                    ((XamlUserType)xamlType).AddMemberName("TimeUnitOff");
                    ((XamlUserType)xamlType).AddMemberName("CfgCamConfig");
                    ((XamlUserType)xamlType).AddMemberName("CfgCamConfigSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgCamAutoDirect");
                    ((XamlUserType)xamlType).AddMemberName("CfgCamAutoDirectSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgCamAutoDirectNormal");
                    ((XamlUserType)xamlType).AddMemberName("CfgCamAutoDirectWireless");
                    ((XamlUserType)xamlType).AddMemberName("CfgSnapTimer");
                    ((XamlUserType)xamlType).AddMemberName("CfgSnapTimerSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgSnapAutoRepeat");
                    ((XamlUserType)xamlType).AddMemberName("CfgSnapAutoRepeatSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgRecAudio");
                    ((XamlUserType)xamlType).AddMemberName("CfgRecAudioSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgRecQuality");
                    ((XamlUserType)xamlType).AddMemberName("CfgRecQualitySub");
                    ((XamlUserType)xamlType).AddMemberName("CfgSlowRatio");
                    ((XamlUserType)xamlType).AddMemberName("CfgSlowRatioSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgSlowQuality");
                    ((XamlUserType)xamlType).AddMemberName("CfgSlowQualitySub");
                    ((XamlUserType)xamlType).AddMemberName("CfgLapseInterval");
                    ((XamlUserType)xamlType).AddMemberName("CfgLapseIntervalSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgLapseQuality");
                    ((XamlUserType)xamlType).AddMemberName("CfgLapseQualitySub");
                    ((XamlUserType)xamlType).AddMemberName("LoginHeader");
                    ((XamlUserType)xamlType).AddMemberName("LoginAccount");
                    ((XamlUserType)xamlType).AddMemberName("LoginPassword");
                    ((XamlUserType)xamlType).AddMemberName("LoginOk");
                    ((XamlUserType)xamlType).AddMemberName("LoginCancel");
                    ((XamlUserType)xamlType).AddMemberName("FilterNone");
                    ((XamlUserType)xamlType).AddMemberName("FilterBlackWhite");
                    ((XamlUserType)xamlType).AddMemberName("FilterInvertBlackWhite");
                    ((XamlUserType)xamlType).AddMemberName("FilterRedBlack");
                    ((XamlUserType)xamlType).AddMemberName("FilterYellowBlack");
                    ((XamlUserType)xamlType).AddMemberName("FilterYellowBlue");
                    ((XamlUserType)xamlType).AddMemberName("FilterWhiteBlue");
                    ((XamlUserType)xamlType).AddMemberName("FilterInvert");
                    ((XamlUserType)xamlType).AddMemberName("FilterGray");
                    ((XamlUserType)xamlType).AddMemberName("FilterSepia");
                    ((XamlUserType)xamlType).AddMemberName("BrushPenSize");
                    ((XamlUserType)xamlType).AddMemberName("BrushEraserSize");
                    ((XamlUserType)xamlType).AddMemberName("BrushEraserClear");
                    ((XamlUserType)xamlType).AddMemberName("HighLightWidth");
                    ((XamlUserType)xamlType).AddMemberName("HighLightHeight");
                    ((XamlUserType)xamlType).AddMemberName("HighLightIntensity");
                    ((XamlUserType)xamlType).AddMemberName("HighLightFollow");
                    ((XamlUserType)xamlType).AddMemberName("HighLightMask");
                    ((XamlUserType)xamlType).AddMemberName("AppCodeGo");
                    ((XamlUserType)xamlType).AddMemberName("AppCodeCopy");
                    ((XamlUserType)xamlType).AddMemberName("AppDocPages");
                    ((XamlUserType)xamlType).AddMemberName("AppDocRatio");
                    ((XamlUserType)xamlType).AddMemberName("AppDocRatioAuto");
                    ((XamlUserType)xamlType).AddMemberName("AppDocRatioLetter");
                    ((XamlUserType)xamlType).AddMemberName("AppDocRatioBusinessCard");
                    ((XamlUserType)xamlType).AddMemberName("AppDocRatioBook");
                    ((XamlUserType)xamlType).AddMemberName("AppDocRatioBookL2R");
                    ((XamlUserType)xamlType).AddMemberName("AppDocRatioBookR2L");
                    ((XamlUserType)xamlType).AddMemberName("InnerCamNormal");
                    ((XamlUserType)xamlType).AddMemberName("InnerCamFront");
                    ((XamlUserType)xamlType).AddMemberName("InnerCamUltraWide");
                    ((XamlUserType)xamlType).AddMemberName("InnerCamTelephoto");
                    ((XamlUserType)xamlType).AddMemberName("InfoWindowResolution");
                    ((XamlUserType)xamlType).AddMemberName("InfoWindowExposure");
                    ((XamlUserType)xamlType).AddMemberName("InfoWindowWhiteBalance");
                    ((XamlUserType)xamlType).AddMemberName("InfoWindowFocus");
                    ((XamlUserType)xamlType).AddMemberName("InfoWindowZoom");
                    ((XamlUserType)xamlType).AddMemberName("InfoWindowRotate");
                    ((XamlUserType)xamlType).AddMemberName("InfoWindowFilter");
                    ((XamlUserType)xamlType).AddMemberName("CfgKey");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyGlobal");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyGlobalEscFull");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyGlobalToggleFull");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyGlobalMainFun");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyGlobalCamInfo");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMain");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainGrid");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainForceFocus");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainLed");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainPause");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainInnerCam");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainViewMode");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainEvInc");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainEvDec");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainAe");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainWbInc");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainWbDec");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainAwb");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainFocusInc");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainFocusDec");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainZoomUp");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainZoomDown");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainRotateRight");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainRotateLeft");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainHMirror");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainVMirror");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeyMainResetAdjuster");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeySub");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeySubDescription1");
                    ((XamlUserType)xamlType).AddMemberName("CfgKeySubDescription2");
                    ((XamlUserType)xamlType).AddMemberName("InfoWindowLocked");
                    ((XamlUserType)xamlType).AddMemberName("WmfWindowTitle");
                    ((XamlUserType)xamlType).AddMemberName("WmfWindowMessage");
                    ((XamlUserType)xamlType).AddMemberName("WmfWindowGoButton");
                    ((XamlUserType)xamlType).AddMemberName("NewVerMessage");
                    ((XamlUserType)xamlType).AddMemberName("NewVerNoMore");
                    ((XamlUserType)xamlType).AddMemberName("NewVerStart");
                    ((XamlUserType)xamlType).AddMemberName("NewVerIgnore");
                    ((XamlUserType)xamlType).AddMemberName("NewVerDownloadTitle");
                    ((XamlUserType)xamlType).AddMemberName("NewVerDownloadMessage");
                    ((XamlUserType)xamlType).AddMemberName("NewVerDownloadTitleFail");
                    ((XamlUserType)xamlType).AddMemberName("NewVerDownloadMessageFail");
                    ((XamlUserType)xamlType).AddMemberName("NewVerDownloadCompleteMessage");
                    ((XamlUserType)xamlType).AddMemberName("NewVerDownloadCompleteStartSetup");
                    ((XamlUserType)xamlType).AddMemberName("NewVerDownloadCompleteDelaySetup");
                    ((XamlUserType)xamlType).AddMemberName("ImageModeTitle");
                    ((XamlUserType)xamlType).AddMemberName("ImageModeCrop");
                    ((XamlUserType)xamlType).AddMemberName("ImageModeFull");
                    ((XamlUserType)xamlType).AddMemberName("WindowRatioModeTitle");
                    ((XamlUserType)xamlType).AddMemberName("WindowRatioModeFree");
                    ((XamlUserType)xamlType).AddMemberName("WindowRatioModeResolution");
                    ((XamlUserType)xamlType).AddMemberName("AppDocAutoModeTitle");
                    ((XamlUserType)xamlType).AddMemberName("AppDocAutoModeManual");
                    ((XamlUserType)xamlType).AddMemberName("AppDocAutoModeWithNoDoc");
                    ((XamlUserType)xamlType).AddMemberName("CamAiStage");
                    ((XamlUserType)xamlType).AddMemberName("CfgSessionErrorReport");
                    ((XamlUserType)xamlType).AddMemberName("CfgErrorReport");
                    ((XamlUserType)xamlType).AddMemberName("CfgErrorReportSub");
                    ((XamlUserType)xamlType).AddMemberName("CfgErrorReportExport");
                    ((XamlUserType)xamlType).AddMemberName("CfgOcrLanguage");
                    ((XamlUserType)xamlType).AddMemberName("CfgOcrHorizontal");
                    ((XamlUserType)xamlType).AddMemberName("CfgOcrVertical");
                    ((XamlUserType)xamlType).AddMemberName("CfgThirdParty");
                    ((XamlUserType)xamlType).AddMemberName("CfgThirdPartyLoadFailed");
                    ((XamlUserType)xamlType).AddMemberName("AppRecFailed");
                    ((XamlUserType)xamlType).AddMemberName("CamAccessDenied");
                    ((XamlUserType)xamlType).AddMemberName("CamAccessDeniedGoSetting");
                    ((XamlUserType)xamlType).AddMemberName("CamAccessRestoredRestart");
                    ((XamlUserType)xamlType).AddMemberName("CamNoImage");
                    ((XamlUserType)xamlType).AddMemberName("AppDisplayStoppedRestart");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 18:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_18_LocalizationHelperBase;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_18_LocalizationHelperBase;
                    ((XamlUserType)xamlType).AddMemberName("CurrentCulture");
                    ((XamlUserType)xamlType).AddMemberName("SupportedCultures");
                }
                break;

            case 19:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_19_FileNameHelper;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 20:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_20_ICommonConfig;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 21:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_21_SoundEffectPlayer;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 22:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_22_InsightTracer;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 23:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_23_WidgetChangerArrow;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_23_WidgetChangerArrow;
                    ((XamlUserType)xamlType).AddMemberName("AppChangerVisibility");
                    ((XamlUserType)xamlType).AddMemberName("InvokeAppWidgetChanger");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 24:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Button"));
                    ((XamlUserType)xamlType).Activator = Activate_24_CustomPlateButton;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_24_CustomPlateButton;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 25:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 26:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 27:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    ((XamlUserType)xamlType).Activator = Activate_27_CustomCircularBorder;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_27_CustomCircularBorder;
                    ((XamlUserType)xamlType).SetContentPropertyName("Visualizer.Controls.CustomControl.CustomCircularBorder.MainContent");
                    ((XamlUserType)xamlType).AddMemberName("MainContent");
                    ((XamlUserType)xamlType).AddMemberName("IsCircle");
                    ((XamlUserType)xamlType).AddMemberName("Orientation");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 28:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 29:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.AppWidget.AppWidgetBase"));
                    ((XamlUserType)xamlType).Activator = Activate_29_AppBarCoder;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_29_AppBarCoder;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 30:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.ToggleButton"));
                    ((XamlUserType)xamlType).Activator = Activate_30_CustomPlateToggle;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_30_CustomPlateToggle;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 31:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 32:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_32_WindowRatioMode;
                    ((XamlUserType)xamlType).AddEnumValue("None", Visualizer.Controls.AppWidget.WindowRatioMode.None);
                    ((XamlUserType)xamlType).AddEnumValue("ByResolution", Visualizer.Controls.AppWidget.WindowRatioMode.ByResolution);
                    ((XamlUserType)xamlType).AddEnumValue("By1To1", Visualizer.Controls.AppWidget.WindowRatioMode.By1To1);
                    ((XamlUserType)xamlType).AddEnumValue("By3To2", Visualizer.Controls.AppWidget.WindowRatioMode.By3To2);
                    ((XamlUserType)xamlType).AddEnumValue("By4To3", Visualizer.Controls.AppWidget.WindowRatioMode.By4To3);
                    ((XamlUserType)xamlType).AddEnumValue("By16To9", Visualizer.Controls.AppWidget.WindowRatioMode.By16To9);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 33:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_33_Enum;
                }
                break;

            case 34:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_34_ValueType;
                }
                break;

            case 35:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.AppWidget.AppWidgetBase"));
                    ((XamlUserType)xamlType).Activator = Activate_35_AppGlobal;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_35_AppGlobal;
                    ((XamlUserType)xamlType).AddMemberName("IsBrushEnable");
                    ((XamlUserType)xamlType).AddMemberName("IsMagnifierEnable");
                    ((XamlUserType)xamlType).AddMemberName("ContentStretch");
                    ((XamlUserType)xamlType).AddMemberName("AppWidgetMode");
                    ((XamlUserType)xamlType).AddMemberName("WindowRatioMode");
                    ((XamlUserType)xamlType).AddMemberName("WindowStatus");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 36:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 37:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_37_AppWidgetMode;
                    ((XamlUserType)xamlType).AddEnumValue("Snapshot", Visualizer.Controls.AppWidget.AppWidgetMode.Snapshot);
                    ((XamlUserType)xamlType).AddEnumValue("Record", Visualizer.Controls.AppWidget.AppWidgetMode.Record);
                    ((XamlUserType)xamlType).AddEnumValue("TimeLapse", Visualizer.Controls.AppWidget.AppWidgetMode.TimeLapse);
                    ((XamlUserType)xamlType).AddEnumValue("SlowMotion", Visualizer.Controls.AppWidget.AppWidgetMode.SlowMotion);
                    ((XamlUserType)xamlType).AddEnumValue("StopMotion", Visualizer.Controls.AppWidget.AppWidgetMode.StopMotion);
                    ((XamlUserType)xamlType).AddEnumValue("BarCode", Visualizer.Controls.AppWidget.AppWidgetMode.BarCode);
                    ((XamlUserType)xamlType).AddEnumValue("ScanDoc", Visualizer.Controls.AppWidget.AppWidgetMode.ScanDoc);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 38:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_38_CustomWindowStatus;
                    ((XamlUserType)xamlType).AddEnumValue("Normal", Visualizer.CustomWindowStatus.Normal);
                    ((XamlUserType)xamlType).AddEnumValue("Min", Visualizer.CustomWindowStatus.Min);
                    ((XamlUserType)xamlType).AddEnumValue("Max", Visualizer.CustomWindowStatus.Max);
                    ((XamlUserType)xamlType).AddEnumValue("Full", Visualizer.CustomWindowStatus.Full);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 39:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.AppWidget.AppWidgetBase"));
                    ((XamlUserType)xamlType).Activator = Activate_39_AppRecorder;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_39_AppRecorder;
                    ((XamlUserType)xamlType).AddMemberName("Recorder");
                    ((XamlUserType)xamlType).AddMemberName("AudioDeviceList");
                    ((XamlUserType)xamlType).AddMemberName("QualityList");
                    ((XamlUserType)xamlType).AddMemberName("IsMute");
                    ((XamlUserType)xamlType).AddMemberName("IsRecording");
                    ((XamlUserType)xamlType).AddMemberName("IsSuspend");
                    ((XamlUserType)xamlType).AddMemberName("RecordCommand");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 40:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("BelreLix.ImageFlow.Flow.BaseFlow"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_40_Recorder;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 41:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Visualizer.Model.AudioDeviceModel>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_41_ObservableCollection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_41_ObservableCollection;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 42:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_42_Collection;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_42_Collection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_42_Collection;
                }
                break;

            case 43:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseModel"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_43_AudioDeviceModel;
                    ((XamlUserType)xamlType).AddMemberName("AudioSymbolicLink");
                    ((XamlUserType)xamlType).AddMemberName("DisplayText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 44:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 45:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Visualizer.Model.VideoQualityModel>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_45_ObservableCollection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_45_ObservableCollection;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 46:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_46_Collection;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_46_Collection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_46_Collection;
                }
                break;

            case 47:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseEnumModel`1<BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_47_VideoQualityModel;
                    ((XamlUserType)xamlType).AddMemberName("Quality");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 48:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseModel"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_48_BaseEnumModel;
                    ((XamlUserType)xamlType).AddMemberName("EnumValue");
                    ((XamlUserType)xamlType).AddMemberName("DisplayText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 49:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_49_VideoQuality;
                    ((XamlUserType)xamlType).AddEnumValue("High", BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality.High);
                    ((XamlUserType)xamlType).AddEnumValue("Normal", BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality.Normal);
                    ((XamlUserType)xamlType).AddEnumValue("Low", BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality.Low);
                }
                break;

            case 50:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    ((XamlUserType)xamlType).Activator = Activate_50_RadioButtons;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_50_RadioButtons;
                    ((XamlUserType)xamlType).SetContentPropertyName("Microsoft.UI.Xaml.Controls.RadioButtons.Items");
                    ((XamlUserType)xamlType).AddMemberName("Items");
                    ((XamlUserType)xamlType).AddMemberName("Header");
                    ((XamlUserType)xamlType).AddMemberName("ItemsSource");
                    ((XamlUserType)xamlType).AddMemberName("SelectedItem");
                    ((XamlUserType)xamlType).AddMemberName("HeaderTemplate");
                    ((XamlUserType)xamlType).AddMemberName("ItemTemplate");
                    ((XamlUserType)xamlType).AddMemberName("MaxColumns");
                    ((XamlUserType)xamlType).AddMemberName("SelectedIndex");
                }
                break;

            case 51:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 52:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_52_IList;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_52_IList;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 53:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 54:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 55:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 56:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.AppWidget.AppWidgetBase"));
                    ((XamlUserType)xamlType).Activator = Activate_56_AppScanDoc;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_56_AppScanDoc;
                    ((XamlUserType)xamlType).AddMemberName("IsDocScanned");
                    ((XamlUserType)xamlType).AddMemberName("IsAnchorMoveable");
                    ((XamlUserType)xamlType).AddMemberName("CounterCommand");
                    ((XamlUserType)xamlType).AddMemberName("IsAutoCapturing");
                    ((XamlUserType)xamlType).AddMemberName("IsPdfMode");
                    ((XamlUserType)xamlType).AddMemberName("IsOcrMode");
                    ((XamlUserType)xamlType).AddMemberName("IsOcrRunning");
                    ((XamlUserType)xamlType).AddMemberName("OcrDisplayText");
                    ((XamlUserType)xamlType).AddMemberName("DocScanCommand");
                    ((XamlUserType)xamlType).AddMemberName("SupportedDocRatios");
                    ((XamlUserType)xamlType).AddMemberName("SelectedDocRatio");
                    ((XamlUserType)xamlType).AddMemberName("SupportedDocAutoMode");
                    ((XamlUserType)xamlType).AddMemberName("SelectedDocAutoMode");
                    ((XamlUserType)xamlType).AddMemberName("GetDocScanAnchors");
                    ((XamlUserType)xamlType).AddMemberName("TriggerFlashAction");
                    ((XamlUserType)xamlType).AddMemberName("TriggerOcrFlyAction");
                    ((XamlUserType)xamlType).AddMemberName("TriggerCaptureFlyAction");
                    ((XamlUserType)xamlType).AddMemberName("MainFunctionButton");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 57:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_57_RelayCommand;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 58:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Visualizer.Model.DocRatioModel>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_58_ObservableCollection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_58_ObservableCollection;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 59:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_59_Collection;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_59_Collection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_59_Collection;
                }
                break;

            case 60:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseEnumModel`1<Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_60_DocRatioModel;
                    ((XamlUserType)xamlType).AddMemberName("DocRatioType");
                    ((XamlUserType)xamlType).AddMemberName("DisplayImage");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 61:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseModel"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_61_BaseEnumModel;
                    ((XamlUserType)xamlType).AddMemberName("EnumValue");
                    ((XamlUserType)xamlType).AddMemberName("DisplayText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 62:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_62_DocRatioType;
                    ((XamlUserType)xamlType).AddEnumValue("Auto", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.Auto);
                    ((XamlUserType)xamlType).AddEnumValue("B5", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.B5);
                    ((XamlUserType)xamlType).AddEnumValue("A5", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.A5);
                    ((XamlUserType)xamlType).AddEnumValue("A4", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.A4);
                    ((XamlUserType)xamlType).AddEnumValue("UsLetter", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.UsLetter);
                    ((XamlUserType)xamlType).AddEnumValue("UsBusinessCard", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.UsBusinessCard);
                    ((XamlUserType)xamlType).AddEnumValue("OneToOne", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.OneToOne);
                    ((XamlUserType)xamlType).AddEnumValue("ThreeToTwo", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.ThreeToTwo);
                    ((XamlUserType)xamlType).AddEnumValue("FourToThree", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.FourToThree);
                    ((XamlUserType)xamlType).AddEnumValue("PageLeftToRight", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.PageLeftToRight);
                    ((XamlUserType)xamlType).AddEnumValue("PageRightToLeft", Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType.PageRightToLeft);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 63:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 64:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Visualizer.Model.DocScanAutoModeModel>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_64_ObservableCollection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_64_ObservableCollection;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 65:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_65_Collection;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_65_Collection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_65_Collection;
                }
                break;

            case 66:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseEnumModel`1<Visualizer.Controls.AppWidget.AppScanDoc.AutoMode>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_66_DocScanAutoModeModel;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 67:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseModel"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_67_BaseEnumModel;
                    ((XamlUserType)xamlType).AddMemberName("EnumValue");
                    ((XamlUserType)xamlType).AddMemberName("DisplayText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 68:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_68_AutoMode;
                    ((XamlUserType)xamlType).AddEnumValue("None", Visualizer.Controls.AppWidget.AppScanDoc.AutoMode.None);
                    ((XamlUserType)xamlType).AddEnumValue("CountDown3", Visualizer.Controls.AppWidget.AppScanDoc.AutoMode.CountDown3);
                    ((XamlUserType)xamlType).AddEnumValue("CountDown5", Visualizer.Controls.AppWidget.AppScanDoc.AutoMode.CountDown5);
                    ((XamlUserType)xamlType).AddEnumValue("CountDown10", Visualizer.Controls.AppWidget.AppScanDoc.AutoMode.CountDown10);
                    ((XamlUserType)xamlType).AddEnumValue("CountDown15", Visualizer.Controls.AppWidget.AppScanDoc.AutoMode.CountDown15);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 69:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.MulticastDelegate"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_69_Func;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 70:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Delegate"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_70_MulticastDelegate;
                }
                break;

            case 71:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_71_Delegate;
                }
                break;

            case 72:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.MulticastDelegate"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_72_Action;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 73:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 74:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_74_SlowMotionRatioConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_74_SlowMotionRatioConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 75:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.AppWidget.AppWidgetBase"));
                    ((XamlUserType)xamlType).Activator = Activate_75_AppSlowMotion;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_75_AppSlowMotion;
                    ((XamlUserType)xamlType).AddMemberName("Recorder");
                    ((XamlUserType)xamlType).AddMemberName("SlowMotionRatioList");
                    ((XamlUserType)xamlType).AddMemberName("QualityList");
                    ((XamlUserType)xamlType).AddMemberName("IsRecording");
                    ((XamlUserType)xamlType).AddMemberName("IsSuspend");
                    ((XamlUserType)xamlType).AddMemberName("RecordCommand");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 76:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Int32>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_76_ObservableCollection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_76_ObservableCollection;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 77:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_77_Collection;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_77_Collection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_77_Collection;
                }
                break;

            case 78:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_78_SnapshotDelaySecondConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_78_SnapshotDelaySecondConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 79:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_79_ToggleSwitchStateFix;
                    ((XamlUserType)xamlType).AddMemberName("IsEnabled");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 80:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 81:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.AppWidget.AppWidgetBase"));
                    ((XamlUserType)xamlType).Activator = Activate_81_AppSnapshoter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_81_AppSnapshoter;
                    ((XamlUserType)xamlType).AddMemberName("CounterCommand");
                    ((XamlUserType)xamlType).AddMemberName("IsSnapshotting");
                    ((XamlUserType)xamlType).AddMemberName("IsDelayMode");
                    ((XamlUserType)xamlType).AddMemberName("SnapshotDelaySecondList");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 82:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.AppWidget.AppWidgetBase"));
                    ((XamlUserType)xamlType).Activator = Activate_82_AppStopMotion;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_82_AppStopMotion;
                    ((XamlUserType)xamlType).AddMemberName("ImagePicker");
                    ((XamlUserType)xamlType).AddMemberName("RenderStopMotionImage");
                    ((XamlUserType)xamlType).AddMemberName("IsPicking");
                    ((XamlUserType)xamlType).AddMemberName("FpsList");
                    ((XamlUserType)xamlType).AddMemberName("QualityList");
                    ((XamlUserType)xamlType).AddMemberName("PickImageCommand");
                    ((XamlUserType)xamlType).AddMemberName("CancelCommand");
                    ((XamlUserType)xamlType).AddMemberName("ExportCommand");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 83:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("BelreLix.ImageFlow.Flow.BaseFlow"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_83_ImagePicker;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 84:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.MulticastDelegate"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_84_Action;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 85:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_85_TimeLapseIntervalConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_85_TimeLapseIntervalConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 86:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.AppWidget.AppWidgetBase"));
                    ((XamlUserType)xamlType).Activator = Activate_86_AppTimeLapser;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_86_AppTimeLapser;
                    ((XamlUserType)xamlType).AddMemberName("TimeLapser");
                    ((XamlUserType)xamlType).AddMemberName("TimeLapseIntervalList");
                    ((XamlUserType)xamlType).AddMemberName("QualityList");
                    ((XamlUserType)xamlType).AddMemberName("IsRecording");
                    ((XamlUserType)xamlType).AddMemberName("IsSuspend");
                    ((XamlUserType)xamlType).AddMemberName("RecordCommand");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 87:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("BelreLix.ImageFlow.Flow.BaseFlow"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_87_TimeLapser;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 88:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_88_Thickness;
                    ((XamlUserType)xamlType).AddMemberName("Left");
                    ((XamlUserType)xamlType).AddMemberName("Top");
                    ((XamlUserType)xamlType).AddMemberName("Right");
                    ((XamlUserType)xamlType).AddMemberName("Bottom");
                }
                break;

            case 89:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 90:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_90_AppWidgetMessageVisibilityConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_90_AppWidgetMessageVisibilityConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 91:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_91_AppWidgetMessage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_91_AppWidgetMessage;
                    ((XamlUserType)xamlType).AddMemberName("Message");
                    ((XamlUserType)xamlType).AddMemberName("AutoHideMessage");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 92:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_92_GridLength;
                    ((XamlUserType)xamlType).AddMemberName("Value");
                    ((XamlUserType)xamlType).AddMemberName("GridUnitType");
                    ((XamlUserType)xamlType).AddMemberName("IsAbsolute");
                    ((XamlUserType)xamlType).AddMemberName("IsAuto");
                    ((XamlUserType)xamlType).AddMemberName("IsStar");
                }
                break;

            case 93:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_93_GridUnitType;
                    ((XamlUserType)xamlType).AddEnumValue("Auto", Microsoft.UI.Xaml.GridUnitType.Auto);
                    ((XamlUserType)xamlType).AddEnumValue("Pixel", Microsoft.UI.Xaml.GridUnitType.Pixel);
                    ((XamlUserType)xamlType).AddEnumValue("Star", Microsoft.UI.Xaml.GridUnitType.Star);
                }
                break;

            case 94:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_94_Implicit;
                    ((XamlUserType)xamlType).AddMemberName("ShowAnimations");
                    ((XamlUserType)xamlType).AddMemberName("HideAnimations");
                    ((XamlUserType)xamlType).AddMemberName("Animations");
                }
                break;

            case 95:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObjectCollection"));
                    ((XamlUserType)xamlType).Activator = Activate_95_ImplicitAnimationSet;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_95_ImplicitAnimationSet;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_95_ImplicitAnimationSet;
                }
                break;

            case 96:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 97:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 98:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Animations.ImplicitAnimation`2<String, System.Numerics.Vector3>"));
                    ((XamlUserType)xamlType).Activator = Activate_98_TranslationAnimation;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_98_TranslationAnimation;
                    ((XamlUserType)xamlType).SetContentPropertyName("CommunityToolkit.WinUI.Animations.Animation`2<String, System.Numerics.Vector3>.KeyFrames");
                }
                break;

            case 99:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Animations.Animation`2<String, System.Numerics.Vector3>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_99_ImplicitAnimation;
                    ((XamlUserType)xamlType).SetContentPropertyName("CommunityToolkit.WinUI.Animations.Animation`2<String, System.Numerics.Vector3>.KeyFrames");
                    ((XamlUserType)xamlType).AddMemberName("ImplicitTarget");
                }
                break;

            case 100:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Animations.Animation"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_100_Animation;
                    ((XamlUserType)xamlType).SetContentPropertyName("CommunityToolkit.WinUI.Animations.Animation`2<String, System.Numerics.Vector3>.KeyFrames");
                    ((XamlUserType)xamlType).AddMemberName("KeyFrames");
                    ((XamlUserType)xamlType).AddMemberName("From");
                    ((XamlUserType)xamlType).AddMemberName("To");
                }
                break;

            case 101:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_101_Animation;
                    ((XamlUserType)xamlType).AddMemberName("Duration");
                    ((XamlUserType)xamlType).AddMemberName("Delay");
                    ((XamlUserType)xamlType).AddMemberName("EasingType");
                    ((XamlUserType)xamlType).AddMemberName("EasingMode");
                    ((XamlUserType)xamlType).AddMemberName("Repeat");
                    ((XamlUserType)xamlType).AddMemberName("DelayBehavior");
                }
                break;

            case 102:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_102_IList;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_102_IList;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 103:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_103_IKeyFrame;
                }
                break;

            case 104:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).SetBoxedType(GetXamlTypeByName("TimeSpan"));
                    ((XamlUserType)xamlType).BoxInstance = ((XamlUserType)xamlType).BoxType<global::System.TimeSpan>;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_104_Nullable;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 105:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_105_TimeSpan;
                }
                break;

            case 106:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).SetBoxedType(GetXamlTypeByName("CommunityToolkit.WinUI.Animations.EasingType"));
                    ((XamlUserType)xamlType).BoxInstance = ((XamlUserType)xamlType).BoxType<global::CommunityToolkit.WinUI.Animations.EasingType>;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_106_Nullable;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 107:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_107_EasingType;
                    ((XamlUserType)xamlType).AddEnumValue("Default", global::CommunityToolkit.WinUI.Animations.EasingType.Default);
                    ((XamlUserType)xamlType).AddEnumValue("Linear", global::CommunityToolkit.WinUI.Animations.EasingType.Linear);
                    ((XamlUserType)xamlType).AddEnumValue("Cubic", global::CommunityToolkit.WinUI.Animations.EasingType.Cubic);
                    ((XamlUserType)xamlType).AddEnumValue("Back", global::CommunityToolkit.WinUI.Animations.EasingType.Back);
                    ((XamlUserType)xamlType).AddEnumValue("Bounce", global::CommunityToolkit.WinUI.Animations.EasingType.Bounce);
                    ((XamlUserType)xamlType).AddEnumValue("Elastic", global::CommunityToolkit.WinUI.Animations.EasingType.Elastic);
                    ((XamlUserType)xamlType).AddEnumValue("Circle", global::CommunityToolkit.WinUI.Animations.EasingType.Circle);
                    ((XamlUserType)xamlType).AddEnumValue("Quadratic", global::CommunityToolkit.WinUI.Animations.EasingType.Quadratic);
                    ((XamlUserType)xamlType).AddEnumValue("Quartic", global::CommunityToolkit.WinUI.Animations.EasingType.Quartic);
                    ((XamlUserType)xamlType).AddEnumValue("Quintic", global::CommunityToolkit.WinUI.Animations.EasingType.Quintic);
                    ((XamlUserType)xamlType).AddEnumValue("Sine", global::CommunityToolkit.WinUI.Animations.EasingType.Sine);
                }
                break;

            case 108:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).SetBoxedType(GetXamlTypeByName("Microsoft.UI.Xaml.Media.Animation.EasingMode"));
                    ((XamlUserType)xamlType).BoxInstance = ((XamlUserType)xamlType).BoxType<global::Microsoft.UI.Xaml.Media.Animation.EasingMode>;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_108_Nullable;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 109:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 110:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_110_RepeatOption;
                    ((XamlUserType)xamlType).CreateFromStringMethod = (string x) => { return global::CommunityToolkit.WinUI.Animations.RepeatOption.Parse(x); };
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 111:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_111_AnimationDelayBehavior;
                    ((XamlUserType)xamlType).AddEnumValue("SetInitialValueAfterDelay", global::Microsoft.UI.Composition.AnimationDelayBehavior.SetInitialValueAfterDelay);
                    ((XamlUserType)xamlType).AddEnumValue("SetInitialValueBeforeDelay", global::Microsoft.UI.Composition.AnimationDelayBehavior.SetInitialValueBeforeDelay);
                }
                break;

            case 112:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Animations.ImplicitAnimation`2<System.Nullable`1<Double>, Double>"));
                    ((XamlUserType)xamlType).Activator = Activate_112_OpacityAnimation;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_112_OpacityAnimation;
                    ((XamlUserType)xamlType).SetContentPropertyName("CommunityToolkit.WinUI.Animations.Animation`2<System.Nullable`1<Double>, Double>.KeyFrames");
                }
                break;

            case 113:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Animations.Animation`2<System.Nullable`1<Double>, Double>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_113_ImplicitAnimation;
                    ((XamlUserType)xamlType).SetContentPropertyName("CommunityToolkit.WinUI.Animations.Animation`2<System.Nullable`1<Double>, Double>.KeyFrames");
                    ((XamlUserType)xamlType).AddMemberName("ImplicitTarget");
                }
                break;

            case 114:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Animations.Animation"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_114_Animation;
                    ((XamlUserType)xamlType).SetContentPropertyName("CommunityToolkit.WinUI.Animations.Animation`2<System.Nullable`1<Double>, Double>.KeyFrames");
                    ((XamlUserType)xamlType).AddMemberName("KeyFrames");
                    ((XamlUserType)xamlType).AddMemberName("From");
                    ((XamlUserType)xamlType).AddMemberName("To");
                }
                break;

            case 115:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_115_IList;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_115_IList;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 116:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_116_IKeyFrame;
                }
                break;

            case 117:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).SetBoxedType(GetXamlTypeByName("Double"));
                    ((XamlUserType)xamlType).BoxInstance = ((XamlUserType)xamlType).BoxType<global::System.Double>;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_117_Nullable;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 118:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_118_WidgetChanger;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_118_WidgetChanger;
                    ((XamlUserType)xamlType).AddMemberName("AppWidgetMode");
                    ((XamlUserType)xamlType).AddMemberName("AppSelectedCommand");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 119:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_119_RelayCommand;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 120:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ListViewBase"));
                    ((XamlUserType)xamlType).Activator = Activate_120_Segmented;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_120_Segmented;
                }
                break;

            case 121:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 122:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 123:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ListViewItem"));
                    ((XamlUserType)xamlType).Activator = Activate_123_SegmentedItem;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_123_SegmentedItem;
                    ((XamlUserType)xamlType).AddMemberName("Icon");
                }
                break;

            case 124:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 125:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 126:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Slider"));
                    ((XamlUserType)xamlType).Activator = Activate_126_CustomSlider;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_126_CustomSlider;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 127:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 128:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    ((XamlUserType)xamlType).Activator = Activate_128_ColorPicker;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_128_ColorPicker;
                    ((XamlUserType)xamlType).AddMemberName("ColorSpectrumShape");
                    ((XamlUserType)xamlType).AddMemberName("IsAlphaEnabled");
                    ((XamlUserType)xamlType).AddMemberName("IsColorChannelTextInputVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsColorSliderVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsHexInputVisible");
                    ((XamlUserType)xamlType).AddMemberName("Color");
                    ((XamlUserType)xamlType).AddMemberName("ColorSpectrumComponents");
                    ((XamlUserType)xamlType).AddMemberName("IsAlphaSliderVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsAlphaTextInputVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsColorPreviewVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsColorSpectrumVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsMoreButtonVisible");
                    ((XamlUserType)xamlType).AddMemberName("MaxHue");
                    ((XamlUserType)xamlType).AddMemberName("MaxSaturation");
                    ((XamlUserType)xamlType).AddMemberName("MaxValue");
                    ((XamlUserType)xamlType).AddMemberName("MinHue");
                    ((XamlUserType)xamlType).AddMemberName("MinSaturation");
                    ((XamlUserType)xamlType).AddMemberName("MinValue");
                    ((XamlUserType)xamlType).AddMemberName("Orientation");
                    ((XamlUserType)xamlType).AddMemberName("PreviousColor");
                }
                break;

            case 129:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_129_ColorSpectrumShape;
                    ((XamlUserType)xamlType).AddEnumValue("Box", global::Microsoft.UI.Xaml.Controls.ColorSpectrumShape.Box);
                    ((XamlUserType)xamlType).AddEnumValue("Ring", global::Microsoft.UI.Xaml.Controls.ColorSpectrumShape.Ring);
                }
                break;

            case 130:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_130_Color;
                    ((XamlUserType)xamlType).AddMemberName("A");
                    ((XamlUserType)xamlType).AddMemberName("R");
                    ((XamlUserType)xamlType).AddMemberName("G");
                    ((XamlUserType)xamlType).AddMemberName("B");
                }
                break;

            case 131:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_131_ColorSpectrumComponents;
                    ((XamlUserType)xamlType).AddEnumValue("HueValue", global::Microsoft.UI.Xaml.Controls.ColorSpectrumComponents.HueValue);
                    ((XamlUserType)xamlType).AddEnumValue("ValueHue", global::Microsoft.UI.Xaml.Controls.ColorSpectrumComponents.ValueHue);
                    ((XamlUserType)xamlType).AddEnumValue("HueSaturation", global::Microsoft.UI.Xaml.Controls.ColorSpectrumComponents.HueSaturation);
                    ((XamlUserType)xamlType).AddEnumValue("SaturationHue", global::Microsoft.UI.Xaml.Controls.ColorSpectrumComponents.SaturationHue);
                    ((XamlUserType)xamlType).AddEnumValue("SaturationValue", global::Microsoft.UI.Xaml.Controls.ColorSpectrumComponents.SaturationValue);
                    ((XamlUserType)xamlType).AddEnumValue("ValueSaturation", global::Microsoft.UI.Xaml.Controls.ColorSpectrumComponents.ValueSaturation);
                }
                break;

            case 132:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).SetBoxedType(GetXamlTypeByName("Windows.UI.Color"));
                    ((XamlUserType)xamlType).BoxInstance = ((XamlUserType)xamlType).BoxType<global::Windows.UI.Color>;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_132_Nullable;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 133:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_133_BrushPanel;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_133_BrushPanel;
                    ((XamlUserType)xamlType).AddMemberName("ActionMode");
                    ((XamlUserType)xamlType).AddMemberName("BrushSize");
                    ((XamlUserType)xamlType).AddMemberName("BrushColor");
                    ((XamlUserType)xamlType).AddMemberName("EraserSize");
                    ((XamlUserType)xamlType).AddMemberName("ClearCommand");
                    ((XamlUserType)xamlType).AddMemberName("HighLighterWidth");
                    ((XamlUserType)xamlType).AddMemberName("MaxHighLighterWidth");
                    ((XamlUserType)xamlType).AddMemberName("HighLighterHeight");
                    ((XamlUserType)xamlType).AddMemberName("MaxHighLighterHeight");
                    ((XamlUserType)xamlType).AddMemberName("HighLighterIntensity");
                    ((XamlUserType)xamlType).AddMemberName("IsHighLighterMagnetic");
                    ((XamlUserType)xamlType).AddMemberName("IsMaskEnabled");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 134:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_134_BrushActionMode;
                    ((XamlUserType)xamlType).AddEnumValue("Pen", Visualizer.Controls.Brush.BrushActionMode.Pen);
                    ((XamlUserType)xamlType).AddEnumValue("Eraser", Visualizer.Controls.Brush.BrushActionMode.Eraser);
                    ((XamlUserType)xamlType).AddEnumValue("HighLighter", Visualizer.Controls.Brush.BrushActionMode.HighLighter);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 135:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_135_ICommand;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 136:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_136_PowerFrequencyToTextConvert;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_136_PowerFrequencyToTextConvert;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 137:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_137_CameraScaleModeToTextConvert;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_137_CameraScaleModeToTextConvert;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 138:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_138_CamVisualMode2FlyoutPlacementConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_138_CamVisualMode2FlyoutPlacementConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 139:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_139_CamVisualMode2MenuHorizontalAlignmentConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_139_CamVisualMode2MenuHorizontalAlignmentConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 140:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_140_CamVisualMode2MenuVerticalAlignmentConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_140_CamVisualMode2MenuVerticalAlignmentConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 141:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_141_CamVisualPip2SmallScaleConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_141_CamVisualPip2SmallScaleConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 142:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_142_LightIconConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_142_LightIconConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 143:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_143_CameraInfoToIconConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_143_CameraInfoToIconConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 144:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_144_FocusModeToText;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_144_FocusModeToText;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 145:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_145_DormetroCameraToBoolConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_145_DormetroCameraToBoolConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 146:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_146_MenuItemForegroundColorConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_146_MenuItemForegroundColorConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 147:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_147_FormatInfoTextConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_147_FormatInfoTextConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 148:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_148_CameraContextToBoolConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_148_CameraContextToBoolConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 149:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_149_CameraContextToFirmwareStringConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_149_CameraContextToFirmwareStringConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 150:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_150_ZoomScaleConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_150_ZoomScaleConverter;
                    ((XamlUserType)xamlType).AddMemberName("MaxScale");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 151:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_151_AiStageModeToBoolConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_151_AiStageModeToBoolConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 152:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_152_ZoomerMap;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_152_ZoomerMap;
                    ((XamlUserType)xamlType).AddMemberName("CamVisualMode");
                    ((XamlUserType)xamlType).AddMemberName("CropAreaDragCommand");
                    ((XamlUserType)xamlType).AddMemberName("MapWidth");
                    ((XamlUserType)xamlType).AddMemberName("MapHeight");
                    ((XamlUserType)xamlType).AddMemberName("CropRect");
                    ((XamlUserType)xamlType).AddMemberName("IsZoomerKeeping");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 153:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_153_CamVisualMode;
                    ((XamlUserType)xamlType).AddEnumValue("Full", Visualizer.Controls.CamVisual.CamVisualMode.Full);
                    ((XamlUserType)xamlType).AddEnumValue("Left", Visualizer.Controls.CamVisual.CamVisualMode.Left);
                    ((XamlUserType)xamlType).AddEnumValue("Right", Visualizer.Controls.CamVisual.CamVisualMode.Right);
                    ((XamlUserType)xamlType).AddEnumValue("Pip", Visualizer.Controls.CamVisual.CamVisualMode.Pip);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 154:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_154_RelayCommand;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 155:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_155_Rectangle;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 156:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.MulticastDelegate"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_156_Func;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 157:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Grid"));
                    ((XamlUserType)xamlType).Activator = Activate_157_UniformGrid;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_157_UniformGrid;
                    ((XamlUserType)xamlType).AddMemberName("Columns");
                    ((XamlUserType)xamlType).AddMemberName("FirstColumn");
                    ((XamlUserType)xamlType).AddMemberName("Orientation");
                    ((XamlUserType)xamlType).AddMemberName("Rows");
                    ((XamlUserType)xamlType).AddMemberName("AutoLayout");
                }
                break;

            case 158:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 159:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 160:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).SetBoxedType(GetXamlTypeByName("Boolean"));
                    ((XamlUserType)xamlType).BoxInstance = ((XamlUserType)xamlType).BoxType<global::System.Boolean>;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_160_Nullable;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 161:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                    ((XamlUserType)xamlType).Activator = Activate_161_AnimatedVisualPlayer;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_161_AnimatedVisualPlayer;
                    ((XamlUserType)xamlType).SetContentPropertyName("Microsoft.UI.Xaml.Controls.AnimatedVisualPlayer.Source");
                    ((XamlUserType)xamlType).AddMemberName("Source");
                    ((XamlUserType)xamlType).AddMemberName("AnimationOptimization");
                    ((XamlUserType)xamlType).AddMemberName("AutoPlay");
                    ((XamlUserType)xamlType).AddMemberName("Diagnostics");
                    ((XamlUserType)xamlType).AddMemberName("Duration");
                    ((XamlUserType)xamlType).AddMemberName("FallbackContent");
                    ((XamlUserType)xamlType).AddMemberName("IsAnimatedVisualLoaded");
                    ((XamlUserType)xamlType).AddMemberName("IsPlaying");
                    ((XamlUserType)xamlType).AddMemberName("PlaybackRate");
                    ((XamlUserType)xamlType).AddMemberName("ProgressObject");
                    ((XamlUserType)xamlType).AddMemberName("Stretch");
                }
                break;

            case 162:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_162_IAnimatedVisualSource;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 163:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_163_PlayerAnimationOptimization;
                    ((XamlUserType)xamlType).AddEnumValue("Latency", global::Microsoft.UI.Xaml.Controls.PlayerAnimationOptimization.Latency);
                    ((XamlUserType)xamlType).AddEnumValue("Resources", global::Microsoft.UI.Xaml.Controls.PlayerAnimationOptimization.Resources);
                }
                break;

            case 164:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_164_CompositionObject;
                }
                break;

            case 165:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseDialog"));
                    ((XamlUserType)xamlType).Activator = Activate_165_LoginDialog;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_165_LoginDialog;
                    ((XamlUserType)xamlType).AddMemberName("Header");
                    ((XamlUserType)xamlType).AddMemberName("Account");
                    ((XamlUserType)xamlType).AddMemberName("Password");
                    ((XamlUserType)xamlType).AddMemberName("IsOk");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 166:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentDialog"));
                    ((XamlUserType)xamlType).Activator = Activate_166_BaseDialog;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_166_BaseDialog;
                    ((XamlUserType)xamlType).AddMemberName("ServiceProvider");
                    ((XamlUserType)xamlType).AddMemberName("UiDispatcherQueue");
                    ((XamlUserType)xamlType).AddMemberName("UiSyncContext");
                    ((XamlUserType)xamlType).AddMemberName("Locale");
                    ((XamlUserType)xamlType).AddMemberName("Config");
                    ((XamlUserType)xamlType).AddMemberName("FileNameHelper");
                    ((XamlUserType)xamlType).AddMemberName("Tracer");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 167:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 168:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 169:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Controls.Segmented"));
                    ((XamlUserType)xamlType).Activator = Activate_169_CustomSegmented;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_169_CustomSegmented;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 170:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_170_CamVisual;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_170_CamVisual;
                    ((XamlUserType)xamlType).AddMemberName("ReservedTitleHeight");
                    ((XamlUserType)xamlType).AddMemberName("VisualIndex");
                    ((XamlUserType)xamlType).AddMemberName("ControlVisibility");
                    ((XamlUserType)xamlType).AddMemberName("VisualMode");
                    ((XamlUserType)xamlType).AddMemberName("IsGridOn");
                    ((XamlUserType)xamlType).AddMemberName("IsLoading");
                    ((XamlUserType)xamlType).AddMemberName("ExposureCompensationValueConverter");
                    ((XamlUserType)xamlType).AddMemberName("SetHotKeyEnabled");
                    ((XamlUserType)xamlType).AddMemberName("CameraAccessDeniedVisibility");
                    ((XamlUserType)xamlType).AddMemberName("CameraAccessRestartHintVisibility");
                    ((XamlUserType)xamlType).AddMemberName("ManagerContext");
                    ((XamlUserType)xamlType).AddMemberName("CameraContext");
                    ((XamlUserType)xamlType).AddMemberName("CameraWorkTask");
                    ((XamlUserType)xamlType).AddMemberName("DeviceButtonCallback");
                    ((XamlUserType)xamlType).AddMemberName("DisplayStoppedVisibility");
                    ((XamlUserType)xamlType).AddMemberName("CameraNoImageVisibility");
                    ((XamlUserType)xamlType).AddMemberName("FlowChannel");
                    ((XamlUserType)xamlType).AddMemberName("BufferPool");
                    ((XamlUserType)xamlType).AddMemberName("Adjuster");
                    ((XamlUserType)xamlType).AddMemberName("EnhanceLevel");
                    ((XamlUserType)xamlType).AddMemberName("Freezer");
                    ((XamlUserType)xamlType).AddMemberName("Filter");
                    ((XamlUserType)xamlType).AddMemberName("FilterList");
                    ((XamlUserType)xamlType).AddMemberName("SelectedFilter");
                    ((XamlUserType)xamlType).AddMemberName("IsFixImageSizeChanged");
                    ((XamlUserType)xamlType).AddMemberName("ImageSizeChangedCommand");
                    ((XamlUserType)xamlType).AddMemberName("RequiredImageFixDisableCommand");
                    ((XamlUserType)xamlType).AddMemberName("CropAreaDragCommand");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 171:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 172:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.MulticastDelegate"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_172_Action;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 173:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("BelreLix.BindingContext.BaseContext"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_173_ManagerContext;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 174:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_174_BaseContext;
                }
                break;

            case 175:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("BelreLix.BindingContext.BaseContext"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_175_CameraContext;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 176:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_176_Task;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 177:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.MulticastDelegate"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_177_Action;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 178:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_178_UInt16;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 179:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_179_NativeBufferPool;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 180:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("BelreLix.ImageFlow.Flow.BaseFlow"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_180_Adjuster;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 181:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("BelreLix.ImageFlow.Flow.BaseFlow"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_181_Freezer;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 182:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("BelreLix.ImageFlow.Flow.BaseFlow"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_182_Filter;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 183:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Visualizer.Model.FilterModel>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_183_ObservableCollection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_183_ObservableCollection;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 184:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_184_Collection;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_184_Collection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_184_Collection;
                }
                break;

            case 185:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseEnumModel`1<BelreLix.Core.FilterType>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_185_FilterModel;
                    ((XamlUserType)xamlType).AddMemberName("FilterType");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 186:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseModel"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_186_BaseEnumModel;
                    ((XamlUserType)xamlType).AddMemberName("EnumValue");
                    ((XamlUserType)xamlType).AddMemberName("DisplayText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 187:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_187_FilterType;
                    ((XamlUserType)xamlType).AddEnumValue("None", BelreLix.Core.FilterType.None);
                    ((XamlUserType)xamlType).AddEnumValue("BlackWhite", BelreLix.Core.FilterType.BlackWhite);
                    ((XamlUserType)xamlType).AddEnumValue("InvertedBlackWhite", BelreLix.Core.FilterType.InvertedBlackWhite);
                    ((XamlUserType)xamlType).AddEnumValue("RedOnBlack", BelreLix.Core.FilterType.RedOnBlack);
                    ((XamlUserType)xamlType).AddEnumValue("YellowOnBlack", BelreLix.Core.FilterType.YellowOnBlack);
                    ((XamlUserType)xamlType).AddEnumValue("YellowOnBlue", BelreLix.Core.FilterType.YellowOnBlue);
                    ((XamlUserType)xamlType).AddEnumValue("WhiteOnBlue", BelreLix.Core.FilterType.WhiteOnBlue);
                    ((XamlUserType)xamlType).AddEnumValue("Invert", BelreLix.Core.FilterType.Invert);
                    ((XamlUserType)xamlType).AddEnumValue("GrayScale", BelreLix.Core.FilterType.GrayScale);
                    ((XamlUserType)xamlType).AddEnumValue("Sepia", BelreLix.Core.FilterType.Sepia);
                }
                break;

            case 188:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_188_RelayCommand;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 189:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_189_AgentLogo;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_189_AgentLogo;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 190:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_190_BarCode;
                    ((XamlUserType)xamlType).AddMemberName("GoVisibility");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 191:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_191_Counter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_191_Counter;
                    ((XamlUserType)xamlType).AddMemberName("CounterText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 192:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_192_Magnifier;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_192_Magnifier;
                    ((XamlUserType)xamlType).AddMemberName("MagnifierSize");
                    ((XamlUserType)xamlType).AddMemberName("Image");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 193:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 194:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseDialog"));
                    ((XamlUserType)xamlType).Activator = Activate_194_AssertDialog;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_194_AssertDialog;
                    ((XamlUserType)xamlType).AddMemberName("Message");
                    ((XamlUserType)xamlType).AddMemberName("OkText");
                    ((XamlUserType)xamlType).AddMemberName("CancelText");
                    ((XamlUserType)xamlType).AddMemberName("ExtendText");
                    ((XamlUserType)xamlType).AddMemberName("Result");
                    ((XamlUserType)xamlType).AddMemberName("IsOk");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 195:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_195_AssertResult;
                    ((XamlUserType)xamlType).AddEnumValue("Ok", Visualizer.Controls.Dialog.AssertDialog.AssertResult.Ok);
                    ((XamlUserType)xamlType).AddEnumValue("Cancel", Visualizer.Controls.Dialog.AssertDialog.AssertResult.Cancel);
                    ((XamlUserType)xamlType).AddEnumValue("Extend", Visualizer.Controls.Dialog.AssertDialog.AssertResult.Extend);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 196:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseDialog"));
                    ((XamlUserType)xamlType).Activator = Activate_196_BarCodeDialog;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_196_BarCodeDialog;
                    ((XamlUserType)xamlType).AddMemberName("Message");
                    ((XamlUserType)xamlType).AddMemberName("GoText");
                    ((XamlUserType)xamlType).AddMemberName("GoVisibility");
                    ((XamlUserType)xamlType).AddMemberName("CopyText");
                    ((XamlUserType)xamlType).AddMemberName("CloseText");
                    ((XamlUserType)xamlType).AddMemberName("Result");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 197:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_197_DialogResult;
                    ((XamlUserType)xamlType).AddEnumValue("Go", Visualizer.Controls.Dialog.BarCodeDialog.DialogResult.Go);
                    ((XamlUserType)xamlType).AddEnumValue("Copy", Visualizer.Controls.Dialog.BarCodeDialog.DialogResult.Copy);
                    ((XamlUserType)xamlType).AddEnumValue("Close", Visualizer.Controls.Dialog.BarCodeDialog.DialogResult.Close);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 198:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    ((XamlUserType)xamlType).Activator = Activate_198_CamRealTimeViewer;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_198_CamRealTimeViewer;
                    ((XamlUserType)xamlType).AddMemberName("Info");
                    ((XamlUserType)xamlType).AddMemberName("Locale");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 199:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_199_CamRealtimeInfo;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 200:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Window"));
                    ((XamlUserType)xamlType).Activator = Activate_200_WindowEx;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_200_WindowEx;
                    ((XamlUserType)xamlType).SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                    ((XamlUserType)xamlType).AddMemberName("WindowContent");
                    ((XamlUserType)xamlType).AddMemberName("Width");
                    ((XamlUserType)xamlType).AddMemberName("Height");
                    ((XamlUserType)xamlType).AddMemberName("MaxWidth");
                    ((XamlUserType)xamlType).AddMemberName("MaxHeight");
                    ((XamlUserType)xamlType).AddMemberName("IsAlwaysOnTop");
                    ((XamlUserType)xamlType).AddMemberName("IsMaximizable");
                    ((XamlUserType)xamlType).AddMemberName("IsMinimizable");
                    ((XamlUserType)xamlType).AddMemberName("IsResizable");
                    ((XamlUserType)xamlType).AddMemberName("Title");
                    ((XamlUserType)xamlType).AddMemberName("AppWindow");
                    ((XamlUserType)xamlType).AddMemberName("TaskBarIcon");
                    ((XamlUserType)xamlType).AddMemberName("PersistenceId");
                    ((XamlUserType)xamlType).AddMemberName("IsTitleBarVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsVisibleInTray");
                    ((XamlUserType)xamlType).AddMemberName("WindowState");
                    ((XamlUserType)xamlType).AddMemberName("IsShownInSwitchers");
                    ((XamlUserType)xamlType).AddMemberName("Presenter");
                    ((XamlUserType)xamlType).AddMemberName("PresenterKind");
                    ((XamlUserType)xamlType).AddMemberName("MinWidth");
                    ((XamlUserType)xamlType).AddMemberName("MinHeight");
                    ((XamlUserType)xamlType).AddMemberName("Backdrop");
                }
                break;

            case 201:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 202:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_202_AppWindow;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 203:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_203_Icon;
                    ((XamlUserType)xamlType).CreateFromStringMethod = global::WinUIEx.Icon.FromFile;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 204:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_204_WindowState;
                    ((XamlUserType)xamlType).AddEnumValue("Normal", global::WinUIEx.WindowState.Normal);
                    ((XamlUserType)xamlType).AddEnumValue("Minimized", global::WinUIEx.WindowState.Minimized);
                    ((XamlUserType)xamlType).AddEnumValue("Maximized", global::WinUIEx.WindowState.Maximized);
                }
                break;

            case 205:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_205_AppWindowPresenter;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 206:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_206_AppWindowPresenterKind;
                    ((XamlUserType)xamlType).AddEnumValue("Default", global::Microsoft.UI.Windowing.AppWindowPresenterKind.Default);
                    ((XamlUserType)xamlType).AddEnumValue("CompactOverlay", global::Microsoft.UI.Windowing.AppWindowPresenterKind.CompactOverlay);
                    ((XamlUserType)xamlType).AddEnumValue("FullScreen", global::Microsoft.UI.Windowing.AppWindowPresenterKind.FullScreen);
                    ((XamlUserType)xamlType).AddEnumValue("Overlapped", global::Microsoft.UI.Windowing.AppWindowPresenterKind.Overlapped);
                }
                break;

            case 207:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_207_SystemBackdrop;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 208:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Animations.ImplicitAnimation`2<String, System.Numerics.Vector3>"));
                    ((XamlUserType)xamlType).Activator = Activate_208_OffsetAnimation;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_208_OffsetAnimation;
                    ((XamlUserType)xamlType).SetContentPropertyName("CommunityToolkit.WinUI.Animations.Animation`2<String, System.Numerics.Vector3>.KeyFrames");
                }
                break;

            case 209:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentPresenter"));
                    ((XamlUserType)xamlType).Activator = Activate_209_SwitchPresenter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_209_SwitchPresenter;
                    ((XamlUserType)xamlType).SetContentPropertyName("CommunityToolkit.WinUI.Controls.SwitchPresenter.SwitchCases");
                    ((XamlUserType)xamlType).AddMemberName("SwitchCases");
                    ((XamlUserType)xamlType).AddMemberName("Value");
                    ((XamlUserType)xamlType).AddMemberName("CurrentCase");
                    ((XamlUserType)xamlType).AddMemberName("TargetType");
                }
                break;

            case 210:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 211:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObjectCollection"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_211_CaseCollection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_211_CaseCollection;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 212:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    ((XamlUserType)xamlType).Activator = Activate_212_Case;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_212_Case;
                    ((XamlUserType)xamlType).SetContentPropertyName("CommunityToolkit.WinUI.Controls.Case.Content");
                    ((XamlUserType)xamlType).AddMemberName("Content");
                    ((XamlUserType)xamlType).AddMemberName("Value");
                    ((XamlUserType)xamlType).AddMemberName("IsDefault");
                }
                break;

            case 213:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Reflection.MemberInfo"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_213_Type;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 214:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_214_MemberInfo;
                }
                break;

            case 215:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    ((XamlUserType)xamlType).Activator = Activate_215_ScrollView;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_215_ScrollView;
                    ((XamlUserType)xamlType).SetContentPropertyName("Microsoft.UI.Xaml.Controls.ScrollView.Content");
                    ((XamlUserType)xamlType).AddMemberName("Content");
                    ((XamlUserType)xamlType).AddMemberName("HorizontalScrollMode");
                    ((XamlUserType)xamlType).AddMemberName("VerticalScrollBarVisibility");
                    ((XamlUserType)xamlType).AddMemberName("ComputedHorizontalScrollBarVisibility");
                    ((XamlUserType)xamlType).AddMemberName("ComputedHorizontalScrollMode");
                    ((XamlUserType)xamlType).AddMemberName("ComputedVerticalScrollBarVisibility");
                    ((XamlUserType)xamlType).AddMemberName("ComputedVerticalScrollMode");
                    ((XamlUserType)xamlType).AddMemberName("ContentOrientation");
                    ((XamlUserType)xamlType).AddMemberName("CurrentAnchor");
                    ((XamlUserType)xamlType).AddMemberName("ExpressionAnimationSources");
                    ((XamlUserType)xamlType).AddMemberName("ExtentHeight");
                    ((XamlUserType)xamlType).AddMemberName("ExtentWidth");
                    ((XamlUserType)xamlType).AddMemberName("HorizontalAnchorRatio");
                    ((XamlUserType)xamlType).AddMemberName("HorizontalOffset");
                    ((XamlUserType)xamlType).AddMemberName("HorizontalScrollBarVisibility");
                    ((XamlUserType)xamlType).AddMemberName("HorizontalScrollChainMode");
                    ((XamlUserType)xamlType).AddMemberName("HorizontalScrollRailMode");
                    ((XamlUserType)xamlType).AddMemberName("IgnoredInputKinds");
                    ((XamlUserType)xamlType).AddMemberName("MaxZoomFactor");
                    ((XamlUserType)xamlType).AddMemberName("MinZoomFactor");
                    ((XamlUserType)xamlType).AddMemberName("ScrollPresenter");
                    ((XamlUserType)xamlType).AddMemberName("ScrollableHeight");
                    ((XamlUserType)xamlType).AddMemberName("ScrollableWidth");
                    ((XamlUserType)xamlType).AddMemberName("State");
                    ((XamlUserType)xamlType).AddMemberName("VerticalAnchorRatio");
                    ((XamlUserType)xamlType).AddMemberName("VerticalOffset");
                    ((XamlUserType)xamlType).AddMemberName("VerticalScrollChainMode");
                    ((XamlUserType)xamlType).AddMemberName("VerticalScrollMode");
                    ((XamlUserType)xamlType).AddMemberName("VerticalScrollRailMode");
                    ((XamlUserType)xamlType).AddMemberName("ViewportHeight");
                    ((XamlUserType)xamlType).AddMemberName("ViewportWidth");
                    ((XamlUserType)xamlType).AddMemberName("ZoomChainMode");
                    ((XamlUserType)xamlType).AddMemberName("ZoomFactor");
                    ((XamlUserType)xamlType).AddMemberName("ZoomMode");
                }
                break;

            case 216:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_216_ScrollingScrollMode;
                    ((XamlUserType)xamlType).AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Enabled);
                    ((XamlUserType)xamlType).AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Disabled);
                    ((XamlUserType)xamlType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode.Auto);
                }
                break;

            case 217:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_217_ScrollingScrollBarVisibility;
                    ((XamlUserType)xamlType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Auto);
                    ((XamlUserType)xamlType).AddEnumValue("Visible", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Visible);
                    ((XamlUserType)xamlType).AddEnumValue("Hidden", global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility.Hidden);
                }
                break;

            case 218:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_218_ScrollingContentOrientation;
                    ((XamlUserType)xamlType).AddEnumValue("Vertical", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Vertical);
                    ((XamlUserType)xamlType).AddEnumValue("Horizontal", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Horizontal);
                    ((XamlUserType)xamlType).AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.None);
                    ((XamlUserType)xamlType).AddEnumValue("Both", global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation.Both);
                }
                break;

            case 219:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Composition.CompositionObject"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_219_CompositionPropertySet;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 220:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_220_ScrollingChainMode;
                    ((XamlUserType)xamlType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Auto);
                    ((XamlUserType)xamlType).AddEnumValue("Always", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Always);
                    ((XamlUserType)xamlType).AddEnumValue("Never", global::Microsoft.UI.Xaml.Controls.ScrollingChainMode.Never);
                }
                break;

            case 221:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_221_ScrollingRailMode;
                    ((XamlUserType)xamlType).AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingRailMode.Enabled);
                    ((XamlUserType)xamlType).AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingRailMode.Disabled);
                }
                break;

            case 222:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_222_ScrollingInputKinds;
                    ((XamlUserType)xamlType).AddEnumValue("None", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.None);
                    ((XamlUserType)xamlType).AddEnumValue("Touch", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Touch);
                    ((XamlUserType)xamlType).AddEnumValue("Pen", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Pen);
                    ((XamlUserType)xamlType).AddEnumValue("MouseWheel", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.MouseWheel);
                    ((XamlUserType)xamlType).AddEnumValue("Keyboard", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Keyboard);
                    ((XamlUserType)xamlType).AddEnumValue("Gamepad", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.Gamepad);
                    ((XamlUserType)xamlType).AddEnumValue("All", global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds.All);
                }
                break;

            case 223:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.FrameworkElement"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_223_ScrollPresenter;
                    ((XamlUserType)xamlType).SetContentPropertyName("Microsoft.UI.Xaml.Controls.Primitives.ScrollPresenter.Content");
                    ((XamlUserType)xamlType).AddMemberName("Content");
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 224:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_224_ScrollingInteractionState;
                    ((XamlUserType)xamlType).AddEnumValue("Idle", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Idle);
                    ((XamlUserType)xamlType).AddEnumValue("Interaction", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Interaction);
                    ((XamlUserType)xamlType).AddEnumValue("Inertia", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Inertia);
                    ((XamlUserType)xamlType).AddEnumValue("Animation", global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState.Animation);
                }
                break;

            case 225:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 226:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_226_ScrollingZoomMode;
                    ((XamlUserType)xamlType).AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode.Enabled);
                    ((XamlUserType)xamlType).AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode.Disabled);
                }
                break;

            case 227:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.TextIconExtension"));
                    ((XamlUserType)xamlType).Activator = Activate_227_FontIconExtension;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_227_FontIconExtension;
                    ((XamlUserType)xamlType).AddMemberName("Glyph");
                    ((XamlUserType)xamlType).AddMemberName("FontFamily");
                    ((XamlUserType)xamlType).SetIsMarkupExtension();
                }
                break;

            case 228:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Markup.MarkupExtension"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_228_TextIconExtension;
                    ((XamlUserType)xamlType).AddMemberName("FontSize");
                    ((XamlUserType)xamlType).AddMemberName("FontWeight");
                    ((XamlUserType)xamlType).AddMemberName("FontStyle");
                    ((XamlUserType)xamlType).AddMemberName("Foreground");
                    ((XamlUserType)xamlType).AddMemberName("IsTextScaleFactorEnabled");
                    ((XamlUserType)xamlType).AddMemberName("MirroredWhenRightToLeft");
                    ((XamlUserType)xamlType).SetIsMarkupExtension();
                }
                break;

            case 229:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 230:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 231:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_231_FontWeight;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 232:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_232_FontStyle;
                    ((XamlUserType)xamlType).AddEnumValue("Normal", global::Windows.UI.Text.FontStyle.Normal);
                    ((XamlUserType)xamlType).AddEnumValue("Oblique", global::Windows.UI.Text.FontStyle.Oblique);
                    ((XamlUserType)xamlType).AddEnumValue("Italic", global::Windows.UI.Text.FontStyle.Italic);
                }
                break;

            case 233:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 234:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("WinUIEx.WindowEx"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_234_CamInfoWindow;
                    ((XamlUserType)xamlType).SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                    ((XamlUserType)xamlType).AddMemberName("MainCamInfo");
                    ((XamlUserType)xamlType).AddMemberName("SubCamInfo");
                    ((XamlUserType)xamlType).AddMemberName("DebugText");
                    ((XamlUserType)xamlType).AddMemberName("Config");
                    ((XamlUserType)xamlType).AddMemberName("Locale");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 235:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.SwapChainPanel"));
                    ((XamlUserType)xamlType).Activator = Activate_235_CanvasSwapChainPanel;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_235_CanvasSwapChainPanel;
                    ((XamlUserType)xamlType).AddMemberName("SwapChain");
                }
                break;

            case 236:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 237:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_237_CanvasSwapChain;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 238:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("WinUIEx.WindowEx"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_238_ImageWindow;
                    ((XamlUserType)xamlType).SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                    ((XamlUserType)xamlType).AddMemberName("HeaderText");
                    ((XamlUserType)xamlType).AddMemberName("ContentStretch");
                    ((XamlUserType)xamlType).AddMemberName("CustomVisible");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 239:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    ((XamlUserType)xamlType).Activator = Activate_239_ProgressRing;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_239_ProgressRing;
                    ((XamlUserType)xamlType).AddMemberName("IsActive");
                    ((XamlUserType)xamlType).AddMemberName("IsIndeterminate");
                    ((XamlUserType)xamlType).AddMemberName("Maximum");
                    ((XamlUserType)xamlType).AddMemberName("Minimum");
                    ((XamlUserType)xamlType).AddMemberName("TemplateSettings");
                    ((XamlUserType)xamlType).AddMemberName("Value");
                }
                break;

            case 240:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_240_ProgressRingTemplateSettings;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 241:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseDialog"));
                    ((XamlUserType)xamlType).Activator = Activate_241_OcrLanguageDialog;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_241_OcrLanguageDialog;
                    ((XamlUserType)xamlType).AddMemberName("Languages");
                    ((XamlUserType)xamlType).AddMemberName("SelectedLanguage");
                    ((XamlUserType)xamlType).AddMemberName("DirectionIndex");
                    ((XamlUserType)xamlType).AddMemberName("DirectionVisibility");
                    ((XamlUserType)xamlType).AddMemberName("SelectedDirection");
                    ((XamlUserType)xamlType).AddMemberName("IsLoading");
                    ((XamlUserType)xamlType).AddMemberName("Engine");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 242:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_242_IReadOnlyList;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 243:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_243_OcrLanguage;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 244:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_244_OcrTextDirection;
                    ((XamlUserType)xamlType).AddEnumValue("Horizontal", Visualizer.OCR.OcrTextDirection.Horizontal);
                    ((XamlUserType)xamlType).AddEnumValue("Vertical", Visualizer.OCR.OcrTextDirection.Vertical);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 245:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_245_OcrEngine;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 246:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BasePage"));
                    ((XamlUserType)xamlType).Activator = Activate_246_BaseSettingPage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_246_BaseSettingPage;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 247:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Page"));
                    ((XamlUserType)xamlType).Activator = Activate_247_BasePage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_247_BasePage;
                    ((XamlUserType)xamlType).AddMemberName("ServiceProvider");
                    ((XamlUserType)xamlType).AddMemberName("UiDispatcherQueue");
                    ((XamlUserType)xamlType).AddMemberName("UiSyncContext");
                    ((XamlUserType)xamlType).AddMemberName("Locale");
                    ((XamlUserType)xamlType).AddMemberName("FileNameHelper");
                    ((XamlUserType)xamlType).AddMemberName("Config");
                    ((XamlUserType)xamlType).AddMemberName("Tracer");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 248:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 249:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Primitives.ButtonBase"));
                    ((XamlUserType)xamlType).Activator = Activate_249_SettingsCard;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_249_SettingsCard;
                    ((XamlUserType)xamlType).AddMemberName("Description");
                    ((XamlUserType)xamlType).AddMemberName("Header");
                    ((XamlUserType)xamlType).AddMemberName("HeaderIcon");
                    ((XamlUserType)xamlType).AddMemberName("ActionIcon");
                    ((XamlUserType)xamlType).AddMemberName("ActionIconToolTip");
                    ((XamlUserType)xamlType).AddMemberName("IsClickEnabled");
                    ((XamlUserType)xamlType).AddMemberName("ContentAlignment");
                    ((XamlUserType)xamlType).AddMemberName("IsActionIconVisible");
                }
                break;

            case 250:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 251:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_251_ContentAlignment;
                    ((XamlUserType)xamlType).AddEnumValue("Right", global::CommunityToolkit.WinUI.Controls.ContentAlignment.Right);
                    ((XamlUserType)xamlType).AddEnumValue("Left", global::CommunityToolkit.WinUI.Controls.ContentAlignment.Left);
                    ((XamlUserType)xamlType).AddEnumValue("Vertical", global::CommunityToolkit.WinUI.Controls.ContentAlignment.Vertical);
                }
                break;

            case 252:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.Dialog.SettingPages.BaseSettingPage"));
                    ((XamlUserType)xamlType).Activator = Activate_252_CameraPage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_252_CameraPage;
                    ((XamlUserType)xamlType).AddMemberName("IsCameraConfigApply");
                    ((XamlUserType)xamlType).AddMemberName("IsAutoDirectDormetroNormal");
                    ((XamlUserType)xamlType).AddMemberName("IsAutoDirectDormetroWireless");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 253:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.Dialog.SettingPages.BaseSettingPage"));
                    ((XamlUserType)xamlType).Activator = Activate_253_CommonPage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_253_CommonPage;
                    ((XamlUserType)xamlType).AddMemberName("IsAlwaysAskOutputFolder");
                    ((XamlUserType)xamlType).AddMemberName("UserCustomOutputFolder");
                    ((XamlUserType)xamlType).AddMemberName("FileNameStyleList");
                    ((XamlUserType)xamlType).AddMemberName("SelectedFileNameStyle");
                    ((XamlUserType)xamlType).AddMemberName("FileSn");
                    ((XamlUserType)xamlType).AddMemberName("FileNamePrefix");
                    ((XamlUserType)xamlType).AddMemberName("LanguageList");
                    ((XamlUserType)xamlType).AddMemberName("SelectedLanguage");
                    ((XamlUserType)xamlType).AddMemberName("IsSoundFocusEnabled");
                    ((XamlUserType)xamlType).AddMemberName("IsSoundSnapshotEnabled");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 254:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Visualizer.Model.FileNameStyleModel>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_254_ObservableCollection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_254_ObservableCollection;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 255:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_255_Collection;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_255_Collection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_255_Collection;
                }
                break;

            case 256:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseEnumModel`1<Visualizer.Helpers.FileNameStyle>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_256_FileNameStyleModel;
                    ((XamlUserType)xamlType).AddMemberName("NameStyle");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 257:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseModel"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_257_BaseEnumModel;
                    ((XamlUserType)xamlType).AddMemberName("EnumValue");
                    ((XamlUserType)xamlType).AddMemberName("DisplayText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 258:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_258_FileNameStyle;
                    ((XamlUserType)xamlType).AddEnumValue("Default", Visualizer.Helpers.FileNameStyle.Default);
                    ((XamlUserType)xamlType).AddEnumValue("TimeDigit", Visualizer.Helpers.FileNameStyle.TimeDigit);
                    ((XamlUserType)xamlType).AddEnumValue("PrefixDigit", Visualizer.Helpers.FileNameStyle.PrefixDigit);
                    ((XamlUserType)xamlType).AddEnumValue("AskAlways", Visualizer.Helpers.FileNameStyle.AskAlways);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 259:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Collections.ObjectModel.Collection`1<Visualizer.Model.LangModel>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_259_ObservableCollection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_259_ObservableCollection;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 260:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_260_Collection;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_260_Collection;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_260_Collection;
                }
                break;

            case 261:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseEnumModel`1<WinAppTools.MultiLanguage.LocaleCulture>"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_261_LangModel;
                    ((XamlUserType)xamlType).AddMemberName("Culture");
                    ((XamlUserType)xamlType).AddMemberName("LangModelBinding");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 262:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Model.BaseModel"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_262_BaseEnumModel;
                    ((XamlUserType)xamlType).AddMemberName("EnumValue");
                    ((XamlUserType)xamlType).AddMemberName("DisplayText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 263:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_263_LocaleCulture;
                    ((XamlUserType)xamlType).AddEnumValue("English", global::WinAppTools.MultiLanguage.LocaleCulture.English);
                    ((XamlUserType)xamlType).AddEnumValue("German", global::WinAppTools.MultiLanguage.LocaleCulture.German);
                    ((XamlUserType)xamlType).AddEnumValue("Spanish", global::WinAppTools.MultiLanguage.LocaleCulture.Spanish);
                    ((XamlUserType)xamlType).AddEnumValue("Finnish", global::WinAppTools.MultiLanguage.LocaleCulture.Finnish);
                    ((XamlUserType)xamlType).AddEnumValue("French", global::WinAppTools.MultiLanguage.LocaleCulture.French);
                    ((XamlUserType)xamlType).AddEnumValue("Italian", global::WinAppTools.MultiLanguage.LocaleCulture.Italian);
                    ((XamlUserType)xamlType).AddEnumValue("Japanese", global::WinAppTools.MultiLanguage.LocaleCulture.Japanese);
                    ((XamlUserType)xamlType).AddEnumValue("Korean", global::WinAppTools.MultiLanguage.LocaleCulture.Korean);
                    ((XamlUserType)xamlType).AddEnumValue("Dutch", global::WinAppTools.MultiLanguage.LocaleCulture.Dutch);
                    ((XamlUserType)xamlType).AddEnumValue("Russian", global::WinAppTools.MultiLanguage.LocaleCulture.Russian);
                    ((XamlUserType)xamlType).AddEnumValue("Thai", global::WinAppTools.MultiLanguage.LocaleCulture.Thai);
                    ((XamlUserType)xamlType).AddEnumValue("Chinese", global::WinAppTools.MultiLanguage.LocaleCulture.Chinese);
                    ((XamlUserType)xamlType).AddEnumValue("Taiwan", global::WinAppTools.MultiLanguage.LocaleCulture.Taiwan);
                    ((XamlUserType)xamlType).AddEnumValue("Ukrainian", global::WinAppTools.MultiLanguage.LocaleCulture.Ukrainian);
                    ((XamlUserType)xamlType).AddEnumValue("Polish", global::WinAppTools.MultiLanguage.LocaleCulture.Polish);
                    ((XamlUserType)xamlType).AddEnumValue("Romanian", global::WinAppTools.MultiLanguage.LocaleCulture.Romanian);
                    ((XamlUserType)xamlType).AddEnumValue("Greece", global::WinAppTools.MultiLanguage.LocaleCulture.Greece);
                    ((XamlUserType)xamlType).AddEnumValue("Vietnamese", global::WinAppTools.MultiLanguage.LocaleCulture.Vietnamese);
                }
                break;

            case 264:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Array"));
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 265:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_265_Array;
                }
                break;

            case 266:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    ((XamlUserType)xamlType).Activator = Activate_266_KeyVisual;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_266_KeyVisual;
                    ((XamlUserType)xamlType).AddMemberName("KeyText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 267:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BaseControl"));
                    ((XamlUserType)xamlType).Activator = Activate_267_Hotkey;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_267_Hotkey;
                    ((XamlUserType)xamlType).AddMemberName("Key");
                    ((XamlUserType)xamlType).AddMemberName("Modifiers");
                    ((XamlUserType)xamlType).AddMemberName("DisplayText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 268:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_268_CustomVirtualKey;
                    ((XamlUserType)xamlType).AddEnumValue("None", WinAppTools.HotKey.CustomVirtualKey.None);
                    ((XamlUserType)xamlType).AddEnumValue("LeftButton", WinAppTools.HotKey.CustomVirtualKey.LeftButton);
                    ((XamlUserType)xamlType).AddEnumValue("RightButton", WinAppTools.HotKey.CustomVirtualKey.RightButton);
                    ((XamlUserType)xamlType).AddEnumValue("Cancel", WinAppTools.HotKey.CustomVirtualKey.Cancel);
                    ((XamlUserType)xamlType).AddEnumValue("MiddleButton", WinAppTools.HotKey.CustomVirtualKey.MiddleButton);
                    ((XamlUserType)xamlType).AddEnumValue("XButton1", WinAppTools.HotKey.CustomVirtualKey.XButton1);
                    ((XamlUserType)xamlType).AddEnumValue("XButton2", WinAppTools.HotKey.CustomVirtualKey.XButton2);
                    ((XamlUserType)xamlType).AddEnumValue("Back", WinAppTools.HotKey.CustomVirtualKey.Back);
                    ((XamlUserType)xamlType).AddEnumValue("Tab", WinAppTools.HotKey.CustomVirtualKey.Tab);
                    ((XamlUserType)xamlType).AddEnumValue("Clear", WinAppTools.HotKey.CustomVirtualKey.Clear);
                    ((XamlUserType)xamlType).AddEnumValue("Enter", WinAppTools.HotKey.CustomVirtualKey.Enter);
                    ((XamlUserType)xamlType).AddEnumValue("Shift", WinAppTools.HotKey.CustomVirtualKey.Shift);
                    ((XamlUserType)xamlType).AddEnumValue("Control", WinAppTools.HotKey.CustomVirtualKey.Control);
                    ((XamlUserType)xamlType).AddEnumValue("Menu", WinAppTools.HotKey.CustomVirtualKey.Menu);
                    ((XamlUserType)xamlType).AddEnumValue("Pause", WinAppTools.HotKey.CustomVirtualKey.Pause);
                    ((XamlUserType)xamlType).AddEnumValue("Capital", WinAppTools.HotKey.CustomVirtualKey.Capital);
                    ((XamlUserType)xamlType).AddEnumValue("Kana", WinAppTools.HotKey.CustomVirtualKey.Kana);
                    ((XamlUserType)xamlType).AddEnumValue("Hangeul", WinAppTools.HotKey.CustomVirtualKey.Hangeul);
                    ((XamlUserType)xamlType).AddEnumValue("Hangul", WinAppTools.HotKey.CustomVirtualKey.Hangul);
                    ((XamlUserType)xamlType).AddEnumValue("Junja", WinAppTools.HotKey.CustomVirtualKey.Junja);
                    ((XamlUserType)xamlType).AddEnumValue("Final", WinAppTools.HotKey.CustomVirtualKey.Final);
                    ((XamlUserType)xamlType).AddEnumValue("Hanja", WinAppTools.HotKey.CustomVirtualKey.Hanja);
                    ((XamlUserType)xamlType).AddEnumValue("Kanji", WinAppTools.HotKey.CustomVirtualKey.Kanji);
                    ((XamlUserType)xamlType).AddEnumValue("Escape", WinAppTools.HotKey.CustomVirtualKey.Escape);
                    ((XamlUserType)xamlType).AddEnumValue("Convert", WinAppTools.HotKey.CustomVirtualKey.Convert);
                    ((XamlUserType)xamlType).AddEnumValue("NonConvert", WinAppTools.HotKey.CustomVirtualKey.NonConvert);
                    ((XamlUserType)xamlType).AddEnumValue("Accept", WinAppTools.HotKey.CustomVirtualKey.Accept);
                    ((XamlUserType)xamlType).AddEnumValue("ModeChange", WinAppTools.HotKey.CustomVirtualKey.ModeChange);
                    ((XamlUserType)xamlType).AddEnumValue("Space", WinAppTools.HotKey.CustomVirtualKey.Space);
                    ((XamlUserType)xamlType).AddEnumValue("Prior", WinAppTools.HotKey.CustomVirtualKey.Prior);
                    ((XamlUserType)xamlType).AddEnumValue("Next", WinAppTools.HotKey.CustomVirtualKey.Next);
                    ((XamlUserType)xamlType).AddEnumValue("End", WinAppTools.HotKey.CustomVirtualKey.End);
                    ((XamlUserType)xamlType).AddEnumValue("Home", WinAppTools.HotKey.CustomVirtualKey.Home);
                    ((XamlUserType)xamlType).AddEnumValue("Left", WinAppTools.HotKey.CustomVirtualKey.Left);
                    ((XamlUserType)xamlType).AddEnumValue("Up", WinAppTools.HotKey.CustomVirtualKey.Up);
                    ((XamlUserType)xamlType).AddEnumValue("Right", WinAppTools.HotKey.CustomVirtualKey.Right);
                    ((XamlUserType)xamlType).AddEnumValue("Down", WinAppTools.HotKey.CustomVirtualKey.Down);
                    ((XamlUserType)xamlType).AddEnumValue("Select", WinAppTools.HotKey.CustomVirtualKey.Select);
                    ((XamlUserType)xamlType).AddEnumValue("Print", WinAppTools.HotKey.CustomVirtualKey.Print);
                    ((XamlUserType)xamlType).AddEnumValue("Execute", WinAppTools.HotKey.CustomVirtualKey.Execute);
                    ((XamlUserType)xamlType).AddEnumValue("Snapshot", WinAppTools.HotKey.CustomVirtualKey.Snapshot);
                    ((XamlUserType)xamlType).AddEnumValue("Insert", WinAppTools.HotKey.CustomVirtualKey.Insert);
                    ((XamlUserType)xamlType).AddEnumValue("Delete", WinAppTools.HotKey.CustomVirtualKey.Delete);
                    ((XamlUserType)xamlType).AddEnumValue("Help", WinAppTools.HotKey.CustomVirtualKey.Help);
                    ((XamlUserType)xamlType).AddEnumValue("Number0", WinAppTools.HotKey.CustomVirtualKey.Number0);
                    ((XamlUserType)xamlType).AddEnumValue("Number1", WinAppTools.HotKey.CustomVirtualKey.Number1);
                    ((XamlUserType)xamlType).AddEnumValue("Number2", WinAppTools.HotKey.CustomVirtualKey.Number2);
                    ((XamlUserType)xamlType).AddEnumValue("Number3", WinAppTools.HotKey.CustomVirtualKey.Number3);
                    ((XamlUserType)xamlType).AddEnumValue("Number4", WinAppTools.HotKey.CustomVirtualKey.Number4);
                    ((XamlUserType)xamlType).AddEnumValue("Number5", WinAppTools.HotKey.CustomVirtualKey.Number5);
                    ((XamlUserType)xamlType).AddEnumValue("Number6", WinAppTools.HotKey.CustomVirtualKey.Number6);
                    ((XamlUserType)xamlType).AddEnumValue("Number7", WinAppTools.HotKey.CustomVirtualKey.Number7);
                    ((XamlUserType)xamlType).AddEnumValue("Number8", WinAppTools.HotKey.CustomVirtualKey.Number8);
                    ((XamlUserType)xamlType).AddEnumValue("Number9", WinAppTools.HotKey.CustomVirtualKey.Number9);
                    ((XamlUserType)xamlType).AddEnumValue("A", WinAppTools.HotKey.CustomVirtualKey.A);
                    ((XamlUserType)xamlType).AddEnumValue("B", WinAppTools.HotKey.CustomVirtualKey.B);
                    ((XamlUserType)xamlType).AddEnumValue("C", WinAppTools.HotKey.CustomVirtualKey.C);
                    ((XamlUserType)xamlType).AddEnumValue("D", WinAppTools.HotKey.CustomVirtualKey.D);
                    ((XamlUserType)xamlType).AddEnumValue("E", WinAppTools.HotKey.CustomVirtualKey.E);
                    ((XamlUserType)xamlType).AddEnumValue("F", WinAppTools.HotKey.CustomVirtualKey.F);
                    ((XamlUserType)xamlType).AddEnumValue("G", WinAppTools.HotKey.CustomVirtualKey.G);
                    ((XamlUserType)xamlType).AddEnumValue("H", WinAppTools.HotKey.CustomVirtualKey.H);
                    ((XamlUserType)xamlType).AddEnumValue("I", WinAppTools.HotKey.CustomVirtualKey.I);
                    ((XamlUserType)xamlType).AddEnumValue("J", WinAppTools.HotKey.CustomVirtualKey.J);
                    ((XamlUserType)xamlType).AddEnumValue("K", WinAppTools.HotKey.CustomVirtualKey.K);
                    ((XamlUserType)xamlType).AddEnumValue("L", WinAppTools.HotKey.CustomVirtualKey.L);
                    ((XamlUserType)xamlType).AddEnumValue("M", WinAppTools.HotKey.CustomVirtualKey.M);
                    ((XamlUserType)xamlType).AddEnumValue("N", WinAppTools.HotKey.CustomVirtualKey.N);
                    ((XamlUserType)xamlType).AddEnumValue("O", WinAppTools.HotKey.CustomVirtualKey.O);
                    ((XamlUserType)xamlType).AddEnumValue("P", WinAppTools.HotKey.CustomVirtualKey.P);
                    ((XamlUserType)xamlType).AddEnumValue("Q", WinAppTools.HotKey.CustomVirtualKey.Q);
                    ((XamlUserType)xamlType).AddEnumValue("R", WinAppTools.HotKey.CustomVirtualKey.R);
                    ((XamlUserType)xamlType).AddEnumValue("S", WinAppTools.HotKey.CustomVirtualKey.S);
                    ((XamlUserType)xamlType).AddEnumValue("T", WinAppTools.HotKey.CustomVirtualKey.T);
                    ((XamlUserType)xamlType).AddEnumValue("U", WinAppTools.HotKey.CustomVirtualKey.U);
                    ((XamlUserType)xamlType).AddEnumValue("V", WinAppTools.HotKey.CustomVirtualKey.V);
                    ((XamlUserType)xamlType).AddEnumValue("W", WinAppTools.HotKey.CustomVirtualKey.W);
                    ((XamlUserType)xamlType).AddEnumValue("X", WinAppTools.HotKey.CustomVirtualKey.X);
                    ((XamlUserType)xamlType).AddEnumValue("Y", WinAppTools.HotKey.CustomVirtualKey.Y);
                    ((XamlUserType)xamlType).AddEnumValue("Z", WinAppTools.HotKey.CustomVirtualKey.Z);
                    ((XamlUserType)xamlType).AddEnumValue("LeftWindows", WinAppTools.HotKey.CustomVirtualKey.LeftWindows);
                    ((XamlUserType)xamlType).AddEnumValue("RightWindows", WinAppTools.HotKey.CustomVirtualKey.RightWindows);
                    ((XamlUserType)xamlType).AddEnumValue("Applications", WinAppTools.HotKey.CustomVirtualKey.Applications);
                    ((XamlUserType)xamlType).AddEnumValue("Sleep", WinAppTools.HotKey.CustomVirtualKey.Sleep);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad0", WinAppTools.HotKey.CustomVirtualKey.Numpad0);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad1", WinAppTools.HotKey.CustomVirtualKey.Numpad1);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad2", WinAppTools.HotKey.CustomVirtualKey.Numpad2);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad3", WinAppTools.HotKey.CustomVirtualKey.Numpad3);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad4", WinAppTools.HotKey.CustomVirtualKey.Numpad4);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad5", WinAppTools.HotKey.CustomVirtualKey.Numpad5);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad6", WinAppTools.HotKey.CustomVirtualKey.Numpad6);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad7", WinAppTools.HotKey.CustomVirtualKey.Numpad7);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad8", WinAppTools.HotKey.CustomVirtualKey.Numpad8);
                    ((XamlUserType)xamlType).AddEnumValue("Numpad9", WinAppTools.HotKey.CustomVirtualKey.Numpad9);
                    ((XamlUserType)xamlType).AddEnumValue("Multiply", WinAppTools.HotKey.CustomVirtualKey.Multiply);
                    ((XamlUserType)xamlType).AddEnumValue("Add", WinAppTools.HotKey.CustomVirtualKey.Add);
                    ((XamlUserType)xamlType).AddEnumValue("Separator", WinAppTools.HotKey.CustomVirtualKey.Separator);
                    ((XamlUserType)xamlType).AddEnumValue("Subtract", WinAppTools.HotKey.CustomVirtualKey.Subtract);
                    ((XamlUserType)xamlType).AddEnumValue("Decimal", WinAppTools.HotKey.CustomVirtualKey.Decimal);
                    ((XamlUserType)xamlType).AddEnumValue("Divide", WinAppTools.HotKey.CustomVirtualKey.Divide);
                    ((XamlUserType)xamlType).AddEnumValue("F1", WinAppTools.HotKey.CustomVirtualKey.F1);
                    ((XamlUserType)xamlType).AddEnumValue("F2", WinAppTools.HotKey.CustomVirtualKey.F2);
                    ((XamlUserType)xamlType).AddEnumValue("F3", WinAppTools.HotKey.CustomVirtualKey.F3);
                    ((XamlUserType)xamlType).AddEnumValue("F4", WinAppTools.HotKey.CustomVirtualKey.F4);
                    ((XamlUserType)xamlType).AddEnumValue("F5", WinAppTools.HotKey.CustomVirtualKey.F5);
                    ((XamlUserType)xamlType).AddEnumValue("F6", WinAppTools.HotKey.CustomVirtualKey.F6);
                    ((XamlUserType)xamlType).AddEnumValue("F7", WinAppTools.HotKey.CustomVirtualKey.F7);
                    ((XamlUserType)xamlType).AddEnumValue("F8", WinAppTools.HotKey.CustomVirtualKey.F8);
                    ((XamlUserType)xamlType).AddEnumValue("F9", WinAppTools.HotKey.CustomVirtualKey.F9);
                    ((XamlUserType)xamlType).AddEnumValue("F10", WinAppTools.HotKey.CustomVirtualKey.F10);
                    ((XamlUserType)xamlType).AddEnumValue("F11", WinAppTools.HotKey.CustomVirtualKey.F11);
                    ((XamlUserType)xamlType).AddEnumValue("F12", WinAppTools.HotKey.CustomVirtualKey.F12);
                    ((XamlUserType)xamlType).AddEnumValue("F13", WinAppTools.HotKey.CustomVirtualKey.F13);
                    ((XamlUserType)xamlType).AddEnumValue("F14", WinAppTools.HotKey.CustomVirtualKey.F14);
                    ((XamlUserType)xamlType).AddEnumValue("F15", WinAppTools.HotKey.CustomVirtualKey.F15);
                    ((XamlUserType)xamlType).AddEnumValue("F16", WinAppTools.HotKey.CustomVirtualKey.F16);
                    ((XamlUserType)xamlType).AddEnumValue("F17", WinAppTools.HotKey.CustomVirtualKey.F17);
                    ((XamlUserType)xamlType).AddEnumValue("F18", WinAppTools.HotKey.CustomVirtualKey.F18);
                    ((XamlUserType)xamlType).AddEnumValue("F19", WinAppTools.HotKey.CustomVirtualKey.F19);
                    ((XamlUserType)xamlType).AddEnumValue("F20", WinAppTools.HotKey.CustomVirtualKey.F20);
                    ((XamlUserType)xamlType).AddEnumValue("F21", WinAppTools.HotKey.CustomVirtualKey.F21);
                    ((XamlUserType)xamlType).AddEnumValue("F22", WinAppTools.HotKey.CustomVirtualKey.F22);
                    ((XamlUserType)xamlType).AddEnumValue("F23", WinAppTools.HotKey.CustomVirtualKey.F23);
                    ((XamlUserType)xamlType).AddEnumValue("F24", WinAppTools.HotKey.CustomVirtualKey.F24);
                    ((XamlUserType)xamlType).AddEnumValue("NumLock", WinAppTools.HotKey.CustomVirtualKey.NumLock);
                    ((XamlUserType)xamlType).AddEnumValue("Scroll", WinAppTools.HotKey.CustomVirtualKey.Scroll);
                    ((XamlUserType)xamlType).AddEnumValue("LeftShift", WinAppTools.HotKey.CustomVirtualKey.LeftShift);
                    ((XamlUserType)xamlType).AddEnumValue("RightShift", WinAppTools.HotKey.CustomVirtualKey.RightShift);
                    ((XamlUserType)xamlType).AddEnumValue("LeftControl", WinAppTools.HotKey.CustomVirtualKey.LeftControl);
                    ((XamlUserType)xamlType).AddEnumValue("RightControl", WinAppTools.HotKey.CustomVirtualKey.RightControl);
                    ((XamlUserType)xamlType).AddEnumValue("LeftMenu", WinAppTools.HotKey.CustomVirtualKey.LeftMenu);
                    ((XamlUserType)xamlType).AddEnumValue("RightMenu", WinAppTools.HotKey.CustomVirtualKey.RightMenu);
                    ((XamlUserType)xamlType).AddEnumValue("BrowserBack", WinAppTools.HotKey.CustomVirtualKey.BrowserBack);
                    ((XamlUserType)xamlType).AddEnumValue("BrowserForward", WinAppTools.HotKey.CustomVirtualKey.BrowserForward);
                    ((XamlUserType)xamlType).AddEnumValue("BrowserRefresh", WinAppTools.HotKey.CustomVirtualKey.BrowserRefresh);
                    ((XamlUserType)xamlType).AddEnumValue("BrowserStop", WinAppTools.HotKey.CustomVirtualKey.BrowserStop);
                    ((XamlUserType)xamlType).AddEnumValue("BrowserSearch", WinAppTools.HotKey.CustomVirtualKey.BrowserSearch);
                    ((XamlUserType)xamlType).AddEnumValue("BrowserFavorites", WinAppTools.HotKey.CustomVirtualKey.BrowserFavorites);
                    ((XamlUserType)xamlType).AddEnumValue("BrowserHome", WinAppTools.HotKey.CustomVirtualKey.BrowserHome);
                    ((XamlUserType)xamlType).AddEnumValue("VolumeMute", WinAppTools.HotKey.CustomVirtualKey.VolumeMute);
                    ((XamlUserType)xamlType).AddEnumValue("VolumeDown", WinAppTools.HotKey.CustomVirtualKey.VolumeDown);
                    ((XamlUserType)xamlType).AddEnumValue("VolumeUp", WinAppTools.HotKey.CustomVirtualKey.VolumeUp);
                    ((XamlUserType)xamlType).AddEnumValue("MediaNextTrack", WinAppTools.HotKey.CustomVirtualKey.MediaNextTrack);
                    ((XamlUserType)xamlType).AddEnumValue("MediaPrevTrack", WinAppTools.HotKey.CustomVirtualKey.MediaPrevTrack);
                    ((XamlUserType)xamlType).AddEnumValue("MediaStop", WinAppTools.HotKey.CustomVirtualKey.MediaStop);
                    ((XamlUserType)xamlType).AddEnumValue("MediaPlayPause", WinAppTools.HotKey.CustomVirtualKey.MediaPlayPause);
                    ((XamlUserType)xamlType).AddEnumValue("LaunchMail", WinAppTools.HotKey.CustomVirtualKey.LaunchMail);
                    ((XamlUserType)xamlType).AddEnumValue("LaunchMediaSelect", WinAppTools.HotKey.CustomVirtualKey.LaunchMediaSelect);
                    ((XamlUserType)xamlType).AddEnumValue("LaunchApp1", WinAppTools.HotKey.CustomVirtualKey.LaunchApp1);
                    ((XamlUserType)xamlType).AddEnumValue("LaunchApp2", WinAppTools.HotKey.CustomVirtualKey.LaunchApp2);
                    ((XamlUserType)xamlType).AddEnumValue("Oem1", WinAppTools.HotKey.CustomVirtualKey.Oem1);
                    ((XamlUserType)xamlType).AddEnumValue("OemPlus", WinAppTools.HotKey.CustomVirtualKey.OemPlus);
                    ((XamlUserType)xamlType).AddEnumValue("OemComma", WinAppTools.HotKey.CustomVirtualKey.OemComma);
                    ((XamlUserType)xamlType).AddEnumValue("OemMinus", WinAppTools.HotKey.CustomVirtualKey.OemMinus);
                    ((XamlUserType)xamlType).AddEnumValue("OemPeriod", WinAppTools.HotKey.CustomVirtualKey.OemPeriod);
                    ((XamlUserType)xamlType).AddEnumValue("Oem2", WinAppTools.HotKey.CustomVirtualKey.Oem2);
                    ((XamlUserType)xamlType).AddEnumValue("Oem3", WinAppTools.HotKey.CustomVirtualKey.Oem3);
                    ((XamlUserType)xamlType).AddEnumValue("Oem4", WinAppTools.HotKey.CustomVirtualKey.Oem4);
                    ((XamlUserType)xamlType).AddEnumValue("Oem5", WinAppTools.HotKey.CustomVirtualKey.Oem5);
                    ((XamlUserType)xamlType).AddEnumValue("Oem6", WinAppTools.HotKey.CustomVirtualKey.Oem6);
                    ((XamlUserType)xamlType).AddEnumValue("Oem7", WinAppTools.HotKey.CustomVirtualKey.Oem7);
                    ((XamlUserType)xamlType).AddEnumValue("Oem8", WinAppTools.HotKey.CustomVirtualKey.Oem8);
                    ((XamlUserType)xamlType).AddEnumValue("Oem102", WinAppTools.HotKey.CustomVirtualKey.Oem102);
                    ((XamlUserType)xamlType).AddEnumValue("ProcessKey", WinAppTools.HotKey.CustomVirtualKey.ProcessKey);
                    ((XamlUserType)xamlType).AddEnumValue("Packet", WinAppTools.HotKey.CustomVirtualKey.Packet);
                    ((XamlUserType)xamlType).AddEnumValue("Attention", WinAppTools.HotKey.CustomVirtualKey.Attention);
                    ((XamlUserType)xamlType).AddEnumValue("CrSel", WinAppTools.HotKey.CustomVirtualKey.CrSel);
                    ((XamlUserType)xamlType).AddEnumValue("ExSel", WinAppTools.HotKey.CustomVirtualKey.ExSel);
                    ((XamlUserType)xamlType).AddEnumValue("EraseEof", WinAppTools.HotKey.CustomVirtualKey.EraseEof);
                    ((XamlUserType)xamlType).AddEnumValue("Play", WinAppTools.HotKey.CustomVirtualKey.Play);
                    ((XamlUserType)xamlType).AddEnumValue("Zoom", WinAppTools.HotKey.CustomVirtualKey.Zoom);
                    ((XamlUserType)xamlType).AddEnumValue("Noname", WinAppTools.HotKey.CustomVirtualKey.Noname);
                    ((XamlUserType)xamlType).AddEnumValue("Pa1", WinAppTools.HotKey.CustomVirtualKey.Pa1);
                    ((XamlUserType)xamlType).AddEnumValue("OemClear", WinAppTools.HotKey.CustomVirtualKey.OemClear);
                }
                break;

            case 269:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_269_VirtualKeyModifiers;
                    ((XamlUserType)xamlType).AddEnumValue("None", global::Windows.System.VirtualKeyModifiers.None);
                    ((XamlUserType)xamlType).AddEnumValue("Control", global::Windows.System.VirtualKeyModifiers.Control);
                    ((XamlUserType)xamlType).AddEnumValue("Menu", global::Windows.System.VirtualKeyModifiers.Menu);
                    ((XamlUserType)xamlType).AddEnumValue("Shift", global::Windows.System.VirtualKeyModifiers.Shift);
                    ((XamlUserType)xamlType).AddEnumValue("Windows", global::Windows.System.VirtualKeyModifiers.Windows);
                }
                break;

            case 270:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.BasePage"));
                    ((XamlUserType)xamlType).Activator = Activate_270_HotkeyPage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_270_HotkeyPage;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 271:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.Dialog.SettingPages.BaseSettingPage"));
                    ((XamlUserType)xamlType).Activator = Activate_271_RecordPage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_271_RecordPage;
                    ((XamlUserType)xamlType).AddMemberName("AudioDeviceList");
                    ((XamlUserType)xamlType).AddMemberName("QualityList");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 272:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.Dialog.SettingPages.BaseSettingPage"));
                    ((XamlUserType)xamlType).Activator = Activate_272_SlowMotionPage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_272_SlowMotionPage;
                    ((XamlUserType)xamlType).AddMemberName("SlowMotionRatioList");
                    ((XamlUserType)xamlType).AddMemberName("QualityList");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 273:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.Dialog.SettingPages.BaseSettingPage"));
                    ((XamlUserType)xamlType).Activator = Activate_273_SnapshotPage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_273_SnapshotPage;
                    ((XamlUserType)xamlType).AddMemberName("SnapshotDelaySecondList");
                    ((XamlUserType)xamlType).AddMemberName("SnapshotDelaySecond");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 274:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.Dialog.SettingPages.BaseSettingPage"));
                    ((XamlUserType)xamlType).Activator = Activate_274_ThirdPartyPage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_274_ThirdPartyPage;
                    ((XamlUserType)xamlType).AddMemberName("NoticeText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 275:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Visualizer.Controls.Dialog.SettingPages.BaseSettingPage"));
                    ((XamlUserType)xamlType).Activator = Activate_275_TimeLapsePage;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_275_TimeLapsePage;
                    ((XamlUserType)xamlType).AddMemberName("TimeLapseIntervalList");
                    ((XamlUserType)xamlType).AddMemberName("QualityList");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 276:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("WinUIEx.WindowEx"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_276_ModalWindow;
                    ((XamlUserType)xamlType).SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                }
                break;

            case 277:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    ((XamlUserType)xamlType).Activator = Activate_277_NavigationView;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_277_NavigationView;
                    ((XamlUserType)xamlType).AddMemberName("AlwaysShowHeader");
                    ((XamlUserType)xamlType).AddMemberName("IsBackButtonVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsPaneToggleButtonVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsSettingsVisible");
                    ((XamlUserType)xamlType).AddMemberName("OpenPaneLength");
                    ((XamlUserType)xamlType).AddMemberName("PaneDisplayMode");
                    ((XamlUserType)xamlType).AddMemberName("MenuItems");
                    ((XamlUserType)xamlType).AddMemberName("AutoSuggestBox");
                    ((XamlUserType)xamlType).AddMemberName("CompactModeThresholdWidth");
                    ((XamlUserType)xamlType).AddMemberName("CompactPaneLength");
                    ((XamlUserType)xamlType).AddMemberName("ContentOverlay");
                    ((XamlUserType)xamlType).AddMemberName("DisplayMode");
                    ((XamlUserType)xamlType).AddMemberName("ExpandedModeThresholdWidth");
                    ((XamlUserType)xamlType).AddMemberName("FooterMenuItems");
                    ((XamlUserType)xamlType).AddMemberName("FooterMenuItemsSource");
                    ((XamlUserType)xamlType).AddMemberName("Header");
                    ((XamlUserType)xamlType).AddMemberName("HeaderTemplate");
                    ((XamlUserType)xamlType).AddMemberName("IsBackEnabled");
                    ((XamlUserType)xamlType).AddMemberName("IsPaneOpen");
                    ((XamlUserType)xamlType).AddMemberName("IsPaneVisible");
                    ((XamlUserType)xamlType).AddMemberName("IsTitleBarAutoPaddingEnabled");
                    ((XamlUserType)xamlType).AddMemberName("MenuItemContainerStyle");
                    ((XamlUserType)xamlType).AddMemberName("MenuItemContainerStyleSelector");
                    ((XamlUserType)xamlType).AddMemberName("MenuItemTemplate");
                    ((XamlUserType)xamlType).AddMemberName("MenuItemTemplateSelector");
                    ((XamlUserType)xamlType).AddMemberName("MenuItemsSource");
                    ((XamlUserType)xamlType).AddMemberName("OverflowLabelMode");
                    ((XamlUserType)xamlType).AddMemberName("PaneCustomContent");
                    ((XamlUserType)xamlType).AddMemberName("PaneFooter");
                    ((XamlUserType)xamlType).AddMemberName("PaneHeader");
                    ((XamlUserType)xamlType).AddMemberName("PaneTitle");
                    ((XamlUserType)xamlType).AddMemberName("PaneToggleButtonStyle");
                    ((XamlUserType)xamlType).AddMemberName("SelectedItem");
                    ((XamlUserType)xamlType).AddMemberName("SelectionFollowsFocus");
                    ((XamlUserType)xamlType).AddMemberName("SettingsItem");
                    ((XamlUserType)xamlType).AddMemberName("ShoulderNavigationEnabled");
                    ((XamlUserType)xamlType).AddMemberName("TemplateSettings");
                }
                break;

            case 278:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_278_NavigationViewBackButtonVisible;
                    ((XamlUserType)xamlType).AddEnumValue("Collapsed", global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Collapsed);
                    ((XamlUserType)xamlType).AddEnumValue("Visible", global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Visible);
                    ((XamlUserType)xamlType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible.Auto);
                }
                break;

            case 279:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_279_NavigationViewPaneDisplayMode;
                    ((XamlUserType)xamlType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Auto);
                    ((XamlUserType)xamlType).AddEnumValue("Left", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Left);
                    ((XamlUserType)xamlType).AddEnumValue("Top", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.Top);
                    ((XamlUserType)xamlType).AddEnumValue("LeftCompact", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftCompact);
                    ((XamlUserType)xamlType).AddEnumValue("LeftMinimal", global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode.LeftMinimal);
                }
                break;

            case 280:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 281:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_281_NavigationViewDisplayMode;
                    ((XamlUserType)xamlType).AddEnumValue("Minimal", global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Minimal);
                    ((XamlUserType)xamlType).AddEnumValue("Compact", global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Compact);
                    ((XamlUserType)xamlType).AddEnumValue("Expanded", global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode.Expanded);
                }
                break;

            case 282:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 283:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 284:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 285:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_285_NavigationViewOverflowLabelMode;
                    ((XamlUserType)xamlType).AddEnumValue("MoreLabel", global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.MoreLabel);
                    ((XamlUserType)xamlType).AddEnumValue("NoLabel", global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode.NoLabel);
                }
                break;

            case 286:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_286_NavigationViewSelectionFollowsFocus;
                    ((XamlUserType)xamlType).AddEnumValue("Disabled", global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Disabled);
                    ((XamlUserType)xamlType).AddEnumValue("Enabled", global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus.Enabled);
                }
                break;

            case 287:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_287_NavigationViewShoulderNavigationEnabled;
                    ((XamlUserType)xamlType).AddEnumValue("WhenSelectionFollowsFocus", global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.WhenSelectionFollowsFocus);
                    ((XamlUserType)xamlType).AddEnumValue("Always", global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Always);
                    ((XamlUserType)xamlType).AddEnumValue("Never", global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled.Never);
                }
                break;

            case 288:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_288_NavigationViewTemplateSettings;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 289:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.NavigationViewItemBase"));
                    ((XamlUserType)xamlType).Activator = Activate_289_NavigationViewItem;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_289_NavigationViewItem;
                    ((XamlUserType)xamlType).AddMemberName("Icon");
                    ((XamlUserType)xamlType).AddMemberName("CompactPaneLength");
                    ((XamlUserType)xamlType).AddMemberName("HasUnrealizedChildren");
                    ((XamlUserType)xamlType).AddMemberName("InfoBadge");
                    ((XamlUserType)xamlType).AddMemberName("IsChildSelected");
                    ((XamlUserType)xamlType).AddMemberName("IsExpanded");
                    ((XamlUserType)xamlType).AddMemberName("MenuItems");
                    ((XamlUserType)xamlType).AddMemberName("MenuItemsSource");
                    ((XamlUserType)xamlType).AddMemberName("SelectsOnInvoked");
                }
                break;

            case 290:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_290_NavigationViewItemBase;
                    ((XamlUserType)xamlType).AddMemberName("IsSelected");
                }
                break;

            case 291:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.Control"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_291_InfoBadge;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 292:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.IconElement"));
                    ((XamlUserType)xamlType).Activator = Activate_292_ImageIcon;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_292_ImageIcon;
                    ((XamlUserType)xamlType).AddMemberName("Source");
                }
                break;

            case 293:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 294:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("WinAppTools.Window.ModalWindow"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_294_SettingWindow;
                    ((XamlUserType)xamlType).SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                    ((XamlUserType)xamlType).AddMemberName("Locale");
                    ((XamlUserType)xamlType).AddMemberName("Config");
                    ((XamlUserType)xamlType).AddMemberName("Version");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 295:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("WinUIEx.WindowEx"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_295_WmfErrorWindow;
                    ((XamlUserType)xamlType).SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                    ((XamlUserType)xamlType).AddMemberName("Message");
                    ((XamlUserType)xamlType).AddMemberName("ButtonText");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 296:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.UserControl"));
                    ((XamlUserType)xamlType).Activator = Activate_296_CanvasControl;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_296_CanvasControl;
                    ((XamlUserType)xamlType).AddMemberName("ClearColor");
                    ((XamlUserType)xamlType).AddMemberName("CustomDevice");
                    ((XamlUserType)xamlType).AddMemberName("Device");
                    ((XamlUserType)xamlType).AddMemberName("Dpi");
                    ((XamlUserType)xamlType).AddMemberName("DpiScale");
                    ((XamlUserType)xamlType).AddMemberName("ForceSoftwareRenderer");
                    ((XamlUserType)xamlType).AddMemberName("ReadyToDraw");
                    ((XamlUserType)xamlType).AddMemberName("Size");
                    ((XamlUserType)xamlType).AddMemberName("UseSharedDevice");
                }
                break;

            case 297:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_297_CanvasDevice;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 298:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 299:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("WinUIEx.WindowEx"));
                    ((XamlUserType)xamlType).Activator = Activate_299_MainWindow;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_299_MainWindow;
                    ((XamlUserType)xamlType).SetContentPropertyName("WinUIEx.WindowEx.WindowContent");
                    ((XamlUserType)xamlType).AddMemberName("Config");
                    ((XamlUserType)xamlType).AddMemberName("Locale");
                    ((XamlUserType)xamlType).AddMemberName("WindowStatus");
                    ((XamlUserType)xamlType).AddMemberName("CloneImageWindow");
                    ((XamlUserType)xamlType).AddMemberName("Progress");
                    ((XamlUserType)xamlType).AddMemberName("DownloadVisibility");
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 300:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_300_VisualLayoutMode;
                    ((XamlUserType)xamlType).AddEnumValue("Single", Visualizer.MainControl.VisualLayoutMode.Single);
                    ((XamlUserType)xamlType).AddEnumValue("Split", Visualizer.MainControl.VisualLayoutMode.Split);
                    ((XamlUserType)xamlType).AddEnumValue("Pip", Visualizer.MainControl.VisualLayoutMode.Pip);
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 301:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 302:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_302_TitleSplitIconConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_302_TitleSplitIconConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 303:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Object"));
                    ((XamlUserType)xamlType).Activator = Activate_303_TitlePipIconConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_303_TitlePipIconConverter;
                    ((XamlUserType)xamlType).SetIsLocalType();
                }
                break;

            case 304:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.Controls.ContentControl"));
                    ((XamlUserType)xamlType).Activator = Activate_304_TeachingTip;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_304_TeachingTip;
                    ((XamlUserType)xamlType).AddMemberName("Title");
                    ((XamlUserType)xamlType).AddMemberName("IsLightDismissEnabled");
                    ((XamlUserType)xamlType).AddMemberName("Subtitle");
                    ((XamlUserType)xamlType).AddMemberName("Target");
                    ((XamlUserType)xamlType).AddMemberName("ActionButtonCommand");
                    ((XamlUserType)xamlType).AddMemberName("ActionButtonCommandParameter");
                    ((XamlUserType)xamlType).AddMemberName("ActionButtonContent");
                    ((XamlUserType)xamlType).AddMemberName("ActionButtonStyle");
                    ((XamlUserType)xamlType).AddMemberName("CloseButtonCommand");
                    ((XamlUserType)xamlType).AddMemberName("CloseButtonCommandParameter");
                    ((XamlUserType)xamlType).AddMemberName("CloseButtonContent");
                    ((XamlUserType)xamlType).AddMemberName("CloseButtonStyle");
                    ((XamlUserType)xamlType).AddMemberName("HeroContent");
                    ((XamlUserType)xamlType).AddMemberName("HeroContentPlacement");
                    ((XamlUserType)xamlType).AddMemberName("IconSource");
                    ((XamlUserType)xamlType).AddMemberName("IsOpen");
                    ((XamlUserType)xamlType).AddMemberName("PlacementMargin");
                    ((XamlUserType)xamlType).AddMemberName("PreferredPlacement");
                    ((XamlUserType)xamlType).AddMemberName("ShouldConstrainToRootBounds");
                    ((XamlUserType)xamlType).AddMemberName("TailVisibility");
                    ((XamlUserType)xamlType).AddMemberName("TemplateSettings");
                }
                break;

            case 305:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_305_TeachingTipHeroContentPlacementMode;
                    ((XamlUserType)xamlType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode.Auto);
                    ((XamlUserType)xamlType).AddEnumValue("Top", global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode.Top);
                    ((XamlUserType)xamlType).AddEnumValue("Bottom", global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode.Bottom);
                }
                break;

            case 306:
                {
                    xamlType = new XamlSystemBaseType(typeName, underlyingType);
                }
                break;

            case 307:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_307_TeachingTipPlacementMode;
                    ((XamlUserType)xamlType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Auto);
                    ((XamlUserType)xamlType).AddEnumValue("Top", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Top);
                    ((XamlUserType)xamlType).AddEnumValue("Bottom", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Bottom);
                    ((XamlUserType)xamlType).AddEnumValue("Left", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Left);
                    ((XamlUserType)xamlType).AddEnumValue("Right", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Right);
                    ((XamlUserType)xamlType).AddEnumValue("TopRight", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.TopRight);
                    ((XamlUserType)xamlType).AddEnumValue("TopLeft", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.TopLeft);
                    ((XamlUserType)xamlType).AddEnumValue("BottomRight", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.BottomRight);
                    ((XamlUserType)xamlType).AddEnumValue("BottomLeft", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.BottomLeft);
                    ((XamlUserType)xamlType).AddEnumValue("LeftTop", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.LeftTop);
                    ((XamlUserType)xamlType).AddEnumValue("LeftBottom", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.LeftBottom);
                    ((XamlUserType)xamlType).AddEnumValue("RightTop", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.RightTop);
                    ((XamlUserType)xamlType).AddEnumValue("RightBottom", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.RightBottom);
                    ((XamlUserType)xamlType).AddEnumValue("Center", global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode.Center);
                }
                break;

            case 308:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.Enum"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_308_TeachingTipTailVisibility;
                    ((XamlUserType)xamlType).AddEnumValue("Auto", global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility.Auto);
                    ((XamlUserType)xamlType).AddEnumValue("Visible", global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility.Visible);
                    ((XamlUserType)xamlType).AddEnumValue("Collapsed", global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility.Collapsed);
                }
                break;

            case 309:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_309_TeachingTipTemplateSettings;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 310:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter"));
                    ((XamlUserType)xamlType).Activator = Activate_310_EmptyStringToObjectConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_310_EmptyStringToObjectConverter;
                }
                break;

            case 311:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    ((XamlUserType)xamlType).Activator = Activate_311_EmptyObjectToObjectConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_311_EmptyObjectToObjectConverter;
                    ((XamlUserType)xamlType).AddMemberName("EmptyValue");
                    ((XamlUserType)xamlType).AddMemberName("NotEmptyValue");
                }
                break;

            case 312:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("CommunityToolkit.WinUI.Converters.BoolToObjectConverter"));
                    ((XamlUserType)xamlType).Activator = Activate_312_BoolToVisibilityConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_312_BoolToVisibilityConverter;
                }
                break;

            case 313:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    ((XamlUserType)xamlType).Activator = Activate_313_BoolToObjectConverter;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_313_BoolToObjectConverter;
                    ((XamlUserType)xamlType).AddMemberName("FalseValue");
                    ((XamlUserType)xamlType).AddMemberName("TrueValue");
                }
                break;

            case 314:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("System.ValueType"));
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_314_Byte;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;

            case 315:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, GetXamlTypeByName("Microsoft.UI.Xaml.DependencyObject"));
                    ((XamlUserType)xamlType).Activator = Activate_315_TreeViewNode;
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_315_TreeViewNode;
                    ((XamlUserType)xamlType).AddMemberName("Children");
                    ((XamlUserType)xamlType).AddMemberName("Content");
                    ((XamlUserType)xamlType).AddMemberName("Depth");
                    ((XamlUserType)xamlType).AddMemberName("HasChildren");
                    ((XamlUserType)xamlType).AddMemberName("HasUnrealizedChildren");
                    ((XamlUserType)xamlType).AddMemberName("IsExpanded");
                    ((XamlUserType)xamlType).AddMemberName("Parent");
                    ((XamlUserType)xamlType).SetIsBindable();
                }
                break;

            case 316:
                {
                    xamlType = new XamlUserType(this, typeName, underlyingType, null);
                    ((XamlUserType)xamlType).StaticInitializer = StaticInitializer_316_IList;
                    ((XamlUserType)xamlType).CollectionAdd = VectorAdd_316_IList;
                    ((XamlUserType)xamlType).SetIsReturnTypeStub();
                }
                break;
            }
            return xamlType;
        }
    }
}
