/*
 * Answers markup type lookups that this program's own metadata cannot resolve by asking a lazily
 * built list of external metadata providers in a fixed order. It also gives typed read and write
 * access to properties of the camera widgets, their shared base control, their list models and
 * some WinUI controls. Both lookup methods walk the same cached provider list, return the first
 * constructible match and otherwise fall back to a non-constructible one. Each property has a
 * getter, plus a setter when it can be written, and the pair shares one number in their names.
 * Every accessor casts the untyped instance to the owning type, and every setter also casts or
 * unboxes the incoming value, so a wrong type throws InvalidCastException and null given to a
 * value-typed setter throws NullReferenceException.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace Visualizer.Visualizer_XamlTypeInfo
{
    partial class XamlTypeInfoProvider
    {
        /// <summary>
        /// Holds the external provider list once it is built; it stays null until OtherProviders is
        /// first read, and the same list is then reused for every lookup.
        /// </summary>
        private global::System.Collections.Generic.List<IXamlMetadataProvider> _otherProviders;
        /// <summary>
        /// Builds the list on first read and returns the cached list after that. The order of the
        /// four providers is the search order for both lookup methods: the WinUI controls provider,
        /// then the Segmented and SettingsControls toolkit providers, then WinUIEx. A constructible
        /// hit returns at once, so moving a provider earlier lets it win over later providers for a
        /// name they both know.
        /// </summary>
        private global::System.Collections.Generic.List<IXamlMetadataProvider> OtherProviders {
            get {
                if (_otherProviders == null) {
                    // Collected in a local list so the field is only set once the list is fully
                    // populated.
                    var xamlMetadataProviders = new global::System.Collections.Generic.List<IXamlMetadataProvider>();
                    IXamlMetadataProvider xmlProvider;
                    xmlProvider = new global::Microsoft.UI.Xaml.XamlTypeInfo.XamlControlsXamlMetaDataProvider();
                    xamlMetadataProviders.Add(xmlProvider);
                    xmlProvider = new global::CommunityToolkit.WinUI.Controls.SegmentedRns.CommunityToolkit_WinUI_Controls_Segmented_XamlTypeInfo.XamlMetaDataProvider();
                    xamlMetadataProviders.Add(xmlProvider);
                    xmlProvider = new global::CommunityToolkit.WinUI.Controls.SettingsControlsRns.CommunityToolkit_WinUI_Controls_SettingsControls_XamlTypeInfo.XamlMetaDataProvider();
                    xamlMetadataProviders.Add(xmlProvider);
                    xmlProvider = new global::WinUIEx.WinUIEx_XamlTypeInfo.XamlMetaDataProvider();
                    xamlMetadataProviders.Add(xmlProvider);
                    // Assigned only after all four providers are added, so a non-null field always
                    // refers to the complete list and the null check above never rebuilds it.
                    _otherProviders = xamlMetadataProviders; ;
                }
                return _otherProviders;
            }
        }

        /// <summary>
        /// Asks each external provider, in list order, for the type with the given markup name. A
        /// constructible result is returned at once and the remaining providers are not asked. A
        /// non-constructible result is remembered while the search goes on, and the result is null
        /// if no provider knows the name. Example: if Segmented returns non-constructible A and
        /// WinUIEx returns non-constructible B, the result is B; if SettingsControls had returned
        /// constructible C, the result would be C and WinUIEx would never be asked.
        /// </summary>
        private IXamlType CheckOtherMetadataProvidersForName(string typeName)
        {
            IXamlType xamlType = null;
            // Fallback used when no provider yields a constructible type. It is overwritten at
            // every non-null hit, so among non-constructible results the provider latest in the
            // list wins.
            IXamlType xamlTypeNotValid = null;
            foreach (IXamlMetadataProvider provider in OtherProviders)
            {
                xamlType = provider.GetXamlType(typeName);
                if (xamlType != null)
                {
                    // A constructible type lets the caller create instances, so it takes priority
                    // over any non-constructible answer seen earlier.
                    if (xamlType.IsConstructible)
                    {
                        return xamlType;
                    }
                    xamlTypeNotValid = xamlType;
                }
            }
            // Either the last non-constructible match, or null when every provider returned null.
            return xamlTypeNotValid;
        }

        /// <summary>
        /// Runs the same search as the name-based lookup, but keyed by runtime Type. The first
        /// constructible result in provider order wins, otherwise the last non-constructible one,
        /// otherwise null.
        /// </summary>
        private IXamlType CheckOtherMetadataProvidersForType(Type type)
        {
            IXamlType xamlType = null;
            IXamlType xamlTypeNotValid = null;
            foreach (IXamlMetadataProvider provider in OtherProviders)
            {
                xamlType = provider.GetXamlType(type);
                if (xamlType != null)
                {
                    if (xamlType.IsConstructible)
                    {
                        return xamlType;
                    }
                    xamlTypeNotValid = xamlType;
                }
            }
            return xamlTypeNotValid;
        }

        // Property Getters and Setters
        private object get_0_XamlControlsResources_UseCompactResources(object instance)
        {
            // The instance must be a XamlControlsResources or a subclass, or the cast throws; the
            // bool comes back boxed as object.
            return ((global::Microsoft.UI.Xaml.Controls.XamlControlsResources)instance).UseCompactResources;
        }

        /// <summary>
        /// Unboxes the value to bool, so only a boxed bool is accepted: null throws
        /// NullReferenceException and any other type throws InvalidCastException.
        /// </summary>
        private void set_0_XamlControlsResources_UseCompactResources(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.XamlControlsResources)instance).UseCompactResources = (bool)Value;
        }

        /// <summary>
        /// Message and AutoHideMessage are both typed AppWidgetMessageModel; the reference cast
        /// lets null through, so the property is then assigned null.
        /// </summary>
        private object get_1_AppWidgetBase_Message(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).Message;
        }

        private void set_1_AppWidgetBase_Message(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).Message = (global::Visualizer.Model.AppWidgetMessageModel)Value;
        }

        private object get_2_AppWidgetBase_AutoHideMessage(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).AutoHideMessage;
        }

        private void set_2_AppWidgetBase_AutoHideMessage(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).AutoHideMessage = (global::Visualizer.Model.AppWidgetMessageModel)Value;
        }

        /// <summary>
        /// AppChangerVisibility exists on both AppWidgetBase and WidgetChangerArrow. Each has its
        /// own accessors because each casts to its own owner type, so using one type's accessor on
        /// the other type's instance throws unless one derives from the other.
        /// </summary>
        private object get_3_AppWidgetBase_AppChangerVisibility(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).AppChangerVisibility;
        }

        /// <summary>
        /// The value must be a boxed Visibility; null throws NullReferenceException when unboxed.
        /// </summary>
        private void set_3_AppWidgetBase_AppChangerVisibility(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).AppChangerVisibility = (global::Microsoft.UI.Xaml.Visibility)Value;
        }

        private object get_4_AppWidgetBase_InvokeAppWidgetChanger(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).InvokeAppWidgetChanger;
        }

        /// <summary>
        /// Takes only the non-generic RelayCommand; a RelayCommand&lt;T&gt; of any T is a different
        /// type and throws InvalidCastException here.
        /// </summary>
        private void set_4_AppWidgetBase_InvokeAppWidgetChanger(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).InvokeAppWidgetChanger = (global::CommunityToolkit.Mvvm.Input.RelayCommand)Value;
        }

        private object get_5_AppWidgetBase_Snapshoter(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).Snapshoter;
        }

        /// <summary>
        /// Reference cast to the BelreLix Snapshoter type; null passes through and is assigned.
        /// </summary>
        private void set_5_AppWidgetBase_Snapshoter(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).Snapshoter = (global::BelreLix.ImageFlow.Flow.Snapshoter)Value;
        }

        private object get_6_AppWidgetBase_SnapshotCommand(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).SnapshotCommand;
        }

        private void set_6_AppWidgetBase_SnapshotCommand(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppWidgetBase)instance).SnapshotCommand = (global::CommunityToolkit.Mvvm.Input.RelayCommand)Value;
        }

        /// <summary>
        /// These BaseControl accessors cast to BaseControl, so they work for any instance whose
        /// runtime type is BaseControl or a subclass of it. Service provider, dispatcher queue,
        /// synchronization context, host control, file name helper, sound player and tracer have
        /// getters only, so they can be read but not written through this provider.
        /// </summary>
        private object get_7_BaseControl_ServiceProvider(object instance)
        {
            return ((global::Visualizer.Controls.BaseControl)instance).ServiceProvider;
        }

        private object get_8_BaseControl_UiDispatcherQueue(object instance)
        {
            return ((global::Visualizer.Controls.BaseControl)instance).UiDispatcherQueue;
        }

        private object get_9_BaseControl_UiSyncContext(object instance)
        {
            return ((global::Visualizer.Controls.BaseControl)instance).UiSyncContext;
        }

        private object get_10_BaseControl_HostMainControl(object instance)
        {
            return ((global::Visualizer.Controls.BaseControl)instance).HostMainControl;
        }

        /// <summary>
        /// Locale and Config are the only BaseControl members here that also have setters.
        /// </summary>
        private object get_11_BaseControl_Locale(object instance)
        {
            return ((global::Visualizer.Controls.BaseControl)instance).Locale;
        }

        private void set_11_BaseControl_Locale(object instance, object Value)
        {
            ((global::Visualizer.Controls.BaseControl)instance).Locale = (global::Visualizer.Languages.Localization)Value;
        }

        private object get_12_BaseControl_FileNameHelper(object instance)
        {
            return ((global::Visualizer.Controls.BaseControl)instance).FileNameHelper;
        }

        private object get_13_BaseControl_Config(object instance)
        {
            return ((global::Visualizer.Controls.BaseControl)instance).Config;
        }

        /// <summary>
        /// The cast is to the ICommonConfig interface, so any object that implements it is
        /// accepted, whatever its class.
        /// </summary>
        private void set_13_BaseControl_Config(object instance, object Value)
        {
            ((global::Visualizer.Controls.BaseControl)instance).Config = (global::Visualizer.Settings.ICommonConfig)Value;
        }

        private object get_14_BaseControl_SoundEffectPlayer(object instance)
        {
            return ((global::Visualizer.Controls.BaseControl)instance).SoundEffectPlayer;
        }

        private object get_15_BaseControl_Tracer(object instance)
        {
            return ((global::Visualizer.Controls.BaseControl)instance).Tracer;
        }

        private object get_16_WidgetChangerArrow_AppChangerVisibility(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.WidgetChangerArrow)instance).AppChangerVisibility;
        }

        private void set_16_WidgetChangerArrow_AppChangerVisibility(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.WidgetChangerArrow)instance).AppChangerVisibility = (global::Microsoft.UI.Xaml.Visibility)Value;
        }

        private object get_17_WidgetChangerArrow_InvokeAppWidgetChanger(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.WidgetChangerArrow)instance).InvokeAppWidgetChanger;
        }

        /// <summary>
        /// Same command rule as AppWidgetBase: only a non-generic RelayCommand is accepted.
        /// </summary>
        private void set_17_WidgetChangerArrow_InvokeAppWidgetChanger(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.WidgetChangerArrow)instance).InvokeAppWidgetChanger = (global::CommunityToolkit.Mvvm.Input.RelayCommand)Value;
        }

        private object get_18_CustomCircularBorder_MainContent(object instance)
        {
            return ((global::Visualizer.Controls.CustomControl.CustomCircularBorder)instance).MainContent;
        }

        /// <summary>
        /// Value is passed through uncast, which compiles only because the property is typed
        /// object, so any object, including null, is assigned.
        /// </summary>
        private void set_18_CustomCircularBorder_MainContent(object instance, object Value)
        {
            ((global::Visualizer.Controls.CustomControl.CustomCircularBorder)instance).MainContent = Value;
        }

        private object get_19_CustomCircularBorder_IsCircle(object instance)
        {
            return ((global::Visualizer.Controls.CustomControl.CustomCircularBorder)instance).IsCircle;
        }

        /// <summary>
        /// Unboxes to bool; null or a boxed non-bool throws.
        /// </summary>
        private void set_19_CustomCircularBorder_IsCircle(object instance, object Value)
        {
            ((global::Visualizer.Controls.CustomControl.CustomCircularBorder)instance).IsCircle = (bool)Value;
        }

        private object get_20_CustomCircularBorder_Orientation(object instance)
        {
            return ((global::Visualizer.Controls.CustomControl.CustomCircularBorder)instance).Orientation;
        }

        /// <summary>
        /// The value must be a boxed Orientation; null throws NullReferenceException on unboxing.
        /// </summary>
        private void set_20_CustomCircularBorder_Orientation(object instance, object Value)
        {
            ((global::Visualizer.Controls.CustomControl.CustomCircularBorder)instance).Orientation = (global::Microsoft.UI.Xaml.Controls.Orientation)Value;
        }

        /// <summary>
        /// The AppGlobal accessors cover the brush and magnifier switches, content stretch and the
        /// window modes. Each enum setter below unboxes to its own enum type, so a value boxed as
        /// an unrelated enum or a string throws InvalidCastException.
        /// </summary>
        private object get_21_AppGlobal_IsBrushEnable(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).IsBrushEnable;
        }

        private void set_21_AppGlobal_IsBrushEnable(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).IsBrushEnable = (bool)Value;
        }

        private object get_22_AppGlobal_IsMagnifierEnable(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).IsMagnifierEnable;
        }

        private void set_22_AppGlobal_IsMagnifierEnable(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).IsMagnifierEnable = (bool)Value;
        }

        private object get_23_AppGlobal_ContentStretch(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).ContentStretch;
        }

        private void set_23_AppGlobal_ContentStretch(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).ContentStretch = (global::Microsoft.UI.Xaml.Media.Stretch)Value;
        }

        private object get_24_AppGlobal_AppWidgetMode(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).AppWidgetMode;
        }

        /// <summary>
        /// The cast names the AppWidgetMode enum from the AppWidget namespace, which has the same
        /// name as the property it sets.
        /// </summary>
        private void set_24_AppGlobal_AppWidgetMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).AppWidgetMode = (global::Visualizer.Controls.AppWidget.AppWidgetMode)Value;
        }

        private object get_25_AppGlobal_WindowRatioMode(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).WindowRatioMode;
        }

        private void set_25_AppGlobal_WindowRatioMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).WindowRatioMode = (global::Visualizer.Controls.AppWidget.WindowRatioMode)Value;
        }

        private object get_26_AppGlobal_WindowStatus(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).WindowStatus;
        }

        /// <summary>
        /// CustomWindowStatus is written without a namespace here and resolves through the
        /// enclosing namespace and the usings.
        /// </summary>
        private void set_26_AppGlobal_WindowStatus(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppGlobal)instance).WindowStatus = (CustomWindowStatus)Value;
        }

        private object get_27_AppRecorder_Recorder(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).Recorder;
        }

        /// <summary>
        /// Reference cast to the BelreLix Recorder type; AppSlowMotion has a separate Recorder
        /// setter that casts to its own owner.
        /// </summary>
        private void set_27_AppRecorder_Recorder(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).Recorder = (global::BelreLix.ImageFlow.Flow.Recorder)Value;
        }

        private object get_28_AppRecorder_AudioDeviceList(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).AudioDeviceList;
        }

        /// <summary>
        /// Replaces the whole collection. Only an ObservableCollection of AudioDeviceModel is
        /// accepted; a List or a collection with another element type throws InvalidCastException.
        /// </summary>
        private void set_28_AppRecorder_AudioDeviceList(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).AudioDeviceList = (global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.AudioDeviceModel>)Value;
        }

        /// <summary>
        /// AudioDeviceModel exposes getters only here, so its symbolic link and display text can be
        /// read but not written through this provider.
        /// </summary>
        private object get_29_AudioDeviceModel_AudioSymbolicLink(object instance)
        {
            return ((global::Visualizer.Model.AudioDeviceModel)instance).AudioSymbolicLink;
        }

        private object get_30_AudioDeviceModel_DisplayText(object instance)
        {
            return ((global::Visualizer.Model.AudioDeviceModel)instance).DisplayText;
        }

        /// <summary>
        /// Casts to BaseModel, so this works for any model deriving from it; service provider and
        /// locale are read-only here.
        /// </summary>
        private object get_31_BaseModel_ServiceProvider(object instance)
        {
            return ((global::Visualizer.Model.BaseModel)instance).ServiceProvider;
        }

        private object get_32_BaseModel_Locale(object instance)
        {
            return ((global::Visualizer.Model.BaseModel)instance).Locale;
        }

        private object get_33_AppRecorder_QualityList(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).QualityList;
        }

        /// <summary>
        /// Replaces the quality list with another ObservableCollection of VideoQualityModel; other
        /// collection types throw.
        /// </summary>
        private void set_33_AppRecorder_QualityList(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).QualityList = (global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.VideoQualityModel>)Value;
        }

        private object get_34_VideoQualityModel_Quality(object instance)
        {
            return ((global::Visualizer.Model.VideoQualityModel)instance).Quality;
        }

        /// <summary>
        /// BaseEnumModel is generic, and each closed form is a distinct runtime type, so this pair
        /// only accepts BaseEnumModel of VideoQuality. The DocRatioType and AutoMode forms further
        /// down have their own accessors with the same member names.
        /// </summary>
        private object get_35_BaseEnumModel_EnumValue(object instance)
        {
            return ((global::Visualizer.Model.BaseEnumModel<BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality>)instance).EnumValue;
        }

        private object get_36_BaseEnumModel_DisplayText(object instance)
        {
            return ((global::Visualizer.Model.BaseEnumModel<BelreLix.ImageFlow.WMF.FileRecorder.VideoQuality>)instance).DisplayText;
        }

        private object get_37_AppRecorder_IsMute(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).IsMute;
        }

        /// <summary>
        /// IsMute, IsRecording and IsSuspend all unbox to bool, so each rejects null and non-bool
        /// values.
        /// </summary>
        private void set_37_AppRecorder_IsMute(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).IsMute = (bool)Value;
        }

        private object get_38_AppRecorder_IsRecording(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).IsRecording;
        }

        private void set_38_AppRecorder_IsRecording(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).IsRecording = (bool)Value;
        }

        private object get_39_AppRecorder_IsSuspend(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).IsSuspend;
        }

        private void set_39_AppRecorder_IsSuspend(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).IsSuspend = (bool)Value;
        }

        private object get_40_AppRecorder_RecordCommand(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).RecordCommand;
        }

        /// <summary>
        /// Takes a non-generic RelayCommand; null is assigned as is.
        /// </summary>
        private void set_40_AppRecorder_RecordCommand(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppRecorder)instance).RecordCommand = (global::CommunityToolkit.Mvvm.Input.RelayCommand)Value;
        }

        private object get_41_RadioButtons_Items(object instance)
        {
            // Items has no setter, so this getter is the only access to it here. It is returned as
            // IList of object, so entries can be added to the existing collection rather than
            // replacing it.
            return (global::System.Collections.Generic.IList<object>)((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).Items;
        }

        private object get_42_RadioButtons_Header(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).Header;
        }

        /// <summary>
        /// Header, ItemsSource and SelectedItem are typed object, so their setters pass the value
        /// through without a cast and accept any object or null.
        /// </summary>
        private void set_42_RadioButtons_Header(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).Header = Value;
        }

        private object get_43_RadioButtons_ItemsSource(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).ItemsSource;
        }

        private void set_43_RadioButtons_ItemsSource(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).ItemsSource = Value;
        }

        private object get_44_RadioButtons_SelectedItem(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).SelectedItem;
        }

        private void set_44_RadioButtons_SelectedItem(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).SelectedItem = Value;
        }

        private object get_45_RadioButtons_HeaderTemplate(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).HeaderTemplate;
        }

        /// <summary>
        /// HeaderTemplate requires a DataTemplate, while the ItemTemplate setter below passes its
        /// value through uncast because that property is typed object.
        /// </summary>
        private void set_45_RadioButtons_HeaderTemplate(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).HeaderTemplate = (global::Microsoft.UI.Xaml.DataTemplate)Value;
        }

        private object get_46_RadioButtons_ItemTemplate(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).ItemTemplate;
        }

        private void set_46_RadioButtons_ItemTemplate(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).ItemTemplate = Value;
        }

        private object get_47_RadioButtons_MaxColumns(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).MaxColumns;
        }

        /// <summary>
        /// Unboxes to int, so a boxed long or double throws InvalidCastException even when its
        /// value would fit.
        /// </summary>
        private void set_47_RadioButtons_MaxColumns(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).MaxColumns = (int)Value;
        }

        private object get_48_RadioButtons_SelectedIndex(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).SelectedIndex;
        }

        /// <summary>
        /// Same int unboxing rule as MaxColumns; null throws NullReferenceException.
        /// </summary>
        private void set_48_RadioButtons_SelectedIndex(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.RadioButtons)instance).SelectedIndex = (int)Value;
        }

        /// <summary>
        /// The AppScanDoc bool setters for scanned state, anchor moving, auto capture, PDF mode,
        /// OCR mode and OCR running all unbox to bool and reject null.
        /// </summary>
        private object get_49_AppScanDoc_IsDocScanned(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsDocScanned;
        }

        private void set_49_AppScanDoc_IsDocScanned(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsDocScanned = (bool)Value;
        }

        private object get_50_AppScanDoc_IsAnchorMoveable(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsAnchorMoveable;
        }

        private void set_50_AppScanDoc_IsAnchorMoveable(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsAnchorMoveable = (bool)Value;
        }

        private object get_51_AppScanDoc_CounterCommand(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).CounterCommand;
        }

        /// <summary>
        /// Takes RelayCommand of DateTime, and the closed generic must match exactly, so a
        /// non-generic RelayCommand or a RelayCommand of object throws InvalidCastException.
        /// AppSnapshoter's CounterCommand has the same type.
        /// </summary>
        private void set_51_AppScanDoc_CounterCommand(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).CounterCommand = (global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.DateTime>)Value;
        }

        private object get_52_AppScanDoc_IsAutoCapturing(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsAutoCapturing;
        }

        private void set_52_AppScanDoc_IsAutoCapturing(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsAutoCapturing = (bool)Value;
        }

        private object get_53_AppScanDoc_IsPdfMode(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsPdfMode;
        }

        private void set_53_AppScanDoc_IsPdfMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsPdfMode = (bool)Value;
        }

        private object get_54_AppScanDoc_IsOcrMode(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsOcrMode;
        }

        private void set_54_AppScanDoc_IsOcrMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsOcrMode = (bool)Value;
        }

        private object get_55_AppScanDoc_IsOcrRunning(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsOcrRunning;
        }

        private void set_55_AppScanDoc_IsOcrRunning(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).IsOcrRunning = (bool)Value;
        }

        private object get_56_AppScanDoc_OcrDisplayText(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).OcrDisplayText;
        }

        /// <summary>
        /// Reference cast to string, so null is assigned as is and a non-string value throws.
        /// </summary>
        private void set_56_AppScanDoc_OcrDisplayText(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).OcrDisplayText = (string)Value;
        }

        private object get_57_AppScanDoc_DocScanCommand(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).DocScanCommand;
        }

        private void set_57_AppScanDoc_DocScanCommand(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).DocScanCommand = (global::CommunityToolkit.Mvvm.Input.RelayCommand)Value;
        }

        private object get_58_AppScanDoc_SupportedDocRatios(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).SupportedDocRatios;
        }

        /// <summary>
        /// Replaces the whole ratio list; only an ObservableCollection of DocRatioModel is
        /// accepted.
        /// </summary>
        private void set_58_AppScanDoc_SupportedDocRatios(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).SupportedDocRatios = (global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.DocRatioModel>)Value;
        }

        /// <summary>
        /// DocRatioType is read-only on DocRatioModel; only DisplayImage is writable here.
        /// </summary>
        private object get_59_DocRatioModel_DocRatioType(object instance)
        {
            return ((global::Visualizer.Model.DocRatioModel)instance).DocRatioType;
        }

        private object get_60_DocRatioModel_DisplayImage(object instance)
        {
            return ((global::Visualizer.Model.DocRatioModel)instance).DisplayImage;
        }

        /// <summary>
        /// Requires an SvgImageSource; any other image source type, such as a bitmap source, throws
        /// InvalidCastException.
        /// </summary>
        private void set_60_DocRatioModel_DisplayImage(object instance, object Value)
        {
            ((global::Visualizer.Model.DocRatioModel)instance).DisplayImage = (global::Microsoft.UI.Xaml.Media.Imaging.SvgImageSource)Value;
        }

        /// <summary>
        /// Matches only BaseEnumModel closed over the DocRatioType enum nested in AppScanDoc.
        /// </summary>
        private object get_61_BaseEnumModel_EnumValue(object instance)
        {
            return ((global::Visualizer.Model.BaseEnumModel<global::Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType>)instance).EnumValue;
        }

        private object get_62_BaseEnumModel_DisplayText(object instance)
        {
            return ((global::Visualizer.Model.BaseEnumModel<global::Visualizer.Controls.AppWidget.AppScanDoc.DocRatioType>)instance).DisplayText;
        }

        private object get_63_AppScanDoc_SelectedDocRatio(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).SelectedDocRatio;
        }

        /// <summary>
        /// Takes a single DocRatioModel; null passes the reference cast.
        /// </summary>
        private void set_63_AppScanDoc_SelectedDocRatio(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).SelectedDocRatio = (global::Visualizer.Model.DocRatioModel)Value;
        }

        private object get_64_AppScanDoc_SupportedDocAutoMode(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).SupportedDocAutoMode;
        }

        /// <summary>
        /// Replaces the auto-mode list with an ObservableCollection of DocScanAutoModeModel.
        /// </summary>
        private void set_64_AppScanDoc_SupportedDocAutoMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).SupportedDocAutoMode = (global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.DocScanAutoModeModel>)Value;
        }

        /// <summary>
        /// Matches only BaseEnumModel closed over the AutoMode enum nested in AppScanDoc.
        /// </summary>
        private object get_65_BaseEnumModel_EnumValue(object instance)
        {
            return ((global::Visualizer.Model.BaseEnumModel<global::Visualizer.Controls.AppWidget.AppScanDoc.AutoMode>)instance).EnumValue;
        }

        private object get_66_BaseEnumModel_DisplayText(object instance)
        {
            return ((global::Visualizer.Model.BaseEnumModel<global::Visualizer.Controls.AppWidget.AppScanDoc.AutoMode>)instance).DisplayText;
        }

        private object get_67_AppScanDoc_SelectedDocAutoMode(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).SelectedDocAutoMode;
        }

        private void set_67_AppScanDoc_SelectedDocAutoMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).SelectedDocAutoMode = (global::Visualizer.Model.DocScanAutoModeModel)Value;
        }

        /// <summary>
        /// Returns the delegate itself without invoking it, so reading this property computes no
        /// anchors; a caller must invoke the returned Func to get the Point array.
        /// </summary>
        private object get_68_AppScanDoc_GetDocScanAnchors(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).GetDocScanAnchors;
        }

        /// <summary>
        /// Replaces the delegate; a different delegate type throws even if its signature matches,
        /// while null is accepted.
        /// </summary>
        private void set_68_AppScanDoc_GetDocScanAnchors(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).GetDocScanAnchors = (global::System.Func<global::System.Drawing.Point[]>)Value;
        }

        /// <summary>
        /// TriggerFlashAction, TriggerOcrFlyAction and TriggerCaptureFlyAction are plain Action
        /// delegates. Their getters hand back the delegate without running it, and their setters
        /// accept null or an Action.
        /// </summary>
        private object get_69_AppScanDoc_TriggerFlashAction(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).TriggerFlashAction;
        }

        private void set_69_AppScanDoc_TriggerFlashAction(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).TriggerFlashAction = (global::System.Action)Value;
        }

        private object get_70_AppScanDoc_TriggerOcrFlyAction(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).TriggerOcrFlyAction;
        }

        private void set_70_AppScanDoc_TriggerOcrFlyAction(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).TriggerOcrFlyAction = (global::System.Action)Value;
        }

        private object get_71_AppScanDoc_TriggerCaptureFlyAction(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).TriggerCaptureFlyAction;
        }

        private void set_71_AppScanDoc_TriggerCaptureFlyAction(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).TriggerCaptureFlyAction = (global::System.Action)Value;
        }

        /// <summary>
        /// MainFunctionButton has a getter only, so it can be read but not replaced through this
        /// provider.
        /// </summary>
        private object get_72_AppScanDoc_MainFunctionButton(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppScanDoc)instance).MainFunctionButton;
        }

        /// <summary>
        /// These AppSlowMotion accessors mirror AppRecorder's for Recorder, QualityList,
        /// IsRecording, IsSuspend and RecordCommand, but cast to AppSlowMotion, so the two sets
        /// cannot be swapped between the two widget types.
        /// </summary>
        private object get_73_AppSlowMotion_Recorder(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).Recorder;
        }

        private void set_73_AppSlowMotion_Recorder(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).Recorder = (global::BelreLix.ImageFlow.Flow.Recorder)Value;
        }

        /// <summary>
        /// SlowMotionRatioList is read-only here, unlike QualityList, which has a setter.
        /// </summary>
        private object get_74_AppSlowMotion_SlowMotionRatioList(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).SlowMotionRatioList;
        }

        private object get_75_AppSlowMotion_QualityList(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).QualityList;
        }

        private void set_75_AppSlowMotion_QualityList(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).QualityList = (global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.VideoQualityModel>)Value;
        }

        private object get_76_AppSlowMotion_IsRecording(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).IsRecording;
        }

        private void set_76_AppSlowMotion_IsRecording(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).IsRecording = (bool)Value;
        }

        private object get_77_AppSlowMotion_IsSuspend(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).IsSuspend;
        }

        private void set_77_AppSlowMotion_IsSuspend(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).IsSuspend = (bool)Value;
        }

        private object get_78_AppSlowMotion_RecordCommand(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).RecordCommand;
        }

        private void set_78_AppSlowMotion_RecordCommand(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppSlowMotion)instance).RecordCommand = (global::CommunityToolkit.Mvvm.Input.RelayCommand)Value;
        }

        private object get_79_ToggleSwitchStateFix_IsEnabled(object instance)
        {
            // IsEnabled is an attached property, so the instance is the element it is attached to.
            // That element is cast to DependencyObject and passed to the static getter; it is not
            // a ToggleSwitchStateFix instance.
            return global::Visualizer.Controls.CustomControl.ToggleSwitchStateFix.GetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance);
        }

        private void set_79_ToggleSwitchStateFix_IsEnabled(object instance, object Value)
        {
            // Calls the static setter with the target element and the unboxed bool; a target that
            // is not a DependencyObject, or a non-bool value, throws.
            global::Visualizer.Controls.CustomControl.ToggleSwitchStateFix.SetIsEnabled((global::Microsoft.UI.Xaml.DependencyObject)instance,(bool)Value);
        }

        private object get_80_AppSnapshoter_CounterCommand(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSnapshoter)instance).CounterCommand;
        }

        /// <summary>
        /// Uses the same RelayCommand of DateTime type as AppScanDoc's counter command, with the
        /// same exact-match cast.
        /// </summary>
        private void set_80_AppSnapshoter_CounterCommand(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppSnapshoter)instance).CounterCommand = (global::CommunityToolkit.Mvvm.Input.RelayCommand<System.DateTime>)Value;
        }

        private object get_81_AppSnapshoter_IsSnapshotting(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSnapshoter)instance).IsSnapshotting;
        }

        private void set_81_AppSnapshoter_IsSnapshotting(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppSnapshoter)instance).IsSnapshotting = (bool)Value;
        }

        /// <summary>
        /// IsSnapshotting and IsDelayMode unbox to bool and reject null.
        /// </summary>
        private object get_82_AppSnapshoter_IsDelayMode(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSnapshoter)instance).IsDelayMode;
        }

        private void set_82_AppSnapshoter_IsDelayMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppSnapshoter)instance).IsDelayMode = (bool)Value;
        }

        /// <summary>
        /// SnapshotDelaySecondList has a getter only, so the delay choices cannot be replaced
        /// through this provider.
        /// </summary>
        private object get_83_AppSnapshoter_SnapshotDelaySecondList(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppSnapshoter)instance).SnapshotDelaySecondList;
        }

        private object get_84_AppStopMotion_ImagePicker(object instance)
        {
            return ((global::Visualizer.Controls.AppWidget.AppStopMotion)instance).ImagePicker;
        }

        /// <summary>
        /// Reference cast to the BelreLix ImagePicker type; null is assigned as is.
        /// </summary>
        private void set_84_AppStopMotion_ImagePicker(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppWidget.AppStopMotion)instance).ImagePicker = (global::BelreLix.ImageFlow.Flow.ImagePicker)Value;
        }

        private object get_85_AppStopMotion_RenderStopMotionImage(object instance)
        {
            // RenderStopMotionImage has a getter only and returns whatever the AppStopMotion
            // property holds.
            return ((global::Visualizer.Controls.AppWidget.AppStopMotion)instance).RenderStopMotionImage;

        }
    }
}

#pragma warning restore 1591
