namespace Visualizer;

public partial class App
{
    /// <summary>
    /// Key of the colour resource (App.xaml) that marks every camera view but the first: the brand colour.
    /// </summary>
    public string HighLightColorType => "AppBrandColor";
}
