using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Torritix.Clarity.Tests;

/// <summary>
/// The library's sources under src/ read as text, and its theme read as XML.
/// </summary>
internal static class Library
{
    public static readonly XNamespace Wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
    public static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

    public static string Src { get; } = Path.Combine(FindRoot(), "src");

    public static XDocument Theme { get; } = XDocument.Load(Path.Combine(Src, "Themes", "Generic.xaml"));

    /// <summary>Each C# file under src/, with the first class it declares that has a base.</summary>
    public static IReadOnlyList<SourceFile> Sources { get; } = Directory
        .GetFiles(Src, "*.cs", SearchOption.AllDirectories)
        .Where(path => !path.Contains($"{Path.DirectorySeparatorChar}obj{Path.DirectorySeparatorChar}"))
        .Select(path =>
        {
            string text = File.ReadAllText(path);
            Match declaration = Regex.Match(text, @"\bclass\s+(\w+)\s*:\s*([\w.]+)");
            return new SourceFile(text,
                declaration.Success ? declaration.Groups[1].Value : "",
                declaration.Success ? declaration.Groups[2].Value.Split('.').Last() : "");
        })
        .ToList();

    public static SourceFile Source(string className) => Sources.Single(source => source.Class == className);

    public static IEnumerable<string> Captures(string text, string pattern) =>
        Regex.Matches(text, pattern).Select(match => match.Groups[1].Value).Distinct();

    /// <summary>The resource keys that the code passes to TryFindResource.</summary>
    public static IEnumerable<string> LookedUpKeys(string text) => Captures(text, @"TryFindResource\(""(\w+)""\)");

    public static IEnumerable<XElement> Styles => Theme.Descendants(Wpf + "Style");

    /// <summary>The type name in TargetType="{x:Type local:Name}", without its prefix.</summary>
    public static string TargetType(XElement element) =>
        Regex.Match((string?)element.Attribute("TargetType") ?? "", @"(\w+)\}$").Groups[1].Value;

    public static string? Key(XElement element) => (string?)element.Attribute(X + "Key");

    public static XElement KeyedStyle(string key) => Styles.Single(style => Key(style) == key);

    /// <summary>The style followed by the styles it is based on.</summary>
    public static IEnumerable<XElement> Chain(XElement style)
    {
        for (XElement? current = style; current != null;)
        {
            yield return current;
            Match basedOn = Regex.Match((string?)current.Attribute("BasedOn") ?? "", @"StaticResource (\w+)");
            current = basedOn.Success ? KeyedStyle(basedOn.Groups[1].Value) : null;
        }
    }

    public static IEnumerable<XElement> Setters(XElement style, string property) =>
        Chain(style).SelectMany(s => s.Elements(Wpf + "Setter")).Where(setter => (string?)setter.Attribute("Property") == property);

    public static List<XElement> Templates(string className) =>
        Theme.Descendants(Wpf + "ControlTemplate").Where(template => TargetType(template) == className).ToList();

    /// <summary>The one element under scope with that x:Name.</summary>
    public static XElement Named(XElement scope, string? name) =>
        scope.Descendants().Single(e => (string?)e.Attribute(X + "Name") == name);

    /// <summary>The one trigger under the scopes on that property and value.</summary>
    public static XElement Trigger(string property, string value, params XElement[] scopes) =>
        scopes.SelectMany(scope => scope.Descendants(Wpf + "Trigger")).Single(trigger =>
            (string?)trigger.Attribute("Property") == property && (string?)trigger.Attribute("Value") == value);

    public static IEnumerable<string> Names(XElement element) =>
        element.Descendants().Select(e => (string?)e.Attribute(X + "Name")).OfType<string>();

    private static string FindRoot()
    {
        string? directory = AppContext.BaseDirectory;
        while (directory != null && !File.Exists(Path.Combine(directory, "Torritix.Clarity.slnx")))
        {
            directory = Path.GetDirectoryName(directory);
        }
        return directory ?? throw new DirectoryNotFoundException("Torritix.Clarity.slnx not found above the test binaries");
    }
}

internal record SourceFile(string Text, string Class, string Base);
