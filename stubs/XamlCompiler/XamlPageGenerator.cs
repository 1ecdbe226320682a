// Stands in for the WinUI XAML compiler's C# output (the part it writes for each page as <Page>.g.i.cs): that
// compiler is a Windows program and cannot run here. For every .xaml file handed in as AdditionalFiles whose
// x:Class names a class of the compilation, it writes InitializeComponent() (loads the page once with
// Application.LoadComponent, then fills the x:Name fields) and one field per x:Name, typed by its element.
// For the application's x:Class it also writes the entry point Main, unless the code has one. x:Bind, event
// hook-ups and the XAML type table are not made: only what the code-behind compiles against.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Diagnostics;

namespace XamlCompiler
{
    [Generator(LanguageNames.CSharp)]
    public sealed class XamlPageGenerator : IIncrementalGenerator
    {
        private const string PresentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The CLR namespaces the default XAML namespace stands for, in lookup order.
        private static readonly string[] WinUINamespaces =
        {
            "Microsoft.UI.Xaml.Controls", "Microsoft.UI.Xaml.Controls.Primitives", "Microsoft.UI.Xaml",
            "Microsoft.UI.Xaml.Media", "Microsoft.UI.Xaml.Media.Animation", "Microsoft.UI.Xaml.Media.Imaging",
            "Microsoft.UI.Xaml.Media.Media3D", "Microsoft.UI.Xaml.Shapes", "Microsoft.UI.Xaml.Documents",
            "Microsoft.UI.Xaml.Input", "Microsoft.UI.Xaml.Navigation", "Microsoft.UI.Xaml.Data",
            "Microsoft.UI.Xaml.Automation",
        };

        // Templates open a name scope of their own: names inside them get no field.
        private static readonly HashSet<string> Templates = new HashSet<string>
        {
            "DataTemplate", "ControlTemplate", "ItemsPanelTemplate",
        };

        private static readonly Dictionary<string, string> XamlLanguageTypes = new Dictionary<string, string>
        {
            ["String"] = "string", ["Double"] = "double", ["Int32"] = "int", ["Boolean"] = "bool", ["Object"] = "object",
        };

        private static readonly DiagnosticDescriptor BadXaml = new DiagnosticDescriptor(
            "XSI001", "XAML file not read", "{0} is not well-formed XML, so its x:Class gets no generated part: {1}",
            "XamlCompiler", DiagnosticSeverity.Warning, isEnabledByDefault: true);

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            context.RegisterPostInitializationOutput(c => c.AddSource("XamlNames.g.cs", XamlNamesSource));

            var files = context.AdditionalTextsProvider
                .Where(t => t.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Combine(context.AnalyzerConfigOptionsProvider)
                .Select((pair, ct) =>
                {
                    var text = pair.Left.GetText(ct)?.ToString() ?? string.Empty;
                    return (Path: pair.Left.Path, Uri: AppUri(pair.Left.Path, pair.Right.GetOptions(pair.Left), pair.Right.GlobalOptions), Text: text);
                });

            context.RegisterSourceOutput(files.Collect().Combine(context.CompilationProvider), Emit);
        }

        /// <summary>
        /// The ms-appx path of the page: its Link metadata when the project gives one, else its path under the project.
        /// </summary>
        private static string AppUri(string path, AnalyzerConfigOptions fileOptions, AnalyzerConfigOptions globalOptions)
        {
            string relative;
            if (fileOptions.TryGetValue("build_metadata.AdditionalFiles.Link", out var link) && !string.IsNullOrWhiteSpace(link))
            {
                relative = link;
            }
            else if (globalOptions.TryGetValue("build_property.projectdir", out var projectDir) && !string.IsNullOrEmpty(projectDir)
                     && path.StartsWith(projectDir, StringComparison.OrdinalIgnoreCase))
            {
                relative = path.Substring(projectDir.Length);
            }
            else
            {
                relative = Path.GetFileName(path);
            }

            return "ms-appx:///" + relative.Replace('\\', '/').TrimStart('/');
        }

        private static void Emit(SourceProductionContext spc, (ImmutableArray<(string Path, string Uri, string Text)> Files, Compilation Compilation) input)
        {
            var compilation = input.Compilation;
            var done = new HashSet<string>(StringComparer.Ordinal);
            // Where two XAML files name the same x:Class, the one with the shorter file name (Page.xaml before Page.2.xaml) is taken.
            foreach (var file in input.Files.OrderBy(f => Path.GetFileName(f.Path).Length).ThenBy(f => f.Path, StringComparer.Ordinal))
            {
                spc.CancellationToken.ThrowIfCancellationRequested();
                XDocument document;
                try
                {
                    document = XDocument.Parse(file.Text);
                }
                catch (XmlException ex)
                {
                    spc.ReportDiagnostic(Diagnostic.Create(BadXaml, Location.None, file.Path, ex.Message));
                    continue;
                }

                var root = document.Root;
                var className = (string?)root?.Attribute(X + "Class");
                if (root == null || string.IsNullOrWhiteSpace(className) || !done.Add(className!))
                    continue;

                // A class that is not in the build gets nothing; one with its own InitializeComponent (checked-in
                // compiler output) is left as it is.
                var type = compilation.GetTypeByMetadataName(className!);
                if (type == null || !type.Locations.Any(l => l.IsInSource))
                    continue;
                if (type.GetMembers("InitializeComponent").OfType<IMethodSymbol>().Any(m => m.Parameters.Length == 0))
                    continue;

                var source = PageSource(type, root, file.Uri, file.Path, compilation);
                spc.AddSource(className + ".g.i.cs", source);
            }
        }

        private static string PageSource(INamedTypeSymbol type, XElement root, string uri, string path, Compilation compilation)
        {
            var fields = new List<(string Name, string Type, string Modifier)>();
            var seen = new HashSet<string>(StringComparer.Ordinal);
            CollectNames(root, root, compilation, fields, seen);

            var builder = new StringBuilder();
            builder.AppendLine("// <auto-generated/>");
            builder.AppendLine("// Written by the XAML-compiler stand-in (stubs/XamlCompiler) from " + Path.GetFileName(path) + ".");
            builder.AppendLine("#nullable disable");
            var ns = type.ContainingNamespace;
            var hasNamespace = ns != null && !ns.IsGlobalNamespace;
            var indent = hasNamespace ? "    " : string.Empty;
            if (hasNamespace)
            {
                builder.AppendLine("namespace " + ns!.ToDisplayString());
                builder.AppendLine("{");
            }

            // The base class comes from the root element, unless the code-behind already names one.
            var baseList = string.Empty;
            if (type.TypeKind == TypeKind.Class && type.BaseType?.SpecialType == SpecialType.System_Object)
                baseList = " : " + ResolveType(root.Name, compilation);

            builder.AppendLine(indent + "partial class " + type.Name + baseList);
            builder.AppendLine(indent + "{");
            foreach (var field in fields)
            {
                if (!type.GetMembers(field.Name).Any())
                    builder.AppendLine(indent + "    " + field.Modifier + " " + field.Type + " " + field.Name + ";");
            }

            if (!type.GetMembers("_contentLoaded").Any())
                builder.AppendLine(indent + "    private bool _contentLoaded;");
            builder.AppendLine();
            builder.AppendLine(indent + "    [global::System.CodeDom.Compiler.GeneratedCode(\"XamlCompiler stand-in\", \"1.0\")]");
            builder.AppendLine(indent + "    [global::System.Diagnostics.DebuggerNonUserCode]");
            builder.AppendLine(indent + "    public void InitializeComponent()");
            builder.AppendLine(indent + "    {");
            builder.AppendLine(indent + "        if (_contentLoaded)");
            builder.AppendLine(indent + "            return;");
            builder.AppendLine(indent + "        _contentLoaded = true;");
            builder.AppendLine(indent + "        global::Microsoft.UI.Xaml.Application.LoadComponent(this, new global::System.Uri(\"" + uri + "\"));");
            foreach (var field in fields)
            {
                if (type.GetMembers(field.Name).Any(m => m.Kind != SymbolKind.Field || !m.Locations.Any(l => l.IsInSource)))
                    continue;
                builder.AppendLine(indent + "        this." + field.Name + " = (" + field.Type + ")global::XamlCompilerStandIn.XamlNames.Find(this, \"" + field.Name + "\");");
            }

            builder.AppendLine(indent + "    }");
            builder.AppendLine(indent + "}");
            if (IsApplication(type) && !HasMain(compilation))
                AppendMain(builder, indent, type, ns);
            if (hasNamespace)
                builder.AppendLine("}");
            return builder.ToString();
        }

        private static bool IsApplication(INamedTypeSymbol type)
        {
            for (var current = type.BaseType; current != null; current = current.BaseType)
            {
                if (current.ToDisplayString() == "Microsoft.UI.Xaml.Application")
                    return true;
            }

            return false;
        }

        private static bool HasMain(Compilation compilation) =>
            compilation.GetSymbolsWithName("Main", SymbolFilter.Member)
                .Any(s => s is IMethodSymbol { IsStatic: true } && s.Locations.Any(l => l.IsInSource));

        /// <summary>
        /// The entry point the XAML compiler writes for the application's x:Class, unless the code has a Main of its own:
        /// starts the XAML framework on this thread with a dispatcher-queue synchronization context and creates the App.
        /// </summary>
        private static void AppendMain(StringBuilder builder, string indent, INamedTypeSymbol type, INamespaceSymbol? ns)
        {
            var appName = type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);
            var programName = ns != null && ns.GetTypeMembers("Program").Any() ? "XamlProgram" : "Program";
            builder.AppendLine();
            builder.AppendLine("#if !DISABLE_XAML_GENERATED_MAIN");
            builder.AppendLine(indent + "public static class " + programName);
            builder.AppendLine(indent + "{");
            builder.AppendLine(indent + "    [global::System.STAThread]");
            builder.AppendLine(indent + "    static void Main(string[] args)");
            builder.AppendLine(indent + "    {");
            builder.AppendLine(indent + "        global::WinRT.ComWrappersSupport.InitializeComWrappers();");
            builder.AppendLine(indent + "        global::Microsoft.UI.Xaml.Application.Start(p =>");
            builder.AppendLine(indent + "        {");
            builder.AppendLine(indent + "            var context = new global::Microsoft.UI.Dispatching.DispatcherQueueSynchronizationContext(global::Microsoft.UI.Dispatching.DispatcherQueue.GetForCurrentThread());");
            builder.AppendLine(indent + "            global::System.Threading.SynchronizationContext.SetSynchronizationContext(context);");
            builder.AppendLine(indent + "            new " + appName + "();");
            builder.AppendLine(indent + "        });");
            builder.AppendLine(indent + "    }");
            builder.AppendLine(indent + "}");
            builder.AppendLine("#endif");
        }

        private static void CollectNames(XElement element, XElement root, Compilation compilation,
            List<(string Name, string Type, string Modifier)> fields, HashSet<string> seen)
        {
            var isPropertyElement = element.Name.LocalName.IndexOf('.') >= 0;
            if (!isPropertyElement)
            {
                if (element != root && element.Name.NamespaceName == PresentationNamespace && Templates.Contains(element.Name.LocalName))
                    return;

                var name = (string?)element.Attribute(X + "Name");
                if (!string.IsNullOrWhiteSpace(name) && seen.Add(name!))
                    fields.Add((name!, ResolveType(element.Name, compilation), Modifier((string?)element.Attribute(X + "FieldModifier"))));
            }

            foreach (var child in element.Elements())
                CollectNames(child, root, compilation, fields, seen);
        }

        private static string Modifier(string? fieldModifier)
        {
            switch (fieldModifier?.Trim().ToLowerInvariant())
            {
                case "public": return "public";
                case "private": return "private";
                case "protected": return "protected";
                case "protected internal": return "protected internal";
                case "private protected": return "private protected";
                default: return "internal";
            }
        }

        /// <summary>
        /// The C# type an element stands for: a using:/clr-namespace: prefix gives the namespace, the default XAML
        /// namespace is looked up in WinUI's namespaces, and the x: language types map to C# keywords.
        /// </summary>
        private static string ResolveType(XName name, Compilation compilation)
        {
            var xmlns = name.NamespaceName;
            var local = name.LocalName;
            if (xmlns == X.NamespaceName)
                return XamlLanguageTypes.TryGetValue(local, out var keyword) ? keyword : "object";

            if (xmlns == PresentationNamespace)
            {
                foreach (var candidate in WinUINamespaces)
                {
                    var found = compilation.GetTypeByMetadataName(candidate + "." + local);
                    if (found != null)
                        return found.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat);
                }

                return "global::Microsoft.UI.Xaml.Controls." + local;
            }

            string? clrNamespace = null;
            if (xmlns.StartsWith("using:", StringComparison.Ordinal))
                clrNamespace = xmlns.Substring("using:".Length);
            else if (xmlns.StartsWith("clr-namespace:", StringComparison.Ordinal))
                clrNamespace = xmlns.Substring("clr-namespace:".Length).Split(';')[0];

            return clrNamespace == null ? "object" : "global::" + clrNamespace.Trim() + "." + local;
        }

        private const string XamlNamesSource = @"// <auto-generated/>
// Written by the XAML-compiler stand-in (stubs/XamlCompiler): finds what an x:Name names once the page is loaded.
#nullable disable
namespace XamlCompilerStandIn
{
    internal static class XamlNames
    {
        /// <summary>
        /// The element's name scope first; a name that keys a resource (x:Name in a Resources section) is then looked
        /// up in the resources of the page's elements.
        /// </summary>
        public static object Find(object root, string name)
        {
            switch (root)
            {
                case global::Microsoft.UI.Xaml.FrameworkElement element:
                    return element.FindName(name) ?? FindResource(element, name);
                case global::Microsoft.UI.Xaml.Window window:
                    return window.Content is global::Microsoft.UI.Xaml.FrameworkElement content ? Find(content, name) : null;
                case global::Microsoft.UI.Xaml.Application application:
                    return application.Resources != null && application.Resources.ContainsKey(name) ? application.Resources[name] : null;
                case global::Microsoft.UI.Xaml.ResourceDictionary dictionary:
                    return dictionary.ContainsKey(name) ? dictionary[name] : null;
                default:
                    return null;
            }
        }

        private static object FindResource(global::Microsoft.UI.Xaml.DependencyObject start, string key)
        {
            var seen = new global::System.Collections.Generic.HashSet<global::Microsoft.UI.Xaml.DependencyObject>();
            var pending = new global::System.Collections.Generic.Stack<global::Microsoft.UI.Xaml.DependencyObject>();
            pending.Push(start);
            while (pending.Count > 0)
            {
                var current = pending.Pop();
                if (current == null || !seen.Add(current))
                    continue;
                if (current is global::Microsoft.UI.Xaml.FrameworkElement element && element.Resources != null && element.Resources.ContainsKey(key))
                    return element.Resources[key];

                switch (current)
                {
                    case global::Microsoft.UI.Xaml.Controls.Panel panel:
                        foreach (var child in panel.Children)
                            pending.Push(child);
                        break;
                    case global::Microsoft.UI.Xaml.Controls.UserControl userControl:
                        pending.Push(userControl.Content);
                        break;
                    case global::Microsoft.UI.Xaml.Controls.ContentControl contentControl:
                        pending.Push(contentControl.Content as global::Microsoft.UI.Xaml.DependencyObject);
                        break;
                    case global::Microsoft.UI.Xaml.Controls.Border border:
                        pending.Push(border.Child);
                        break;
                }

                var count = global::Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChildrenCount(current);
                for (var i = 0; i < count; i++)
                    pending.Push(global::Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChild(current, i));
            }

            return null;
        }
    }
}
";
    }
}
