using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;
using static Torritix.Clarity.Tests.Library;

namespace Torritix.Clarity.Tests;

/// <summary>
/// Checks that the example app joins the library as the library's code needs it to.
/// </summary>
public class ExampleTests
{
    private static readonly string Example = Path.Combine(Src, "..", "examples", "Torritix.Clarity.Example");

    [Fact]
    public void AppAndReadmeMergeTheThemeByTheLibrarysAssemblyAndPath()
    {
        string assembly = Regex.Match(File.ReadAllText(Path.Combine(Src, "Torritix.Clarity.csproj")), "<AssemblyName>(.+)</AssemblyName>").Groups[1].Value;
        string theme = $"pack://application:,,,/{assembly};component/Themes/Generic.xaml";

        XDocument app = XDocument.Load(Path.Combine(Example, "App.xaml"));
        Assert.Contains(app.Descendants(Wpf + "ResourceDictionary"), dictionary => (string?)dictionary.Attribute("Source") == theme);
        Assert.Contains($"Source=\"{theme}\"", File.ReadAllText(Path.Combine(Src, "..", "README.md")));
    }

    [Fact]
    public void SortableListViewColumnsHaveTheColumnHeadersTheSortNeeds()
    {
        // Torritix_ListView sorts a column whose Header is a GridViewColumnHeader or plain text,
        // and shows the direction (its Tag) only on a GridViewColumnHeader.
        string listView = Source("Torritix_ListView").Text;
        Assert.Contains("!(newSortByColumn.Header is GridViewColumnHeader || newSortByColumn.Header is string)", listView);
        Assert.DoesNotContain("(GridViewColumnHeader)_currentSortByColumn.Header", listView);

        XDocument window = XDocument.Load(Path.Combine(Example, "MainWindow.xaml"));
        List<XElement> sortable = window.Descendants(Wpf + "GridViewColumn")
            .Where(column => column.Attributes().Any(a => a.Name.LocalName == "Torritix_ListView.SortPropertyName"))
            .ToList();
        Assert.Equal(2, sortable.Count);
        Assert.All(sortable, column => Assert.Single(column.Descendants(Wpf + "GridViewColumnHeader")));
    }
}
