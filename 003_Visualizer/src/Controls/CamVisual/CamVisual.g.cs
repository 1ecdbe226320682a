#pragma warning disable 1591
namespace Visualizer.Controls.CamVisual
{
    public sealed partial class CamVisual : global::Visualizer.Controls.BaseControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        private partial class CamVisual_obj1_Bindings :
            global::Microsoft.UI.Xaml.Markup.IComponentConnector,
            ICamVisual_Bindings
        {
            public void Connect(int connectionId, object target)
            {
                switch(connectionId)
                {
                    case 3:
                        obj3 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Media.Imaging.SvgImageSource>(target);
                        break;
                    case 5:
                        obj5 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.RowDefinition>(target);
                        break;
                    case 6:
                        obj6 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.Common.ZoomerMap>(target);
                        break;
                    case 7:
                        obj7 = global::WinRT.CastExtensions.As<global::CommunityToolkit.WinUI.Controls.UniformGrid>(target);
                        break;
                    case 8:
                        obj8 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AnimatedVisualPlayer>(target);
                        break;
                    case 9:
                        obj9 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.StackPanel>(target);
                        break;
                    case 10:
                        obj10 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 11:
                        obj11 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomCircularBorder>(target);
                        break;
                    case 12:
                        obj12 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomCircularBorder>(target);
                        break;
                    case 15:
                        obj15 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateToggle>(target);
                        bindingsTracking.RegisterTwoWayListener_15(obj15);
                        break;
                    case 16:
                        obj16 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateToggle>(target);
                        bindingsTracking.RegisterTwoWayListener_16(obj16);
                        break;
                    case 17:
                        obj17 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateButton>(target);
                        break;
                    case 18:
                        obj18 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 19:
                        obj19 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 20:
                        obj20 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Slider>(target);
                        bindingsTracking.RegisterTwoWayListener_20(obj20);
                        break;
                    case 21:
                        obj21 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 22:
                        obj22 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 23:
                        obj23 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 24:
                        obj24 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 25:
                        obj25 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Slider>(target);
                        bindingsTracking.RegisterTwoWayListener_25(obj25);
                        break;
                    case 26:
                        obj26 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Slider>(target);
                        bindingsTracking.RegisterTwoWayListener_26(obj26);
                        break;
                    case 28:
                        obj28 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 29:
                        obj29 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 31:
                        obj31 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Slider>(target);
                        bindingsTracking.RegisterTwoWayListener_31(obj31);
                        break;
                    case 33:
                        obj33 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 34:
                        obj34 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 35:
                        obj35 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 36:
                        obj36 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 37:
                        obj37 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 39:
                        obj39 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Slider>(target);
                        bindingsTracking.RegisterTwoWayListener_39(obj39);
                        break;
                    case 41:
                        obj41 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 46:
                        obj46 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 47:
                        obj47 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Media.ScaleTransform>(target);
                        break;
                    case 48:
                        obj48 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateButton>(target);
                        break;
                    case 49:
                        obj49 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 50:
                        obj50 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 52:
                        obj52 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateButton>(target);
                        break;
                    case 53:
                        obj53 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateButton>(target);
                        break;
                    case 54:
                        obj54 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateButton>(target);
                        break;
                    case 55:
                        obj55 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateToggle>(target);
                        bindingsTracking.RegisterTwoWayListener_55(obj55);
                        break;
                    case 56:
                        obj56 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 57:
                        obj57 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 58:
                        obj58 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 59:
                        obj59 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 60:
                        obj60 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 61:
                        obj61 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 62:
                        obj62 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 63:
                        obj63 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 64:
                        obj64 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 65:
                        obj65 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 66:
                        obj66 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ListView>(target);
                        bindingsTracking.RegisterTwoWayListener_66(obj66);
                        break;
                    case 67:
                        obj67 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 68:
                        obj68 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 69:
                        obj69 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 76:
                        obj76 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 79:
                        obj79 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 80:
                        obj80 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 81:
                        obj81 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 88:
                        obj88 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 89:
                        obj89 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 90:
                        obj90 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 91:
                        obj91 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 93:
                        obj93 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomSlider>(target);
                        break;
                    case 99:
                        obj99 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 100:
                        obj100 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Image>(target);
                        break;
                    case 101:
                        obj101 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 102:
                        obj102 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 103:
                        obj103 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ListView>(target);
                        break;
                    case 106:
                        obj106 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 107:
                        obj107 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 109:
                        obj109 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateButton>(target);
                        break;
                    case 110:
                        obj110 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 111:
                        obj111 = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomSegmented>(target);
                        break;
                    case 112:
                        obj112 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 113:
                        obj113 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 114:
                        obj114 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 115:
                        obj115 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 116:
                        obj116 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 117:
                        obj117 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 118:
                        obj118 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 119:
                        obj119 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 120:
                        obj120 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 121:
                        obj121 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 129:
                        obj129 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                        break;
                    case 133:
                        obj133 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 134:
                        obj134 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    default:
                        break;
                }
            }

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
            {
                return null; 
            }
            public void Initialize()
            {
                if (!initialized)
                {
                    Update();
                }
            }

            public void Update()
            {
                Update_(dataRoot, NOT_PHASED);
                initialized = true;
            }

            public void StopTracking()
            {
                bindingsTracking.ReleaseAllListeners();
                initialized = false;
            }

            public void DisconnectUnloadedObject(int connectionId)
            {
                throw new global::System.ArgumentException("No unloadable elements to disconnect.");
            }

            public bool SetDataRoot(object newDataRoot)
            {
                bindingsTracking.ReleaseAllListeners();
                if (newDataRoot != null)
                {
                    dataRoot = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CamVisual.CamVisual>(newDataRoot);
                    return true;
                }

                return false;
            }

            public void Activated(object obj, global::Microsoft.UI.Xaml.WindowActivatedEventArgs data)
            {
                Initialize();
            }

            public void Loading(global::Microsoft.UI.Xaml.FrameworkElement src, object data)
            {
                Initialize();
            }
            
            public void SetConverterLookupRoot(global::Microsoft.UI.Xaml.FrameworkElement rootElement)
            {
                this.converterLookupRoot = new global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement>(rootElement);
            }

            public global::Microsoft.UI.Xaml.Data.IValueConverter LookupConverter(string key)
            {
                if (this.localResources == null)
                { 
                    this.converterLookupRoot.TryGetTarget(out global::Microsoft.UI.Xaml.FrameworkElement rootElement);
                    this.localResources = rootElement.Resources;
                    this.converterLookupRoot = null;
                }

                return (global::Microsoft.UI.Xaml.Data.IValueConverter)(this.localResources.ContainsKey(key) ? this.localResources[key] : global::Microsoft.UI.Xaml.Application.Current.Resources[key]);
            }

            private bool TryGet_VisualMode(out global::Visualizer.Controls.CamVisual.CamVisualMode val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _86943117_that) && _86943117_that != null)
                {
                    val = _86943117_that.VisualMode;
                    return true;
                }

                val = global::Visualizer.Controls.CamVisual.CamVisualMode.Full;
                return false;
            }

            private bool TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual val) 
            {
                val = this.dataRoot;
                return true;
            }

            private bool TryGet_Adjuster_ImageScale(out double val)
            {
                if(TryGet_Adjuster(out global::BelreLix.ImageFlow.Flow.Adjuster _891AF82F_that) && _891AF82F_that != null)
                {
                    val = _891AF82F_that.ImageScale;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Adjuster(out global::BelreLix.ImageFlow.Flow.Adjuster val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _6B1BEFAA_that) && _6B1BEFAA_that != null)
                {
                    val = _6B1BEFAA_that.Adjuster;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_me(out global::Visualizer.Controls.BaseControl val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _3E9EB65D_that) && _3E9EB65D_that != null)
                {
                    val = _3E9EB65D_that.me;
                    return true;
                }

                val = default;
                return false;
            }
            private bool TryGet_LottiePlayer(out global::Microsoft.UI.Xaml.Controls.AnimatedVisualPlayer val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _F0F26584_that) && _F0F26584_that != null)
                {
                    val = _F0F26584_that.LottiePlayer;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_IsLoading(out bool val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _F3C34FBE_that) && _F3C34FBE_that != null)
                {
                    val = _F3C34FBE_that.IsLoading;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_CameraContext_FocusingStatus(out global::BelreLix.BindingContext.CameraContext.FocusStatus val)
            {
                if(TryGet_CameraContext(out global::BelreLix.BindingContext.CameraContext _DD9F7678_that) && _DD9F7678_that != null)
                {
                    val = _DD9F7678_that.FocusingStatus;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_CameraContext(out global::BelreLix.BindingContext.CameraContext val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _9754BF0F_that) && _9754BF0F_that != null)
                {
                    val = _9754BF0F_that.CameraContext;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_CameraAccessDeniedVisibility(out global::Microsoft.UI.Xaml.Visibility val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _C2196BAB_that) && _C2196BAB_that != null)
                {
                    val = _C2196BAB_that.CameraAccessDeniedVisibility;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_CameraNoImageVisibility(out global::Microsoft.UI.Xaml.Visibility val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _C78432A1_that) && _C78432A1_that != null)
                {
                    val = _C78432A1_that.CameraNoImageVisibility;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_DisplayStoppedVisibility(out global::Microsoft.UI.Xaml.Visibility val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _AF6123B2_that) && _AF6123B2_that != null)
                {
                    val = _AF6123B2_that.DisplayStoppedVisibility;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_ControlVisibility(out global::Microsoft.UI.Xaml.Visibility val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _21ABBA9F_that) && _21ABBA9F_that != null)
                {
                    val = _21ABBA9F_that.ControlVisibility;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_EnhanceLevel(out double val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _11F5E56E_that) && _11F5E56E_that != null)
                {
                    val = _11F5E56E_that.EnhanceLevel;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Adjuster_IsImageMirrorHorizontal(out bool val)
            {
                if(TryGet_Adjuster(out global::BelreLix.ImageFlow.Flow.Adjuster _E65800A0_that) && _E65800A0_that != null)
                {
                    val = _E65800A0_that.IsImageMirrorHorizontal;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Adjuster_IsImageMirrorVertical(out bool val)
            {
                if(TryGet_Adjuster(out global::BelreLix.ImageFlow.Flow.Adjuster _0DA803C3_that) && _0DA803C3_that != null)
                {
                    val = _0DA803C3_that.IsImageMirrorVertical;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Adjuster_ImageTiltX(out int val)
            {
                if(TryGet_Adjuster(out global::BelreLix.ImageFlow.Flow.Adjuster _410278AB_that) && _410278AB_that != null)
                {
                    val = _410278AB_that.ImageTiltX;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Adjuster_ImageTiltY(out int val)
            {
                if(TryGet_Adjuster(out global::BelreLix.ImageFlow.Flow.Adjuster _E9BC5D7F_that) && _E9BC5D7F_that != null)
                {
                    val = _E9BC5D7F_that.ImageTiltY;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Adjuster_ImageRotateDegree(out int val)
            {
                if(TryGet_Adjuster(out global::BelreLix.ImageFlow.Flow.Adjuster _3E11C657_that) && _3E11C657_that != null)
                {
                    val = _3E11C657_that.ImageRotateDegree;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Config_IsEngineerMode(out bool val)
            {
                if(TryGet_Config(out global::Visualizer.Settings.ICommonConfig _EEEFFB0F_that) && _EEEFFB0F_that != null)
                {
                    val = _EEEFFB0F_that.IsEngineerMode;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Config(out global::Visualizer.Settings.ICommonConfig val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _F6768CB1_that) && _F6768CB1_that != null)
                {
                    val = _F6768CB1_that.Config;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_CameraContext_HasExposureCompensationAbility(out bool val)
            {
                if(TryGet_CameraContext(out global::BelreLix.BindingContext.CameraContext _47954A75_that) && _47954A75_that != null)
                {
                    val = _47954A75_that.HasExposureCompensationAbility;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_CameraContext_HasWhiteBalanceAbility(out bool val)
            {
                if(TryGet_CameraContext(out global::BelreLix.BindingContext.CameraContext _05666849_that) && _05666849_that != null)
                {
                    val = _05666849_that.HasWhiteBalanceAbility;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_CameraContext_HasFocusAbility(out bool val)
            {
                if(TryGet_CameraContext(out global::BelreLix.BindingContext.CameraContext _D27D2456_that) && _D27D2456_that != null)
                {
                    val = _D27D2456_that.HasFocusAbility;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Freezer_IsEnabled(out bool val)
            {
                if(TryGet_Freezer(out global::BelreLix.ImageFlow.Flow.Freezer _0A8E85A7_that) && _0A8E85A7_that != null)
                {
                    val = _0A8E85A7_that.IsEnabled;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Freezer(out global::BelreLix.ImageFlow.Flow.Freezer val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _9F0A24B8_that) && _9F0A24B8_that != null)
                {
                    val = _9F0A24B8_that.Freezer;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_GridToggle_IsEnabled(out bool val)
            {
                if(TryGet_GridToggle(out global::Visualizer.Controls.CustomControl.CustomPlateToggle _949A1929_that) && _949A1929_that != null)
                {
                    val = _949A1929_that.IsEnabled;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_GridToggle(out global::Visualizer.Controls.CustomControl.CustomPlateToggle val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _61C9FAC5_that) && _61C9FAC5_that != null)
                {
                    val = _61C9FAC5_that.GridToggle;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_IsGridOn(out bool val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _6E9C91DD_that) && _6E9C91DD_that != null)
                {
                    val = _6E9C91DD_that.IsGridOn;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Locale_CamAccessDenied(out string val)
            {
                if(TryGet_Locale(out global::Visualizer.Languages.Localization _8C59A466_that) && _8C59A466_that != null)
                {
                    val = _8C59A466_that.CamAccessDenied;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Locale(out global::Visualizer.Languages.Localization val)
            {
                if(TryGet_(out global::Visualizer.Controls.CamVisual.CamVisual _6087BB27_that) && _6087BB27_that != null)
                {
                    val = _6087BB27_that.Locale;
                    return true;
                }

                val = default;
                return false;
            }

            private bool TryGet_Locale_CamNoImage(out string val)
            {
                if(TryGet_Locale(out global::Visualizer.Languages.Localization _D368BFB1_that) && _D368BFB1_that != null)
                {
                    val = _D368BFB1_that.CamNoImage;
                    return true;
                }

                val = default;
                return false;
            }
            private bool TryGet_Locale_AppDisplayStoppedRestart(out string val)
            {
                if(TryGet_Locale(out global::Visualizer.Languages.Localization _99F10F8A_that) && _99F10F8A_that != null)
                {
                    val = _99F10F8A_that.AppDisplayStoppedRestart;
                    return true;
                }

                val = default;
                return false;
            }

            private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMaxHeight_1900427395(int phase)
            {
                if(!TryGet_VisualMode(out global::Visualizer.Controls.CamVisual.CamVisualMode __VisualMode_FwdSource)) 
                {
                    return;
                }

                int out1 = global::Visualizer.Controls.CamVisual.CamVisual.GetZoomerMaxHeight(__VisualMode_FwdSource);
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_MaxHeight(this.obj6, out1);
                }
            }

            private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerHorizontalAlignment_1900427395(int phase)
            {
                if(!TryGet_VisualMode(out global::Visualizer.Controls.CamVisual.CamVisualMode __VisualMode_FwdSource)) 
                {
                    return;
                }

                global::Microsoft.UI.Xaml.HorizontalAlignment out1 = global::Visualizer.Controls.CamVisual.CamVisual.GetZoomerHorizontalAlignment(__VisualMode_FwdSource);
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_HorizontalAlignment(this.obj6, out1);
                }
            }

            private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerVerticalAlignment_1900427395(int phase)
            {
                if(!TryGet_VisualMode(out global::Visualizer.Controls.CamVisual.CamVisualMode __VisualMode_FwdSource)) 
                {
                    return;
                }

                global::Microsoft.UI.Xaml.VerticalAlignment out1 = global::Visualizer.Controls.CamVisual.CamVisual.GetZoomerVerticalAlignment(__VisualMode_FwdSource);
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_FrameworkElement_VerticalAlignment(this.obj6, out1);
                }
            }

            private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerMapVisibility_2854058293(int phase)
            {
                if(!TryGet_Adjuster_ImageScale(out double __Adjuster_ImageScale_FwdSource))
                {
                    return;
                }

                if(!TryGet_VisualMode(out global::Visualizer.Controls.CamVisual.CamVisualMode __VisualMode_FwdSource)) 
                {
                    return;
                }

                if(!TryGet_me(out global::Visualizer.Controls.BaseControl __me_FwdSource)) 
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility out1 = global::Visualizer.Controls.CamVisual.CamVisual.GetZoomerMapVisibility(__Adjuster_ImageScale_FwdSource, __VisualMode_FwdSource, __me_FwdSource);
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj6, out1);
                }
            }

            private void Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetLineGridVisibility_1900427395(int phase)
            {
                if(!TryGet_VisualMode(out global::Visualizer.Controls.CamVisual.CamVisualMode __VisualMode_FwdSource)) 
                {
                    return;
                }

                global::Microsoft.UI.Xaml.Visibility out1 = global::Visualizer.Controls.CamVisual.CamVisual.GetLineGridVisibility(__VisualMode_FwdSource);
                if((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_UIElement_Visibility(this.obj7, out1);
                }
            }
        }
    }
}
#pragma warning restore 1591
