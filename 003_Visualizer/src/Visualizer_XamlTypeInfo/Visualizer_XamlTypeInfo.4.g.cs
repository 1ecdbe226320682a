#pragma warning disable CS0105
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using System;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Reflection;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Input;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI;
using Windows.UI.Text;
using Windows.UI.Xaml.Interop;

namespace Visualizer.Visualizer_XamlTypeInfo
{
    partial class XamlTypeInfoProvider
    {
        private void StaticInitializer_83_TimeLapseIntervalConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.SettingPages.TimeLapseIntervalConverter).TypeHandle);
        }
        private void StaticInitializer_84_AppTimeLapser()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppTimeLapser).TypeHandle);
        }
        private void StaticInitializer_85_TimeLapser()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.ImageFlow.Flow.TimeLapser).TypeHandle);
        }
        private void StaticInitializer_86_Thickness()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Thickness).TypeHandle);
        }
        private void StaticInitializer_88_AppWidgetMessageVisibilityConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppWidgetMessageVisibilityConverter).TypeHandle);
        }
        private void StaticInitializer_89_AppWidgetMessage()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.AppWidgetMessage).TypeHandle);
        }
        private void StaticInitializer_90_GridLength()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.GridLength).TypeHandle);
        }
        private void StaticInitializer_91_GridUnitType()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.GridUnitType).TypeHandle);
        }
        private void StaticInitializer_92_Implicit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.Implicit).TypeHandle);
        }
        private void StaticInitializer_93_ImplicitAnimationSet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.ImplicitAnimationSet).TypeHandle);
        }
        private void StaticInitializer_97_TranslationAnimation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.TranslationAnimation).TypeHandle);
        }
        private void StaticInitializer_98_ImplicitAnimation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.ImplicitAnimation<global::System.String, global::System.Numerics.Vector3>).TypeHandle);
        }
        private void StaticInitializer_99_Animation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.Animation<global::System.String, global::System.Numerics.Vector3>).TypeHandle);
        }
        private void StaticInitializer_100_Animation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.Animation).TypeHandle);
        }
        private void StaticInitializer_101_IList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::CommunityToolkit.WinUI.Animations.IKeyFrame<global::System.Numerics.Vector3>>).TypeHandle);
        }
        private void StaticInitializer_102_IKeyFrame()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.IKeyFrame<global::System.Numerics.Vector3>).TypeHandle);
        }
        private void StaticInitializer_103_Nullable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<global::System.TimeSpan>).TypeHandle);
        }
        private void StaticInitializer_104_TimeSpan()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.TimeSpan).TypeHandle);
        }
        private void StaticInitializer_105_Nullable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<global::CommunityToolkit.WinUI.Animations.EasingType>).TypeHandle);
        }
        private void StaticInitializer_106_EasingType()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.EasingType).TypeHandle);
        }
        private void StaticInitializer_107_Nullable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<global::Microsoft.UI.Xaml.Media.Animation.EasingMode>).TypeHandle);
        }
        private void StaticInitializer_109_RepeatOption()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.RepeatOption).TypeHandle);
        }
        private void StaticInitializer_110_AnimationDelayBehavior()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Composition.AnimationDelayBehavior).TypeHandle);
        }
        private void StaticInitializer_111_OpacityAnimation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.OpacityAnimation).TypeHandle);
        }
        private void StaticInitializer_112_ImplicitAnimation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.ImplicitAnimation<global::System.Nullable<global::System.Double>, global::System.Double>).TypeHandle);
        }
        private void StaticInitializer_113_Animation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.Animation<global::System.Nullable<global::System.Double>, global::System.Double>).TypeHandle);
        }
        private void StaticInitializer_114_IList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.Generic.IList<global::CommunityToolkit.WinUI.Animations.IKeyFrame<global::System.Double>>).TypeHandle);
        }
        private void StaticInitializer_115_IKeyFrame()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.IKeyFrame<global::System.Double>).TypeHandle);
        }
        private void StaticInitializer_116_Nullable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<global::System.Double>).TypeHandle);
        }
        private void StaticInitializer_117_WidgetChanger()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.AppWidget.WidgetChanger).TypeHandle);
        }
        private void StaticInitializer_118_RelayCommand()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.Object>).TypeHandle);
        }
        private void StaticInitializer_119_Segmented()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.Segmented).TypeHandle);
        }
        private void StaticInitializer_122_SegmentedItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.SegmentedItem).TypeHandle);
        }
        private void StaticInitializer_125_CustomSlider()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CustomControl.CustomSlider).TypeHandle);
        }
        private void StaticInitializer_127_ColorPicker()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ColorPicker).TypeHandle);
        }
        private void StaticInitializer_128_ColorSpectrumShape()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ColorSpectrumShape).TypeHandle);
        }
        private void StaticInitializer_129_Color()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Color).TypeHandle);
        }
        private void StaticInitializer_130_ColorSpectrumComponents()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ColorSpectrumComponents).TypeHandle);
        }
        private void StaticInitializer_131_Nullable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<global::Windows.UI.Color>).TypeHandle);
        }
        private void StaticInitializer_132_BrushPanel()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Brush.BrushPanel).TypeHandle);
        }
        private void StaticInitializer_133_BrushActionMode()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Brush.BrushActionMode).TypeHandle);
        }
        private void StaticInitializer_134_ICommand()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Windows.Input.ICommand).TypeHandle);
        }
        private void StaticInitializer_135_PowerFrequencyToTextConvert()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.PowerFrequencyToTextConvert).TypeHandle);
        }
        private void StaticInitializer_136_CameraScaleModeToTextConvert()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CameraScaleModeToTextConvert).TypeHandle);
        }
        private void StaticInitializer_137_CamVisualMode2FlyoutPlacementConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CamVisualMode2FlyoutPlacementConverter).TypeHandle);
        }
        private void StaticInitializer_138_CamVisualMode2MenuHorizontalAlignmentConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CamVisualMode2MenuHorizontalAlignmentConverter).TypeHandle);
        }
        private void StaticInitializer_139_CamVisualMode2MenuVerticalAlignmentConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CamVisualMode2MenuVerticalAlignmentConverter).TypeHandle);
        }
        private void StaticInitializer_140_CamVisualPip2SmallScaleConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CamVisualPip2SmallScaleConverter).TypeHandle);
        }
        private void StaticInitializer_141_LightIconConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.LightIconConverter).TypeHandle);
        }
        private void StaticInitializer_142_CameraInfoToIconConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CameraInfoToIconConverter).TypeHandle);
        }
        private void StaticInitializer_143_FocusModeToText()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.FocusModeToText).TypeHandle);
        }
        private void StaticInitializer_144_DormetroCameraToBoolConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.DormetroCameraToBoolConverter).TypeHandle);
        }
        private void StaticInitializer_145_MenuItemForegroundColorConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.MenuItemForegroundColorConverter).TypeHandle);
        }
        private void StaticInitializer_146_FormatInfoTextConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.FormatInfoTextConverter).TypeHandle);
        }
        private void StaticInitializer_147_CameraContextToBoolConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CameraContextToBoolConverter).TypeHandle);
        }
        private void StaticInitializer_148_CameraContextToFirmwareStringConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CameraContextToFirmwareStringConverter).TypeHandle);
        }
        private void StaticInitializer_149_ZoomScaleConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.ZoomScaleConverter).TypeHandle);
        }
        private void StaticInitializer_150_AiStageModeToBoolConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.AiStageModeToBoolConverter).TypeHandle);
        }
        private void StaticInitializer_151_ZoomerMap()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Common.ZoomerMap).TypeHandle);
        }
        private void StaticInitializer_152_CamVisualMode()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CamVisualMode).TypeHandle);
        }
        private void StaticInitializer_153_RelayCommand()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.ValueTuple<System.Int32, System.Int32>>).TypeHandle);
        }
        private void StaticInitializer_154_Rectangle()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Drawing.Rectangle).TypeHandle);
        }
        private void StaticInitializer_155_Func()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Func<global::System.Boolean>).TypeHandle);
        }
        private void StaticInitializer_156_UniformGrid()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.UniformGrid).TypeHandle);
        }
        private void StaticInitializer_159_Nullable()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Nullable<global::System.Boolean>).TypeHandle);
        }
        private void StaticInitializer_160_AnimatedVisualPlayer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.AnimatedVisualPlayer).TypeHandle);
        }
        private void StaticInitializer_161_IAnimatedVisualSource()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.IAnimatedVisualSource).TypeHandle);
        }
        private void StaticInitializer_162_PlayerAnimationOptimization()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.PlayerAnimationOptimization).TypeHandle);
        }
        private void StaticInitializer_163_CompositionObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Composition.CompositionObject).TypeHandle);
        }
        private void StaticInitializer_164_LoginDialog()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.LoginDialog).TypeHandle);
        }
        private void StaticInitializer_165_BaseDialog()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.BaseDialog).TypeHandle);
        }
        private void StaticInitializer_168_CustomSegmented()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CustomControl.CustomSegmented).TypeHandle);
        }
        private void StaticInitializer_169_CamVisual()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.CamVisual.CamVisual).TypeHandle);
        }
        private void StaticInitializer_171_Action()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Action<System.Boolean>).TypeHandle);
        }
        private void StaticInitializer_172_ManagerContext()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.BindingContext.ManagerContext).TypeHandle);
        }
        private void StaticInitializer_173_BaseContext()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.BindingContext.BaseContext).TypeHandle);
        }
        private void StaticInitializer_174_CameraContext()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.BindingContext.CameraContext).TypeHandle);
        }
        private void StaticInitializer_175_Task()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Threading.Tasks.Task).TypeHandle);
        }
        private void StaticInitializer_176_Action()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Action<BelreLix.BindingContext.CameraContext.DeviceButtonType, BelreLix.BindingContext.CameraContext>).TypeHandle);
        }
        private void StaticInitializer_177_UInt16()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.UInt16).TypeHandle);
        }
        private void StaticInitializer_178_NativeBufferPool()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.ImageFlow.NativeBufferPool).TypeHandle);
        }
        private void StaticInitializer_179_Adjuster()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.ImageFlow.Flow.Adjuster).TypeHandle);
        }
        private void StaticInitializer_180_Freezer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.ImageFlow.Flow.Freezer).TypeHandle);
        }
        private void StaticInitializer_181_Filter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::BelreLix.ImageFlow.Flow.Filter).TypeHandle);
        }
        private void StaticInitializer_182_ObservableCollection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.ObservableCollection<Visualizer.Model.FilterModel>).TypeHandle);
        }
        private void StaticInitializer_183_Collection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Collections.ObjectModel.Collection<Visualizer.Model.FilterModel>).TypeHandle);
        }
        private void StaticInitializer_184_FilterModel()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.FilterModel).TypeHandle);
        }
        private void StaticInitializer_185_BaseEnumModel()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.BaseEnumModel<global::BelreLix.Core.FilterType>).TypeHandle);
        }
        private void StaticInitializer_186_FilterType()
        {
            RuntimeHelpers.RunClassConstructor(typeof(BelreLix.Core.FilterType).TypeHandle);
        }
        private void StaticInitializer_187_RelayCommand()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.Mvvm.Input.RelayCommand<global::Visualizer.Controls.CamVisual.CamVisual>).TypeHandle);
        }
        private void StaticInitializer_188_AgentLogo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Common.AgentLogo).TypeHandle);
        }
        private void StaticInitializer_189_BarCode()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Common.BarCode).TypeHandle);
        }
        private void StaticInitializer_190_Counter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Common.Counter).TypeHandle);
        }
        private void StaticInitializer_191_Magnifier()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Common.Magnifier).TypeHandle);
        }
        private void StaticInitializer_193_AssertDialog()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.AssertDialog).TypeHandle);
        }
        private void StaticInitializer_194_AssertResult()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.AssertDialog.AssertResult).TypeHandle);
        }
        private void StaticInitializer_195_BarCodeDialog()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.BarCodeDialog).TypeHandle);
        }
        private void StaticInitializer_196_DialogResult()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.BarCodeDialog.DialogResult).TypeHandle);
        }
        private void StaticInitializer_197_CamRealTimeViewer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.CamInfoControls.CamRealTimeViewer).TypeHandle);
        }
        private void StaticInitializer_198_CamRealtimeInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Model.CamRealtimeInfo).TypeHandle);
        }
        private void StaticInitializer_199_WindowEx()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::WinUIEx.WindowEx).TypeHandle);
        }
        private void StaticInitializer_201_AppWindow()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Windowing.AppWindow).TypeHandle);
        }
        private void StaticInitializer_202_Icon()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::WinUIEx.Icon).TypeHandle);
        }
        private void StaticInitializer_203_WindowState()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::WinUIEx.WindowState).TypeHandle);
        }
        private void StaticInitializer_204_AppWindowPresenter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Windowing.AppWindowPresenter).TypeHandle);
        }
        private void StaticInitializer_205_AppWindowPresenterKind()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Windowing.AppWindowPresenterKind).TypeHandle);
        }
        private void StaticInitializer_206_SystemBackdrop()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::WinUIEx.SystemBackdrop).TypeHandle);
        }
        private void StaticInitializer_207_OffsetAnimation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Animations.OffsetAnimation).TypeHandle);
        }
        private void StaticInitializer_208_SwitchPresenter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.SwitchPresenter).TypeHandle);
        }
        private void StaticInitializer_210_CaseCollection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.CaseCollection).TypeHandle);
        }
        private void StaticInitializer_211_Case()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.Controls.Case).TypeHandle);
        }
        private void StaticInitializer_212_Type()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Type).TypeHandle);
        }
        private void StaticInitializer_213_MemberInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::System.Reflection.MemberInfo).TypeHandle);
        }
        private void StaticInitializer_214_ScrollView()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollView).TypeHandle);
        }
        private void StaticInitializer_215_ScrollingScrollMode()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingScrollMode).TypeHandle);
        }
        private void StaticInitializer_216_ScrollingScrollBarVisibility()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingScrollBarVisibility).TypeHandle);
        }
        private void StaticInitializer_217_ScrollingContentOrientation()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingContentOrientation).TypeHandle);
        }
        private void StaticInitializer_218_CompositionPropertySet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Composition.CompositionPropertySet).TypeHandle);
        }
        private void StaticInitializer_219_ScrollingChainMode()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingChainMode).TypeHandle);
        }
        private void StaticInitializer_220_ScrollingRailMode()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingRailMode).TypeHandle);
        }
        private void StaticInitializer_221_ScrollingInputKinds()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingInputKinds).TypeHandle);
        }
        private void StaticInitializer_222_ScrollPresenter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.Primitives.ScrollPresenter).TypeHandle);
        }
        private void StaticInitializer_223_ScrollingInteractionState()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingInteractionState).TypeHandle);
        }
        private void StaticInitializer_225_ScrollingZoomMode()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ScrollingZoomMode).TypeHandle);
        }
        private void StaticInitializer_226_FontIconExtension()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.FontIconExtension).TypeHandle);
        }
        private void StaticInitializer_227_TextIconExtension()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::CommunityToolkit.WinUI.TextIconExtension).TypeHandle);
        }
        private void StaticInitializer_230_FontWeight()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Text.FontWeight).TypeHandle);
        }
        private void StaticInitializer_231_FontStyle()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Windows.UI.Text.FontStyle).TypeHandle);
        }
        private void StaticInitializer_233_CamInfoWindow()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.CamInfoWindow).TypeHandle);
        }
        private void StaticInitializer_234_CanvasSwapChainPanel()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasSwapChainPanel).TypeHandle);
        }
        private void StaticInitializer_236_CanvasSwapChain()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.Graphics.Canvas.CanvasSwapChain).TypeHandle);
        }
        private void StaticInitializer_237_ImageWindow()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Visualizer.Controls.Dialog.ImageWindow).TypeHandle);
        }
        private void StaticInitializer_238_ProgressRing()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRing).TypeHandle);
        }
        private void StaticInitializer_239_ProgressRingTemplateSettings()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Microsoft.UI.Xaml.Controls.ProgressRingTemplateSettings).TypeHandle);
        }
    }
}
#pragma warning restore CS0105
