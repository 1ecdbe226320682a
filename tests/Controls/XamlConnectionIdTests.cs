using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Visualizer.Tests.Controls;

/// <summary>
/// MainControl.xaml and CamVisual.xaml are loaded beside their kept generated code: the XAML runtime calls
/// Connect(id, element) and GetBindingConnector(id, element) only for elements carrying x:ConnectionId, and each
/// case casts the element to its type. Every id those methods name must sit once in the markup, on that type.
/// </summary>
public class XamlConnectionIdTests
{
    private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

    [Theory]
    [InlineData("MainControl.xaml", "MainControl.g.cs", "MainControl.PipSplitAndConnect.cs")]
    [InlineData("Controls/CamVisual/CamVisual.xaml", "Controls/CamVisual/CamVisual.g.cs", "Controls/CamVisual/CamVisual.g.i.cs")]
    public void EveryConnectedIdIsOnceInTheMarkup_OnTheTypeItsCaseCastsTo(string xaml, string bindingsCode, string pageCode)
    {
        var marked = XDocument.Load(Path.Combine(Src(), xaml)).Descendants()
            .Where(e => e.Attribute(X + "ConnectionId") != null)
            .GroupBy(e => int.Parse(e.Attribute(X + "ConnectionId")!.Value))
            .ToDictionary(g => g.Key, g => g.ToList());
        Assert.Empty(marked.Where(m => m.Value.Count > 1).Select(m => m.Key));

        var casts = Casts(bindingsCode).Concat(Casts(pageCode)).ToList();
        Assert.Empty(casts.Select(c => c.Id).Distinct().Except(marked.Keys));
        Assert.Empty(marked.Keys.Except(casts.Select(c => c.Id)));
        foreach (var (id, type) in casts)
            Assert.True(IsOfType(marked[id][0], type), $"{xaml}: id {id} is on {marked[id][0].Name}, its case casts to {type}");
    }

    private static string Src([CallerFilePath] string here = "") =>
        Path.Combine(Path.GetDirectoryName(here)!, "..", "..", "003_Visualizer", "src");

    /// <summary>The (id, cast type) of each case of Connect and each id test of GetBindingConnector in a file.</summary>
    private static IEnumerable<(int Id, string Type)> Casts(string file)
    {
        var code = File.ReadAllText(Path.Combine(Src(), file));
        foreach (Match method in Regex.Matches(code, @"\b(Connect|GetBindingConnector)\(int connectionId, (global::System\.)?[Oo]bject target\)"))
        {
            var start = code.IndexOf('{', method.Index);
            var end = start;
            for (var depth = 0; ; end++)
            {
                depth += code[end] == '{' ? 1 : code[end] == '}' ? -1 : 0;
                if (depth == 0) break;
            }

            var pending = new List<int>();
            foreach (Match m in Regex.Matches(code[start..end],
                         @"case (\d+):|connectionId == (\d+)|As<(?:global::)?([\w.]+)>\(target\)|target\.As<(?:global::)?([\w.]+)>\(\)|\((?:global::)?([\w.]+)\)target|break;"))
            {
                if (m.Value == "break;") pending.Clear();
                else if (m.Groups[1].Success || m.Groups[2].Success) pending.Add(int.Parse(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value));
                else
                {
                    var type = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Success ? m.Groups[4].Value : m.Groups[5].Value;
                    foreach (var id in pending) yield return (id, type);
                    pending.Clear();
                }
            }
        }
    }

    /// <summary>An element of the presentation namespace is a Microsoft.UI.Xaml type; a "using:" prefix names its namespace.</summary>
    private static bool IsOfType(XElement element, string type)
    {
        var ns = element.Name.NamespaceName;
        return ns.StartsWith("using:")
            ? type == ns["using:".Length..] + "." + element.Name.LocalName
            : type.StartsWith("Microsoft.UI.Xaml.") && type.EndsWith("." + element.Name.LocalName);
    }
}
