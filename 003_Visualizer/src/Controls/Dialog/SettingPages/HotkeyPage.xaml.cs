/*
 * A BasePage-derived settings page whose constructor only loads its XAML-declared content.
 */
namespace Visualizer.Controls.Dialog.SettingPages
{
    public sealed partial class HotkeyPage : BasePage
    {
        public HotkeyPage()
        {
            InitializeComponent();
        }
    }
}
