/*
 * Holds a flat set of text values, each exposed as a public string property with a public getter
 * and a private setter. Every getter returns its own private backing field. Every setter passes
 * that same field by reference to SetProperty, inherited from LocalizationHelperBase, so writes go
 * through one inherited routine instead of plain field assignment. All backing fields start as
 * string.Empty, so a property read before any assignment returns a zero-length string rather than
 * null. The class itself does no formatting, pluralisation or choosing between strings; callers
 * decide which property to read and how to combine them.
 */
namespace Visualizer.Languages {
    /// <summary>
    /// Because every setter is private, code outside this class can read the strings but cannot
    /// assign them. SetProperty comes from LocalizationHelperBase and receives the field by ref,
    /// which lets it write the new value straight into that field. To add a string, declare a
    /// property in the same shape and give it its own field in the field region, initialised to
    /// string.Empty. If a setter passes a different field by ref than its getter returns, the
    /// property would write into another property's storage while still reading its own.
    /// </summary>
    public class Localization : WinAppTools.MultiLanguage.LocalizationHelperBase {

        /// <summary>
        /// The getter returns the backing field as is, with no fallback or lookup, so this reads as
        /// an empty string until a value is assigned. The setter must go through SetProperty rather
        /// than assigning camCamera directly; a direct assignment would store the value but skip
        /// whatever the inherited routine does on top of storing.
        /// </summary>
        public string CamCamera {
            get { return this.camCamera; }
            private set { this.SetProperty(ref this.camCamera, value); }
        }
        public string CamResolution {
            get { return this.camResolution; }
            private set { this.SetProperty(ref this.camResolution, value); }
        }
        public string CamExposure {
            get { return this.camExposure; }
            private set { this.SetProperty(ref this.camExposure, value); }
        }
        public string CamWhiteBalance {
            get { return this.camWhiteBalance; }
            private set { this.SetProperty(ref this.camWhiteBalance, value); }
        }
        public string CamFocus {
            get { return this.camFocus; }
            private set { this.SetProperty(ref this.camFocus, value); }
        }
        public string CamFilter {
            get { return this.camFilter; }
            private set { this.SetProperty(ref this.camFilter, value); }
        }
        public string CamGrid {
            get { return this.camGrid; }
            private set { this.SetProperty(ref this.camGrid, value); }
        }
        public string CamFreeze {
            get { return this.camFreeze; }
            private set { this.SetProperty(ref this.camFreeze, value); }
        }
        /// <summary>
        /// CamLed and CfgKeyMainLed further down are separate properties with separate fields.
        /// Assigning one leaves the other unchanged, so both must be set if both are read.
        /// </summary>
        public string CamLed {
            get { return this.camLed; }
            private set { this.SetProperty(ref this.camLed, value); }
        }
        public string CamFirmware {
            get { return this.camFirmware; }
            private set { this.SetProperty(ref this.camFirmware, value); }
        }
        public string CamAcRate {
            get { return this.camAcRate; }
            private set { this.SetProperty(ref this.camAcRate, value); }
        }
        public string CamScale {
            get { return this.camScale; }
            private set { this.SetProperty(ref this.camScale, value); }
        }
        /// <summary>
        /// CamScale, CamScaleObj and CamScaleDoc each have their own field. The class keeps no link
        /// between a general string and its more specific variants, so an empty variant does not
        /// fall back to CamScale.
        /// </summary>
        public string CamScaleObj {
            get { return this.camScaleObj; }
            private set { this.SetProperty(ref this.camScaleObj, value); }
        }
        public string CamScaleDoc {
            get { return this.camScaleDoc; }
            private set { this.SetProperty(ref this.camScaleDoc, value); }
        }
        public string CamBrightness {
            get { return this.camBrightness; }
            private set { this.SetProperty(ref this.camBrightness, value); }
        }
        public string CamContrast {
            get { return this.camContrast; }
            private set { this.SetProperty(ref this.camContrast, value); }
        }
        public string CamGamma {
            get { return this.camGamma; }
            private set { this.SetProperty(ref this.camGamma, value); }
        }
        public string CamHue {
            get { return this.camHue; }
            private set { this.SetProperty(ref this.camHue, value); }
        }
        public string CamSaturation {
            get { return this.camSaturation; }
            private set { this.SetProperty(ref this.camSaturation, value); }
        }
        public string CamSharpness {
            get { return this.camSharpness; }
            private set { this.SetProperty(ref this.camSharpness, value); }
        }
        /// <summary>
        /// CamAiMic and CamAiStage, which is declared much later, are independent entries.
        /// Declaration order has no effect on behaviour here; it only needs to stay mirrored in the
        /// field region so each property and its field are easy to match by eye.
        /// </summary>
        public string CamAiMic {
            get { return this.camAiMic; }
            private set { this.SetProperty(ref this.camAiMic, value); }
        }
        public string CamResetDefault {
            get { return this.camResetDefault; }
            private set { this.SetProperty(ref this.camResetDefault, value); }
        }
        /// <summary>
        /// The three lock strings are held in three separate fields. Nothing in the class ties them
        /// to a lock state, so the caller chooses which one to show.
        /// </summary>
        public string CamAeLock {
            get { return this.camAeLock; }
            private set { this.SetProperty(ref this.camAeLock, value); }
        }
        public string CamAwLock {
            get { return this.camAwLock; }
            private set { this.SetProperty(ref this.camAwLock, value); }
        }
        public string CamAfLock {
            get { return this.camAfLock; }
            private set { this.SetProperty(ref this.camAfLock, value); }
        }
        /// <summary>
        /// Each recording mode has a pause string and a running string as two properties. The class
        /// holds both and never picks between them. For example, a caller that knows recording is
        /// active would read AppRecRunning, and one that knows it is paused would read AppRecPause.
        /// </summary>
        public string AppRecPause {
            get { return this.appRecPause; }
            private set { this.SetProperty(ref this.appRecPause, value); }
        }
        public string AppRecRunning {
            get { return this.appRecRunning; }
            private set { this.SetProperty(ref this.appRecRunning, value); }
        }
        public string AppSlowPause {
            get { return this.appSlowPause; }
            private set { this.SetProperty(ref this.appSlowPause, value); }
        }
        public string AppSlowRunning {
            get { return this.appSlowRunning; }
            private set { this.SetProperty(ref this.appSlowRunning, value); }
        }
        public string AppLapsePause {
            get { return this.appLapsePause; }
            private set { this.SetProperty(ref this.appLapsePause, value); }
        }
        public string AppLapseRunning {
            get { return this.appLapseRunning; }
            private set { this.SetProperty(ref this.appLapseRunning, value); }
        }
        /// <summary>
        /// VideoQuality and the three level strings below it are plain text only. No numeric
        /// quality value or enum is stored with them, so mapping a quality setting to one of these
        /// strings is left to the caller.
        /// </summary>
        public string VideoQuality {
            get { return this.videoQuality; }
            private set { this.SetProperty(ref this.videoQuality, value); }
        }
        public string VideoQualityExcellent {
            get { return this.videoQualityExcellent; }
            private set { this.SetProperty(ref this.videoQualityExcellent, value); }
        }
        public string VideoQualityGood {
            get { return this.videoQualityGood; }
            private set { this.SetProperty(ref this.videoQualityGood, value); }
        }
        public string VideoQualityNormal {
            get { return this.videoQualityNormal; }
            private set { this.SetProperty(ref this.videoQualityNormal, value); }
        }
        /// <summary>
        /// The AppStop strings follow the same pattern. The yes and no entries here are separate
        /// from LoginOk, LoginCancel, GeneralOn and GeneralOff, because no two properties share a
        /// backing field. Two strings that should read the same still have to be assigned one by
        /// one.
        /// </summary>
        public string AppStopShot {
            get { return this.appStopShot; }
            private set { this.SetProperty(ref this.appStopShot, value); }
        }
        public string AppStopSettingMessage {
            get { return this.appStopSettingMessage; }
            private set { this.SetProperty(ref this.appStopSettingMessage, value); }
        }
        public string AppStopExport {
            get { return this.appStopExport; }
            private set { this.SetProperty(ref this.appStopExport, value); }
        }
        public string AppStopQuit {
            get { return this.appStopQuit; }
            private set { this.SetProperty(ref this.appStopQuit, value); }
        }
        public string AppStopDelYes {
            get { return this.appStopDelYes; }
            private set { this.SetProperty(ref this.appStopDelYes, value); }
        }
        public string AppStopDelNo {
            get { return this.appStopDelNo; }
            private set { this.SetProperty(ref this.appStopDelNo, value); }
        }
        public string AppStopDelMessage {
            get { return this.appStopDelMessage; }
            private set { this.SetProperty(ref this.appStopDelMessage, value); }
        }
        public string AppStopDelDone {
            get { return this.appStopDelDone; }
            private set { this.SetProperty(ref this.appStopDelDone, value); }
        }
        public string AppStopSaving {
            get { return this.appStopSaving; }
            private set { this.SetProperty(ref this.appStopSaving, value); }
        }
        /// <summary>
        /// The Widget strings only hold text. The class stores no ordering, icon or command, so any
        /// menu built from them takes its order from the code that reads these properties.
        /// </summary>
        public string WidgetSnapshot {
            get { return this.widgetSnapshot; }
            private set { this.SetProperty(ref this.widgetSnapshot, value); }
        }
        public string WidgetRecord {
            get { return this.widgetRecord; }
            private set { this.SetProperty(ref this.widgetRecord, value); }
        }
        public string WidgetSlowMotion {
            get { return this.widgetSlowMotion; }
            private set { this.SetProperty(ref this.widgetSlowMotion, value); }
        }
        public string WidgetTimeLapse {
            get { return this.widgetTimeLapse; }
            private set { this.SetProperty(ref this.widgetTimeLapse, value); }
        }
        public string WidgetStopMotion {
            get { return this.widgetStopMotion; }
            private set { this.SetProperty(ref this.widgetStopMotion, value); }
        }
        public string WidgetBarCode {
            get { return this.widgetBarCode; }
            private set { this.SetProperty(ref this.widgetBarCode, value); }
        }
        public string WidgetDocScan {
            get { return this.widgetDocScan; }
            private set { this.SetProperty(ref this.widgetDocScan, value); }
        }
        /// <summary>
        /// The Cfg section strings are independent fields. A heading and its items, such as
        /// CfgSnapshot and CfgSnapTimer, are not nested or grouped in any data structure; they are
        /// related only by their names.
        /// </summary>
        public string CfgCommon {
            get { return this.cfgCommon; }
            private set { this.SetProperty(ref this.cfgCommon, value); }
        }
        public string CfgCamera {
            get { return this.cfgCamera; }
            private set { this.SetProperty(ref this.cfgCamera, value); }
        }
        public string CfgSnapshot {
            get { return this.cfgSnapshot; }
            private set { this.SetProperty(ref this.cfgSnapshot, value); }
        }
        public string CfgRecord {
            get { return this.cfgRecord; }
            private set { this.SetProperty(ref this.cfgRecord, value); }
        }
        public string CfgSlowMotion {
            get { return this.cfgSlowMotion; }
            private set { this.SetProperty(ref this.cfgSlowMotion, value); }
        }
        public string CfgTimeLapse {
            get { return this.cfgTimeLapse; }
            private set { this.SetProperty(ref this.cfgTimeLapse, value); }
        }
        /// <summary>
        /// CfgOff, GeneralOff and TimeUnitOff are three distinct properties. Setting one does not
        /// fill the others, so a caller reading an unset one gets an empty string even if a similar
        /// one holds text.
        /// </summary>
        public string CfgOff {
            get { return this.cfgOff; }
            private set { this.SetProperty(ref this.cfgOff, value); }
        }
        public string CfgSessionOutput {
            get { return this.cfgSessionOutput; }
            private set { this.SetProperty(ref this.cfgSessionOutput, value); }
        }
        public string CfgFolderRequired {
            get { return this.cfgFolderRequired; }
            private set { this.SetProperty(ref this.cfgFolderRequired, value); }
        }
        /// <summary>
        /// GeneralOn and GeneralOff sit between CfgFolderRequired and CfgFolderRequiredSub, and the
        /// field region repeats that order. The placement changes nothing at run time because each
        /// property reaches its field by name.
        /// </summary>
        public string GeneralOn {
            get { return this.generalOn; }
            private set { this.SetProperty(ref this.generalOn, value); }
        }
        public string GeneralOff {
            get { return this.generalOff; }
            private set { this.SetProperty(ref this.generalOff, value); }
        }
        /// <summary>
        /// Each main string and its Sub companion, such as CfgFolderRequired and
        /// CfgFolderRequiredSub, are separate fields. Reading one never returns or joins the other;
        /// a caller showing both reads both.
        /// </summary>
        public string CfgFolderRequiredSub {
            get { return this.cfgFolderRequiredSub; }
            private set { this.SetProperty(ref this.cfgFolderRequiredSub, value); }
        }
        public string CfgFolderPath {
            get { return this.cfgFolderPath; }
            private set { this.SetProperty(ref this.cfgFolderPath, value); }
        }
        public string CfgFolderPicker {
            get { return this.cfgFolderPicker; }
            private set { this.SetProperty(ref this.cfgFolderPicker, value); }
        }
        /// <summary>
        /// CfgNameStyle has a Sub string and four option strings. No index or enum value is stored
        /// beside the options, so the caller that lists them must keep its own order and mapping.
        /// </summary>
        public string CfgNameStyle {
            get { return this.cfgNameStyle; }
            private set { this.SetProperty(ref this.cfgNameStyle, value); }
        }
        public string CfgNameStyleSub {
            get { return this.cfgNameStyleSub; }
            private set { this.SetProperty(ref this.cfgNameStyleSub, value); }
        }
        public string CfgNameStyleDefault {
            get { return this.cfgNameStyleDefault; }
            private set { this.SetProperty(ref this.cfgNameStyleDefault, value); }
        }
        public string CfgNameStyleTimeSn {
            get { return this.cfgNameStyleTimeSn; }
            private set { this.SetProperty(ref this.cfgNameStyleTimeSn, value); }
        }
        public string CfgNameStylePrefixSn {
            get { return this.cfgNameStylePrefixSn; }
            private set { this.SetProperty(ref this.cfgNameStylePrefixSn, value); }
        }
        public string CfgNameStyleAsk {
            get { return this.cfgNameStyleAsk; }
            private set { this.SetProperty(ref this.cfgNameStyleAsk, value); }
        }
        /// <summary>
        /// The CfgSession headings (Output, Locale, Sound and later ErrorReport) are each stored
        /// separately from the settings they head. Nothing in the class checks that a heading is
        /// set when its items are.
        /// </summary>
        public string CfgSessionLocale {
            get { return this.cfgSessionLocale; }
            private set { this.SetProperty(ref this.cfgSessionLocale, value); }
        }
        public string CfgLang {
            get { return this.cfgLang; }
            private set { this.SetProperty(ref this.cfgLang, value); }
        }
        public string CfgLangSub {
            get { return this.cfgLangSub; }
            private set { this.SetProperty(ref this.cfgLangSub, value); }
        }
        public string CfgSessionSound {
            get { return this.cfgSessionSound; }
            private set { this.SetProperty(ref this.cfgSessionSound, value); }
        }
        public string CfgSound {
            get { return this.cfgSound; }
            private set { this.SetProperty(ref this.cfgSound, value); }
        }
        public string CfgSoundSub {
            get { return this.cfgSoundSub; }
            private set { this.SetProperty(ref this.cfgSoundSub, value); }
        }
        public string CfgSoundFocus {
            get { return this.cfgSoundFocus; }
            private set { this.SetProperty(ref this.cfgSoundFocus, value); }
        }
        public string CfgSoundSnapshot {
            get { return this.cfgSoundSnapshot; }
            private set { this.SetProperty(ref this.cfgSoundSnapshot, value); }
        }
        /// <summary>
        /// The singular time units here and the plural ones below are stored apart. The class does
        /// not pluralise, so the caller picks by count: for a value of 1 it would read
        /// TimeUnitMinute, and for 5 it would read TimeUnitMinutes.
        /// </summary>
        public string TimeUnitHour {
            get { return this.timeUnitHour; }
            private set { this.SetProperty(ref this.timeUnitHour, value); }
        }
        public string TimeUnitMinute {
            get { return this.timeUnitMinute; }
            private set { this.SetProperty(ref this.timeUnitMinute, value); }
        }
        public string TimeUnitSecond {
            get { return this.timeUnitSecond; }
            private set { this.SetProperty(ref this.timeUnitSecond, value); }
        }
        /// <summary>
        /// The plural forms mirror the singular ones above field for field. If a new unit is added,
        /// it needs both a singular and a plural property, each with its own field, or one form
        /// will read as an empty string.
        /// </summary>
        public string TimeUnitHours {
            get { return this.timeUnitHours; }
            private set { this.SetProperty(ref this.timeUnitHours, value); }
        }
        public string TimeUnitMinutes {
            get { return this.timeUnitMinutes; }
            private set { this.SetProperty(ref this.timeUnitMinutes, value); }
        }
        public string TimeUnitSeconds {
            get { return this.timeUnitSeconds; }
            private set { this.SetProperty(ref this.timeUnitSeconds, value); }
        }
        /// <summary>
        /// TimeUnitOff is separate from both CfgOff and GeneralOff, even though all three share the
        /// Off suffix.
        /// </summary>
        public string TimeUnitOff {
            get { return this.timeUnitOff; }
            private set { this.SetProperty(ref this.timeUnitOff, value); }
        }
        /// <summary>
        /// CfgCamConfig and the CfgCamAutoDirect strings follow the heading, Sub and option shape
        /// used for the other settings. The two option strings are not tied to any stored setting
        /// value.
        /// </summary>
        public string CfgCamConfig {
            get { return this.cfgCamConfig; }
            private set { this.SetProperty(ref this.cfgCamConfig, value); }
        }
        public string CfgCamConfigSub {
            get { return this.cfgCamConfigSub; }
            private set { this.SetProperty(ref this.cfgCamConfigSub, value); }
        }
        public string CfgCamAutoDirect {
            get { return this.cfgCamAutoDirect; }
            private set { this.SetProperty(ref this.cfgCamAutoDirect, value); }
        }
        public string CfgCamAutoDirectSub {
            get { return this.cfgCamAutoDirectSub; }
            private set { this.SetProperty(ref this.cfgCamAutoDirectSub, value); }
        }
        public string CfgCamAutoDirectNormal {
            get { return this.cfgCamAutoDirectNormal; }
            private set { this.SetProperty(ref this.cfgCamAutoDirectNormal, value); }
        }
        public string CfgCamAutoDirectWireless {
            get { return this.cfgCamAutoDirectWireless; }
            private set { this.SetProperty(ref this.cfgCamAutoDirectWireless, value); }
        }
        /// <summary>
        /// For each snapshot, record, slow-motion and time-lapse setting, a main string is followed
        /// by a Sub string in its own field. Missing either one leaves only that half empty.
        /// </summary>
        public string CfgSnapTimer {
            get { return this.cfgSnapTimer; }
            private set { this.SetProperty(ref this.cfgSnapTimer, value); }
        }
        public string CfgSnapTimerSub {
            get { return this.cfgSnapTimerSub; }
            private set { this.SetProperty(ref this.cfgSnapTimerSub, value); }
        }
        public string CfgSnapAutoRepeat {
            get { return this.cfgSnapAutoRepeat; }
            private set { this.SetProperty(ref this.cfgSnapAutoRepeat, value); }
        }
        public string CfgSnapAutoRepeatSub {
            get { return this.cfgSnapAutoRepeatSub; }
            private set { this.SetProperty(ref this.cfgSnapAutoRepeatSub, value); }
        }
        public string CfgRecAudio {
            get { return this.cfgRecAudio; }
            private set { this.SetProperty(ref this.cfgRecAudio, value); }
        }
        public string CfgRecAudioSub {
            get { return this.cfgRecAudioSub; }
            private set { this.SetProperty(ref this.cfgRecAudioSub, value); }
        }
        public string CfgRecQuality {
            get { return this.cfgRecQuality; }
            private set { this.SetProperty(ref this.cfgRecQuality, value); }
        }
        public string CfgRecQualitySub {
            get { return this.cfgRecQualitySub; }
            private set { this.SetProperty(ref this.cfgRecQualitySub, value); }
        }
        public string CfgSlowRatio {
            get { return this.cfgSlowRatio; }
            private set { this.SetProperty(ref this.cfgSlowRatio, value); }
        }
        public string CfgSlowRatioSub {
            get { return this.cfgSlowRatioSub; }
            private set { this.SetProperty(ref this.cfgSlowRatioSub, value); }
        }
        public string CfgSlowQuality {
            get { return this.cfgSlowQuality; }
            private set { this.SetProperty(ref this.cfgSlowQuality, value); }
        }
        public string CfgSlowQualitySub {
            get { return this.cfgSlowQualitySub; }
            private set { this.SetProperty(ref this.cfgSlowQualitySub, value); }
        }
        public string CfgLapseInterval {
            get { return this.cfgLapseInterval; }
            private set { this.SetProperty(ref this.cfgLapseInterval, value); }
        }
        public string CfgLapseIntervalSub {
            get { return this.cfgLapseIntervalSub; }
            private set { this.SetProperty(ref this.cfgLapseIntervalSub, value); }
        }
        public string CfgLapseQuality {
            get { return this.cfgLapseQuality; }
            private set { this.SetProperty(ref this.cfgLapseQuality, value); }
        }
        public string CfgLapseQualitySub {
            get { return this.cfgLapseQualitySub; }
            private set { this.SetProperty(ref this.cfgLapseQualitySub, value); }
        }
        /// <summary>
        /// The Login strings are held like every other entry: a private field initialised to
        /// string.Empty and written only through SetProperty.
        /// </summary>
        public string LoginHeader {
            get { return this.loginHeader; }
            private set { this.SetProperty(ref this.loginHeader, value); }
        }
        public string LoginAccount {
            get { return this.loginAccount; }
            private set { this.SetProperty(ref this.loginAccount, value); }
        }
        public string LoginPassword {
            get { return this.loginPassword; }
            private set { this.SetProperty(ref this.loginPassword, value); }
        }
        public string LoginOk {
            get { return this.loginOk; }
            private set { this.SetProperty(ref this.loginOk, value); }
        }
        public string LoginCancel {
            get { return this.loginCancel; }
            private set { this.SetProperty(ref this.loginCancel, value); }
        }
        /// <summary>
        /// The Filter strings are independent entries with no index attached. Their declaration
        /// order is not exposed as a list, so any filter picker sets its own order and its own
        /// mapping from a filter to one of these properties.
        /// </summary>
        public string FilterNone {
            get { return this.filterNone; }
            private set { this.SetProperty(ref this.filterNone, value); }
        }
        public string FilterBlackWhite {
            get { return this.filterBlackWhite; }
            private set { this.SetProperty(ref this.filterBlackWhite, value); }
        }
        public string FilterInvertBlackWhite {
            get { return this.filterInvertBlackWhite; }
            private set { this.SetProperty(ref this.filterInvertBlackWhite, value); }
        }
        public string FilterRedBlack {
            get { return this.filterRedBlack; }
            private set { this.SetProperty(ref this.filterRedBlack, value); }
        }
        public string FilterYellowBlack {
            get { return this.filterYellowBlack; }
            private set { this.SetProperty(ref this.filterYellowBlack, value); }
        }
        public string FilterYellowBlue {
            get { return this.filterYellowBlue; }
            private set { this.SetProperty(ref this.filterYellowBlue, value); }
        }
        public string FilterWhiteBlue {
            get { return this.filterWhiteBlue; }
            private set { this.SetProperty(ref this.filterWhiteBlue, value); }
        }
        public string FilterInvert {
            get { return this.filterInvert; }
            private set { this.SetProperty(ref this.filterInvert, value); }
        }
        public string FilterGray {
            get { return this.filterGray; }
            private set { this.SetProperty(ref this.filterGray, value); }
        }
        public string FilterSepia {
            get { return this.filterSepia; }
            private set { this.SetProperty(ref this.filterSepia, value); }
        }
        /// <summary>
        /// The brush and highlight strings follow the same getter and setter shape. Each value is
        /// returned unchanged, so any units or numbers shown next to them must be added by the
        /// caller.
        /// </summary>
        public string BrushPenSize {
            get { return this.brushPenSize; }
            private set { this.SetProperty(ref this.brushPenSize, value); }
        }
        public string BrushEraserSize {
            get { return this.brushEraserSize; }
            private set { this.SetProperty(ref this.brushEraserSize, value); }
        }
        public string BrushEraserClear {
            get { return this.brushEraserClear; }
            private set { this.SetProperty(ref this.brushEraserClear, value); }
        }
        public string HighLightWidth {
            get { return this.highLightWidth; }
            private set { this.SetProperty(ref this.highLightWidth, value); }
        }
        public string HighLightHeight {
            get { return this.highLightHeight; }
            private set { this.SetProperty(ref this.highLightHeight, value); }
        }
        public string HighLightIntensity {
            get { return this.highLightIntensity; }
            private set { this.SetProperty(ref this.highLightIntensity, value); }
        }
        public string HighLightFollow {
            get { return this.highLightFollow; }
            private set { this.SetProperty(ref this.highLightFollow, value); }
        }
        public string HighLightMask {
            get { return this.highLightMask; }
            private set { this.SetProperty(ref this.highLightMask, value); }
        }
        /// <summary>
        /// AppCodeGo and AppCodeCopy are two separate strings. The class carries no action with
        /// them; it only stores text.
        /// </summary>
        public string AppCodeGo {
            get { return this.appCodeGo; }
            private set { this.SetProperty(ref this.appCodeGo, value); }
        }
        public string AppCodeCopy {
            get { return this.appCodeCopy; }
            private set { this.SetProperty(ref this.appCodeCopy, value); }
        }
        /// <summary>
        /// AppDocRatio heads a set of option strings, including two book variants for the two page
        /// directions. Each option is its own field, so adding an option means adding both a
        /// property and a field.
        /// </summary>
        public string AppDocPages {
            get { return this.appDocPages; }
            private set { this.SetProperty(ref this.appDocPages, value); }
        }
        public string AppDocRatio {
            get { return this.appDocRatio; }
            private set { this.SetProperty(ref this.appDocRatio, value); }
        }
        public string AppDocRatioAuto {
            get { return this.appDocRatioAuto; }
            private set { this.SetProperty(ref this.appDocRatioAuto, value); }
        }
        public string AppDocRatioLetter {
            get { return this.appDocRatioLetter; }
            private set { this.SetProperty(ref this.appDocRatioLetter, value); }
        }
        public string AppDocRatioBusinessCard {
            get { return this.appDocRatioBusinessCard; }
            private set { this.SetProperty(ref this.appDocRatioBusinessCard, value); }
        }
        public string AppDocRatioBook {
            get { return this.appDocRatioBook; }
            private set { this.SetProperty(ref this.appDocRatioBook, value); }
        }
        public string AppDocRatioBookL2R {
            get { return this.appDocRatioBookL2R; }
            private set { this.SetProperty(ref this.appDocRatioBookL2R, value); }
        }
        public string AppDocRatioBookR2L {
            get { return this.appDocRatioBookR2L; }
            private set { this.SetProperty(ref this.appDocRatioBookR2L, value); }
        }
        /// <summary>
        /// The InnerCam strings are four independent entries. The class does not select among them
        /// by any camera value; that choice belongs to the caller.
        /// </summary>
        public string InnerCamNormal {
            get { return this.innerCamNormal; }
            private set { this.SetProperty(ref this.innerCamNormal, value); }
        }
        public string InnerCamFront {
            get { return this.innerCamFront; }
            private set { this.SetProperty(ref this.innerCamFront, value); }
        }
        public string InnerCamUltraWide {
            get { return this.innerCamUltraWide; }
            private set { this.SetProperty(ref this.innerCamUltraWide, value); }
        }
        public string InnerCamTelephoto {
            get { return this.innerCamTelephoto; }
            private set { this.SetProperty(ref this.innerCamTelephoto, value); }
        }
        /// <summary>
        /// The InfoWindow strings continue later with InfoWindowLocked, which is declared after the
        /// key-binding strings. Being apart changes nothing, since every property reaches its own
        /// field directly.
        /// </summary>
        public string InfoWindowResolution {
            get { return this.infoWindowResolution; }
            private set { this.SetProperty(ref this.infoWindowResolution, value); }
        }
        public string InfoWindowExposure {
            get { return this.infoWindowExposure; }
            private set { this.SetProperty(ref this.infoWindowExposure, value); }
        }
        public string InfoWindowWhiteBalance {
            get { return this.infoWindowWhiteBalance; }
            private set { this.SetProperty(ref this.infoWindowWhiteBalance, value); }
        }
        public string InfoWindowFocus {
            get { return this.infoWindowFocus; }
            private set { this.SetProperty(ref this.infoWindowFocus, value); }
        }
        public string InfoWindowZoom {
            get { return this.infoWindowZoom; }
            private set { this.SetProperty(ref this.infoWindowZoom, value); }
        }
        public string InfoWindowRotate {
            get { return this.infoWindowRotate; }
            private set { this.SetProperty(ref this.infoWindowRotate, value); }
        }
        public string InfoWindowFilter {
            get { return this.infoWindowFilter; }
            private set { this.SetProperty(ref this.infoWindowFilter, value); }
        }
        /// <summary>
        /// The CfgKey strings only hold text. No key codes or bindings are stored in this class, so
        /// changing a shortcut elsewhere does not change these strings, and the reverse is also
        /// true.
        /// </summary>
        public string CfgKey {
            get { return this.cfgKey; }
            private set { this.SetProperty(ref this.cfgKey, value); }
        }
        public string CfgKeyGlobal {
            get { return this.cfgKeyGlobal; }
            private set { this.SetProperty(ref this.cfgKeyGlobal, value); }
        }
        public string CfgKeyGlobalEscFull {
            get { return this.cfgKeyGlobalEscFull; }
            private set { this.SetProperty(ref this.cfgKeyGlobalEscFull, value); }
        }
        public string CfgKeyGlobalToggleFull {
            get { return this.cfgKeyGlobalToggleFull; }
            private set { this.SetProperty(ref this.cfgKeyGlobalToggleFull, value); }
        }
        public string CfgKeyGlobalMainFun {
            get { return this.cfgKeyGlobalMainFun; }
            private set { this.SetProperty(ref this.cfgKeyGlobalMainFun, value); }
        }
        public string CfgKeyGlobalCamInfo {
            get { return this.cfgKeyGlobalCamInfo; }
            private set { this.SetProperty(ref this.cfgKeyGlobalCamInfo, value); }
        }
        /// <summary>
        /// CfgKeyMain heads the main key-binding strings. Increase and decrease pairs, such as
        /// EvInc and EvDec, are separate fields that have to be set independently.
        /// </summary>
        public string CfgKeyMain {
            get { return this.cfgKeyMain; }
            private set { this.SetProperty(ref this.cfgKeyMain, value); }
        }
        public string CfgKeyMainGrid {
            get { return this.cfgKeyMainGrid; }
            private set { this.SetProperty(ref this.cfgKeyMainGrid, value); }
        }
        public string CfgKeyMainForceFocus {
            get { return this.cfgKeyMainForceFocus; }
            private set { this.SetProperty(ref this.cfgKeyMainForceFocus, value); }
        }
        public string CfgKeyMainLed {
            get { return this.cfgKeyMainLed; }
            private set { this.SetProperty(ref this.cfgKeyMainLed, value); }
        }
        public string CfgKeyMainPause {
            get { return this.cfgKeyMainPause; }
            private set { this.SetProperty(ref this.cfgKeyMainPause, value); }
        }
        public string CfgKeyMainInnerCam {
            get { return this.cfgKeyMainInnerCam; }
            private set { this.SetProperty(ref this.cfgKeyMainInnerCam, value); }
        }
        public string CfgKeyMainViewMode {
            get { return this.cfgKeyMainViewMode; }
            private set { this.SetProperty(ref this.cfgKeyMainViewMode, value); }
        }
        public string CfgKeyMainEvInc {
            get { return this.cfgKeyMainEvInc; }
            private set { this.SetProperty(ref this.cfgKeyMainEvInc, value); }
        }
        public string CfgKeyMainEvDec {
            get { return this.cfgKeyMainEvDec; }
            private set { this.SetProperty(ref this.cfgKeyMainEvDec, value); }
        }
        public string CfgKeyMainAe {
            get { return this.cfgKeyMainAe; }
            private set { this.SetProperty(ref this.cfgKeyMainAe, value); }
        }
        public string CfgKeyMainWbInc {
            get { return this.cfgKeyMainWbInc; }
            private set { this.SetProperty(ref this.cfgKeyMainWbInc, value); }
        }
        public string CfgKeyMainWbDec {
            get { return this.cfgKeyMainWbDec; }
            private set { this.SetProperty(ref this.cfgKeyMainWbDec, value); }
        }
        public string CfgKeyMainAwb {
            get { return this.cfgKeyMainAwb; }
            private set { this.SetProperty(ref this.cfgKeyMainAwb, value); }
        }
        public string CfgKeyMainFocusInc {
            get { return this.cfgKeyMainFocusInc; }
            private set { this.SetProperty(ref this.cfgKeyMainFocusInc, value); }
        }
        public string CfgKeyMainFocusDec {
            get { return this.cfgKeyMainFocusDec; }
            private set { this.SetProperty(ref this.cfgKeyMainFocusDec, value); }
        }
        public string CfgKeyMainZoomUp {
            get { return this.cfgKeyMainZoomUp; }
            private set { this.SetProperty(ref this.cfgKeyMainZoomUp, value); }
        }
        public string CfgKeyMainZoomDown {
            get { return this.cfgKeyMainZoomDown; }
            private set { this.SetProperty(ref this.cfgKeyMainZoomDown, value); }
        }
        public string CfgKeyMainRotateRight {
            get { return this.cfgKeyMainRotateRight; }
            private set { this.SetProperty(ref this.cfgKeyMainRotateRight, value); }
        }
        public string CfgKeyMainRotateLeft {
            get { return this.cfgKeyMainRotateLeft; }
            private set { this.SetProperty(ref this.cfgKeyMainRotateLeft, value); }
        }
        public string CfgKeyMainHMirror {
            get { return this.cfgKeyMainHMirror; }
            private set { this.SetProperty(ref this.cfgKeyMainHMirror, value); }
        }
        public string CfgKeyMainVMirror {
            get { return this.cfgKeyMainVMirror; }
            private set { this.SetProperty(ref this.cfgKeyMainVMirror, value); }
        }
        public string CfgKeyMainResetAdjuster {
            get { return this.cfgKeyMainResetAdjuster; }
            private set { this.SetProperty(ref this.cfgKeyMainResetAdjuster, value); }
        }
        /// <summary>
        /// CfgKeySub and its two numbered description strings are stored apart. If the two parts
        /// are meant to appear together, the caller joins them; the class never does.
        /// </summary>
        public string CfgKeySub {
            get { return this.cfgKeySub; }
            private set { this.SetProperty(ref this.cfgKeySub, value); }
        }
        public string CfgKeySubDescription1 {
            get { return this.cfgKeySubDescription1; }
            private set { this.SetProperty(ref this.cfgKeySubDescription1, value); }
        }
        public string CfgKeySubDescription2 {
            get { return this.cfgKeySubDescription2; }
            private set { this.SetProperty(ref this.cfgKeySubDescription2, value); }
        }
        /// <summary>
        /// InfoWindowLocked belongs with the InfoWindow strings by name but has its own field near
        /// the end of the field region, mirroring where it is declared here.
        /// </summary>
        public string InfoWindowLocked {
            get { return this.infoWindowLocked; }
            private set { this.SetProperty(ref this.infoWindowLocked, value); }
        }
        /// <summary>
        /// The three Wmf strings hold a title, a message and a button string as plain text. They
        /// carry no action.
        /// </summary>
        public string WmfWindowTitle {
            get { return this.wmfWindowTitle; }
            private set { this.SetProperty(ref this.wmfWindowTitle, value); }
        }
        public string WmfWindowMessage {
            get { return this.wmfWindowMessage; }
            private set { this.SetProperty(ref this.wmfWindowMessage, value); }
        }
        public string WmfWindowGoButton {
            get { return this.wmfWindowGoButton; }
            private set { this.SetProperty(ref this.wmfWindowGoButton, value); }
        }
        /// <summary>
        /// The NewVer strings are returned exactly as stored. The class does not insert values into
        /// them, so any version number or progress detail must be combined by the caller.
        /// </summary>
        public string NewVerMessage {
            get { return this.newVerMessage; }
            private set { this.SetProperty(ref this.newVerMessage, value); }
        }
        public string NewVerNoMore {
            get { return this.newVerNoMore; }
            private set { this.SetProperty(ref this.newVerNoMore, value); }
        }
        public string NewVerStart {
            get { return this.newVerStart; }
            private set { this.SetProperty(ref this.newVerStart, value); }
        }
        public string NewVerIgnore {
            get { return this.newVerIgnore; }
            private set { this.SetProperty(ref this.newVerIgnore, value); }
        }
        public string NewVerDownloadTitle {
            get { return this.newVerDownloadTitle; }
            private set { this.SetProperty(ref this.newVerDownloadTitle, value); }
        }
        public string NewVerDownloadMessage {
            get { return this.newVerDownloadMessage; }
            private set { this.SetProperty(ref this.newVerDownloadMessage, value); }
        }
        /// <summary>
        /// The failure title and failure message are separate from the normal download title and
        /// message. A caller handling a failed download has to read the Fail variants explicitly.
        /// </summary>
        public string NewVerDownloadTitleFail {
            get { return this.newVerDownloadTitleFail; }
            private set { this.SetProperty(ref this.newVerDownloadTitleFail, value); }
        }
        public string NewVerDownloadMessageFail {
            get { return this.newVerDownloadMessageFail; }
            private set { this.SetProperty(ref this.newVerDownloadMessageFail, value); }
        }
        public string NewVerDownloadCompleteMessage {
            get { return this.newVerDownloadCompleteMessage; }
            private set { this.SetProperty(ref this.newVerDownloadCompleteMessage, value); }
        }
        public string NewVerDownloadCompleteStartSetup {
            get { return this.newVerDownloadCompleteStartSetup; }
            private set { this.SetProperty(ref this.newVerDownloadCompleteStartSetup, value); }
        }
        public string NewVerDownloadCompleteDelaySetup {
            get { return this.newVerDownloadCompleteDelaySetup; }
            private set { this.SetProperty(ref this.newVerDownloadCompleteDelaySetup, value); }
        }
        /// <summary>
        /// ImageMode, WindowRatioMode and AppDocAutoMode each have a Title string followed by
        /// option strings, all in separate fields. No selected option is stored here.
        /// </summary>
        public string ImageModeTitle {
            get { return this.imageModeTitle; }
            private set { this.SetProperty(ref this.imageModeTitle, value); }
        }
        public string ImageModeCrop {
            get { return this.imageModeCrop; }
            private set { this.SetProperty(ref this.imageModeCrop, value); }
        }
        public string ImageModeFull {
            get { return this.imageModeFull; }
            private set { this.SetProperty(ref this.imageModeFull, value); }
        }
        public string WindowRatioModeTitle {
            get { return this.windowRatioModeTitle; }
            private set { this.SetProperty(ref this.windowRatioModeTitle, value); }
        }
        public string WindowRatioModeFree {
            get { return this.windowRatioModeFree; }
            private set { this.SetProperty(ref this.windowRatioModeFree, value); }
        }
        public string WindowRatioModeResolution {
            get { return this.windowRatioModeResolution; }
            private set { this.SetProperty(ref this.windowRatioModeResolution, value); }
        }
        public string AppDocAutoModeTitle {
            get { return this.appDocAutoModeTitle; }
            private set { this.SetProperty(ref this.appDocAutoModeTitle, value); }
        }
        public string AppDocAutoModeManual {
            get { return this.appDocAutoModeManual; }
            private set { this.SetProperty(ref this.appDocAutoModeManual, value); }
        }
        public string AppDocAutoModeWithNoDoc {
            get { return this.appDocAutoModeWithNoDoc; }
            private set { this.SetProperty(ref this.appDocAutoModeWithNoDoc, value); }
        }
        /// <summary>
        /// CamAiStage is declared well after the other Cam strings, and its field sits in the
        /// matching place at the end of the field region.
        /// </summary>
        public string CamAiStage {
            get { return this.camAiStage; }
            private set { this.SetProperty(ref this.camAiStage, value); }
        }
        /// <summary>
        /// The error-report strings follow the heading, Sub and action shape. Each is its own field
        /// and starts as string.Empty.
        /// </summary>
        public string CfgSessionErrorReport {
            get { return this.cfgSessionErrorReport; }
            private set { this.SetProperty(ref this.cfgSessionErrorReport, value); }
        }
        public string CfgErrorReport {
            get { return this.cfgErrorReport; }
            private set { this.SetProperty(ref this.cfgErrorReport, value); }
        }
        public string CfgErrorReportSub {
            get { return this.cfgErrorReportSub; }
            private set { this.SetProperty(ref this.cfgErrorReportSub, value); }
        }
        public string CfgErrorReportExport {
            get { return this.cfgErrorReportExport; }
            private set { this.SetProperty(ref this.cfgErrorReportExport, value); }
        }
        /// <summary>
        /// The OCR strings hold a language string and two direction strings. The class does not
        /// link them to any OCR setting value.
        /// </summary>
        public string CfgOcrLanguage {
            get { return this.cfgOcrLanguage; }
            private set { this.SetProperty(ref this.cfgOcrLanguage, value); }
        }
        public string CfgOcrHorizontal {
            get { return this.cfgOcrHorizontal; }
            private set { this.SetProperty(ref this.cfgOcrHorizontal, value); }
        }
        public string CfgOcrVertical {
            get { return this.cfgOcrVertical; }
            private set { this.SetProperty(ref this.cfgOcrVertical, value); }
        }
        /// <summary>
        /// CfgThirdParty and CfgThirdPartyLoadFailed are stored separately. Reading the failure
        /// string does not depend on the first having been set.
        /// </summary>
        public string CfgThirdParty {
            get { return this.cfgThirdParty; }
            private set { this.SetProperty(ref this.cfgThirdParty, value); }
        }
        public string CfgThirdPartyLoadFailed {
            get { return this.cfgThirdPartyLoadFailed; }
            private set { this.SetProperty(ref this.cfgThirdPartyLoadFailed, value); }
        }
        /// <summary>
        /// The failure and restart strings at the end of the property list follow the same
        /// private-setter pattern. The class does not trigger any restart or settings action
        /// itself.
        /// </summary>
        public string AppRecFailed {
            get { return this.appRecFailed; }
            private set { this.SetProperty(ref this.appRecFailed, value); }
        }
        public string CamAccessDenied {
            get { return this.camAccessDenied; }
            private set { this.SetProperty(ref this.camAccessDenied, value); }
        }
        public string CamAccessDeniedGoSetting {
            get { return this.camAccessDeniedGoSetting; }
            private set { this.SetProperty(ref this.camAccessDeniedGoSetting, value); }
        }
        public string CamAccessRestoredRestart {
            get { return this.camAccessRestoredRestart; }
            private set { this.SetProperty(ref this.camAccessRestoredRestart, value); }
        }
        public string CamNoImage {
            get { return this.camNoImage; }
            private set { this.SetProperty(ref this.camNoImage, value); }
        }
        public string AppDisplayStoppedRestart {
            get { return this.appDisplayStoppedRestart; }
            private set { this.SetProperty(ref this.appDisplayStoppedRestart, value); }
        }


        #region field
        /// <summary>
        /// Field initialisers run before any constructor body. So every backing field already holds
        /// string.Empty when construction finishes, and getters return a zero-length string rather
        /// than null until a value is stored. Whether a later assignment can store null depends on
        /// what is passed to SetProperty.
        /// </summary>
        private string camCamera = string.Empty;
        private string camResolution = string.Empty;
        private string camExposure = string.Empty;
        private string camWhiteBalance = string.Empty;
        private string camFocus = string.Empty;
        private string camFilter = string.Empty;
        private string camGrid = string.Empty;
        private string camFreeze = string.Empty;
        private string camLed = string.Empty;
        private string camFirmware = string.Empty;
        private string camAcRate = string.Empty;
        private string camScale = string.Empty;
        private string camScaleObj = string.Empty;
        private string camScaleDoc = string.Empty;
        private string camBrightness = string.Empty;
        private string camContrast = string.Empty;
        private string camGamma = string.Empty;
        private string camHue = string.Empty;
        private string camSaturation = string.Empty;
        private string camSharpness = string.Empty;
        private string camAiMic = string.Empty;
        private string camResetDefault = string.Empty;
        private string camAeLock = string.Empty;
        private string camAwLock = string.Empty;
        private string camAfLock = string.Empty;
        private string appRecPause = string.Empty;
        private string appRecRunning = string.Empty;
        private string appSlowPause = string.Empty;
        private string appSlowRunning = string.Empty;
        private string appLapsePause = string.Empty;
        private string appLapseRunning = string.Empty;
        private string videoQuality = string.Empty;
        private string videoQualityExcellent = string.Empty;
        private string videoQualityGood = string.Empty;
        private string videoQualityNormal = string.Empty;
        private string appStopShot = string.Empty;
        private string appStopSettingMessage = string.Empty;
        private string appStopExport = string.Empty;
        private string appStopQuit = string.Empty;
        private string appStopDelYes = string.Empty;
        private string appStopDelNo = string.Empty;
        private string appStopDelMessage = string.Empty;
        private string appStopDelDone = string.Empty;
        private string appStopSaving = string.Empty;
        private string widgetSnapshot = string.Empty;
        private string widgetRecord = string.Empty;
        private string widgetSlowMotion = string.Empty;
        private string widgetTimeLapse = string.Empty;
        private string widgetStopMotion = string.Empty;
        private string widgetBarCode = string.Empty;
        private string widgetDocScan = string.Empty;
        private string cfgCommon = string.Empty;
        private string cfgCamera = string.Empty;
        private string cfgSnapshot = string.Empty;
        private string cfgRecord = string.Empty;
        private string cfgSlowMotion = string.Empty;
        private string cfgTimeLapse = string.Empty;
        private string cfgOff = string.Empty;
        private string cfgSessionOutput = string.Empty;
        private string cfgFolderRequired = string.Empty;
        /// <summary>
        /// These two fields sit among the Cfg folder fields because the fields mirror the property
        /// order exactly. Keeping that mirroring makes it easy to check that every property has a
        /// matching field.
        /// </summary>
        private string generalOn = string.Empty;
        private string generalOff = string.Empty;
        private string cfgFolderRequiredSub = string.Empty;
        private string cfgFolderPath = string.Empty;
        private string cfgFolderPicker = string.Empty;
        private string cfgNameStyle = string.Empty;
        private string cfgNameStyleSub = string.Empty;
        private string cfgNameStyleDefault = string.Empty;
        private string cfgNameStyleTimeSn = string.Empty;
        private string cfgNameStylePrefixSn = string.Empty;
        private string cfgNameStyleAsk = string.Empty;
        private string cfgSessionLocale = string.Empty;
        private string cfgLang = string.Empty;
        private string cfgLangSub = string.Empty;
        private string cfgSessionSound = string.Empty;
        private string cfgSound = string.Empty;
        private string cfgSoundSub = string.Empty;
        private string cfgSoundFocus = string.Empty;
        private string cfgSoundSnapshot = string.Empty;
        private string timeUnitHour = string.Empty;
        private string timeUnitMinute = string.Empty;
        private string timeUnitSecond = string.Empty;
        private string timeUnitHours = string.Empty;
        private string timeUnitMinutes = string.Empty;
        private string timeUnitSeconds = string.Empty;
        private string timeUnitOff = string.Empty;
        private string cfgCamConfig = string.Empty;
        private string cfgCamConfigSub = string.Empty;
        private string cfgCamAutoDirect = string.Empty;
        private string cfgCamAutoDirectSub = string.Empty;
        private string cfgCamAutoDirectNormal = string.Empty;
        private string cfgCamAutoDirectWireless = string.Empty;
        private string cfgSnapTimer = string.Empty;
        private string cfgSnapTimerSub = string.Empty;
        private string cfgSnapAutoRepeat = string.Empty;
        private string cfgSnapAutoRepeatSub = string.Empty;
        private string cfgRecAudio = string.Empty;
        private string cfgRecAudioSub = string.Empty;
        private string cfgRecQuality = string.Empty;
        private string cfgRecQualitySub = string.Empty;
        private string cfgSlowRatio = string.Empty;
        private string cfgSlowRatioSub = string.Empty;
        private string cfgSlowQuality = string.Empty;
        private string cfgSlowQualitySub = string.Empty;
        private string cfgLapseInterval = string.Empty;
        private string cfgLapseIntervalSub = string.Empty;
        private string cfgLapseQuality = string.Empty;
        private string cfgLapseQualitySub = string.Empty;
        /// <summary>
        /// The login fields start empty like the rest. None of them holds a default value, so
        /// nothing meaningful can be read from them before assignment.
        /// </summary>
        private string loginHeader = string.Empty;
        private string loginAccount = string.Empty;
        private string loginPassword = string.Empty;
        private string loginOk = string.Empty;
        private string loginCancel = string.Empty;
        private string filterNone = string.Empty;
        private string filterBlackWhite = string.Empty;
        private string filterInvertBlackWhite = string.Empty;
        private string filterRedBlack = string.Empty;
        private string filterYellowBlack = string.Empty;
        private string filterYellowBlue = string.Empty;
        private string filterWhiteBlue = string.Empty;
        private string filterInvert = string.Empty;
        private string filterGray = string.Empty;
        private string filterSepia = string.Empty;
        private string brushPenSize = string.Empty;
        private string brushEraserSize = string.Empty;
        private string brushEraserClear = string.Empty;
        private string highLightWidth = string.Empty;
        private string highLightHeight = string.Empty;
        private string highLightIntensity = string.Empty;
        private string highLightFollow = string.Empty;
        private string highLightMask = string.Empty;
        private string appCodeGo = string.Empty;
        private string appCodeCopy = string.Empty;
        private string appDocPages = string.Empty;
        private string appDocRatio = string.Empty;
        private string appDocRatioAuto = string.Empty;
        private string appDocRatioLetter = string.Empty;
        private string appDocRatioBusinessCard = string.Empty;
        private string appDocRatioBook = string.Empty;
        private string appDocRatioBookL2R = string.Empty;
        private string appDocRatioBookR2L = string.Empty;
        private string innerCamNormal = string.Empty;
        private string innerCamFront = string.Empty;
        private string innerCamUltraWide = string.Empty;
        private string innerCamTelephoto = string.Empty;
        private string infoWindowResolution = string.Empty;
        private string infoWindowExposure = string.Empty;
        private string infoWindowWhiteBalance = string.Empty;
        private string infoWindowFocus = string.Empty;
        private string infoWindowZoom = string.Empty;
        private string infoWindowRotate = string.Empty;
        private string infoWindowFilter = string.Empty;
        /// <summary>
        /// The key-binding fields are plain strings initialised to string.Empty. Like the
        /// properties above, they store no key codes.
        /// </summary>
        private string cfgKey = string.Empty;
        private string cfgKeyGlobal = string.Empty;
        private string cfgKeyGlobalEscFull = string.Empty;
        private string cfgKeyGlobalToggleFull = string.Empty;
        private string cfgKeyGlobalMainFun = string.Empty;
        private string cfgKeyGlobalCamInfo = string.Empty;
        private string cfgKeyMain = string.Empty;
        private string cfgKeyMainGrid = string.Empty;
        private string cfgKeyMainForceFocus = string.Empty;
        private string cfgKeyMainLed = string.Empty;
        private string cfgKeyMainPause = string.Empty;
        private string cfgKeyMainInnerCam = string.Empty;
        private string cfgKeyMainViewMode = string.Empty;
        private string cfgKeyMainEvInc = string.Empty;
        private string cfgKeyMainEvDec = string.Empty;
        private string cfgKeyMainAe = string.Empty;
        private string cfgKeyMainWbInc = string.Empty;
        private string cfgKeyMainWbDec = string.Empty;
        private string cfgKeyMainAwb = string.Empty;
        private string cfgKeyMainFocusInc = string.Empty;
        private string cfgKeyMainFocusDec = string.Empty;
        private string cfgKeyMainZoomUp = string.Empty;
        private string cfgKeyMainZoomDown = string.Empty;
        private string cfgKeyMainRotateRight = string.Empty;
        private string cfgKeyMainRotateLeft = string.Empty;
        private string cfgKeyMainHMirror = string.Empty;
        private string cfgKeyMainVMirror = string.Empty;
        private string cfgKeyMainResetAdjuster = string.Empty;
        private string cfgKeySub = string.Empty;
        private string cfgKeySubDescription1 = string.Empty;
        private string cfgKeySubDescription2 = string.Empty;
        private string infoWindowLocked = string.Empty;
        private string wmfWindowTitle = string.Empty;
        private string wmfWindowMessage = string.Empty;
        private string wmfWindowGoButton = string.Empty;
        private string newVerMessage = string.Empty;
        private string newVerNoMore = string.Empty;
        private string newVerStart = string.Empty;
        private string newVerIgnore = string.Empty;
        private string newVerDownloadTitle = string.Empty;
        private string newVerDownloadMessage = string.Empty;
        private string newVerDownloadTitleFail = string.Empty;
        private string newVerDownloadMessageFail = string.Empty;
        private string newVerDownloadCompleteMessage = string.Empty;
        private string newVerDownloadCompleteStartSetup = string.Empty;
        private string newVerDownloadCompleteDelaySetup = string.Empty;
        private string imageModeTitle = string.Empty;
        private string imageModeCrop = string.Empty;
        private string imageModeFull = string.Empty;
        private string windowRatioModeTitle = string.Empty;
        private string windowRatioModeFree = string.Empty;
        private string windowRatioModeResolution = string.Empty;
        private string appDocAutoModeTitle = string.Empty;
        private string appDocAutoModeManual = string.Empty;
        private string appDocAutoModeWithNoDoc = string.Empty;
        private string camAiStage = string.Empty;
        private string cfgSessionErrorReport = string.Empty;
        private string cfgErrorReport = string.Empty;
        private string cfgErrorReportSub = string.Empty;
        private string cfgErrorReportExport = string.Empty;
        private string cfgOcrLanguage = string.Empty;
        private string cfgOcrHorizontal = string.Empty;
        private string cfgOcrVertical = string.Empty;
        private string cfgThirdParty = string.Empty;
        private string cfgThirdPartyLoadFailed = string.Empty;
        private string appRecFailed = string.Empty;
        private string camAccessDenied = string.Empty;
        private string camAccessDeniedGoSetting = string.Empty;
        private string camAccessRestoredRestart = string.Empty;
        private string camNoImage = string.Empty;
        /// <summary>
        /// This is the last backing field. A new property needs its field added here in the same
        /// order, initialised to string.Empty, so it reads as an empty string rather than null
        /// before it is first set.
        /// </summary>
        private string appDisplayStoppedRestart = string.Empty;
        #endregion field
    }
}
