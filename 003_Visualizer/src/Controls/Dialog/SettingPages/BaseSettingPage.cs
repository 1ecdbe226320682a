/*
 * Base page for setting pages: when navigated to, it takes the owning settings window from the
 * navigation parameter and exposes it to derived pages.
 */
using Microsoft.UI.Xaml.Navigation;

namespace Visualizer.Controls.Dialog.SettingPages;

public class BaseSettingPage: BasePage
{
    protected SettingWindow HostWindow { get; private set; }
    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        // HostWindow ends up null unless the parameter is exactly a SettingPageNaviParam<object>,
        // because a class generic over a different T is not matched by this cast.
        HostWindow = (e.Parameter as SettingPageNaviParam<object>)?.HostWindow;
        base.OnNavigatedTo(e);
    }
}

public class SettingPageNaviParam<T> where T : class
{
    public SettingWindow HostWindow { get; set; }
    public T Parameter { get; set; }
}
