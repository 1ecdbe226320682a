#pragma warning disable 1591

namespace Visualizer.Visualizer_XamlTypeInfo
{
    using global::System;

    internal partial class XamlTypeInfoProvider
    {
        private void set_672_CanvasControl_UseSharedDevice(object instance, object Value)
        {
            ((global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasControl)instance).UseSharedDevice = (bool)Value;
        }
        private object get_673_MainControl_ReservedTitleHeight(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).ReservedTitleHeight;
        }
        private void set_673_MainControl_ReservedTitleHeight(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).ReservedTitleHeight = (global::Microsoft.UI.Xaml.GridLength)Value;
        }
        private object get_674_MainControl_MainImageWidth(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MainImageWidth;
        }
        private void set_674_MainControl_MainImageWidth(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MainImageWidth = (int)Value;
        }
        private object get_675_MainControl_MainImageHeight(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MainImageHeight;
        }
        private void set_675_MainControl_MainImageHeight(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MainImageHeight = (int)Value;
        }
        private object get_676_MainControl_MainImageFps(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MainImageFps;
        }
        private void set_676_MainControl_MainImageFps(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MainImageFps = (int)Value;
        }
        private object get_677_MainControl_IsFixMainImageSizeRequired(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsFixMainImageSizeRequired;
        }
        private void set_677_MainControl_IsFixMainImageSizeRequired(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsFixMainImageSizeRequired = (bool)Value;
        }
        private object get_678_MainControl_ControlVisibility(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).ControlVisibility;
        }
        private void set_678_MainControl_ControlVisibility(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).ControlVisibility = (global::Microsoft.UI.Xaml.Visibility)Value;
        }
        private object get_679_MainControl_FunctionBarVisibility(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).FunctionBarVisibility;
        }
        private void set_679_MainControl_FunctionBarVisibility(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).FunctionBarVisibility = (global::Microsoft.UI.Xaml.Visibility)Value;
        }
        private object get_680_MainControl_HostWindow(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HostWindow;
        }
        private void set_680_MainControl_HostWindow(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HostWindow = (global::Visualizer.MainWindow)Value;
        }
        private object get_681_MainControl_HostMainControl(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HostMainControl;
        }
        private object get_682_MainControl_ContentStretch(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).ContentStretch;
        }
        private void set_682_MainControl_ContentStretch(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).ContentStretch = (global::Microsoft.UI.Xaml.Media.Stretch)Value;
        }
        private object get_683_MainControl_WindowRatioMode(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).WindowRatioMode;
        }
        private void set_683_MainControl_WindowRatioMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).WindowRatioMode = (global::Visualizer.Controls.AppWidget.WindowRatioMode)Value;
        }
        private object get_684_MainControl_IsFixWindowRatio(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsFixWindowRatio;
        }
        private void set_684_MainControl_IsFixWindowRatio(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsFixWindowRatio = (bool)Value;
        }
        private object get_685_MainControl_RatioWidth(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).RatioWidth;
        }
        private void set_685_MainControl_RatioWidth(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).RatioWidth = (double)Value;
        }
        private object get_686_MainControl_RatioHeight(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).RatioHeight;
        }
        private void set_686_MainControl_RatioHeight(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).RatioHeight = (double)Value;
        }
        private object get_687_MainControl_AppWidgetMode(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).AppWidgetMode;
        }
        private void set_687_MainControl_AppWidgetMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).AppWidgetMode = (global::Visualizer.Controls.AppWidget.AppWidgetMode)Value;
        }
        private object get_688_MainControl_InvokeAppWidgetChangerCommand(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).InvokeAppWidgetChangerCommand;
        }
        private void set_688_MainControl_InvokeAppWidgetChangerCommand(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).InvokeAppWidgetChangerCommand = (global::CommunityToolkit.Mvvm.Input.RelayCommand)Value;
        }
        private object get_689_MainControl_ChangerVisibility(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).ChangerVisibility;
        }
        private void set_689_MainControl_ChangerVisibility(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).ChangerVisibility = (global::Microsoft.UI.Xaml.Visibility)Value;
        }
        private object get_690_MainControl_StopMotionBitmap(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).StopMotionBitmap;
        }
        private void set_690_MainControl_StopMotionBitmap(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).StopMotionBitmap = (global::Microsoft.UI.Xaml.Media.Imaging.WriteableBitmap)Value;
        }
        private object get_691_MainControl_CounterCommand(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).CounterCommand;
        }
        private void set_691_MainControl_CounterCommand(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).CounterCommand = (global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.DateTime>)Value;
        }
        private object get_692_MainControl_CurrentAppWidget(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).CurrentAppWidget;
        }
        private object get_693_MainControl_LayoutMode(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).LayoutMode;
        }
        private object get_694_MainControl_Anchor0X(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor0X;
        }
        private void set_694_MainControl_Anchor0X(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor0X = (double)Value;
        }
        private object get_695_MainControl_Anchor0Y(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor0Y;
        }
        private void set_695_MainControl_Anchor0Y(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor0Y = (double)Value;
        }
        private object get_696_MainControl_Anchor1X(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor1X;
        }
        private void set_696_MainControl_Anchor1X(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor1X = (double)Value;
        }
        private object get_697_MainControl_Anchor1Y(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor1Y;
        }
        private void set_697_MainControl_Anchor1Y(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor1Y = (double)Value;
        }
        private object get_698_MainControl_Anchor2X(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor2X;
        }
        private void set_698_MainControl_Anchor2X(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor2X = (double)Value;
        }
        private object get_699_MainControl_Anchor2Y(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor2Y;
        }
        private void set_699_MainControl_Anchor2Y(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor2Y = (double)Value;
        }
        private object get_700_MainControl_Anchor3X(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor3X;
        }
        private void set_700_MainControl_Anchor3X(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor3X = (double)Value;
        }
        private object get_701_MainControl_Anchor3Y(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor3Y;
        }
        private void set_701_MainControl_Anchor3Y(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).Anchor3Y = (double)Value;
        }
        private object get_702_MainControl_IsAnchorValid(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsAnchorValid;
        }
        private void set_702_MainControl_IsAnchorValid(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsAnchorValid = (bool)Value;
        }
        private object get_703_MainControl_IsAnchorMoveable(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsAnchorMoveable;
        }
        private void set_703_MainControl_IsAnchorMoveable(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsAnchorMoveable = (bool)Value;
        }
        private object get_704_MainControl_AnchorIndex(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).AnchorIndex;
        }
        private void set_704_MainControl_AnchorIndex(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).AnchorIndex = (int)Value;
        }
        private object get_705_MainControl_AnchorVisualSize(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).AnchorVisualSize;
        }
        private void set_705_MainControl_AnchorVisualSize(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).AnchorVisualSize = (double)Value;
        }
        private object get_706_MainControl_PolygonPointCollection(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).PolygonPointCollection;
        }
        private void set_706_MainControl_PolygonPointCollection(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).PolygonPointCollection = (global::Microsoft.UI.Xaml.Media.PointCollection)Value;
        }
        private object get_707_MainControl_LineX1(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).LineX1;
        }
        private void set_707_MainControl_LineX1(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).LineX1 = (double)Value;
        }
        private object get_708_MainControl_LineY1(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).LineY1;
        }
        private void set_708_MainControl_LineY1(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).LineY1 = (double)Value;
        }
        private object get_709_MainControl_LineX2(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).LineX2;
        }
        private void set_709_MainControl_LineX2(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).LineX2 = (double)Value;
        }
        private object get_710_MainControl_LineY2(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).LineY2;
        }
        private void set_710_MainControl_LineY2(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).LineY2 = (double)Value;
        }
        private object get_711_MainControl_IsBrushMode(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsBrushMode;
        }
        private void set_711_MainControl_IsBrushMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsBrushMode = (bool)Value;
        }
        private object get_712_MainControl_BrushActionMode(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).BrushActionMode;
        }
        private void set_712_MainControl_BrushActionMode(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).BrushActionMode = (global::Visualizer.Controls.Brush.BrushActionMode)Value;
        }
        private object get_713_MainControl_BrushColor(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).BrushColor;
        }
        private void set_713_MainControl_BrushColor(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).BrushColor = (global::Windows.UI.Color)Value;
        }
        private object get_714_MainControl_BrushSize(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).BrushSize;
        }
        private void set_714_MainControl_BrushSize(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).BrushSize = (int)Value;
        }
        private object get_715_MainControl_EraserSize(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).EraserSize;
        }
        private void set_715_MainControl_EraserSize(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).EraserSize = (int)Value;
        }
        private object get_716_MainControl_HighLighterX(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterX;
        }
        private void set_716_MainControl_HighLighterX(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterX = (int)Value;
        }
        private object get_717_MainControl_HighLighterY(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterY;
        }
        private void set_717_MainControl_HighLighterY(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterY = (int)Value;
        }
        private object get_718_MainControl_HighLighterWidth(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterWidth;
        }
        private void set_718_MainControl_HighLighterWidth(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterWidth = (int)Value;
        }
        private object get_719_MainControl_HighLighterHeight(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterHeight;
        }
        private void set_719_MainControl_HighLighterHeight(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterHeight = (int)Value;
        }
        private object get_720_MainControl_IsHighLighterMagnetic(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsHighLighterMagnetic;
        }
        private void set_720_MainControl_IsHighLighterMagnetic(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsHighLighterMagnetic = (bool)Value;
        }
        private object get_721_MainControl_IsHighLighterMaskEnabled(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsHighLighterMaskEnabled;
        }
        private void set_721_MainControl_IsHighLighterMaskEnabled(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsHighLighterMaskEnabled = (bool)Value;
        }
        private object get_722_MainControl_HighLighterIntensity(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterIntensity;
        }
        private void set_722_MainControl_HighLighterIntensity(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).HighLighterIntensity = (int)Value;
        }
        private object get_723_MainControl_MagnifierX(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MagnifierX;
        }
        private void set_723_MainControl_MagnifierX(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MagnifierX = (double)Value;
        }
        private object get_724_MainControl_MagnifierY(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MagnifierY;
        }
        private void set_724_MainControl_MagnifierY(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).MagnifierY = (double)Value;
        }
        private object get_725_MainControl_IsMagnifierEnabled(object instance)
        {
            return ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsMagnifierEnabled;
        }
        private void set_725_MainControl_IsMagnifierEnabled(object instance, object Value)
        {
            ((global::Visualizer.Controls.AppMainControl.MainControl)instance).IsMagnifierEnabled = (bool)Value;
        }
        private object get_726_TeachingTip_Title(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).Title;
        }
        private void set_726_TeachingTip_Title(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).Title = (string)Value;
        }
        private object get_727_TeachingTip_IsLightDismissEnabled(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).IsLightDismissEnabled;
        }
        private void set_727_TeachingTip_IsLightDismissEnabled(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).IsLightDismissEnabled = (bool)Value;
        }
        private object get_728_TeachingTip_Subtitle(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).Subtitle;
        }
        private void set_728_TeachingTip_Subtitle(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).Subtitle = (string)Value;
        }
        private object get_729_TeachingTip_Target(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).Target;
        }
        private void set_729_TeachingTip_Target(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).Target = (global::Microsoft.UI.Xaml.FrameworkElement)Value;
        }
        private object get_730_TeachingTip_ActionButtonCommand(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ActionButtonCommand;
        }
        private void set_730_TeachingTip_ActionButtonCommand(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ActionButtonCommand = (global::System.Windows.Input.ICommand)Value;
        }
        private object get_731_TeachingTip_ActionButtonCommandParameter(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ActionButtonCommandParameter;
        }
        private void set_731_TeachingTip_ActionButtonCommandParameter(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ActionButtonCommandParameter = (object)Value;
        }
        private object get_732_TeachingTip_ActionButtonContent(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ActionButtonContent;
        }
        private void set_732_TeachingTip_ActionButtonContent(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ActionButtonContent = (object)Value;
        }
        private object get_733_TeachingTip_ActionButtonStyle(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ActionButtonStyle;
        }
        private void set_733_TeachingTip_ActionButtonStyle(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ActionButtonStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }
        private object get_734_TeachingTip_CloseButtonCommand(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).CloseButtonCommand;
        }
        private void set_734_TeachingTip_CloseButtonCommand(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).CloseButtonCommand = (global::System.Windows.Input.ICommand)Value;
        }
        private object get_735_TeachingTip_CloseButtonCommandParameter(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).CloseButtonCommandParameter;
        }
        private void set_735_TeachingTip_CloseButtonCommandParameter(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).CloseButtonCommandParameter = (object)Value;
        }
        private object get_736_TeachingTip_CloseButtonContent(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).CloseButtonContent;
        }
        private void set_736_TeachingTip_CloseButtonContent(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).CloseButtonContent = (object)Value;
        }
        private object get_737_TeachingTip_CloseButtonStyle(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).CloseButtonStyle;
        }
        private void set_737_TeachingTip_CloseButtonStyle(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).CloseButtonStyle = (global::Microsoft.UI.Xaml.Style)Value;
        }
        private object get_738_TeachingTip_HeroContent(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).HeroContent;
        }
        private void set_738_TeachingTip_HeroContent(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).HeroContent = (global::Microsoft.UI.Xaml.UIElement)Value;
        }
        private object get_739_TeachingTip_HeroContentPlacement(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).HeroContentPlacement;
        }
        private void set_739_TeachingTip_HeroContentPlacement(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).HeroContentPlacement = (global::Microsoft.UI.Xaml.Controls.TeachingTipHeroContentPlacementMode)Value;
        }
        private object get_740_TeachingTip_IconSource(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).IconSource;
        }
        private void set_740_TeachingTip_IconSource(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).IconSource = (global::Microsoft.UI.Xaml.Controls.IconSource)Value;
        }
        private object get_741_TeachingTip_IsOpen(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).IsOpen;
        }
        private void set_741_TeachingTip_IsOpen(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).IsOpen = (bool)Value;
        }
        private object get_742_TeachingTip_PlacementMargin(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).PlacementMargin;
        }
        private void set_742_TeachingTip_PlacementMargin(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).PlacementMargin = (global::Microsoft.UI.Xaml.Thickness)Value;
        }
        private object get_743_TeachingTip_PreferredPlacement(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).PreferredPlacement;
        }
        private void set_743_TeachingTip_PreferredPlacement(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).PreferredPlacement = (global::Microsoft.UI.Xaml.Controls.TeachingTipPlacementMode)Value;
        }
        private object get_744_TeachingTip_ShouldConstrainToRootBounds(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ShouldConstrainToRootBounds;
        }
        private void set_744_TeachingTip_ShouldConstrainToRootBounds(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).ShouldConstrainToRootBounds = (bool)Value;
        }
        private object get_745_TeachingTip_TailVisibility(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).TailVisibility;
        }
        private void set_745_TeachingTip_TailVisibility(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).TailVisibility = (global::Microsoft.UI.Xaml.Controls.TeachingTipTailVisibility)Value;
        }
        private object get_746_TeachingTip_TemplateSettings(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TeachingTip)instance).TemplateSettings;
        }
        private object get_747_MainWindow_Config(object instance)
        {
            return ((global::Visualizer.MainWindow)instance).Config;
        }
        private void set_747_MainWindow_Config(object instance, object Value)
        {
            ((global::Visualizer.MainWindow)instance).Config = (global::Visualizer.Settings.ICommonConfig)Value;
        }
        private object get_748_MainWindow_Locale(object instance)
        {
            return ((global::Visualizer.MainWindow)instance).Locale;
        }
        private void set_748_MainWindow_Locale(object instance, object Value)
        {
            ((global::Visualizer.MainWindow)instance).Locale = (global::Visualizer.Languages.Localization)Value;
        }
        private object get_749_MainWindow_WindowStatus(object instance)
        {
            return ((global::Visualizer.MainWindow)instance).WindowStatus;
        }
        private void set_749_MainWindow_WindowStatus(object instance, object Value)
        {
            ((global::Visualizer.MainWindow)instance).WindowStatus = (CustomWindowStatus)Value;
        }
        private object get_750_MainWindow_CloneImageWindow(object instance)
        {
            return ((global::Visualizer.MainWindow)instance).CloneImageWindow;
        }
        private object get_751_MainWindow_Progress(object instance)
        {
            return ((global::Visualizer.MainWindow)instance).Progress;
        }
        private void set_751_MainWindow_Progress(object instance, object Value)
        {
            ((global::Visualizer.MainWindow)instance).Progress = (int)Value;
        }
        private object get_752_MainWindow_DownloadVisibility(object instance)
        {
            return ((global::Visualizer.MainWindow)instance).DownloadVisibility;
        }
        private void set_752_MainWindow_DownloadVisibility(object instance, object Value)
        {
            ((global::Visualizer.MainWindow)instance).DownloadVisibility = (global::Microsoft.UI.Xaml.Visibility)Value;
        }
        private object get_753_EmptyObjectToObjectConverter_EmptyValue(object instance)
        {
            return ((global::CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter)instance).EmptyValue;
        }
        private void set_753_EmptyObjectToObjectConverter_EmptyValue(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter)instance).EmptyValue = (object)Value;
        }
        private object get_754_EmptyObjectToObjectConverter_NotEmptyValue(object instance)
        {
            return ((global::CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter)instance).NotEmptyValue;
        }
        private void set_754_EmptyObjectToObjectConverter_NotEmptyValue(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Converters.EmptyObjectToObjectConverter)instance).NotEmptyValue = (object)Value;
        }
        private object get_755_BoolToObjectConverter_FalseValue(object instance)
        {
            return ((global::CommunityToolkit.WinUI.Converters.BoolToObjectConverter)instance).FalseValue;
        }
        private void set_755_BoolToObjectConverter_FalseValue(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Converters.BoolToObjectConverter)instance).FalseValue = (object)Value;
        }
        private object get_756_BoolToObjectConverter_TrueValue(object instance)
        {
            return ((global::CommunityToolkit.WinUI.Converters.BoolToObjectConverter)instance).TrueValue;
        }
        private void set_756_BoolToObjectConverter_TrueValue(object instance, object Value)
        {
            ((global::CommunityToolkit.WinUI.Converters.BoolToObjectConverter)instance).TrueValue = (object)Value;
        }
        private object get_757_Color_A(object instance)
        {
            return ((global::Windows.UI.Color)instance).A;
        }
        private void set_757_Color_A(object instance, object Value)
        {
            global::Windows.UI.Color color = (global::Windows.UI.Color)instance;
            color.A = (byte)Value;
        }
        private object get_758_Color_R(object instance)
        {
            return ((global::Windows.UI.Color)instance).R;
        }
        private void set_758_Color_R(object instance, object Value)
        {
            global::Windows.UI.Color color = (global::Windows.UI.Color)instance;
            color.R = (byte)Value;
        }
        private object get_759_Color_G(object instance)
        {
            return ((global::Windows.UI.Color)instance).G;
        }
        private void set_759_Color_G(object instance, object Value)
        {
            global::Windows.UI.Color color = (global::Windows.UI.Color)instance;
            color.G = (byte)Value;
        }
        private object get_760_Color_B(object instance)
        {
            return ((global::Windows.UI.Color)instance).B;
        }
        private void set_760_Color_B(object instance, object Value)
        {
            global::Windows.UI.Color color = (global::Windows.UI.Color)instance;
            color.B = (byte)Value;
        }
        private object get_761_TreeViewNode_Children(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).Children;
        }
        private object get_762_TreeViewNode_Content(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).Content;
        }
        private void set_762_TreeViewNode_Content(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).Content = (object)Value;
        }
        private object get_763_TreeViewNode_Depth(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).Depth;
        }
        private object get_764_TreeViewNode_HasChildren(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).HasChildren;
        }
        private object get_765_TreeViewNode_HasUnrealizedChildren(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).HasUnrealizedChildren;
        }
        private void set_765_TreeViewNode_HasUnrealizedChildren(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).HasUnrealizedChildren = (bool)Value;
        }
        private object get_766_TreeViewNode_IsExpanded(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).IsExpanded;
        }
        private void set_766_TreeViewNode_IsExpanded(object instance, object Value)
        {
            ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).IsExpanded = (bool)Value;
        }
        private object get_767_TreeViewNode_Parent(object instance)
        {
            return ((global::Microsoft.UI.Xaml.Controls.TreeViewNode)instance).Parent;
        }
    }
}
#pragma warning restore 1591
