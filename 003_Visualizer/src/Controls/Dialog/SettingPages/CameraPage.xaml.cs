/*
 * Presents three camera options from the inherited Config object as bindable page properties,
 * where each getter reads Config directly and each setter writes through to Config, then calls
 * OnPropertyChanged.
 */
namespace Visualizer.Controls.Dialog.SettingPages;

public sealed partial class CameraPage : BaseSettingPage
{
    public CameraPage()
    {
        InitializeComponent();
        
    }
    
    public bool IsCameraConfigApply
    {
        get => Config.IsConfigApply;
        set
        {
            // An equal value returns early, so Config is not rewritten and OnPropertyChanged is
            // not called for a no-op set; the other two setters follow the same pattern.
            if (Config.IsConfigApply == value)
                return;

            Config.IsConfigApply = value;
            OnPropertyChanged();
        }
    }
    
    public bool IsAutoDirectDormetroNormal
    {
        get => Config.IsAutoDirectDormetroNormalCamera;
        set
        {
            if (Config.IsAutoDirectDormetroNormalCamera == value)
                return;

            Config.IsAutoDirectDormetroNormalCamera = value;
            OnPropertyChanged();
        }
    }
    
    public bool IsAutoDirectDormetroWireless
    {
        get => Config.IsAutoDirectDormetroWirelessCamera;
        set
        {
            if (Config.IsAutoDirectDormetroWirelessCamera == value)
                return;

            Config.IsAutoDirectDormetroWirelessCamera = value;
            OnPropertyChanged();
        }
    }
}
