namespace Visualizer.Visualizer_XamlTypeInfo
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal partial class XamlTypeInfoProvider
    {
		
		// Static initializer for Microsoft.UI.Xaml.Controls.ProgressRing
		private void StaticInitializer_239_ProgressRing()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRing).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings
		private void StaticInitializer_240_ProgressRingTemplateSettings()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings).TypeHandle);
		}
		
		// Static initializer for Visualizer.Controls.Dialog.OcrLanguageDialog
		private void StaticInitializer_241_OcrLanguageDialog()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.OcrLanguageDialog).TypeHandle);
		}
		
		// Static initializer for System.Collections.Generic.IReadOnlyList<Visualizer.OCR.OcrLanguage>
		private void StaticInitializer_242_IReadOnlyList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IReadOnlyList<global::Visualizer.OCR.OcrLanguage>).TypeHandle);
		}
	
		// Static initializer for Visualizer.OCR.OcrLanguage
		private void StaticInitializer_243_OcrLanguage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.OCR.OcrLanguage).TypeHandle);
		}
	
		// Static initializer for Visualizer.OCR.OcrTextDirection
		private void StaticInitializer_244_OcrTextDirection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.OCR.OcrTextDirection).TypeHandle);
		}
	
		// Static initializer for Visualizer.OCR.OcrEngine
		private void StaticInitializer_245_OcrEngine()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.OCR.OcrEngine).TypeHandle);
		}
		
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.BaseSettingPage
		private void StaticInitializer_246_BaseSettingPage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.BaseSettingPage).TypeHandle);
		}
		
		// Static initializer for Visualizer.Controls.BasePage
		private void StaticInitializer_247_BasePage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.BasePage).TypeHandle);
		}
		
		// Static initializer for CommunityToolkit.WinUI.Controls.SettingsCard
		private void StaticInitializer_249_SettingsCard()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.SettingsCard).TypeHandle);
		}
		
		// Static initializer for CommunityToolkit.WinUI.Controls.ContentAlignment
		private void StaticInitializer_251_ContentAlignment()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.ContentAlignment).TypeHandle);
		}
		
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.CameraPage
		private void StaticInitializer_252_CameraPage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.CameraPage).TypeHandle);
		}
		
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.CommonPage
		private void StaticInitializer_253_CommonPage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.CommonPage).TypeHandle);
		}
		
		// Static initializer for System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.FileNameStyleModel>
		private void StaticInitializer_254_ObservableCollection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.FileNameStyleModel>).TypeHandle);
		}
	
		// Static initializer for System.Collections.ObjectModel.Collection<Visualizer.Model.FileNameStyleModel>
		private void StaticInitializer_255_Collection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.FileNameStyleModel>).TypeHandle);
		}
	
		// Static initializer for Visualizer.Model.FileNameStyleModel
		private void StaticInitializer_256_FileNameStyleModel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.FileNameStyleModel).TypeHandle);
		}
	
		// Static initializer for Visualizer.Model.BaseEnumModel<Visualizer.Helpers.FileNameStyle>
		private void StaticInitializer_257_BaseEnumModel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.BaseEnumModel<global::Visualizer.Helpers.FileNameStyle>).TypeHandle);
		}
	
		// Static initializer for Visualizer.Helpers.FileNameStyle
		private void StaticInitializer_258_FileNameStyle()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Helpers.FileNameStyle).TypeHandle);
		}
	
		// Static initializer for System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.LangModel>
		private void StaticInitializer_259_ObservableCollection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.LangModel>).TypeHandle);
		}
	
		// Static initializer for System.Collections.ObjectModel.Collection<Visualizer.Model.LangModel>
		private void StaticInitializer_260_Collection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<global::Visualizer.Model.LangModel>).TypeHandle);
		}
	
		// Static initializer for Visualizer.Model.LangModel
		private void StaticInitializer_261_LangModel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.LangModel).TypeHandle);
		}
	
		// Static initializer for Visualizer.Model.BaseEnumModel<WinAppTools.MultiLanguage.LocaleCulture>
		private void StaticInitializer_262_BaseEnumModel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.BaseEnumModel<global::WinAppTools.MultiLanguage.LocaleCulture>).TypeHandle);
		}
	
		// Static initializer for WinAppTools.MultiLanguage.LocaleCulture
		private void StaticInitializer_263_LocaleCulture()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::WinAppTools.MultiLanguage.LocaleCulture).TypeHandle);
		}
		
		// Static initializer for System.Array
		private void StaticInitializer_265_Array()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Array).TypeHandle);
		}
	
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.HotkeyControl.KeyVisual
		private void StaticInitializer_266_KeyVisual()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.HotkeyControl.KeyVisual).TypeHandle);
		}
	
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.HotkeyControl.Hotkey
		private void StaticInitializer_267_Hotkey()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.HotkeyControl.Hotkey).TypeHandle);
		}
	
		// Static initializer for WinAppTools.HotKey.CustomVirtualKey
		private void StaticInitializer_268_CustomVirtualKey()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::WinAppTools.HotKey.CustomVirtualKey).TypeHandle);
		}
	
		// Static initializer for Windows.System.VirtualKeyModifiers
		private void StaticInitializer_269_VirtualKeyModifiers()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Windows.System.VirtualKeyModifiers).TypeHandle);
		}
	
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.HotkeyPage
		private void StaticInitializer_270_HotkeyPage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.HotkeyPage).TypeHandle);
		}
	
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.RecordPage
		private void StaticInitializer_271_RecordPage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.RecordPage).TypeHandle);
		}
	
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.SlowMotionPage
		private void StaticInitializer_272_SlowMotionPage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.SlowMotionPage).TypeHandle);
		}
	
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.SnapshotPage
		private void StaticInitializer_273_SnapshotPage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.SnapshotPage).TypeHandle);
		}
	
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.ThirdPartyPage
		private void StaticInitializer_274_ThirdPartyPage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.ThirdPartyPage).TypeHandle);
		}
	
		// Static initializer for Visualizer.Controls.Dialog.SettingPages.TimeLapsePage
		private void StaticInitializer_275_TimeLapsePage()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.TimeLapsePage).TypeHandle);
		}
	
		// Static initializer for WinAppTools.Window.ModalWindow
		private void StaticInitializer_276_ModalWindow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::WinAppTools.Window.ModalWindow).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationView
		private void StaticInitializer_277_NavigationView()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationView).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible
		private void StaticInitializer_278_NavigationViewBackButtonVisible()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewBackButtonVisible).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode
		private void StaticInitializer_279_NavigationViewPaneDisplayMode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewPaneDisplayMode).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode
		private void StaticInitializer_281_NavigationViewDisplayMode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewDisplayMode).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode
		private void StaticInitializer_285_NavigationViewOverflowLabelMode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewOverflowLabelMode).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus
		private void StaticInitializer_286_NavigationViewSelectionFollowsFocus()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewSelectionFollowsFocus).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled
		private void StaticInitializer_287_NavigationViewShoulderNavigationEnabled()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewShoulderNavigationEnabled).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings
		private void StaticInitializer_288_NavigationViewTemplateSettings()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewTemplateSettings).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationViewItem
		private void StaticInitializer_289_NavigationViewItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItem).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.NavigationViewItemBase
		private void StaticInitializer_290_NavigationViewItemBase()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.NavigationViewItemBase).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.InfoBadge
		private void StaticInitializer_291_InfoBadge()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.InfoBadge).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.ImageIcon
		private void StaticInitializer_292_ImageIcon()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ImageIcon).TypeHandle);
		}
		
		// Static initializer for Visualizer.Controls.Dialog.SettingWindow
		private void StaticInitializer_294_SettingWindow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingWindow).TypeHandle);
		}
		
		// Static initializer for Visualizer.Controls.Dialog.WmfErrorWindow
		private void StaticInitializer_295_WmfErrorWindow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.WmfErrorWindow).TypeHandle);
		}
		
		// Static initializer for Microsoft.Graphics.Canvas.UI.Xaml.CanvasControl
		private void StaticInitializer_296_CanvasControl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasControl).TypeHandle);
		}
		
		// Static initializer for Microsoft.Graphics.Canvas.CanvasDevice
		private void StaticInitializer_297_CanvasDevice()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Graphics.Canvas.CanvasDevice).TypeHandle);
		}
		
		// Static initializer for Visualizer.MainWindow
		private void StaticInitializer_299_MainWindow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.MainWindow).TypeHandle);
		}
	
		// Static initializer for Visualizer.MainControl.VisualLayoutMode
		private void StaticInitializer_300_VisualLayoutMode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.MainControl.VisualLayoutMode).TypeHandle);
		}
		
		// Static initializer for Visualizer.TitleSplitIconConverter
		private void StaticInitializer_302_TitleSplitIconConverter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.TitleSplitIconConverter).TypeHandle);
		}
	
		// Static initializer for Visualizer.TitlePipIconConverter
		private void StaticInitializer_303_TitlePipIconConverter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.TitlePipIconConverter).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.TeachingTip
		private void StaticInitializer_304_TeachingTip()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTip).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode
		private void StaticInitializer_305_TeachingTipHeroContentPlacementMode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode
		private void StaticInitializer_307_TeachingTipPlacementMode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility
		private void StaticInitializer_308_TeachingTipTailVisibility()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.TeachingTipTemplateSettings
		private void StaticInitializer_309_TeachingTipTemplateSettings()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TeachingTipTemplateSettings).TypeHandle);
		}
		
		// Static initializer for CommunityToolkit.WinUI.Converters.EmptyStringToObjectConverter
		private void StaticInitializer_310_EmptyStringToObjectConverter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Converters.EmptyStringToObjectConverter).TypeHandle);
		}
		
		// Static initializer for CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter
		private void StaticInitializer_311_EmptyObjectToObjectConverter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter).TypeHandle);
		}
		
		// Static initializer for CommunityToolkit.WinUI.Converters.BoolToVisibilityConverter
		private void StaticInitializer_312_BoolToVisibilityConverter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Converters.BoolToVisibilityConverter).TypeHandle);
		}
		
		// Static initializer for CommunityToolkit.WinUI.Converters.BoolToObjectConverter
		private void StaticInitializer_313_BoolToObjectConverter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Converters.BoolToObjectConverter).TypeHandle);
		}
		
		// Static initializer for System.Byte
		private void StaticInitializer_314_Byte()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Byte).TypeHandle);
		}
		
		// Static initializer for Microsoft.UI.Xaml.Controls.TreeViewNode
		private void StaticInitializer_315_TreeViewNode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.TreeViewNode).TypeHandle);
		}
		
		// Static initializer for System.Collections.Generic.IList<Microsoft.UI.Xaml.Controls.TreeViewNode>
		private void StaticInitializer_316_IList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.Controls.TreeViewNode>).TypeHandle);
		}
		
		// Dictionary add adapter for Microsoft.UI.Xaml.Controls.XamlControlsResources
		private void MapAdd_0_XamlControlsResources(object instance, object key, object item)
		{
			System.Collections.Generic.IDictionary<object, object> collection = (System.Collections.Generic.IDictionary<object, object>)instance;
			object typedKey = (object)key;
			object typedItem = (object)item;
			collection.Add(typedKey, typedItem);
		}
		
		// Collection add adapter for System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.AudioDeviceModel>
		private void VectorAdd_41_ObservableCollection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.AudioDeviceModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.AudioDeviceModel>)instance;
			global::Visualizer.Model.AudioDeviceModel typedItem = (global::Visualizer.Model.AudioDeviceModel)item;
			collection.Add(typedItem);
		}
		
		// Collection add adapter for System.Collections.ObjectModel.Collection<Visualizer.Model.AudioDeviceModel>
		private void VectorAdd_42_Collection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.AudioDeviceModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.AudioDeviceModel>)instance;
			global::Visualizer.Model.AudioDeviceModel typedItem = (global::Visualizer.Model.AudioDeviceModel)item;
			collection.Add(typedItem);
		}
	
		// Collection add adapter for System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.VideoQualityModel>
		private void VectorAdd_45_ObservableCollection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.VideoQualityModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.VideoQualityModel>)instance;
			global::Visualizer.Model.VideoQualityModel typedItem = (global::Visualizer.Model.VideoQualityModel)item;
			collection.Add(typedItem);
		}
		
		// Collection add adapter for System.Collections.ObjectModel.Collection<Visualizer.Model.VideoQualityModel>
		private void VectorAdd_46_Collection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.VideoQualityModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.VideoQualityModel>)instance;
			global::Visualizer.Model.VideoQualityModel typedItem = (global::Visualizer.Model.VideoQualityModel)item;
			collection.Add(typedItem);
		}
		
		// Collection add adapter for System.Collections.Generic.IList<object>
		private void VectorAdd_52_IList(object instance, object item)
		{
			System.Collections.Generic.ICollection<object> collection = (System.Collections.Generic.ICollection<object>)instance;
			object typedItem = (object)item;
			collection.Add(typedItem);
		}
		
		// Collection add adapter for System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.DocRatioModel>
		private void VectorAdd_58_ObservableCollection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.DocRatioModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.DocRatioModel>)instance;
			global::Visualizer.Model.DocRatioModel typedItem = (global::Visualizer.Model.DocRatioModel)item;
			collection.Add(typedItem);
		}
		
		// Collection add adapter for System.Collections.ObjectModel.Collection<Visualizer.Model.DocRatioModel>
		private void VectorAdd_59_Collection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.DocRatioModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.DocRatioModel>)instance;
			global::Visualizer.Model.DocRatioModel typedItem = (global::Visualizer.Model.DocRatioModel)item;
			collection.Add(typedItem);
		}
	
		// Collection add adapter for System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.DocScanAutoModeModel>
		private void VectorAdd_64_ObservableCollection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.DocScanAutoModeModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.DocScanAutoModeModel>)instance;
			global::Visualizer.Model.DocScanAutoModeModel typedItem = (global::Visualizer.Model.DocScanAutoModeModel)item;
			collection.Add(typedItem);
		}
		
		// Collection add adapter for System.Collections.ObjectModel.Collection<Visualizer.Model.DocScanAutoModeModel>
		private void VectorAdd_65_Collection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.DocScanAutoModeModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.DocScanAutoModeModel>)instance;
			global::Visualizer.Model.DocScanAutoModeModel typedItem = (global::Visualizer.Model.DocScanAutoModeModel)item;
			collection.Add(typedItem);
		}
	
		// Collection add adapter for System.Collections.ObjectModel.ObservableCollection<int>
		private void VectorAdd_76_ObservableCollection(object instance, object item)
		{
			System.Collections.Generic.ICollection<int> collection = (System.Collections.Generic.ICollection<int>)instance;
			int typedItem = (int)item;
			collection.Add(typedItem);
		}
		
		// Collection add adapter for System.Collections.ObjectModel.Collection<int>
		private void VectorAdd_77_Collection(object instance, object item)
		{
			System.Collections.Generic.ICollection<int> collection = (System.Collections.Generic.ICollection<int>)instance;
			int typedItem = (int)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for Microsoft.UI.Xaml.Media.Animation.ImplicitAnimationSet
		private void VectorAdd_95_ImplicitAnimationSet(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.DependencyObject> collection = (System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.DependencyObject>)instance;
			global::Microsoft.UI.Xaml.DependencyObject typedItem = (global::Microsoft.UI.Xaml.DependencyObject)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for System.Collections.Generic.IList<CommunityToolkit.WinUI.Animations.IKeyFrame<System.Numerics.Vector3>>
		private void VectorAdd_102_IList(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::CommunityToolkit.WinUI.Animations.IKeyFrame<global::System.Numerics.Vector3>> collection = (System.Collections.Generic.ICollection<global::CommunityToolkit.WinUI.Animations.IKeyFrame<global::System.Numerics.Vector3>>)instance;
			global::CommunityToolkit.WinUI.Animations.IKeyFrame<global::System.Numerics.Vector3> typedItem = (global::CommunityToolkit.WinUI.Animations.IKeyFrame<global::System.Numerics.Vector3>)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for System.Collections.Generic.IList<CommunityToolkit.WinUI.Animations.IKeyFrame<double>>
		private void VectorAdd_115_IList(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::CommunityToolkit.WinUI.Animations.IKeyFrame<double>> collection = (System.Collections.Generic.ICollection<global::CommunityToolkit.WinUI.Animations.IKeyFrame<double>>)instance;
			global::CommunityToolkit.WinUI.Animations.IKeyFrame<double> typedItem = (global::CommunityToolkit.WinUI.Animations.IKeyFrame<double>)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.FilterModel>
		private void VectorAdd_183_ObservableCollection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.FilterModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.FilterModel>)instance;
			global::Visualizer.Model.FilterModel typedItem = (global::Visualizer.Model.FilterModel)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for System.Collections.ObjectModel.Collection<Visualizer.Model.FilterModel>
		private void VectorAdd_184_Collection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.FilterModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.FilterModel>)instance;
			global::Visualizer.Model.FilterModel typedItem = (global::Visualizer.Model.FilterModel)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for a case collection of dependency objects
		private void VectorAdd_211_CaseCollection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.DependencyObject> collection = (System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.DependencyObject>)instance;
			global::Microsoft.UI.Xaml.DependencyObject typedItem = (global::Microsoft.UI.Xaml.DependencyObject)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.FileNameStyleModel>
		private void VectorAdd_254_ObservableCollection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.FileNameStyleModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.FileNameStyleModel>)instance;
			global::Visualizer.Model.FileNameStyleModel typedItem = (global::Visualizer.Model.FileNameStyleModel)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for System.Collections.ObjectModel.Collection<Visualizer.Model.FileNameStyleModel>
		private void VectorAdd_255_Collection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.FileNameStyleModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.FileNameStyleModel>)instance;
			global::Visualizer.Model.FileNameStyleModel typedItem = (global::Visualizer.Model.FileNameStyleModel)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.LangModel>
		private void VectorAdd_259_ObservableCollection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.LangModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.LangModel>)instance;
			global::Visualizer.Model.LangModel typedItem = (global::Visualizer.Model.LangModel)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for System.Collections.ObjectModel.Collection<Visualizer.Model.LangModel>
		private void VectorAdd_260_Collection(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Visualizer.Model.LangModel> collection = (System.Collections.Generic.ICollection<global::Visualizer.Model.LangModel>)instance;
			global::Visualizer.Model.LangModel typedItem = (global::Visualizer.Model.LangModel)item;
			collection.Add(typedItem);
		}

		// Collection add adapter for System.Collections.Generic.IList<Microsoft.UI.Xaml.Controls.TreeViewNode>
		private void VectorAdd_316_IList(object instance, object item)
		{
			System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.TreeViewNode> collection = (System.Collections.Generic.ICollection<global::Microsoft.UI.Xaml.Controls.TreeViewNode>)instance;
			global::Microsoft.UI.Xaml.Controls.TreeViewNode typedItem = (global::Microsoft.UI.Xaml.Controls.TreeViewNode)item;
			collection.Add(typedItem);
		}
	}
}
