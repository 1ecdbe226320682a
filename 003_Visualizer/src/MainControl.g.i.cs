// The half of the XAML compiler's output for MainControl.xaml that the repo lacks (what the
// compiler writes to MainControl.g.i.cs): one field per x:Name, the load flag, the bindings
// interface and the tracking class that carries property changes between MainControl, the
// objects on its binding paths and the controls bound two-way back to it.
#pragma warning disable 1591

namespace Visualizer
{
    partial class MainControl
    {
        private global::Microsoft.UI.Xaml.Controls.Grid VisualLayoutGrid;
        private global::Microsoft.UI.Xaml.Controls.Canvas OcrFlyLayer;
        private global::Microsoft.UI.Xaml.Controls.Border OcrFloatBox;
        private global::Microsoft.UI.Xaml.Media.TranslateTransform OcrFloatBoxTranslate;
        private global::Microsoft.UI.Xaml.Controls.ScrollViewer OcrScrollViewer;
        private global::Microsoft.UI.Xaml.Controls.TextBlock OcrTextBlock;
        private global::Visualizer.Controls.AppWidget.WidgetChanger AppWidgetChanger;
        private global::Visualizer.Controls.AppWidget.AppGlobal AppMainGlobal;
        private global::Visualizer.Controls.AppWidget.AppSnapshoter AppMainSnapshoter;
        private global::Visualizer.Controls.AppWidget.AppRecorder AppMainRecorder;
        private global::Visualizer.Controls.AppWidget.AppSlowMotion AppMainSlowMotion;
        private global::Visualizer.Controls.AppWidget.AppTimeLapser AppMainTimeLapser;
        private global::Visualizer.Controls.AppWidget.AppStopMotion AppMainStopMotion;
        private global::Visualizer.Controls.AppWidget.AppBarCoder AppMainBarCoder;
        private global::Visualizer.Controls.AppWidget.AppScanDoc AppMainScanDoc;
        private global::Visualizer.Controls.CamVisual.CamVisual Cv1;
        private global::Visualizer.Controls.CamVisual.CamVisual Cv2;
        private global::Visualizer.Controls.Brush.BrushPanel BrushPanel;
        private global::Visualizer.Controls.CustomControl.CustomPlateButton HijackButton;
        private global::Microsoft.UI.Xaml.Controls.Viewbox DocScannerViewbox;
        private global::Visualizer.Controls.Common.Counter Counter;
        private global::Microsoft.UI.Xaml.Controls.Border FlashOverlay;
        private global::Microsoft.UI.Xaml.Controls.Canvas BarCodeCanvas;
        private global::Microsoft.UI.Xaml.Controls.Grid BrushGrid;
        private global::Microsoft.UI.Xaml.Controls.Canvas MagnifierCanvas;
        private global::Microsoft.UI.Xaml.Controls.Border GlobalToolReceiver;
        private global::Visualizer.Controls.Common.Magnifier Magnifier;
        private global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasControl BrushOverlay;
        private global::Microsoft.UI.Xaml.Controls.Canvas PipFrameCanvas;
        private global::Microsoft.UI.Xaml.Controls.Canvas PipFrameIndicator;
        private global::Microsoft.UI.Xaml.Controls.Border PipDragZone;
        private global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasControl PipShadowCanvas;
        private global::Microsoft.UI.Xaml.Shapes.Rectangle PipFrameBorder;
        private global::Microsoft.UI.Xaml.Controls.Canvas SplitDividerCanvas;
        private global::Microsoft.UI.Xaml.Controls.Grid SplitDividerIndicator;
        private global::Microsoft.UI.Xaml.Controls.Border SplitDividerStrip;
        private global::Microsoft.UI.Xaml.Shapes.Rectangle SplitDividerShadow;
        private global::Microsoft.UI.Xaml.Shapes.Rectangle SplitDividerLine;
        private global::Microsoft.UI.Xaml.Controls.Viewbox SplitDividerArrowLeft;
        private global::Microsoft.UI.Xaml.Controls.Viewbox SplitDividerArrowRight;
        private global::Microsoft.UI.Xaml.Media.TranslateTransform SplitDividerArrowRightShift;
        private global::Microsoft.UI.Xaml.Media.TranslateTransform SplitDividerArrowLeftShift;
        private global::Microsoft.UI.Xaml.Controls.Canvas DocScannerCanvas;
        private global::Microsoft.Graphics.Canvas.UI.Xaml.CanvasSwapChainPanel MainCanvas;
        private bool _contentLoaded;

        private IMainControl_Bindings Bindings;

        private interface IMainControl_Bindings
        {
            void Initialize();
            void Update();
            void StopTracking();
            void DisconnectUnloadedObject(int connectionId);
        }

        partial class MainControl_obj1_Bindings
        {
            public delegate void InvokeFunctionDelegate(int phase);

            private void UpdateTwoWay_16_ContentStretch()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.ContentStretch = obj16.ContentStretch;
                }
            }

            private void UpdateTwoWay_16_IsBrushEnable()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.IsBrushMode = obj16.IsBrushEnable;
                }
            }

            private void UpdateTwoWay_16_IsMagnifierEnable()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.IsMagnifierEnabled = obj16.IsMagnifierEnable;
                }
            }

            private void UpdateTwoWay_16_WindowRatioMode()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.WindowRatioMode = obj16.WindowRatioMode;
                }
            }

            private void UpdateTwoWay_23_IsAnchorMoveable()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.IsAnchorMoveable = obj23.IsAnchorMoveable;
                }
            }

            private void UpdateTwoWay_27_ActionMode()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.BrushActionMode = obj27.ActionMode;
                }
            }

            private void UpdateTwoWay_27_BrushColor()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.BrushColor = obj27.BrushColor;
                }
            }

            private void UpdateTwoWay_27_BrushSize()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.BrushSize = (int)obj27.BrushSize;
                }
            }

            private void UpdateTwoWay_27_EraserSize()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.EraserSize = (int)obj27.EraserSize;
                }
            }

            private void UpdateTwoWay_27_HighLighterHeight()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.HighLighterHeight = obj27.HighLighterHeight;
                }
            }

            private void UpdateTwoWay_27_HighLighterIntensity()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.HighLighterIntensity = obj27.HighLighterIntensity;
                }
            }

            private void UpdateTwoWay_27_HighLighterWidth()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.HighLighterWidth = obj27.HighLighterWidth;
                }
            }

            private void UpdateTwoWay_27_IsHighLighterMagnetic()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.IsHighLighterMagnetic = obj27.IsHighLighterMagnetic;
                }
            }

            private void UpdateTwoWay_27_IsMaskEnabled()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.IsHighLighterMaskEnabled = obj27.IsMaskEnabled;
                }
            }

            private class MainControl_obj1_BindingsTracking
            {
                private readonly global::System.WeakReference<MainControl_obj1_Bindings> weakRefToBindingObj;

                private global::Visualizer.MainControl cache_;
                private long tokenDPC_ReservedTitleHeight;
                private global::Visualizer.Controls.AppWidget.AppScanDoc cache_AppMainScanDoc;
                private global::Visualizer.Controls.AppWidget.AppWidgetBase cache_CurrentAppWidget;
                private global::Visualizer.Model.AppWidgetMessageModel cache_CurrentAppWidget_AutoHideMessage;
                private global::Visualizer.Model.AppWidgetMessageModel cache_CurrentAppWidget_Message;
                private global::Visualizer.MainWindow cache_HostWindow;

                public MainControl_obj1_BindingsTracking(MainControl_obj1_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<MainControl_obj1_Bindings>(obj);
                }

                public MainControl_obj1_Bindings TryGetBindingObject()
                {
                    MainControl_obj1_Bindings bindingObject = null;
                    if (weakRefToBindingObj != null)
                    {
                        weakRefToBindingObj.TryGetTarget(out bindingObject);
                        if (bindingObject == null)
                        {
                            ReleaseAllListeners();
                        }
                    }
                    return bindingObject;
                }

                public void ReleaseAllListeners()
                {
                    UpdateChildListeners_(null);
                    UpdateChildListeners_AppMainScanDoc(null);
                    UpdateChildListeners_CurrentAppWidget(null);
                    UpdateChildListeners_CurrentAppWidget_AutoHideMessage(null);
                    UpdateChildListeners_CurrentAppWidget_Message(null);
                    UpdateChildListeners_HostWindow(null);
                }

                public void PropertyChanged_(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    MainControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null && sender is global::Visualizer.MainControl obj)
                    {
                        string propName = e.PropertyName;
                        if (global::System.String.IsNullOrEmpty(propName))
                        {
                            bindings.Update_(obj, DATA_CHANGED);
                            return;
                        }
                        switch (propName)
                        {
                            case "ControlVisibility":
                                bindings.Update_ControlVisibility(obj.ControlVisibility, DATA_CHANGED);
                                break;
                            case "AppMainScanDoc":
                                bindings.Update_AppMainScanDoc(obj.AppMainScanDoc, DATA_CHANGED);
                                break;
                            case "CurrentAppWidget":
                                bindings.Update_CurrentAppWidget(obj.CurrentAppWidget, DATA_CHANGED);
                                break;
                            case "FunctionBarVisibility":
                                bindings.Update_FunctionBarVisibility(obj.FunctionBarVisibility, DATA_CHANGED);
                                break;
                            case "AppWidgetMode":
                                bindings.Update_AppWidgetMode(obj.AppWidgetMode, DATA_CHANGED);
                                break;
                            case "ChangerVisibility":
                                bindings.Update_ChangerVisibility(obj.ChangerVisibility, DATA_CHANGED);
                                break;
                            case "ContentStretch":
                                bindings.Update_ContentStretch(obj.ContentStretch, DATA_CHANGED);
                                break;
                            case "IsBrushMode":
                                bindings.Update_IsBrushMode(obj.IsBrushMode, DATA_CHANGED);
                                break;
                            case "IsMagnifierEnabled":
                                bindings.Update_IsMagnifierEnabled(obj.IsMagnifierEnabled, DATA_CHANGED);
                                break;
                            case "WindowRatioMode":
                                bindings.Update_WindowRatioMode(obj.WindowRatioMode, DATA_CHANGED);
                                break;
                            case "HostWindow":
                                bindings.Update_HostWindow(obj.HostWindow, DATA_CHANGED);
                                break;
                            case "CounterCommand":
                                bindings.Update_CounterCommand(obj.CounterCommand, DATA_CHANGED);
                                break;
                            case "InvokeAppWidgetChangerCommand":
                                bindings.Update_InvokeAppWidgetChangerCommand(obj.InvokeAppWidgetChangerCommand, DATA_CHANGED);
                                break;
                            case "IsAnchorMoveable":
                                bindings.Update_IsAnchorMoveable(obj.IsAnchorMoveable, DATA_CHANGED);
                                break;
                            case "IsFixMainImageSizeRequired":
                                bindings.Update_IsFixMainImageSizeRequired(obj.IsFixMainImageSizeRequired, DATA_CHANGED);
                                break;
                            case "BrushActionMode":
                                bindings.Update_BrushActionMode(obj.BrushActionMode, DATA_CHANGED);
                                break;
                            case "BrushColor":
                                bindings.Update_BrushColor(obj.BrushColor, DATA_CHANGED);
                                break;
                            case "BrushSize":
                                bindings.Update_BrushSize(obj.BrushSize, DATA_CHANGED);
                                break;
                            case "EraserSize":
                                bindings.Update_EraserSize(obj.EraserSize, DATA_CHANGED);
                                break;
                            case "HighLighterHeight":
                                bindings.Update_HighLighterHeight(obj.HighLighterHeight, DATA_CHANGED);
                                break;
                            case "HighLighterIntensity":
                                bindings.Update_HighLighterIntensity(obj.HighLighterIntensity, DATA_CHANGED);
                                break;
                            case "HighLighterWidth":
                                bindings.Update_HighLighterWidth(obj.HighLighterWidth, DATA_CHANGED);
                                break;
                            case "IsHighLighterMagnetic":
                                bindings.Update_IsHighLighterMagnetic(obj.IsHighLighterMagnetic, DATA_CHANGED);
                                break;
                            case "IsHighLighterMaskEnabled":
                                bindings.Update_IsHighLighterMaskEnabled(obj.IsHighLighterMaskEnabled, DATA_CHANGED);
                                break;
                            case "StopMotionBitmap":
                                bindings.Update_StopMotionBitmap(obj.StopMotionBitmap, DATA_CHANGED);
                                break;
                            case "MagnifierX":
                                bindings.Update_MagnifierX(obj.MagnifierX, DATA_CHANGED);
                                break;
                            case "MagnifierY":
                                bindings.Update_MagnifierY(obj.MagnifierY, DATA_CHANGED);
                                break;
                            case "IsAnchorValid":
                                bindings.Update_IsAnchorValid(obj.IsAnchorValid, DATA_CHANGED);
                                break;
                            case "PolygonPointCollection":
                                bindings.Update_PolygonPointCollection(obj.PolygonPointCollection, DATA_CHANGED);
                                break;
                            case "LineX1":
                                bindings.Update_LineX1(obj.LineX1, DATA_CHANGED);
                                break;
                            case "LineX2":
                                bindings.Update_LineX2(obj.LineX2, DATA_CHANGED);
                                break;
                            case "LineY1":
                                bindings.Update_LineY1(obj.LineY1, DATA_CHANGED);
                                break;
                            case "LineY2":
                                bindings.Update_LineY2(obj.LineY2, DATA_CHANGED);
                                break;
                            case "Anchor0X":
                                bindings.Update_Anchor0X(obj.Anchor0X, DATA_CHANGED);
                                break;
                            case "Anchor0Y":
                                bindings.Update_Anchor0Y(obj.Anchor0Y, DATA_CHANGED);
                                break;
                            case "AnchorVisualSize":
                                bindings.Update_AnchorVisualSize(obj.AnchorVisualSize, DATA_CHANGED);
                                break;
                            case "AnchorIndex":
                                bindings.Update_AnchorIndex(obj.AnchorIndex, DATA_CHANGED);
                                break;
                            case "Anchor1X":
                                bindings.Update_Anchor1X(obj.Anchor1X, DATA_CHANGED);
                                break;
                            case "Anchor1Y":
                                bindings.Update_Anchor1Y(obj.Anchor1Y, DATA_CHANGED);
                                break;
                            case "Anchor2X":
                                bindings.Update_Anchor2X(obj.Anchor2X, DATA_CHANGED);
                                break;
                            case "Anchor2Y":
                                bindings.Update_Anchor2Y(obj.Anchor2Y, DATA_CHANGED);
                                break;
                            case "Anchor3X":
                                bindings.Update_Anchor3X(obj.Anchor3X, DATA_CHANGED);
                                break;
                            case "Anchor3Y":
                                bindings.Update_Anchor3Y(obj.Anchor3Y, DATA_CHANGED);
                                break;
                            default:
                                return;
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }

                private void PropertyChanged_ReservedTitleHeight(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    MainControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null && sender is global::Visualizer.MainControl obj)
                    {
                        bindings.Update_ReservedTitleHeight(obj.ReservedTitleHeight, DATA_CHANGED);
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }

                public void UpdateChildListeners_(global::Visualizer.MainControl obj)
                {
                    if (obj == cache_)
                    {
                        return;
                    }
                    if (cache_ != null)
                    {
                        cache_.PropertyChanged -= PropertyChanged_;
                        cache_.UnregisterPropertyChangedCallback(global::Visualizer.MainControl.ReservedTitleHeightProperty, tokenDPC_ReservedTitleHeight);
                        cache_ = null;
                    }
                    if (obj != null)
                    {
                        cache_ = obj;
                        obj.PropertyChanged += PropertyChanged_;
                        tokenDPC_ReservedTitleHeight = obj.RegisterPropertyChangedCallback(global::Visualizer.MainControl.ReservedTitleHeightProperty, PropertyChanged_ReservedTitleHeight);
                    }
                }

                public void PropertyChanged_AppMainScanDoc(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    MainControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null && sender is global::Visualizer.Controls.AppWidget.AppScanDoc obj)
                    {
                        string propName = e.PropertyName;
                        var all = global::System.String.IsNullOrEmpty(propName);
                        if (all || propName == "IsOcrMode")
                        {
                            bindings.Update_AppMainScanDoc_IsOcrMode(obj.IsOcrMode, DATA_CHANGED);
                        }
                        if (all || propName == "IsOcrRunning")
                        {
                            bindings.Update_AppMainScanDoc_IsOcrRunning(obj.IsOcrRunning, DATA_CHANGED);
                        }
                        if (all || propName == "OcrDisplayText")
                        {
                            bindings.Update_AppMainScanDoc_OcrDisplayText(obj.OcrDisplayText, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }

                public void UpdateChildListeners_AppMainScanDoc(global::Visualizer.Controls.AppWidget.AppScanDoc obj)
                {
                    if (obj == cache_AppMainScanDoc)
                    {
                        return;
                    }
                    if (cache_AppMainScanDoc != null)
                    {
                        cache_AppMainScanDoc.PropertyChanged -= PropertyChanged_AppMainScanDoc;
                        cache_AppMainScanDoc = null;
                    }
                    if (obj != null)
                    {
                        cache_AppMainScanDoc = obj;
                        obj.PropertyChanged += PropertyChanged_AppMainScanDoc;
                    }
                }

                public void PropertyChanged_CurrentAppWidget(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    MainControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null && sender is global::Visualizer.Controls.AppWidget.AppWidgetBase obj)
                    {
                        string propName = e.PropertyName;
                        var all = global::System.String.IsNullOrEmpty(propName);
                        if (all || propName == "AutoHideMessage")
                        {
                            bindings.Update_CurrentAppWidget_AutoHideMessage(obj.AutoHideMessage, DATA_CHANGED);
                        }
                        if (all || propName == "Message")
                        {
                            bindings.Update_CurrentAppWidget_Message(obj.Message, DATA_CHANGED);
                        }
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }

                public void UpdateChildListeners_CurrentAppWidget(global::Visualizer.Controls.AppWidget.AppWidgetBase obj)
                {
                    if (obj == cache_CurrentAppWidget)
                    {
                        return;
                    }
                    if (cache_CurrentAppWidget != null)
                    {
                        cache_CurrentAppWidget.PropertyChanged -= PropertyChanged_CurrentAppWidget;
                        cache_CurrentAppWidget = null;
                    }
                    if (obj != null)
                    {
                        cache_CurrentAppWidget = obj;
                        obj.PropertyChanged += PropertyChanged_CurrentAppWidget;
                    }
                }

                // The message models are bound as whole objects: a change inside one is shown by
                // AppWidgetMessage itself, so they are only held here, as the compiler holds them.
                public void UpdateChildListeners_CurrentAppWidget_AutoHideMessage(global::Visualizer.Model.AppWidgetMessageModel obj)
                {
                    cache_CurrentAppWidget_AutoHideMessage = obj;
                }

                public void UpdateChildListeners_CurrentAppWidget_Message(global::Visualizer.Model.AppWidgetMessageModel obj)
                {
                    cache_CurrentAppWidget_Message = obj;
                }

                public void PropertyChanged_HostWindow(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    MainControl_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null && sender is global::Visualizer.MainWindow obj)
                    {
                        string propName = e.PropertyName;
                        if (global::System.String.IsNullOrEmpty(propName) || propName == "WindowStatus")
                        {
                            bindings.Update_HostWindow_WindowStatus(obj.WindowStatus, DATA_CHANGED);
                            bindings.CompleteUpdate(DATA_CHANGED);
                        }
                    }
                }

                public void UpdateChildListeners_HostWindow(global::Visualizer.MainWindow obj)
                {
                    if (obj == cache_HostWindow)
                    {
                        return;
                    }
                    if (cache_HostWindow != null)
                    {
                        cache_HostWindow.PropertyChanged -= PropertyChanged_HostWindow;
                        cache_HostWindow = null;
                    }
                    if (obj != null)
                    {
                        cache_HostWindow = obj;
                        obj.PropertyChanged += PropertyChanged_HostWindow;
                    }
                }

                public void RegisterTwoWayListener_13(global::Visualizer.Controls.AppWidget.AppWidgetMessage sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.AppWidget.AppWidgetMessage.AutoHideMessageProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_13_AutoHideMessage();
                    });
                }

                public void RegisterTwoWayListener_15(global::Visualizer.Controls.AppWidget.WidgetChanger sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.AppWidget.WidgetChanger.AppWidgetModeProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_15_AppWidgetMode();
                    });
                }

                public void RegisterTwoWayListener_16(global::Visualizer.Controls.AppWidget.AppGlobal sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.AppWidget.AppGlobal.ContentStretchProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_16_ContentStretch();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.AppWidget.AppGlobal.IsBrushEnableProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_16_IsBrushEnable();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.AppWidget.AppGlobal.IsMagnifierEnableProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_16_IsMagnifierEnable();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.AppWidget.AppGlobal.WindowRatioModeProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_16_WindowRatioMode();
                    });
                }

                public void RegisterTwoWayListener_23(global::Visualizer.Controls.AppWidget.AppScanDoc sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.AppWidget.AppScanDoc.IsAnchorMoveableProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_23_IsAnchorMoveable();
                    });
                }

                public void RegisterTwoWayListener_27(global::Visualizer.Controls.Brush.BrushPanel sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.Brush.BrushPanel.ActionModeProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_27_ActionMode();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.Brush.BrushPanel.BrushColorProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_27_BrushColor();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.Brush.BrushPanel.BrushSizeProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_27_BrushSize();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.Brush.BrushPanel.EraserSizeProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_27_EraserSize();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.Brush.BrushPanel.HighLighterHeightProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_27_HighLighterHeight();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.Brush.BrushPanel.HighLighterIntensityProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_27_HighLighterIntensity();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.Brush.BrushPanel.HighLighterWidthProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_27_HighLighterWidth();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.Brush.BrushPanel.IsHighLighterMagneticProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_27_IsHighLighterMagnetic();
                    });
                    sourceObject.RegisterPropertyChangedCallback(global::Visualizer.Controls.Brush.BrushPanel.IsMaskEnabledProperty, (sender, prop) =>
                    {
                        TryGetBindingObject()?.UpdateTwoWay_27_IsMaskEnabled();
                    });
                }
            }
        }
    }
}

#pragma warning restore 1591
