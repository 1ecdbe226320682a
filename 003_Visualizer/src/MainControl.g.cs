#pragma warning disable 1591

namespace Visualizer
{
    /// <summary>
    /// MainControl
    /// </summary>
    public sealed partial class MainControl : global::Visualizer.Controls.BaseControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        // Static class to provide XamlBindingSetters for each bound property.
        private static partial class XamlBindingSetters
        {
            public static void Set_Visualizer_Controls_AppWidget_AppWidgetMessage_Message(global::Visualizer.Controls.AppWidget.AppWidgetMessage obj, global::Visualizer.Model.AppWidgetMessageModel value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::Visualizer.Model.AppWidgetMessageModel)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Visualizer.Model.AppWidgetMessageModel), targetNullValue);
                }
                obj.Message = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_WidgetChanger_AppWidgetMode(global::Visualizer.Controls.AppWidget.WidgetChanger obj, global::Visualizer.Controls.AppWidget.AppWidgetMode value)
            {
                obj.AppWidgetMode = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppGlobal_AppWidgetMode(global::Visualizer.Controls.AppWidget.AppGlobal obj, global::Visualizer.Controls.AppWidget.AppWidgetMode value)
            {
                obj.AppWidgetMode = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppWidgetBase_AppChangerVisibility(global::Visualizer.Controls.AppWidget.AppWidgetBase obj, global::Microsoft.UI.Xaml.Visibility value)
            {
                obj.AppChangerVisibility = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppGlobal_ContentStretch(global::Visualizer.Controls.AppWidget.AppGlobal obj, global::Microsoft.UI.Xaml.Media.Stretch value)
            {
                obj.ContentStretch = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Viewbox_Stretch(global::Microsoft.UI.Xaml.Controls.Viewbox obj, global::Microsoft.UI.Xaml.Media.Stretch value)
            {
                obj.Stretch = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Image_Stretch(global::Microsoft.UI.Xaml.Controls.Image obj, global::Microsoft.UI.Xaml.Media.Stretch value)
            {
                obj.Stretch = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppGlobal_IsBrushEnable(global::Visualizer.Controls.AppWidget.AppGlobal obj, bool value)
            {
                obj.IsBrushEnable = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppGlobal_IsMagnifierEnable(global::Visualizer.Controls.AppWidget.AppGlobal obj, bool value)
            {
                obj.IsMagnifierEnable = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppGlobal_WindowRatioMode(global::Visualizer.Controls.AppWidget.AppGlobal obj, global::Visualizer.Controls.AppWidget.WindowRatioMode value)
            {
                obj.WindowRatioMode = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppGlobal_WindowStatus(global::Visualizer.Controls.AppWidget.AppGlobal obj, global::Visualizer.CustomWindowStatus value)
            {
                obj.WindowStatus = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppSnapshoter_CounterCommand(global::Visualizer.Controls.AppWidget.AppSnapshoter obj, global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.DateTime> value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.DateTime>)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.DateTime>), targetNullValue);
                }
                obj.CounterCommand = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppScanDoc_CounterCommand(global::Visualizer.Controls.AppWidget.AppScanDoc obj, global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.DateTime> value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.DateTime>)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.DateTime>), targetNullValue);
                }
                obj.CounterCommand = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppWidgetBase_InvokeAppWidgetChanger(global::Visualizer.Controls.AppWidget.AppWidgetBase obj, global::CommunityToolkit.Mvvm.Input.RelayCommand value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::CommunityToolkit.Mvvm.Input.RelayCommand)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::CommunityToolkit.Mvvm.Input.RelayCommand), targetNullValue);
                }
                obj.InvokeAppWidgetChanger = value;
            }
            public static void Set_Visualizer_Controls_AppWidget_AppScanDoc_IsAnchorMoveable(global::Visualizer.Controls.AppWidget.AppScanDoc obj, bool value)
            {
                obj.IsAnchorMoveable = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_RowDefinition_Height(global::Microsoft.UI.Xaml.Controls.RowDefinition obj, global::Microsoft.UI.Xaml.GridLength value)
            {
                obj.Height = value;
            }
            public static void Set_Visualizer_Controls_CamVisual_CamVisual_ReservedTitleHeight(global::Visualizer.Controls.CamVisual.CamVisual obj, global::Microsoft.UI.Xaml.GridLength value)
            {
                obj.ReservedTitleHeight = value;
            }
            public static void Set_Visualizer_Controls_CamVisual_CamVisual_IsFixImageSizeChanged(global::Visualizer.Controls.CamVisual.CamVisual obj, bool value)
            {
                obj.IsFixImageSizeChanged = value;
            }
            public static void Set_Visualizer_Controls_Brush_BrushPanel_ActionMode(global::Visualizer.Controls.Brush.BrushPanel obj, global::Visualizer.Controls.Brush.BrushActionMode value)
            {
                obj.ActionMode = value;
            }
            public static void Set_Visualizer_Controls_Brush_BrushPanel_BrushColor(global::Visualizer.Controls.Brush.BrushPanel obj, global::Windows.UI.Color value)
            {
                obj.BrushColor = value;
            }
            public static void Set_Visualizer_Controls_Brush_BrushPanel_BrushSize(global::Visualizer.Controls.Brush.BrushPanel obj, double value)
            {
                obj.BrushSize = value;
            }
            public static void Set_Visualizer_Controls_Brush_BrushPanel_EraserSize(global::Visualizer.Controls.Brush.BrushPanel obj, double value)
            {
                obj.EraserSize = value;
            }
            public static void Set_Visualizer_Controls_Brush_BrushPanel_HighLighterHeight(global::Visualizer.Controls.Brush.BrushPanel obj, int value)
            {
                obj.HighLighterHeight = value;
            }
            public static void Set_Visualizer_Controls_Brush_BrushPanel_HighLighterIntensity(global::Visualizer.Controls.Brush.BrushPanel obj, int value)
            {
                obj.HighLighterIntensity = value;
            }
            public static void Set_Visualizer_Controls_Brush_BrushPanel_HighLighterWidth(global::Visualizer.Controls.Brush.BrushPanel obj, int value)
            {
                obj.HighLighterWidth = value;
            }
            public static void Set_Visualizer_Controls_Brush_BrushPanel_IsHighLighterMagnetic(global::Visualizer.Controls.Brush.BrushPanel obj, bool value)
            {
                obj.IsHighLighterMagnetic = value;
            }
            public static void Set_Visualizer_Controls_Brush_BrushPanel_IsMaskEnabled(global::Visualizer.Controls.Brush.BrushPanel obj, bool value)
            {
                obj.IsMaskEnabled = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Image_Source(global::Microsoft.UI.Xaml.Controls.Image obj, global::Microsoft.UI.Xaml.Media.ImageSource value, string targetNullValue)
            {
                if (value == (global::Microsoft.UI.Xaml.Media.ImageSource) null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), targetNullValue);
                }
                obj.Source = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Canvas_Left(global::Microsoft.UI.Xaml.UIElement obj, double value)
            {
                global::Microsoft.UI.Xaml.Controls.Canvas.SetLeft(obj, value);
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Canvas_Top(global::Microsoft.UI.Xaml.UIElement obj, double value)
            {
                global::Microsoft.UI.Xaml.Controls.Canvas.SetTop(obj, value);
            }
            public static void Set_Microsoft_UI_Xaml_Shapes_Polygon_Points(global::Microsoft.UI.Xaml.Shapes.Polygon obj, global::Microsoft.UI.Xaml.Media.PointCollection value, string targetNullValue)
            {
                if (value == (global::Microsoft.UI.Xaml.Media.PointCollection) null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.Media.PointCollection)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.PointCollection), targetNullValue);
                }
                obj.Points = value;
            }
            public static void Set_Microsoft_UI_Xaml_Shapes_Line_X1(global::Microsoft.UI.Xaml.Shapes.Line obj, double value)
            {
                obj.X1 = value;
            }
            public static void Set_Microsoft_UI_Xaml_Shapes_Line_X2(global::Microsoft.UI.Xaml.Shapes.Line obj, double value)
            {
                obj.X2 = value;
            }
            public static void Set_Microsoft_UI_Xaml_Shapes_Line_Y1(global::Microsoft.UI.Xaml.Shapes.Line obj, double value)
            {
                obj.Y1 = value;
            }
            public static void Set_Microsoft_UI_Xaml_Shapes_Line_Y2(global::Microsoft.UI.Xaml.Shapes.Line obj, double value)
            {
                obj.Y2 = value;
            }
            public static void Set_Microsoft_UI_Xaml_FrameworkElement_Width(global::Microsoft.UI.Xaml.FrameworkElement obj, double value)
            {
                obj.Width = value;
            }
            public static void Set_Microsoft_UI_Xaml_FrameworkElement_Height(global::Microsoft.UI.Xaml.FrameworkElement obj, double value)
            {
                obj.Height = value;
            }
            public static void Set_Microsoft_UI_Xaml_FrameworkElement_Margin(global::Microsoft.UI.Xaml.FrameworkElement obj, global::Microsoft.UI.Xaml.Thickness value)
            {
                obj.Margin = value;
            }
            public static void Set_Microsoft_UI_Xaml_Shapes_Shape_Stroke(global::Microsoft.UI.Xaml.Shapes.Shape obj, global::Microsoft.UI.Xaml.Media.Brush value, string targetNullValue)
            {
                if (value == (global::Microsoft.UI.Xaml.Media.Brush) null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.Media.Brush)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.Brush), targetNullValue);
                }
                obj.Stroke = value;
            }
            public static void Set_Microsoft_UI_Xaml_Shapes_Shape_StrokeThickness(global::Microsoft.UI.Xaml.Shapes.Shape obj, double value)
            {
                obj.StrokeThickness = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::WinRT.WinRTRuntimeClassNameAttribute("Microsoft.UI.Xaml.Markup.IComponentConnector")]
        private partial class MainControl_obj1_Bindings: 
                global::Microsoft.UI.Xaml.Markup.IComponentConnector,
                global::Visualizer.MainControl.IMainControl_Bindings
        {
            private global::Visualizer.MainControl dataRoot;
    
            // Is this binding initialized with Initialize()
            private bool initialized = false;
            private const int NOT_PHASED = (1 << 31);
            private const int DATA_CHANGED = (1 << 30);
            
            // Binding Resources
            private global::Microsoft.UI.Xaml.ResourceDictionary localResources;

            private global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement> converterLookupRoot;
            private global::Microsoft.UI.Xaml.Controls.Grid obj3;
            private global::Microsoft.UI.Xaml.Controls.Border obj5;
            private global::Microsoft.UI.Xaml.Controls.Grid obj7;
            private global::Microsoft.UI.Xaml.Controls.ProgressRing obj9;
            private global::Microsoft.UI.Xaml.Controls.Grid obj10;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj11;
            private global::Microsoft.UI.Xaml.Controls.Button obj12;
            private global::Visualizer.Controls.AppWidget.AppWidgetMessage obj13;
            private global::Microsoft.UI.Xaml.Controls.Grid obj14;
            private global::Visualizer.Controls.AppWidget.WidgetChanger obj15;
            private global::Visualizer.Controls.AppWidget.AppGlobal obj16;
            private global::Visualizer.Controls.AppWidget.AppSnapshoter obj17;
            private global::Visualizer.Controls.AppWidget.AppRecorder obj18;
            private global::Visualizer.Controls.AppWidget.AppSlowMotion obj19;
            private global::Visualizer.Controls.AppWidget.AppTimeLapser obj20;
            private global::Visualizer.Controls.AppWidget.AppStopMotion obj21;
            private global::Visualizer.Controls.AppWidget.AppBarCoder obj22;
            private global::Visualizer.Controls.AppWidget.AppScanDoc obj23;
            private global::Microsoft.UI.Xaml.Controls.RowDefinition obj24;
            private global::Visualizer.Controls.CamVisual.CamVisual obj25;
            private global::Visualizer.Controls.CamVisual.CamVisual obj26;
            private global::Visualizer.Controls.Brush.BrushPanel obj27;
            private global::Microsoft.UI.Xaml.Controls.Viewbox obj29;
            private global::Microsoft.UI.Xaml.Controls.Viewbox obj30;
            private global::Microsoft.UI.Xaml.Controls.Viewbox obj31;
            private global::Microsoft.UI.Xaml.Controls.Viewbox obj32;
            private global::Microsoft.UI.Xaml.Controls.Image obj33;
            private global::Visualizer.Controls.Common.Counter obj34;
            private global::Microsoft.UI.Xaml.Controls.Grid obj37;
            private global::Microsoft.UI.Xaml.Controls.Canvas obj38;
            private global::Microsoft.UI.Xaml.Controls.Border obj39;
            private global::Visualizer.Controls.Common.Magnifier obj40;
            private global::Microsoft.UI.Xaml.Controls.Viewbox obj42;
            private global::Microsoft.UI.Xaml.Controls.Viewbox obj43;
            private global::Microsoft.UI.Xaml.Controls.Canvas obj58;
            private global::Microsoft.UI.Xaml.Shapes.Polygon obj59;
            private global::Microsoft.UI.Xaml.Shapes.Line obj60;
            private global::Microsoft.UI.Xaml.Shapes.Ellipse obj61;
            private global::Microsoft.UI.Xaml.Shapes.Ellipse obj62;
            private global::Microsoft.UI.Xaml.Shapes.Ellipse obj63;
            private global::Microsoft.UI.Xaml.Shapes.Ellipse obj64;
            private global::Microsoft.UI.Xaml.Input.ManipulationCompletedEventHandler obj7ManipulationCompleted;
            private global::Microsoft.UI.Xaml.Input.ManipulationDeltaEventHandler obj7ManipulationDelta;
            private global::Microsoft.UI.Xaml.Input.PointerEventHandler obj7PointerEntered;
            private global::Microsoft.UI.Xaml.Input.PointerEventHandler obj7PointerExited;
            private global::Microsoft.UI.Xaml.Input.ManipulationCompletedEventHandler obj10ManipulationCompleted;
            private global::Microsoft.UI.Xaml.Input.ManipulationDeltaEventHandler obj10ManipulationDelta;
            private global::Microsoft.UI.Xaml.Input.PointerEventHandler obj10PointerEntered;
            private global::Microsoft.UI.Xaml.Input.PointerEventHandler obj10PointerExited;
            private global::Microsoft.UI.Xaml.RoutedEventHandler obj12Click;
            private MainControl_obj1_BindingsTracking bindingsTracking;
            
            private System.Collections.Generic.Dictionary<string, InvokeFunctionDelegate> PendingFunctionBindings = new System.Collections.Generic.Dictionary<string, InvokeFunctionDelegate>();

            public MainControl_obj1_Bindings()
            {
                this.bindingsTracking = new MainControl_obj1_BindingsTracking(this);
            }

            public void Connect(int connectionId, global::System.Object target)
            {
                switch(connectionId)
                {
                    case 3:
                        this.obj3 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 5:
                        this.obj5 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Border>(target);
                        break;
                    case 7:
                        this.obj7 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        this.obj7ManipulationCompleted = (global::System.Object p0, global::Microsoft.UI.Xaml.Input.ManipulationCompletedRoutedEventArgs p1) =>
                        {
                            if (this.dataRoot != null)
                            {
                                this.dataRoot.OnOcrFloatBoxManipulationCompleted(p0, p1);
                            }
                        };
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target).ManipulationCompleted += this.obj7ManipulationCompleted;
                        this.obj7ManipulationDelta = (global::System.Object p0, global::Microsoft.UI.Xaml.Input.ManipulationDeltaRoutedEventArgs p1) =>
                        {
                            if (this.dataRoot != null)
                            {
                                this.dataRoot.OnOcrFloatBoxManipulationDelta(p0, p1);
                            }
                        };
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target).ManipulationDelta += this.obj7ManipulationDelta;
                        this.obj7PointerEntered = (global::System.Object p0, global::Microsoft.UI.Xaml.Input.PointerRoutedEventArgs p1) =>
                        {
                            if (this.dataRoot != null)
                            {
                                this.dataRoot.OnOcrFloatBoxTitleBarPointerEntered(p0, p1);
                            }
                        };
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target).PointerEntered += this.obj7PointerEntered;
                        this.obj7PointerExited = (global::System.Object p0, global::Microsoft.UI.Xaml.Input.PointerRoutedEventArgs p1) =>
                        {
                            if (this.dataRoot != null)
                            {
                                this.dataRoot.OnOcrFloatBoxResizeGripPointerExited(p0, p1);
                            }
                        };
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target).PointerExited += this.obj7PointerExited;
                        break;
                    case 9:
                        this.obj9 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ProgressRing>(target);
                        break;
                    case 10:
                        this.obj10 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        this.obj10ManipulationCompleted = (global::System.Object p0, global::Microsoft.UI.Xaml.Input.ManipulationCompletedRoutedEventArgs p1) =>
                        {
                            if (this.dataRoot != null)
                            {
                                this.dataRoot.OnOcrFloatBoxManipulationCompleted(p0, p1);
                            }
                        };
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target).ManipulationCompleted += this.obj10ManipulationCompleted;
                        this.obj10ManipulationDelta = (global::System.Object p0, global::Microsoft.UI.Xaml.Input.ManipulationDeltaRoutedEventArgs p1) =>
                        {
                            if (this.dataRoot != null)
                            {
                                this.dataRoot.OnOcrFloatBoxResizeDelta(p0, p1);
                            }
                        };
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target).ManipulationDelta += this.obj10ManipulationDelta;
                        this.obj10PointerEntered = (global::System.Object p0, global::Microsoft.UI.Xaml.Input.PointerRoutedEventArgs p1) =>
                        {
                            if (this.dataRoot != null)
                            {
                                this.dataRoot.OnOcrFloatBoxResizeGripPointerEntered(p0, p1);
                            }
                        };
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target).PointerEntered += this.obj10PointerEntered;
                        this.obj10PointerExited = (global::System.Object p0, global::Microsoft.UI.Xaml.Input.PointerRoutedEventArgs p1) =>
                        {
                            if (this.dataRoot != null)
                            {
                                this.dataRoot.OnOcrFloatBoxResizeGripPointerExited(p0, p1);
                            }
                        };
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target).PointerExited += this.obj10PointerExited;
                        break;
                    case 11:
                        this.obj11 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 12:
                        this.obj12 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        this.obj12Click = (global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) =>
                        {
                            if (this.dataRoot != null)
                            {
                                this.dataRoot.CloseOcrMode();
                            }
                        };
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.obj12Click;
                        break;
                    case 13:
                        this.obj13 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.AppWidgetMessage>(target);
                        this.bindingsTracking.RegisterTwoWayListener_13(this.obj13);
                        break;
                    case 14:
                        this.obj14 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 15:
                        this.obj15 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.WidgetChanger>(target);
                        this.bindingsTracking.RegisterTwoWayListener_15(this.obj15);
                        break;
                    case 16:
                        this.obj16 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.AppGlobal>(target);
                        this.bindingsTracking.RegisterTwoWayListener_16(this.obj16);
                        break;
                    case 17:
                        this.obj17 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.AppSnapshoter>(target);
                        break;
                    case 18:
                        this.obj18 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.AppRecorder>(target);
                        break;
                    case 19:
                        this.obj19 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.AppSlowMotion>(target);
                        break;
                    case 20:
                        this.obj20 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.AppTimeLapser>(target);
                        break;
                    case 21:
                        this.obj21 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.AppStopMotion>(target);
                        break;
                    case 22:
                        this.obj22 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.AppBarCoder>(target);
                        break;
                    case 23:
                        this.obj23 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.AppWidget.AppScanDoc>(target);
                        this.bindingsTracking.RegisterTwoWayListener_23(this.obj23);
                        break;
                    case 24:
                        this.obj24 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.RowDefinition>(target);
                        break;
                    case 25:
                        this.obj25 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CamVisual.CamVisual>(target);
                        break;
                    case 26:
                        this.obj26 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CamVisual.CamVisual>(target);
                        break;
                    case 27:
                        this.obj27 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.Brush.BrushPanel>(target);
                        this.bindingsTracking.RegisterTwoWayListener_27(this.obj27);
                        break;
                    case 29:
                        this.obj29 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Viewbox>(target);
                        break;
                    case 30:
                        this.obj30 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Viewbox>(target);
                        break;
                    case 31:
                        this.obj31 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Viewbox>(target);
                        break;
                    case 32:
                        this.obj32 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Viewbox>(target);
                        break;
                    case 33:
                        this.obj33 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 34:
                        this.obj34 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.Common.Counter>(target);
                        break;
                    case 37:
                        this.obj37 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 38:
                        this.obj38 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Canvas>(target);
                        break;
                    case 39:
                        this.obj39 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Border>(target);
                        break;
                    case 40:
                        this.obj40 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.Common.Magnifier>(target);
                        break;
                    case 42:
                        this.obj42 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Viewbox>(target);
                        break;
                    case 43:
                        this.obj43 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Viewbox>(target);
                        break;
                    case 58:
                        this.obj58 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Canvas>(target);
                        break;
                    case 59:
                        this.obj59 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Shapes.Polygon>(target);
                        break;
                    case 60:
                        this.obj60 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Shapes.Line>(target);
                        break;
                    case 61:
                        this.obj61 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Shapes.Ellipse>(target);
                        break;
                    case 62:
                        this.obj62 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Shapes.Ellipse>(target);
                        break;
                    case 63:
                        this.obj63 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Shapes.Ellipse>(target);
                        break;
                    case 64:
                        this.obj64 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Shapes.Ellipse>(target);
                        break;
                    default:
                        break;
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                return null;
            }

            public void Initialize()
            {
                if (!this.initialized)
                {
                    this.Update();
                }
            }

            public void Update()
            {
                this.Update_(this.dataRoot, NOT_PHASED);
                this.initialized = true;
            }

            public void StopTracking()
            {
                this.bindingsTracking.ReleaseAllListeners();
                this.initialized = false;
            }

            public void DisconnectUnloadedObject(int connectionId)
            {
                throw new global::System.ArgumentException("No unloadable elements to disconnect.");
            }

            public bool SetDataRoot(global::System.Object newDataRoot)
            {
                this.bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    this.dataRoot = global::WinRT.CastExtensions.As<global::Visualizer.MainControl>(newDataRoot);
                    return true;
                }
                return false;
            }

            public void Activated(object obj, global::Microsoft.UI.Xaml.WindowActivatedEventArgs data)
            {
                this.Initialize();
            }

            public void Loading(global::Microsoft.UI.Xaml.FrameworkElement src, object data)
            {
                this.Initialize();
            }
        }
    }
}

#pragma warning restore 1591
