namespace Visualizer.Visualizer_XamlTypeInfo
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Microsoft.UI.Xaml;
    using Microsoft.UI.Xaml.Controls;
    using Microsoft.UI.Xaml.Controls.Primitives;
    using Microsoft.UI.Xaml.Data;
    using Microsoft.UI.Xaml.Input;
    using Microsoft.UI.Xaml.Interop;
    using Microsoft.UI.Xaml.Media;
    using Microsoft.UI.Xaml.Navigation;
    using Visualizer;
    using Visualizer.Controls.AppWidget;
    using Visualizer.Model;

    internal partial class XamlTypeInfoProvider
    {
        private object get_86_AppStopMotion_FpsList(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).FpsList;
        }

        private void set_86_AppStopMotion_FpsList(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).FpsList = (( global::System.Collections.ObjectModel.ObservableCollection<int>)Value);
        }

        private object get_87_AppStopMotion_QualityList(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).QualityList;
        }

        private void set_87_AppStopMotion_QualityList(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).QualityList = (( global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.VideoQualityModel>)Value);
        }

        private object get_88_AppStopMotion_PickImageCommand(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).PickImageCommand;
        }

        private void set_88_AppStopMotion_PickImageCommand(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).PickImageCommand = (( global::CommunityToolkit.Mvvm.Input.RelayCommand)Value);
        }

        private object get_89_AppStopMotion_CancelCommand(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).CancelCommand;
        }

        private void set_89_AppStopMotion_CancelCommand(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).CancelCommand = (( global::CommunityToolkit.Mvvm.Input.RelayCommand)Value);
        }

        private object get_90_AppStopMotion_ExportCommand(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).ExportCommand;
        }

        private void set_90_AppStopMotion_ExportCommand(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppStopMotion)instance).ExportCommand = (( global::CommunityToolkit.Mvvm.Input.RelayCommand)Value);
        }

        private object get_91_AppTimeLapser_TimeLapser(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).TimeLapser;
        }

        private void set_91_AppTimeLapser_TimeLapser(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).TimeLapser = (( global::BelreLix.ImageFlow.Flow.TimeLapser)Value);
        }

        private object get_92_AppTimeLapser_TimeLapseIntervalList(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).TimeLapseIntervalList;
        }

        private object get_93_AppTimeLapser_QualityList(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).QualityList;
        }

        private void set_93_AppTimeLapser_QualityList(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).QualityList = (( global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.VideoQualityModel>)Value);
        }

        private object get_94_AppTimeLapser_IsRecording(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).IsRecording;
        }

        private void set_94_AppTimeLapser_IsRecording(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).IsRecording = (( global::System.Boolean)Value);
        }

        private object get_95_AppTimeLapser_IsSuspend(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).IsSuspend;
        }

        private void set_95_AppTimeLapser_IsSuspend(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).IsSuspend = (( global::System.Boolean)Value);
        }

        private object get_96_AppTimeLapser_RecordCommand(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).RecordCommand;
        }

        private void set_96_AppTimeLapser_RecordCommand(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppTimeLapser)instance).RecordCommand = (( global::CommunityToolkit.Mvvm.Input.RelayCommand)Value);
        }

        private object get_97_Thickness_Left(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Thickness)instance).Left;
        }

        private void set_97_Thickness_Left(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Thickness instanceAsT = (( global::Microsoft.UI.Xaml.Thickness)instance);
            instanceAsT.Left = ((double)Value);
        }

        private object get_98_Thickness_Top(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Thickness)instance).Top;
        }

        private void set_98_Thickness_Top(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Thickness instanceAsT = (( global::Microsoft.UI.Xaml.Thickness)instance);
            instanceAsT.Top = ((double)Value);
        }

        private object get_99_Thickness_Right(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Thickness)instance).Right;
        }

        private void set_99_Thickness_Right(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Thickness instanceAsT = (( global::Microsoft.UI.Xaml.Thickness)instance);
            instanceAsT.Right = ((double)Value);
        }

        private object get_100_Thickness_Bottom(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Thickness)instance).Bottom;
        }

        private void set_100_Thickness_Bottom(object instance, object Value)
        {
            global::Microsoft.UI.Xaml.Thickness instanceAsT = (( global::Microsoft.UI.Xaml.Thickness)instance);
            instanceAsT.Bottom = ((double)Value);
        }

        private object get_101_AppWidgetMessage_Message(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppWidgetMessage)instance).Message;
        }

        private void set_101_AppWidgetMessage_Message(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppWidgetMessage)instance).Message = (( global::Visualizer.Model.AppWidgetMessageModel)Value);
        }

        private object get_102_AppWidgetMessage_AutoHideMessage(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.AppWidgetMessage)instance).AutoHideMessage;
        }

        private void set_102_AppWidgetMessage_AutoHideMessage(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.AppWidgetMessage)instance).AutoHideMessage = (( global::Visualizer.Model.AppWidgetMessageModel)Value);
        }

        private object get_103_GridLength_Value(object instance)
        {
            return (( global::Microsoft.UI.Xaml.GridLength)instance).Value;
        }

        private object get_104_GridLength_GridUnitType(object instance)
        {
            return (( global::Microsoft.UI.Xaml.GridLength)instance).GridUnitType;
        }

        private object get_105_GridLength_IsAbsolute(object instance)
        {
            return (( global::Microsoft.UI.Xaml.GridLength)instance).IsAbsolute;
        }

        private object get_106_GridLength_IsAuto(object instance)
        {
            return (( global::Microsoft.UI.Xaml.GridLength)instance).IsAuto;
        }

        private object get_107_GridLength_IsStar(object instance)
        {
            return (( global::Microsoft.UI.Xaml.GridLength)instance).IsStar;
        }

        private object get_108_Implicit_ShowAnimations(object instance)
        {
            return global::CommunityToolkit.WinUI.Animations.Implicit.GetShowAnimations((global::Microsoft.UI.Xaml.UIElement)instance);
        }

        private void set_108_Implicit_ShowAnimations(object instance, object Value)
        {
            global::CommunityToolkit.WinUI.Animations.Implicit.SetShowAnimations((global::Microsoft.UI.Xaml.UIElement)instance, (global::CommunityToolkit.WinUI.Animations.ImplicitAnimationSet)Value);
        }

        private object get_109_Implicit_HideAnimations(object instance)
        {
            return global::CommunityToolkit.WinUI.Animations.Implicit.GetHideAnimations((global::Microsoft.UI.Xaml.UIElement)instance);
        }

        private void set_109_Implicit_HideAnimations(object instance, object Value)
        {
            global::CommunityToolkit.WinUI.Animations.Implicit.SetHideAnimations((global::Microsoft.UI.Xaml.UIElement)instance, (global::CommunityToolkit.WinUI.Animations.ImplicitAnimationSet)Value);
        }

        private object get_110_Implicit_Animations(object instance)
        {
            return global::CommunityToolkit.WinUI.Animations.Implicit.GetAnimations((global::Microsoft.UI.Xaml.UIElement)instance);
        }

        private void set_110_Implicit_Animations(object instance, object Value)
        {
            global::CommunityToolkit.WinUI.Animations.Implicit.SetAnimations((global::Microsoft.UI.Xaml.UIElement)instance, (global::CommunityToolkit.WinUI.Animations.ImplicitAnimationSet)Value);
        }

        private object get_111_Animation_KeyFrames(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation<string, global::System.Numerics.Vector3>)instance).KeyFrames;
        }

        private void set_111_Animation_KeyFrames(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation<string, global::System.Numerics.Vector3>)instance).KeyFrames = (( global::System.Collections.Generic.IList<global::CommunityToolkit.WinUI.Animations.IKeyFrame<global::System.Numerics.Vector3>>)Value);
        }

        private object get_112_Animation_From(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation<string, global::System.Numerics.Vector3>)instance).From;
        }

        private void set_112_Animation_From(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation<string, global::System.Numerics.Vector3>)instance).From = (( global::System.String)Value);
        }

        private object get_113_Animation_To(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation<string, global::System.Numerics.Vector3>)instance).To;
        }

        private void set_113_Animation_To(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation<string, global::System.Numerics.Vector3>)instance).To = (( global::System.String)Value);
        }

        private object get_114_Animation_Duration(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation)instance).Duration;
        }

        private void set_114_Animation_Duration(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation)instance).Duration = (( global::System.Nullable<global::System.TimeSpan>)Value);
        }

        private object get_115_ImplicitAnimation_ImplicitTarget(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.ImplicitAnimation<string, global::System.Numerics.Vector3>)instance).ImplicitTarget;
        }

        private void set_115_ImplicitAnimation_ImplicitTarget(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.ImplicitAnimation<string, global::System.Numerics.Vector3>)instance).ImplicitTarget = (( global::System.String)Value);
        }

        private object get_116_Animation_Delay(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation)instance).Delay;
        }

        private void set_116_Animation_Delay(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation)instance).Delay = (( global::System.Nullable<global::System.TimeSpan>)Value);
        }

        private object get_117_Animation_EasingType(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation)instance).EasingType;
        }

        private void set_117_Animation_EasingType(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation)instance).EasingType = (( global::System.Nullable<global::CommunityToolkit.WinUI.Animations.EasingType>)Value);
        }

        private object get_118_Animation_EasingMode(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation)instance).EasingMode;
        }

        private void set_118_Animation_EasingMode(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation)instance).EasingMode = (( global::System.Nullable<global::Microsoft.UI.Xaml.Media.Animation.EasingMode>)Value);
        }

        private object get_119_Animation_Repeat(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation)instance).Repeat;
        }

        private void set_119_Animation_Repeat(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation)instance).Repeat = (( global::CommunityToolkit.WinUI.Animations.RepeatOption)Value);
        }

        private object get_120_Animation_DelayBehavior(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation)instance).DelayBehavior;
        }

        private void set_120_Animation_DelayBehavior(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation)instance).DelayBehavior = (( global::Microsoft.UI.Composition.AnimationDelayBehavior)Value);
        }

        private object get_121_Animation_KeyFrames(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation<global::System.Nullable<double>, double>)instance).KeyFrames;
        }

        private void set_121_Animation_KeyFrames(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation<global::System.Nullable<double>, double>)instance).KeyFrames = (( global::System.Collections.Generic.IList<global::CommunityToolkit.WinUI.Animations.IKeyFrame<double>>)Value);
        }

        private object get_122_Animation_From(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation<global::System.Nullable<double>, double>)instance).From;
        }

        private void set_122_Animation_From(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation<global::System.Nullable<double>, double>)instance).From = (( global::System.Nullable<double>)Value);
        }

        private object get_123_Animation_To(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.Animation<global::System.Nullable<double>, double>)instance).To;
        }

        private void set_123_Animation_To(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.Animation<global::System.Nullable<double>, double>)instance).To = (( global::System.Nullable<double>)Value);
        }

        private object get_124_ImplicitAnimation_ImplicitTarget(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Animations.ImplicitAnimation<global::System.Nullable<double>, double>)instance).ImplicitTarget;
        }

        private void set_124_ImplicitAnimation_ImplicitTarget(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Animations.ImplicitAnimation<global::System.Nullable<double>, double>)instance).ImplicitTarget = (( global::System.String)Value);
        }

        private object get_125_WidgetChanger_AppWidgetMode(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.WidgetChanger)instance).AppWidgetMode;
        }

        private void set_125_WidgetChanger_AppWidgetMode(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.WidgetChanger)instance).AppWidgetMode = (( global::Visualizer.Controls.AppWidget.AppWidgetMode)Value);
        }

        private object get_126_WidgetChanger_AppSelectedCommand(object instance)
        {
            return (( global::Visualizer.Controls.AppWidget.WidgetChanger)instance).AppSelectedCommand;
        }

        private void set_126_WidgetChanger_AppSelectedCommand(object instance, object Value)
        {
            (( global::Visualizer.Controls.AppWidget.WidgetChanger)instance).AppSelectedCommand = (( global::CommunityToolkit.Mvvm.Input.RelayCommand<object>)Value);
        }

        private object get_127_SegmentedItem_Icon(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Controls.SegmentedItem)instance).Icon;
        }

        private void set_127_SegmentedItem_Icon(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Controls.SegmentedItem)instance).Icon = (( global::Microsoft.UI.Xaml.Controls.IconElement)Value);
        }

        private object get_128_ColorPicker_ColorSpectrumShape(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).ColorSpectrumShape;
        }

        private void set_128_ColorPicker_ColorSpectrumShape(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).ColorSpectrumShape = (( global::Microsoft.UI.Xaml.Controls.ColorSpectrumShape)Value);
        }

        private object get_129_ColorPicker_IsAlphaEnabled(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsAlphaEnabled;
        }

        private void set_129_ColorPicker_IsAlphaEnabled(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsAlphaEnabled = (( global::System.Boolean)Value);
        }

        private object get_130_ColorPicker_IsColorChannelTextInputVisible(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsColorChannelTextInputVisible;
        }

        private void set_130_ColorPicker_IsColorChannelTextInputVisible(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsColorChannelTextInputVisible = (( global::System.Boolean)Value);
        }

        private object get_131_ColorPicker_IsColorSliderVisible(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsColorSliderVisible;
        }

        private void set_131_ColorPicker_IsColorSliderVisible(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsColorSliderVisible = (( global::System.Boolean)Value);
        }

        private object get_132_ColorPicker_IsHexInputVisible(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsHexInputVisible;
        }

        private void set_132_ColorPicker_IsHexInputVisible(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsHexInputVisible = (( global::System.Boolean)Value);
        }

        private object get_133_ColorPicker_Color(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).Color;
        }

        private void set_133_ColorPicker_Color(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).Color = (( global::Windows.UI.Color)Value);
        }

        private object get_134_ColorPicker_ColorSpectrumComponents(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).ColorSpectrumComponents;
        }

        private void set_134_ColorPicker_ColorSpectrumComponents(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).ColorSpectrumComponents = (( global::Microsoft.UI.Xaml.Controls.ColorSpectrumComponents)Value);
        }

        private object get_135_ColorPicker_IsAlphaSliderVisible(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsAlphaSliderVisible;
        }

        private void set_135_ColorPicker_IsAlphaSliderVisible(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsAlphaSliderVisible = (( global::System.Boolean)Value);
        }

        private object get_136_ColorPicker_IsAlphaTextInputVisible(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsAlphaTextInputVisible;
        }

        private void set_136_ColorPicker_IsAlphaTextInputVisible(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsAlphaTextInputVisible = (( global::System.Boolean)Value);
        }

        private object get_137_ColorPicker_IsColorPreviewVisible(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsColorPreviewVisible;
        }

        private void set_137_ColorPicker_IsColorPreviewVisible(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsColorPreviewVisible = (( global::System.Boolean)Value);
        }

        private object get_138_ColorPicker_IsColorSpectrumVisible(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsColorSpectrumVisible;
        }

        private void set_138_ColorPicker_IsColorSpectrumVisible(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsColorSpectrumVisible = (( global::System.Boolean)Value);
        }

        private object get_139_ColorPicker_IsMoreButtonVisible(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsMoreButtonVisible;
        }

        private void set_139_ColorPicker_IsMoreButtonVisible(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).IsMoreButtonVisible = (( global::System.Boolean)Value);
        }

        private object get_140_ColorPicker_MaxHue(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MaxHue;
        }

        private void set_140_ColorPicker_MaxHue(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MaxHue = (( global::System.Int32)Value);
        }

        private object get_141_ColorPicker_MaxSaturation(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MaxSaturation;
        }

        private void set_141_ColorPicker_MaxSaturation(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MaxSaturation = (( global::System.Int32)Value);
        }

        private object get_142_ColorPicker_MaxValue(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MaxValue;
        }

        private void set_142_ColorPicker_MaxValue(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MaxValue = (( global::System.Int32)Value);
        }

        private object get_143_ColorPicker_MinHue(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MinHue;
        }

        private void set_143_ColorPicker_MinHue(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MinHue = (( global::System.Int32)Value);
        }

        private object get_144_ColorPicker_MinSaturation(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MinSaturation;
        }

        private void set_144_ColorPicker_MinSaturation(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MinSaturation = (( global::System.Int32)Value);
        }

        private object get_145_ColorPicker_MinValue(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MinValue;
        }

        private void set_145_ColorPicker_MinValue(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).MinValue = (( global::System.Int32)Value);
        }

        private object get_146_ColorPicker_Orientation(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).Orientation;
        }

        private void set_146_ColorPicker_Orientation(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).Orientation = (( global::Microsoft.UI.Xaml.Controls.Orientation)Value);
        }

        private object get_147_ColorPicker_PreviousColor(object instance)
        {
            return (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).PreviousColor;
        }

        private void set_147_ColorPicker_PreviousColor(object instance, object Value)
        {
            (( global::Microsoft.UI.Xaml.Controls.ColorPicker)instance).PreviousColor = (( global::System.Nullable<global::Windows.UI.Color>)Value);
        }

        private object get_148_BrushPanel_ActionMode(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).ActionMode;
        }

        private void set_148_BrushPanel_ActionMode(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).ActionMode = (( global::Visualizer.Controls.Brush.BrushActionMode)Value);
        }

        private object get_149_BrushPanel_BrushSize(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).BrushSize;
        }

        private void set_149_BrushPanel_BrushSize(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).BrushSize = (( global::System.Double)Value);
        }

        private object get_150_BrushPanel_BrushColor(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).BrushColor;
        }

        private void set_150_BrushPanel_BrushColor(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).BrushColor = (( global::Windows.UI.Color)Value);
        }

        private object get_151_BrushPanel_EraserSize(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).EraserSize;
        }

        private void set_151_BrushPanel_EraserSize(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).EraserSize = (( global::System.Double)Value);
        }

        private object get_152_BrushPanel_ClearCommand(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).ClearCommand;
        }

        private void set_152_BrushPanel_ClearCommand(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).ClearCommand = (( global::System.Windows.Input.ICommand)Value);
        }

        private object get_153_BrushPanel_HighLighterWidth(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).HighLighterWidth;
        }

        private void set_153_BrushPanel_HighLighterWidth(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).HighLighterWidth = (( global::System.Int32)Value);
        }

        private object get_154_BrushPanel_MaxHighLighterWidth(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).MaxHighLighterWidth;
        }

        private void set_154_BrushPanel_MaxHighLighterWidth(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).MaxHighLighterWidth = (( global::System.Int32)Value);
        }

        private object get_155_BrushPanel_HighLighterHeight(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).HighLighterHeight;
        }

        private void set_155_BrushPanel_HighLighterHeight(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).HighLighterHeight = (( global::System.Int32)Value);
        }

        private object get_156_BrushPanel_MaxHighLighterHeight(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).MaxHighLighterHeight;
        }

        private void set_156_BrushPanel_MaxHighLighterHeight(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).MaxHighLighterHeight = (( global::System.Int32)Value);
        }

        private object get_157_BrushPanel_HighLighterIntensity(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).HighLighterIntensity;
        }

        private void set_157_BrushPanel_HighLighterIntensity(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).HighLighterIntensity = (( global::System.Int32)Value);
        }

        private object get_158_BrushPanel_IsHighLighterMagnetic(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).IsHighLighterMagnetic;
        }

        private void set_158_BrushPanel_IsHighLighterMagnetic(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).IsHighLighterMagnetic = (( global::System.Boolean)Value);
        }

        private object get_159_BrushPanel_IsMaskEnabled(object instance)
        {
            return (( global::Visualizer.Controls.Brush.BrushPanel)instance).IsMaskEnabled;
        }

        private void set_159_BrushPanel_IsMaskEnabled(object instance, object Value)
        {
            (( global::Visualizer.Controls.Brush.BrushPanel)instance).IsMaskEnabled = (( global::System.Boolean)Value);
        }

        private object get_160_ZoomScaleConverter_MaxScale(object instance)
        {
            return (( global::Visualizer.Controls.CamVisual.ZoomScaleConverter)instance).MaxScale;
        }

        private void set_160_ZoomScaleConverter_MaxScale(object instance, object Value)
        {
            (( global::Visualizer.Controls.CamVisual.ZoomScaleConverter)instance).MaxScale = (( global::System.Int32)Value);
        }

        private object get_161_ZoomerMap_CamVisualMode(object instance)
        {
            return (( global::Visualizer.Controls.Common.ZoomerMap)instance).CamVisualMode;
        }

        private void set_161_ZoomerMap_CamVisualMode(object instance, object Value)
        {
            (( global::Visualizer.Controls.Common.ZoomerMap)instance).CamVisualMode = (( global::Visualizer.Controls.CamVisual.CamVisualMode)Value);
        }

        private object get_162_ZoomerMap_CropAreaDragCommand(object instance)
        {
            return (( global::Visualizer.Controls.Common.ZoomerMap)instance).CropAreaDragCommand;
        }

        private void set_162_ZoomerMap_CropAreaDragCommand(object instance, object Value)
        {
            (( global::Visualizer.Controls.Common.ZoomerMap)instance).CropAreaDragCommand = (( global::CommunityToolkit.Mvvm.Input.RelayCommand<(int CenterX,int CenterY)>)Value);
        }

        private object get_163_ZoomerMap_MapWidth(object instance)
        {
            return (( global::Visualizer.Controls.Common.ZoomerMap)instance).MapWidth;
        }

        private void set_163_ZoomerMap_MapWidth(object instance, object Value)
        {
            (( global::Visualizer.Controls.Common.ZoomerMap)instance).MapWidth = (( global::System.Int32)Value);
        }

        private object get_164_ZoomerMap_MapHeight(object instance)
        {
            return (( global::Visualizer.Controls.Common.ZoomerMap)instance).MapHeight;
        }

        private void set_164_ZoomerMap_MapHeight(object instance, object Value)
        {
            (( global::Visualizer.Controls.Common.ZoomerMap)instance).MapHeight = (( global::System.Int32)Value);
        }

        private object get_165_ZoomerMap_CropRect(object instance)
        {
            return (( global::Visualizer.Controls.Common.ZoomerMap)instance).CropRect;
        }

        private void set_165_ZoomerMap_CropRect(object instance, object Value)
        {
            (( global::Visualizer.Controls.Common.ZoomerMap)instance).CropRect = (( global::System.Drawing.Rectangle)Value);
        }

        private object get_166_ZoomerMap_IsZoomerKeeping(object instance)
        {
            return (( global::Visualizer.Controls.Common.ZoomerMap)instance).IsZoomerKeeping;
        }

        private void set_166_ZoomerMap_IsZoomerKeeping(object instance, object Value)
        {
            (( global::Visualizer.Controls.Common.ZoomerMap)instance).IsZoomerKeeping = (( global::System.Func<bool>)Value);
        }

        private object get_167_UniformGrid_Columns(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Controls.UniformGrid)instance).Columns;
        }

        private void set_167_UniformGrid_Columns(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Controls.UniformGrid)instance).Columns = (( global::System.Int32)Value);
        }

        private object get_168_UniformGrid_FirstColumn(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Controls.UniformGrid)instance).FirstColumn;
        }

        private void set_168_UniformGrid_FirstColumn(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Controls.UniformGrid)instance).FirstColumn = (( global::System.Int32)Value);
        }

        private object get_169_UniformGrid_Orientation(object instance)
        {
            return (( global::CommunityToolkit.WinUI.Controls.UniformGrid)instance).Orientation;
        }

        private void set_169_UniformGrid_Orientation(object instance, object Value)
        {
            (( global::CommunityToolkit.WinUI.Controls.UniformGrid)instance).Orientation = (( global::Microsoft.UI.Xaml.Controls.Orientation)Value);
        }
    }
}
