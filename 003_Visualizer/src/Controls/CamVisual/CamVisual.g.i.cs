// What the XAML compiler would generate from CamVisual.xaml besides the checked-in CamVisual.g.cs,
// CamVisual_obj1_Bindings.cs and CamVisual.FunctionBindings.cs: InitializeComponent, the x:Name
// fields, the outer Connect (names and event handlers), the bindings interface and its tracking
// class, the binding setters and the update methods for the paths the checked-in parts call but
// lack.
// Written by hand because the XAML compiler runs on Windows only.
#pragma warning disable 1591
namespace Visualizer.Controls.CamVisual
{
    public sealed partial class CamVisual : global::Visualizer.Controls.BaseControl, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        private global::Visualizer.Controls.BaseControl me;
        private global::Microsoft.UI.Xaml.Controls.Grid ControlGrid;
        private global::Visualizer.Controls.Dialog.LoginDialog Login;
        private global::Visualizer.Controls.Common.ZoomerMap ZoomerMap;
        private global::CommunityToolkit.WinUI.Controls.UniformGrid LineGrid;
        private global::Microsoft.UI.Xaml.Controls.AnimatedVisualPlayer LottiePlayer;
        private global::Visualizer.Controls.CustomControl.CustomCircularBorder CameraMenu;
        private global::Microsoft.UI.Xaml.Controls.StackPanel MainMenu;
        private global::Microsoft.UI.Xaml.Controls.StackPanel ImageOperatorMenuStack;
        private global::Microsoft.UI.Xaml.Controls.Flyout ZoomerFlyout;
        private global::Microsoft.UI.Xaml.Controls.StackPanel MainMenuStack;
        private global::Visualizer.Controls.CustomControl.CustomPlateToggle GridToggle;

        private bool _contentLoaded;

        private interface ICamVisual_Bindings
        {
            void Initialize();
            void Update();
            void StopTracking();
            void DisconnectUnloadedObject(int connectionId);
        }

        private ICamVisual_Bindings Bindings;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;
            global::System.Uri resourceLocator = new global::System.Uri("ms-appx:///Controls/CamVisual/CamVisual.xaml");
            global::Microsoft.UI.Xaml.Application.LoadComponent(this, resourceLocator, global::Microsoft.UI.Xaml.Controls.Primitives.ComponentResourceLocation.Nested);
        }

        /// <summary>
        /// Connection ids follow CamVisual.xaml; the ids the bindings use are those of
        /// CamVisual_obj1_Bindings.Connect in CamVisual.g.cs.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1: // root
                    this.me = global::WinRT.CastExtensions.As<global::Visualizer.Controls.BaseControl>(target);
                    break;
                case 2:
                    this.ControlGrid = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                    break;
                case 4:
                    this.Login = global::WinRT.CastExtensions.As<global::Visualizer.Controls.Dialog.LoginDialog>(target);
                    break;
                case 6:
                    this.ZoomerMap = global::WinRT.CastExtensions.As<global::Visualizer.Controls.Common.ZoomerMap>(target);
                    break;
                case 7:
                    this.LineGrid = global::WinRT.CastExtensions.As<global::CommunityToolkit.WinUI.Controls.UniformGrid>(target);
                    break;
                case 8:
                    this.LottiePlayer = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AnimatedVisualPlayer>(target);
                    break;
                case 11:
                    this.CameraMenu = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomCircularBorder>(target);
                    break;
                case 13:
                    this.MainMenu = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.StackPanel>(target);
                    break;
                case 14:
                    this.ImageOperatorMenuStack = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.StackPanel>(target);
                    break;
                case 15: // vertical mirror
                case 16: // horizontal mirror
                    global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateToggle>(target).Click += this.MirrorButton_OnClick;
                    break;
                case 19: // enhance and mirror
                case 24: // keystone
                case 29: // rotate
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target).Closed += this.RegulatorFlyout_OnClosed;
                    break;
                case 27:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.ResetImageTiltButton_OnClick;
                    break;
                case 37:
                    this.ZoomerFlyout = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Flyout>(target);
                    this.ZoomerFlyout.Closed += this.RegulatorFlyout_OnClosed;
                    break;
                case 38:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.RotateLeftButton_OnClick;
                    break;
                case 40:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.RotateRightButton_OnClick;
                    break;
                case 43:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.ZoomSubButton_OnClick;
                    break;
                case 44:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.ZoomAddButton_OnClick;
                    break;
                case 48:
                    global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateButton>(target).Click += this.EngineerCameraPolling_OnClick;
                    break;
                case 51:
                    this.MainMenuStack = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.StackPanel>(target);
                    break;
                case 55:
                    this.GridToggle = global::WinRT.CastExtensions.As<global::Visualizer.Controls.CustomControl.CustomPlateToggle>(target);
                    break;
                case 73:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.FocusDecButton_OnClick;
                    break;
                case 74:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.FocusIncButton_OnClick;
                    break;
                case 77:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.WbDecButton_OnClick;
                    break;
                case 78:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.WbIncButton_OnClick;
                    break;
                case 82:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.EvDecButton_OnClick;
                    break;
                case 83:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.EvIncButton_OnClick;
                    break;
                case 86: // camera list
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ListView>(target).ItemClick += this.CameraItemOnClick;
                    break;
                case 103: // format list
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ListView>(target).ItemClick += this.FormatItemOnClick;
                    break;
                case 134:
                    global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target).Click += this.CameraPrivacySettingButton_OnClick;
                    break;
                default:
                    break;
            }
            this._contentLoaded = true;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Microsoft.UI.Xaml.Markup.IComponentConnector GetBindingConnector(int connectionId, object target)
        {
            global::Microsoft.UI.Xaml.Markup.IComponentConnector returnValue = null;
            if (connectionId == 1)
            {
                global::Visualizer.Controls.BaseControl castedTarget = global::WinRT.CastExtensions.As<global::Visualizer.Controls.BaseControl>(target);
                CamVisual_obj1_Bindings bindings = new CamVisual_obj1_Bindings();
                returnValue = bindings;
                bindings.SetDataRoot(this);
                bindings.SetConverterLookupRoot(this);
                this.Bindings = bindings;
                castedTarget.Loading += bindings.Loading;
            }
            return returnValue;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static partial class XamlBindingSetters
        {
            public static void Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(global::Microsoft.UI.Xaml.Controls.Control obj, bool value)
            {
                obj.IsEnabled = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Image_Source(global::Microsoft.UI.Xaml.Controls.Image obj, global::Microsoft.UI.Xaml.Media.ImageSource value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), targetNullValue);
                }
                obj.Source = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase obj, global::Microsoft.UI.Xaml.DependencyObject value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.DependencyObject)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.DependencyObject), targetNullValue);
                }
                obj.OverlayInputPassThroughElement = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_Placement(global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutBase obj, global::Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode value)
            {
                obj.Placement = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Primitives_RangeBase_Value(global::Microsoft.UI.Xaml.Controls.Primitives.RangeBase obj, double value)
            {
                obj.Value = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton obj, global::System.Nullable<bool> value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::System.Nullable<bool>)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Nullable<bool>), targetNullValue);
                }
                obj.IsChecked = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_RowDefinition_Height(global::Microsoft.UI.Xaml.Controls.RowDefinition obj, global::Microsoft.UI.Xaml.GridLength value)
            {
                obj.Height = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(global::Microsoft.UI.Xaml.Controls.TextBlock obj, string value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = targetNullValue;
                }
                obj.Text = value ?? global::System.String.Empty;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(global::Microsoft.UI.Xaml.Controls.ContentControl obj, object value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (object)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(object), targetNullValue);
                }
                obj.Content = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(global::Microsoft.UI.Xaml.Controls.ItemsControl obj, object value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (object)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(object), targetNullValue);
                }
                obj.ItemsSource = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(global::Microsoft.UI.Xaml.Controls.Primitives.Selector obj, object value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (object)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(object), targetNullValue);
                }
                obj.SelectedItem = value;
            }
            public static void Set_Microsoft_UI_Xaml_Controls_Slider_ThumbToolTipValueConverter(global::Microsoft.UI.Xaml.Controls.Slider obj, global::Microsoft.UI.Xaml.Data.IValueConverter value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::Microsoft.UI.Xaml.Data.IValueConverter)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Data.IValueConverter), targetNullValue);
                }
                obj.ThumbToolTipValueConverter = value;
            }
            public static void Set_Microsoft_UI_Xaml_FrameworkElement_HorizontalAlignment(global::Microsoft.UI.Xaml.FrameworkElement obj, global::Microsoft.UI.Xaml.HorizontalAlignment value)
            {
                obj.HorizontalAlignment = value;
            }
            public static void Set_Microsoft_UI_Xaml_FrameworkElement_VerticalAlignment(global::Microsoft.UI.Xaml.FrameworkElement obj, global::Microsoft.UI.Xaml.VerticalAlignment value)
            {
                obj.VerticalAlignment = value;
            }
            public static void Set_Microsoft_UI_Xaml_FrameworkElement_MaxHeight(global::Microsoft.UI.Xaml.FrameworkElement obj, double value)
            {
                obj.MaxHeight = value;
            }
            public static void Set_Microsoft_UI_Xaml_Media_Imaging_SvgImageSource_UriSource(global::Microsoft.UI.Xaml.Media.Imaging.SvgImageSource obj, global::System.Uri value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::System.Uri)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::System.Uri), targetNullValue);
                }
                obj.UriSource = value;
            }
            public static void Set_Microsoft_UI_Xaml_Media_ScaleTransform_ScaleX(global::Microsoft.UI.Xaml.Media.ScaleTransform obj, double value)
            {
                obj.ScaleX = value;
            }
            public static void Set_Microsoft_UI_Xaml_Media_ScaleTransform_ScaleY(global::Microsoft.UI.Xaml.Media.ScaleTransform obj, double value)
            {
                obj.ScaleY = value;
            }
            public static void Set_Microsoft_UI_Xaml_UIElement_Opacity(global::Microsoft.UI.Xaml.UIElement obj, double value)
            {
                obj.Opacity = value;
            }
            public static void Set_Microsoft_UI_Xaml_UIElement_Visibility(global::Microsoft.UI.Xaml.UIElement obj, global::Microsoft.UI.Xaml.Visibility value)
            {
                obj.Visibility = value;
            }
            public static void Set_Visualizer_Controls_Common_ZoomerMap_CamVisualMode(global::Visualizer.Controls.Common.ZoomerMap obj, global::Visualizer.Controls.CamVisual.CamVisualMode value)
            {
                obj.CamVisualMode = value;
            }
            public static void Set_Visualizer_Controls_Common_ZoomerMap_CropAreaDragCommand(global::Visualizer.Controls.Common.ZoomerMap obj, global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.ValueTuple<int, int>> value, string targetNullValue)
            {
                if (value == null && targetNullValue != null)
                {
                    value = (global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.ValueTuple<int, int>>)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::CommunityToolkit.Mvvm.Input.RelayCommand<global::System.ValueTuple<int, int>>), targetNullValue);
                }
                obj.CropAreaDragCommand = value;
            }
            public static void Set_Visualizer_Controls_CustomControl_CustomCircularBorder_IsCircle(global::Visualizer.Controls.CustomControl.CustomCircularBorder obj, bool value)
            {
                obj.IsCircle = value;
            }
        }

        private partial class CamVisual_obj1_Bindings :
            global::Microsoft.UI.Xaml.Markup.IComponentConnector,
            ICamVisual_Bindings
        {
            private global::Visualizer.Controls.CamVisual.CamVisual dataRoot;

            // Is this binding initialized with Initialize()
            private bool initialized = false;
            private const int NOT_PHASED = (1 << 31);
            private const int DATA_CHANGED = (1 << 30);

            // Binding Resources
            private global::Microsoft.UI.Xaml.ResourceDictionary localResources;
            private global::System.WeakReference<global::Microsoft.UI.Xaml.FrameworkElement> converterLookupRoot;

            // Fields for each control that has bindings.
            private global::Microsoft.UI.Xaml.Media.Imaging.SvgImageSource obj3;
            private global::Microsoft.UI.Xaml.Controls.RowDefinition obj5;
            private global::Visualizer.Controls.Common.ZoomerMap obj6;
            private global::CommunityToolkit.WinUI.Controls.UniformGrid obj7;
            private global::Microsoft.UI.Xaml.Controls.AnimatedVisualPlayer obj8;
            private global::Microsoft.UI.Xaml.Controls.StackPanel obj9;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj10;
            private global::Visualizer.Controls.CustomControl.CustomCircularBorder obj11;
            private global::Visualizer.Controls.CustomControl.CustomCircularBorder obj12;
            private global::Visualizer.Controls.CustomControl.CustomPlateToggle obj15;
            private global::Visualizer.Controls.CustomControl.CustomPlateToggle obj16;
            private global::Visualizer.Controls.CustomControl.CustomPlateButton obj17;
            private global::Microsoft.UI.Xaml.Controls.Image obj18;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj19;
            private global::Microsoft.UI.Xaml.Controls.Slider obj20;
            private global::Microsoft.UI.Xaml.Controls.Image obj21;
            private global::Microsoft.UI.Xaml.Controls.Image obj22;
            private global::Microsoft.UI.Xaml.Controls.Image obj23;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj24;
            private global::Microsoft.UI.Xaml.Controls.Slider obj25;
            private global::Microsoft.UI.Xaml.Controls.Slider obj26;
            private global::Microsoft.UI.Xaml.Controls.Image obj28;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj29;
            private global::Microsoft.UI.Xaml.Controls.Slider obj31;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj33;
            private global::Microsoft.UI.Xaml.Controls.Image obj34;
            private global::Microsoft.UI.Xaml.Controls.Image obj35;
            private global::Microsoft.UI.Xaml.Controls.Image obj36;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj37;
            private global::Microsoft.UI.Xaml.Controls.Slider obj39;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj41;
            private global::Microsoft.UI.Xaml.Controls.Image obj46;
            private global::Microsoft.UI.Xaml.Media.ScaleTransform obj47;
            private global::Visualizer.Controls.CustomControl.CustomPlateButton obj48;
            private global::Microsoft.UI.Xaml.Controls.Image obj49;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj50;
            private global::Visualizer.Controls.CustomControl.CustomPlateButton obj52;
            private global::Visualizer.Controls.CustomControl.CustomPlateButton obj53;
            private global::Visualizer.Controls.CustomControl.CustomPlateButton obj54;
            private global::Visualizer.Controls.CustomControl.CustomPlateToggle obj55;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj56;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj57;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj58;
            private global::Microsoft.UI.Xaml.Controls.Image obj59;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj60;
            private global::Microsoft.UI.Xaml.Controls.Image obj61;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj62;
            private global::Microsoft.UI.Xaml.Controls.Image obj63;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj64;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj65;
            private global::Microsoft.UI.Xaml.Controls.ListView obj66;
            private global::Microsoft.UI.Xaml.Controls.Image obj67;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj68;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj69;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj76;
            private global::Microsoft.UI.Xaml.Controls.Image obj79;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj80;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj81;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj88;
            private global::Microsoft.UI.Xaml.Controls.Image obj89;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj90;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj91;
            private global::Visualizer.Controls.CustomControl.CustomSlider obj93;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj99;
            private global::Microsoft.UI.Xaml.Controls.Image obj100;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj101;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj102;
            private global::Microsoft.UI.Xaml.Controls.ListView obj103;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj106;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj107;
            private global::Visualizer.Controls.CustomControl.CustomPlateButton obj109;
            private global::Microsoft.UI.Xaml.Controls.Button obj110;
            private global::Visualizer.Controls.CustomControl.CustomSegmented obj111;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj112;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj113;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj114;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj115;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj116;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj117;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj118;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj119;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj120;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj121;
            private global::Microsoft.UI.Xaml.Controls.Flyout obj129;
            private global::Microsoft.UI.Xaml.Controls.TextBlock obj133;
            private global::Microsoft.UI.Xaml.Controls.Button obj134;

            private CamVisual_obj1_BindingsTracking bindingsTracking;

            private delegate void InvokeFunctionDelegate(int phase);
            private global::System.Collections.Generic.Dictionary<string, InvokeFunctionDelegate> PendingFunctionBindings = new global::System.Collections.Generic.Dictionary<string, InvokeFunctionDelegate>();

            public CamVisual_obj1_Bindings()
            {
                this.bindingsTracking = new CamVisual_obj1_BindingsTracking(this);
            }

            // Update methods for the paths the checked-in parts call.
            private void Update_CameraContext_HasExposureCompensationAbility(global::System.Boolean obj, int phase)
            {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_3025861548(phase);
            }
            private void Update_CameraContext_HasWhiteBalanceAbility(global::System.Boolean obj, int phase)
            {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_2908010148(phase);
            }
            private void Update_CameraContext_HasFocusAbility(global::System.Boolean obj, int phase)
            {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_1770950707(phase);
            }
            private void Update_ControlGrid(global::Microsoft.UI.Xaml.Controls.Grid obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(this.obj50, obj, null);
                }
            }
            private void Update_MainMenuStack(global::Microsoft.UI.Xaml.Controls.StackPanel obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(this.obj58, obj, null);
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(this.obj65, obj, null);
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(this.obj69, obj, null);
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(this.obj81, obj, null);
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(this.obj91, obj, null);
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(this.obj102, obj, null);
                }
            }
            private void Update_CameraMenu(global::Visualizer.Controls.CustomControl.CustomCircularBorder obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(this.obj107, obj, null);
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_FlyoutBase_OverlayInputPassThroughElement(this.obj129, obj, null);
                }
            }
            private void Update_IsGridOn(global::System.Boolean obj, int phase)
            {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetGridIcon_4157381587(phase);
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_ToggleButton_IsChecked(this.obj55, obj, null);
                }
            }
            private void Update_Freezer(global::BelreLix.ImageFlow.Flow.Freezer obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_Freezer(obj);
                if (obj != null && (phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    Update_Freezer_IsEnabled(obj.IsEnabled, phase);
                }
            }
            private void Update_Freezer_IsEnabled(global::System.Boolean obj, int phase)
            {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetFreezerIcon_1136411301(phase);
            }
            private void Update_GridToggle(global::Visualizer.Controls.CustomControl.CustomPlateToggle obj, int phase)
            {
                this.bindingsTracking.UpdateChildListeners_GridToggle(obj);
                if (obj != null && (phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    Update_GridToggle_IsEnabled(obj.IsEnabled, phase);
                }
            }
            private void Update_GridToggle_IsEnabled(global::System.Boolean obj, int phase)
            {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetItemDisableOpacity_3727812216(phase);
            }
            private void Update_FilterList(global::System.Collections.ObjectModel.ObservableCollection<global::Visualizer.Model.FilterModel> obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ItemsControl_ItemsSource(this.obj66, obj, null);
                }
            }
            private void Update_SelectedFilter(global::Visualizer.Model.FilterModel obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Primitives_Selector_SelectedItem(this.obj66, obj, null);
                }
            }
            private void Update_ExposureCompensationValueConverter(global::Microsoft.UI.Xaml.Data.IValueConverter obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Slider_ThumbToolTipValueConverter(this.obj93, obj, null);
                }
            }
            private void Update_IsFixImageSizeChanged(global::System.Boolean obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Control_IsEnabled(this.obj103, (global::System.Boolean)this.LookupConverter("BoolToInverseConverter").Convert(obj, typeof(global::System.Boolean), null, null));
                }
            }
            private void Update_Locale_CamLed(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj56, obj, null);
                }
            }
            private void Update_Locale_CamFreeze(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj57, obj, null);
                }
            }
            private void Update_Locale_CamGrid(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj60, obj, null);
                }
            }
            private void Update_Locale_CamFilter(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj62, obj, null);
                }
            }
            private void Update_Locale_CamFocus(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj64, obj, null);
                }
            }
            private void Update_Locale_CamAfLock(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj68, obj, null);
                }
            }
            private void Update_Locale_CamWhiteBalance(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj76, obj, null);
                }
            }
            private void Update_Locale_CamAwLock(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj80, obj, null);
                }
            }
            private void Update_Locale_CamExposure(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj88, obj, null);
                }
            }
            private void Update_Locale_CamAeLock(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj90, obj, null);
                }
            }
            private void Update_Locale_CamResolution(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj99, obj, null);
                }
            }
            private void Update_Locale_CamCamera(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj101, obj, null);
                }
            }
            private void Update_Locale_CamResetDefault(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj106, obj, null);
                }
            }
            private void Update_Locale_CamAiMic(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj112, obj, null);
                }
            }
            private void Update_Locale_CamFirmware(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj113, obj, null);
                }
            }
            private void Update_Locale_CamAcRate(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj114, obj, null);
                }
            }
            private void Update_Locale_CamScale(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj115, obj, null);
                }
            }
            private void Update_Locale_CamBrightness(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj116, obj, null);
                }
            }
            private void Update_Locale_CamContrast(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj117, obj, null);
                }
            }
            private void Update_Locale_CamGamma(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj118, obj, null);
                }
            }
            private void Update_Locale_CamHue(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj119, obj, null);
                }
            }
            private void Update_Locale_CamSaturation(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj120, obj, null);
                }
            }
            private void Update_Locale_CamSharpness(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_TextBlock_Text(this.obj121, obj, null);
                }
            }
            private void Update_Locale_CamAccessDenied(global::System.String obj, int phase)
            {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822(phase);
            }
            private void Update_Locale_CamNoImage(global::System.String obj, int phase)
            {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822(phase);
            }
            private void Update_Locale_AppDisplayStoppedRestart(global::System.String obj, int phase)
            {
                Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822(phase);
            }
            private void Update_Locale_CamAccessDeniedGoSetting(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_ContentControl_Content(this.obj134, obj, null);
                }
            }
            private void Update_Visualizer_Resources_AssetsUri_RotateLeft(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(this.obj35, (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), obj), null);
                }
            }
            private void Update_Visualizer_Resources_AssetsUri_MainMenu(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(this.obj49, (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), obj), null);
                }
            }
            private void Update_Visualizer_Resources_AssetsUri_Filter(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(this.obj63, (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), obj), null);
                }
            }
            private void Update_Visualizer_Resources_AssetsUri_Afc(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(this.obj67, (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), obj), null);
                }
            }
            private void Update_Visualizer_Resources_AssetsUri_Wb(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(this.obj79, (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), obj), null);
                }
            }
            private void Update_Visualizer_Resources_AssetsUri_Exposure(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(this.obj89, (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), obj), null);
                }
            }
            private void Update_Visualizer_Resources_AssetsUri_Resolution(global::System.String obj, int phase)
            {
                if ((phase & ((1 << 31) | (1 << 0))) != 0)
                {
                    global::Visualizer.Controls.CamVisual.CamVisual.XamlBindingSetters.Set_Microsoft_UI_Xaml_Controls_Image_Source(this.obj100, (global::Microsoft.UI.Xaml.Media.ImageSource)global::Microsoft.UI.Xaml.Markup.XamlBindingHelper.ConvertValue(typeof(global::Microsoft.UI.Xaml.Media.ImageSource), obj), null);
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_1770950707(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_1770950707"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_1770950707;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_2908010148(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_2908010148"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_2908010148;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_3025861548(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_3025861548"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_Get3AAreaEnabled_3025861548;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintSettingButtonVisibility_2434346341(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintSettingButtonVisibility_2434346341"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintSettingButtonVisibility_2434346341;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetCameraHintText_3579224822;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetEngineerBarVisibility_4026387736(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetEngineerBarVisibility_4026387736"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetEngineerBarVisibility_4026387736;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetFreezerIcon_1136411301(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetFreezerIcon_1136411301"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetFreezerIcon_1136411301;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetGridIcon_4157381587(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetGridIcon_4157381587"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetGridIcon_4157381587;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetGridToggleEnabled_1900427395(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetGridToggleEnabled_1900427395"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetGridToggleEnabled_1900427395;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetItemDisableOpacity_3727812216(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetItemDisableOpacity_3727812216"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetItemDisableOpacity_3727812216;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetRotatorIcon_3145113911(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetRotatorIcon_3145113911"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetRotatorIcon_3145113911;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomScaleText_4073759146(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetZoomScaleText_4073759146"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomScaleText_4073759146;
                }
            }
            private void Update_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerIcon_4073759146(int phase)
            {
                if ((phase & ((1 << 31) | (1 << 30) | (1 << 0))) != 0)
                {
                    this.PendingFunctionBindings["Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerIcon_4073759146"] = this.Invoke_Visualizer_Controls_CamVisual_CamVisual_M_GetZoomerIcon_4073759146;
                }
            }
            // Two-way bindings: the value the control holds goes back to its source.
            private void UpdateTwoWay_15_IsChecked()
            {
                if (this.initialized && this.dataRoot != null && this.dataRoot.Adjuster != null)
                {
                    this.dataRoot.Adjuster.IsImageMirrorVertical = this.obj15.IsChecked.GetValueOrDefault();
                }
            }
            private void UpdateTwoWay_16_IsChecked()
            {
                if (this.initialized && this.dataRoot != null && this.dataRoot.Adjuster != null)
                {
                    this.dataRoot.Adjuster.IsImageMirrorHorizontal = this.obj16.IsChecked.GetValueOrDefault();
                }
            }
            private void UpdateTwoWay_20_Value()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.EnhanceLevel = this.obj20.Value;
                }
            }
            private void UpdateTwoWay_25_Value()
            {
                if (this.initialized && this.dataRoot != null && this.dataRoot.Adjuster != null)
                {
                    this.dataRoot.Adjuster.ImageTiltY = (global::System.Int32)this.obj25.Value;
                }
            }
            private void UpdateTwoWay_26_Value()
            {
                if (this.initialized && this.dataRoot != null && this.dataRoot.Adjuster != null)
                {
                    this.dataRoot.Adjuster.ImageTiltX = (global::System.Int32)this.obj26.Value;
                }
            }
            private void UpdateTwoWay_31_Value()
            {
                if (this.initialized && this.dataRoot != null && this.dataRoot.Adjuster != null)
                {
                    this.dataRoot.Adjuster.ImageRotateDegree = (global::System.Int32)this.obj31.Value;
                }
            }
            private void UpdateTwoWay_39_Value()
            {
                if (this.initialized && this.dataRoot != null && this.dataRoot.Adjuster != null)
                {
                    this.dataRoot.Adjuster.ImageScale = (global::System.Double)this.LookupConverter("ZoomScaleConverter").ConvertBack(this.obj39.Value, typeof(global::System.Double), null, null);
                }
            }
            private void UpdateTwoWay_55_IsChecked()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.IsGridOn = this.obj55.IsChecked.GetValueOrDefault();
                }
            }
            private void UpdateTwoWay_66_SelectedItem()
            {
                if (this.initialized && this.dataRoot != null)
                {
                    this.dataRoot.SelectedFilter = this.obj66.SelectedItem as global::Visualizer.Model.FilterModel;
                }
            }

            /// <summary>
            /// Listens to the sources of the bindings above (property changes of INotifyPropertyChanged
            /// objects, dependency-property changes) and pushes each change through the matching
            /// Update_ method. Holds the bindings object weakly, so the page can be collected.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private class CamVisual_obj1_BindingsTracking
            {
                private global::System.WeakReference<CamVisual_obj1_Bindings> weakRefToBindingObj;

                public CamVisual_obj1_BindingsTracking(CamVisual_obj1_Bindings obj)
                {
                    weakRefToBindingObj = new global::System.WeakReference<CamVisual_obj1_Bindings>(obj);
                }

                public CamVisual_obj1_Bindings TryGetBindingObject()
                {
                    CamVisual_obj1_Bindings bindingObject = null;
                    if (weakRefToBindingObj != null)
                    {
                        weakRefToBindingObj.TryGetTarget(out bindingObject);
                        if (bindingObject == null)
                        {
                            weakRefToBindingObj = null;
                            ReleaseAllListeners();
                        }
                    }
                    return bindingObject;
                }

                public void ReleaseAllListeners()
                {
                    UpdateChildListeners_(null);
                    UpdateChildListeners_Adjuster(null);
                    UpdateChildListeners_me(null);
                    UpdateChildListeners_CameraContext(null);
                    UpdateChildListeners_Locale(null);
                    UpdateChildListeners_Config(null);
                    UpdateChildListeners_Freezer(null);
                    UpdateChildListeners_GridToggle(null);
                }

                // The control itself: its own properties (INotifyPropertyChanged) and its dependency properties.
                private global::Visualizer.Controls.CamVisual.CamVisual cache_;
                private long tokenDP_ReservedTitleHeight;
                private long tokenDP_ControlVisibility;
                private long tokenDP_IsFixImageSizeChanged;

                public void UpdateChildListeners_(global::Visualizer.Controls.CamVisual.CamVisual obj)
                {
                    if (obj == cache_)
                    {
                        return;
                    }
                    if (cache_ != null)
                    {
                        ((global::System.ComponentModel.INotifyPropertyChanged)cache_).PropertyChanged -= PropertyChanged_;
                        cache_.UnregisterPropertyChangedCallback(global::Visualizer.Controls.CamVisual.CamVisual.ReservedTitleHeightProperty, tokenDP_ReservedTitleHeight);
                        cache_.UnregisterPropertyChangedCallback(global::Visualizer.Controls.CamVisual.CamVisual.ControlVisibilityProperty, tokenDP_ControlVisibility);
                        cache_.UnregisterPropertyChangedCallback(global::Visualizer.Controls.CamVisual.CamVisual.IsFixImageSizeChangedProperty, tokenDP_IsFixImageSizeChanged);
                        cache_ = null;
                    }
                    if (obj != null)
                    {
                        cache_ = obj;
                        ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_;
                        tokenDP_ReservedTitleHeight = obj.RegisterPropertyChangedCallback(global::Visualizer.Controls.CamVisual.CamVisual.ReservedTitleHeightProperty, PropertyChangedDP_);
                        tokenDP_ControlVisibility = obj.RegisterPropertyChangedCallback(global::Visualizer.Controls.CamVisual.CamVisual.ControlVisibilityProperty, PropertyChangedDP_);
                        tokenDP_IsFixImageSizeChanged = obj.RegisterPropertyChangedCallback(global::Visualizer.Controls.CamVisual.CamVisual.IsFixImageSizeChangedProperty, PropertyChangedDP_);
                    }
                }

                private void PropertyChangedDP_(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    CamVisual_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings == null || sender is not global::Visualizer.Controls.CamVisual.CamVisual obj)
                    {
                        return;
                    }
                    if (prop == global::Visualizer.Controls.CamVisual.CamVisual.ReservedTitleHeightProperty)
                    {
                        bindings.Update_ReservedTitleHeight(obj.ReservedTitleHeight, DATA_CHANGED);
                    }
                    else if (prop == global::Visualizer.Controls.CamVisual.CamVisual.ControlVisibilityProperty)
                    {
                        bindings.Update_ControlVisibility(obj.ControlVisibility, DATA_CHANGED);
                    }
                    else if (prop == global::Visualizer.Controls.CamVisual.CamVisual.IsFixImageSizeChangedProperty)
                    {
                        bindings.Update_IsFixImageSizeChanged(obj.IsFixImageSizeChanged, DATA_CHANGED);
                    }
                    bindings.CompleteUpdate(DATA_CHANGED);
                }

                public void PropertyChanged_(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    CamVisual_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings == null || sender is not global::Visualizer.Controls.CamVisual.CamVisual obj)
                    {
                        return;
                    }
                    string propName = e.PropertyName;
                    if (global::System.String.IsNullOrEmpty(propName))
                    {
                        bindings.Update_(obj, DATA_CHANGED);
                        return;
                    }
                    switch (propName)
                    {
                        case "VisualMode":
                            bindings.Update_VisualMode(obj.VisualMode, DATA_CHANGED);
                            break;
                        case "CropAreaDragCommand":
                            bindings.Update_CropAreaDragCommand(obj.CropAreaDragCommand, DATA_CHANGED);
                            break;
                        case "Adjuster":
                            bindings.Update_Adjuster(obj.Adjuster, DATA_CHANGED);
                            break;
                        case "IsLoading":
                            bindings.Update_IsLoading(obj.IsLoading, DATA_CHANGED);
                            break;
                        case "CameraContext":
                            bindings.Update_CameraContext(obj.CameraContext, DATA_CHANGED);
                            break;
                        case "CameraAccessDeniedVisibility":
                            bindings.Update_CameraAccessDeniedVisibility(obj.CameraAccessDeniedVisibility, DATA_CHANGED);
                            break;
                        case "CameraNoImageVisibility":
                            bindings.Update_CameraNoImageVisibility(obj.CameraNoImageVisibility, DATA_CHANGED);
                            break;
                        case "DisplayStoppedVisibility":
                            bindings.Update_DisplayStoppedVisibility(obj.DisplayStoppedVisibility, DATA_CHANGED);
                            break;
                        case "Locale":
                            bindings.Update_Locale(obj.Locale, DATA_CHANGED);
                            break;
                        case "CameraAccessRestartHintVisibility":
                            bindings.Update_CameraAccessRestartHintVisibility(obj.CameraAccessRestartHintVisibility, DATA_CHANGED);
                            break;
                        case "Config":
                            bindings.Update_Config(obj.Config, DATA_CHANGED);
                            break;
                        case "EnhanceLevel":
                            bindings.Update_EnhanceLevel(obj.EnhanceLevel, DATA_CHANGED);
                            break;
                        case "IsGridOn":
                            bindings.Update_IsGridOn(obj.IsGridOn, DATA_CHANGED);
                            break;
                        case "Freezer":
                            bindings.Update_Freezer(obj.Freezer, DATA_CHANGED);
                            break;
                        case "FilterList":
                            bindings.Update_FilterList(obj.FilterList, DATA_CHANGED);
                            break;
                        case "SelectedFilter":
                            bindings.Update_SelectedFilter(obj.SelectedFilter, DATA_CHANGED);
                            break;
                        case "ExposureCompensationValueConverter":
                            bindings.Update_ExposureCompensationValueConverter(obj.ExposureCompensationValueConverter, DATA_CHANGED);
                            break;
                        default:
                            break;
                    }
                    bindings.CompleteUpdate(DATA_CHANGED);
                }

                // The root element again, under its x:Name; it is passed whole to GetZoomerMapVisibility.
                private global::Visualizer.Controls.BaseControl cache_me;

                public void UpdateChildListeners_me(global::Visualizer.Controls.BaseControl obj)
                {
                    if (obj == cache_me)
                    {
                        return;
                    }
                    if (cache_me != null)
                    {
                        ((global::System.ComponentModel.INotifyPropertyChanged)cache_me).PropertyChanged -= PropertyChanged_me;
                        cache_me = null;
                    }
                    if (obj != null)
                    {
                        cache_me = obj;
                        ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_me;
                    }
                }

                public void PropertyChanged_me(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    CamVisual_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings == null || sender is not global::Visualizer.Controls.BaseControl obj)
                    {
                        return;
                    }
                    // Only a change of the whole object counts: no property of it is bound.
                    if (global::System.String.IsNullOrEmpty(e.PropertyName))
                    {
                        bindings.Update_me(obj, DATA_CHANGED);
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }

                private global::BelreLix.ImageFlow.Flow.Adjuster cache_Adjuster;

                public void UpdateChildListeners_Adjuster(global::BelreLix.ImageFlow.Flow.Adjuster obj)
                {
                    if (obj == cache_Adjuster)
                    {
                        return;
                    }
                    if (cache_Adjuster != null)
                    {
                        ((global::System.ComponentModel.INotifyPropertyChanged)cache_Adjuster).PropertyChanged -= PropertyChanged_Adjuster;
                        cache_Adjuster = null;
                    }
                    if (obj != null)
                    {
                        cache_Adjuster = obj;
                        ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_Adjuster;
                    }
                }

                public void PropertyChanged_Adjuster(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    CamVisual_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings == null || sender is not global::BelreLix.ImageFlow.Flow.Adjuster obj)
                    {
                        return;
                    }
                    string propName = e.PropertyName;
                    bool all = global::System.String.IsNullOrEmpty(propName);
                    if (all || propName == "ImageScale")
                    {
                        bindings.Update_Adjuster_ImageScale(obj.ImageScale, DATA_CHANGED);
                    }
                    if (all || propName == "IsImageMirrorVertical")
                    {
                        bindings.Update_Adjuster_IsImageMirrorVertical(obj.IsImageMirrorVertical, DATA_CHANGED);
                    }
                    if (all || propName == "IsImageMirrorHorizontal")
                    {
                        bindings.Update_Adjuster_IsImageMirrorHorizontal(obj.IsImageMirrorHorizontal, DATA_CHANGED);
                    }
                    if (all || propName == "ImageTiltY")
                    {
                        bindings.Update_Adjuster_ImageTiltY(obj.ImageTiltY, DATA_CHANGED);
                    }
                    if (all || propName == "ImageTiltX")
                    {
                        bindings.Update_Adjuster_ImageTiltX(obj.ImageTiltX, DATA_CHANGED);
                    }
                    if (all || propName == "ImageRotateDegree")
                    {
                        bindings.Update_Adjuster_ImageRotateDegree(obj.ImageRotateDegree, DATA_CHANGED);
                    }
                    bindings.CompleteUpdate(DATA_CHANGED);
                }

                private global::BelreLix.BindingContext.CameraContext cache_CameraContext;

                public void UpdateChildListeners_CameraContext(global::BelreLix.BindingContext.CameraContext obj)
                {
                    if (obj == cache_CameraContext)
                    {
                        return;
                    }
                    if (cache_CameraContext != null)
                    {
                        ((global::System.ComponentModel.INotifyPropertyChanged)cache_CameraContext).PropertyChanged -= PropertyChanged_CameraContext;
                        cache_CameraContext = null;
                    }
                    if (obj != null)
                    {
                        cache_CameraContext = obj;
                        ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_CameraContext;
                    }
                }

                public void PropertyChanged_CameraContext(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    CamVisual_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings == null || sender is not global::BelreLix.BindingContext.CameraContext obj)
                    {
                        return;
                    }
                    string propName = e.PropertyName;
                    if (global::System.String.IsNullOrEmpty(propName))
                    {
                        bindings.Update_CameraContext(obj, DATA_CHANGED);
                    }
                    else
                    {
                        switch (propName)
                        {
                            case "FocusingStatus":
                                bindings.Update_CameraContext_FocusingStatus(obj.FocusingStatus, DATA_CHANGED);
                                break;
                            case "HasExposureCompensationAbility":
                                bindings.Update_CameraContext_HasExposureCompensationAbility(obj.HasExposureCompensationAbility, DATA_CHANGED);
                                break;
                            case "HasWhiteBalanceAbility":
                                bindings.Update_CameraContext_HasWhiteBalanceAbility(obj.HasWhiteBalanceAbility, DATA_CHANGED);
                                break;
                            case "HasFocusAbility":
                                bindings.Update_CameraContext_HasFocusAbility(obj.HasFocusAbility, DATA_CHANGED);
                                break;
                            default:
                                break;
                        }
                    }
                    bindings.CompleteUpdate(DATA_CHANGED);
                }

                private global::Visualizer.Languages.Localization cache_Locale;

                public void UpdateChildListeners_Locale(global::Visualizer.Languages.Localization obj)
                {
                    if (obj == cache_Locale)
                    {
                        return;
                    }
                    if (cache_Locale != null)
                    {
                        ((global::System.ComponentModel.INotifyPropertyChanged)cache_Locale).PropertyChanged -= PropertyChanged_Locale;
                        cache_Locale = null;
                    }
                    if (obj != null)
                    {
                        cache_Locale = obj;
                        ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_Locale;
                    }
                }

                public void PropertyChanged_Locale(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    CamVisual_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings == null || sender is not global::Visualizer.Languages.Localization obj)
                    {
                        return;
                    }
                    string propName = e.PropertyName;
                    // A culture change raises one notification for every string.
                    if (global::System.String.IsNullOrEmpty(propName))
                    {
                        bindings.Update_Locale(obj, DATA_CHANGED);
                    }
                    else
                    {
                        switch (propName)
                        {
                        case "CamAccessRestoredRestart":
                            bindings.Update_Locale_CamAccessRestoredRestart(obj.CamAccessRestoredRestart, DATA_CHANGED);
                            break;
                        case "CamLed":
                            bindings.Update_Locale_CamLed(obj.CamLed, DATA_CHANGED);
                            break;
                        case "CamFreeze":
                            bindings.Update_Locale_CamFreeze(obj.CamFreeze, DATA_CHANGED);
                            break;
                        case "CamGrid":
                            bindings.Update_Locale_CamGrid(obj.CamGrid, DATA_CHANGED);
                            break;
                        case "CamFilter":
                            bindings.Update_Locale_CamFilter(obj.CamFilter, DATA_CHANGED);
                            break;
                        case "CamFocus":
                            bindings.Update_Locale_CamFocus(obj.CamFocus, DATA_CHANGED);
                            break;
                        case "CamAfLock":
                            bindings.Update_Locale_CamAfLock(obj.CamAfLock, DATA_CHANGED);
                            break;
                        case "CamWhiteBalance":
                            bindings.Update_Locale_CamWhiteBalance(obj.CamWhiteBalance, DATA_CHANGED);
                            break;
                        case "CamAwLock":
                            bindings.Update_Locale_CamAwLock(obj.CamAwLock, DATA_CHANGED);
                            break;
                        case "CamExposure":
                            bindings.Update_Locale_CamExposure(obj.CamExposure, DATA_CHANGED);
                            break;
                        case "CamAeLock":
                            bindings.Update_Locale_CamAeLock(obj.CamAeLock, DATA_CHANGED);
                            break;
                        case "CamResolution":
                            bindings.Update_Locale_CamResolution(obj.CamResolution, DATA_CHANGED);
                            break;
                        case "CamCamera":
                            bindings.Update_Locale_CamCamera(obj.CamCamera, DATA_CHANGED);
                            break;
                        case "CamResetDefault":
                            bindings.Update_Locale_CamResetDefault(obj.CamResetDefault, DATA_CHANGED);
                            break;
                        case "CamAiMic":
                            bindings.Update_Locale_CamAiMic(obj.CamAiMic, DATA_CHANGED);
                            break;
                        case "CamFirmware":
                            bindings.Update_Locale_CamFirmware(obj.CamFirmware, DATA_CHANGED);
                            break;
                        case "CamAcRate":
                            bindings.Update_Locale_CamAcRate(obj.CamAcRate, DATA_CHANGED);
                            break;
                        case "CamScale":
                            bindings.Update_Locale_CamScale(obj.CamScale, DATA_CHANGED);
                            break;
                        case "CamBrightness":
                            bindings.Update_Locale_CamBrightness(obj.CamBrightness, DATA_CHANGED);
                            break;
                        case "CamContrast":
                            bindings.Update_Locale_CamContrast(obj.CamContrast, DATA_CHANGED);
                            break;
                        case "CamGamma":
                            bindings.Update_Locale_CamGamma(obj.CamGamma, DATA_CHANGED);
                            break;
                        case "CamHue":
                            bindings.Update_Locale_CamHue(obj.CamHue, DATA_CHANGED);
                            break;
                        case "CamSaturation":
                            bindings.Update_Locale_CamSaturation(obj.CamSaturation, DATA_CHANGED);
                            break;
                        case "CamSharpness":
                            bindings.Update_Locale_CamSharpness(obj.CamSharpness, DATA_CHANGED);
                            break;
                        case "CamAccessDenied":
                            bindings.Update_Locale_CamAccessDenied(obj.CamAccessDenied, DATA_CHANGED);
                            break;
                        case "CamNoImage":
                            bindings.Update_Locale_CamNoImage(obj.CamNoImage, DATA_CHANGED);
                            break;
                        case "AppDisplayStoppedRestart":
                            bindings.Update_Locale_AppDisplayStoppedRestart(obj.AppDisplayStoppedRestart, DATA_CHANGED);
                            break;
                        case "CamAccessDeniedGoSetting":
                            bindings.Update_Locale_CamAccessDeniedGoSetting(obj.CamAccessDeniedGoSetting, DATA_CHANGED);
                            break;
                        default:
                            break;
                        }
                    }
                    bindings.CompleteUpdate(DATA_CHANGED);
                }

                private global::Visualizer.Settings.ICommonConfig cache_Config;

                public void UpdateChildListeners_Config(global::Visualizer.Settings.ICommonConfig obj)
                {
                    if (obj == cache_Config)
                    {
                        return;
                    }
                    if (cache_Config is global::System.ComponentModel.INotifyPropertyChanged oldNotifier)
                    {
                        oldNotifier.PropertyChanged -= PropertyChanged_Config;
                    }
                    cache_Config = obj;
                    if (obj is global::System.ComponentModel.INotifyPropertyChanged newNotifier)
                    {
                        newNotifier.PropertyChanged += PropertyChanged_Config;
                    }
                }

                public void PropertyChanged_Config(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    CamVisual_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings == null || sender is not global::Visualizer.Settings.ICommonConfig obj)
                    {
                        return;
                    }
                    if (global::System.String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IsEngineerMode")
                    {
                        bindings.Update_Config_IsEngineerMode(obj.IsEngineerMode, DATA_CHANGED);
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }

                private global::BelreLix.ImageFlow.Flow.Freezer cache_Freezer;

                public void UpdateChildListeners_Freezer(global::BelreLix.ImageFlow.Flow.Freezer obj)
                {
                    if (obj == cache_Freezer)
                    {
                        return;
                    }
                    if (cache_Freezer != null)
                    {
                        ((global::System.ComponentModel.INotifyPropertyChanged)cache_Freezer).PropertyChanged -= PropertyChanged_Freezer;
                        cache_Freezer = null;
                    }
                    if (obj != null)
                    {
                        cache_Freezer = obj;
                        ((global::System.ComponentModel.INotifyPropertyChanged)obj).PropertyChanged += PropertyChanged_Freezer;
                    }
                }

                public void PropertyChanged_Freezer(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
                {
                    CamVisual_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings == null || sender is not global::BelreLix.ImageFlow.Flow.Freezer obj)
                    {
                        return;
                    }
                    if (global::System.String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IsEnabled")
                    {
                        bindings.Update_Freezer_IsEnabled(obj.IsEnabled, DATA_CHANGED);
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }

                // A named element: IsEnabled is a dependency property of the control.
                private global::Visualizer.Controls.CustomControl.CustomPlateToggle cache_GridToggle;
                private long tokenDP_GridToggle_IsEnabled;

                public void UpdateChildListeners_GridToggle(global::Visualizer.Controls.CustomControl.CustomPlateToggle obj)
                {
                    if (obj == cache_GridToggle)
                    {
                        return;
                    }
                    if (cache_GridToggle != null)
                    {
                        cache_GridToggle.UnregisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Control.IsEnabledProperty, tokenDP_GridToggle_IsEnabled);
                        cache_GridToggle = null;
                    }
                    if (obj != null)
                    {
                        cache_GridToggle = obj;
                        tokenDP_GridToggle_IsEnabled = obj.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Control.IsEnabledProperty, PropertyChangedDP_GridToggle);
                    }
                }

                private void PropertyChangedDP_GridToggle(global::Microsoft.UI.Xaml.DependencyObject sender, global::Microsoft.UI.Xaml.DependencyProperty prop)
                {
                    CamVisual_obj1_Bindings bindings = TryGetBindingObject();
                    if (bindings != null && sender is global::Visualizer.Controls.CustomControl.CustomPlateToggle obj)
                    {
                        bindings.Update_GridToggle_IsEnabled(obj.IsEnabled, DATA_CHANGED);
                        bindings.CompleteUpdate(DATA_CHANGED);
                    }
                }

                // Two-way listeners: a change made on the control is written back to its source.
                public void RegisterTwoWayListener_15(global::Visualizer.Controls.CustomControl.CustomPlateToggle sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton.IsCheckedProperty, (sender, prop) => TryGetBindingObject()?.UpdateTwoWay_15_IsChecked());
                }
                public void RegisterTwoWayListener_16(global::Visualizer.Controls.CustomControl.CustomPlateToggle sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton.IsCheckedProperty, (sender, prop) => TryGetBindingObject()?.UpdateTwoWay_16_IsChecked());
                }
                public void RegisterTwoWayListener_20(global::Microsoft.UI.Xaml.Controls.Slider sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Primitives.RangeBase.ValueProperty, (sender, prop) => TryGetBindingObject()?.UpdateTwoWay_20_Value());
                }
                public void RegisterTwoWayListener_25(global::Microsoft.UI.Xaml.Controls.Slider sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Primitives.RangeBase.ValueProperty, (sender, prop) => TryGetBindingObject()?.UpdateTwoWay_25_Value());
                }
                public void RegisterTwoWayListener_26(global::Microsoft.UI.Xaml.Controls.Slider sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Primitives.RangeBase.ValueProperty, (sender, prop) => TryGetBindingObject()?.UpdateTwoWay_26_Value());
                }
                public void RegisterTwoWayListener_31(global::Microsoft.UI.Xaml.Controls.Slider sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Primitives.RangeBase.ValueProperty, (sender, prop) => TryGetBindingObject()?.UpdateTwoWay_31_Value());
                }
                public void RegisterTwoWayListener_39(global::Microsoft.UI.Xaml.Controls.Slider sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Primitives.RangeBase.ValueProperty, (sender, prop) => TryGetBindingObject()?.UpdateTwoWay_39_Value());
                }
                public void RegisterTwoWayListener_55(global::Visualizer.Controls.CustomControl.CustomPlateToggle sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Primitives.ToggleButton.IsCheckedProperty, (sender, prop) => TryGetBindingObject()?.UpdateTwoWay_55_IsChecked());
                }
                public void RegisterTwoWayListener_66(global::Microsoft.UI.Xaml.Controls.ListView sourceObject)
                {
                    sourceObject.RegisterPropertyChangedCallback(global::Microsoft.UI.Xaml.Controls.Primitives.Selector.SelectedItemProperty, (sender, prop) => TryGetBindingObject()?.UpdateTwoWay_66_SelectedItem());
                }
            }
        }
    }
}
#pragma warning restore 1591
