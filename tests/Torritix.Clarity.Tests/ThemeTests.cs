using System.Xml.Linq;
using Xunit;
using static Torritix.Clarity.Tests.Library;

namespace Torritix.Clarity.Tests;

/// <summary>
/// Checks that the theme holds what the controls' code asks of it, with the names taken from the sources.
/// </summary>
public class ThemeTests
{
    [Fact]
    public void ThemeInfoPointsWpfAtTheThemeInThisAssembly()
    {
        Assert.Contains(Sources, source => source.Text.Contains(
            "[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]"));
        Assert.Equal("ResourceDictionary", Theme.Root!.Name.LocalName);
    }

    [Fact]
    public void EveryControlHasATypedStyleThatGivesItATemplate()
    {
        // Torritix_WindowHeader and Torritix_ProgressRing keep their base class's style key: only an implicit style reaches them.
        List<string> controls = Sources
            .SelectMany(source => Captures(source.Text, @"DefaultStyleKeyProperty\.OverrideMetadata\(\s*typeof\((\w+)\)"))
            .Concat(new[] { "Torritix_WindowHeader", "Torritix_ProgressRing" })
            .Distinct()
            .ToList();
        Assert.Equal(15, controls.Count);

        foreach (string control in controls)
        {
            XElement? typed = Styles.SingleOrDefault(style => Key(style) == null && TargetType(style) == control);
            Assert.True(typed != null, $"the theme has no typed style for {control}");
            Assert.True(Setters(typed!, "Template").Any(), $"the typed style of {control} gives it no template");
        }
    }

    [Fact]
    public void EveryStyleTheSourcesLookUpIsInTheThemeForTheirType()
    {
        string[] leftToTheApp = { "localOK", "localCancel", "localYes", "localNo" };
        int looked = 0;
        foreach (SourceFile source in Sources)
        {
            foreach (string key in LookedUpKeys(source.Text).Except(leftToTheApp))
            {
                XElement? style = Styles.SingleOrDefault(s => Key(s) == key);
                Assert.True(style != null, $"{source.Class} looks up {key}, which the theme lacks");
                Assert.Contains(TargetType(style!), new[] { source.Class, source.Base });
                Assert.True(Setters(style!, "Template").Any(), $"{key} gives {source.Class} no template");
                looked++;
            }
        }
        Assert.Equal(8, looked);
    }

    [Fact]
    public void EveryTemplateHoldsThePartsItsControlFindsByName()
    {
        int controls = 0;
        foreach (SourceFile source in Sources)
        {
            List<string> parts = Captures(source.Text, @"FindName\(""(\w+)""")
                .Concat(Captures(source.Text, @"TemplatePart\(Name = ""(\w+)"""))
                .Distinct()
                .ToList();
            if (parts.Count == 0)
            {
                continue;
            }
            controls++;
            List<XElement> templates = Templates(source.Class);
            Assert.True(templates.Count > 0, $"the theme has no template for {source.Class}");
            foreach (XElement template in templates)
            {
                Assert.Equal(new string[0], parts.Except(Names(template)));
            }
        }
        Assert.Equal(4, controls);
    }

    [Fact]
    public void ProgressRingTemplateHoldsTheStatesItsCodeEntersAndAnimatesOnlyWhenActive()
    {
        List<string> states = Captures(Source("Torritix_ProgressRing").Text, @"GoToState\(this, ""(\w+)""").ToList();
        Assert.Equal(new[] { "Active", "Inactive" }, states);

        foreach (XElement template in Templates("Torritix_ProgressRing"))
        {
            Dictionary<string, XElement> declared = template.Descendants(Wpf + "VisualState")
                .ToDictionary(state => (string)state.Attribute(X + "Name")!);
            Assert.Empty(states.Except(declared.Keys));
            Assert.NotEmpty(declared["Active"].Descendants(Wpf + "Storyboard").Elements());
            Assert.Empty(declared["Inactive"].Elements());
        }
    }

    [Fact]
    public void EachHeaderTemplateBindsTheWindowCommandsAndTheHelpAndSettingsCommands()
    {
        string header = Source("Torritix_WindowHeader").Text;
        List<string> commands = Captures(header, @"WindowCommands\.(\w+)").Select(command => $"{{x:Static local:WindowCommands.{command}}}")
            .Concat(Captures(header, @"""(\w+ButtonCommand)""").Select(property => $"{{TemplateBinding {property}}}"))
            .ToList();
        Assert.Equal(5, commands.Count);

        List<XElement> templates = Templates("Torritix_WindowHeader");
        Assert.NotEmpty(templates);
        foreach (XElement template in templates)
        {
            List<XElement> buttons = template.Descendants().Where(e => e.Name.LocalName == "Torritix_WindowHeaderButton").ToList();
            Assert.Empty(commands.Except(buttons.Select(button => (string?)button.Attribute("Command"))));
            Assert.All(buttons, button => Assert.Equal("{TemplateBinding WindowHeaderButtonStyle}", (string?)button.Attribute("Style")));
        }
    }

    [Fact]
    public void EveryHeaderStyleGivesItsButtonsAStyleForTheHeaderButtonType()
    {
        IEnumerable<XElement> headerStyles = Styles.Where(style => TargetType(style) == "Torritix_WindowHeader");
        Assert.Equal(3, headerStyles.Count());
        foreach (XElement style in headerStyles)
        {
            string value = (string)Setters(style, "WindowHeaderButtonStyle").First().Attribute("Value")!;
            XElement buttonStyle = KeyedStyle(value.Replace("{StaticResource ", "").TrimEnd('}'));
            Assert.Equal("Torritix_WindowHeaderButton", TargetType(buttonStyle));
        }
    }

    [Fact]
    public void MessageBoxHeaderShowsTheHeadingThatShowSets()
    {
        Assert.Contains("msgBox.Heading = heading;", Source("Torritix_MessageBox").Text);

        XDocument view = XDocument.Load(Directory.GetFiles(Src, "Torritix_MessageBox.xaml", SearchOption.AllDirectories).Single());
        string window = (string)view.Root!.Attribute(X + "Name")!;
        XElement header = view.Descendants().Single(e => e.Name.LocalName == "Torritix_WindowHeader");
        Assert.Equal($"{{Binding Heading, ElementName={window}}}", (string?)header.Attribute("Title"));
    }

    [Fact]
    public void HasMaximizeHidesWhatHoldsTheTwoButtonsWhoseVisibilityTheCodeSets()
    {
        foreach (XElement template in Templates("Torritix_WindowHeader"))
        {
            XElement maximize = Named(template, "PART_MaximizeButton");
            XElement restore = Named(template, "PART_RestoreButton");
            Assert.Same(maximize.Parent, restore.Parent);
            Assert.StartsWith("{TemplateBinding HasMaximize", (string?)maximize.Parent!.Attribute("Visibility"));
            Assert.Null(maximize.Attribute("Visibility"));
        }
    }

    [Fact]
    public void WindowStylesAreChromelessAndShowResizePartsOnlyWhenTheWindowResizes()
    {
        foreach (string key in LookedUpKeys(Source("Torritix_Window").Text))
        {
            XElement style = KeyedStyle(key);
            Assert.Equal("None", (string?)Setters(style, "WindowStyle").First().Attribute("Value"));
            Assert.Equal("True", (string?)Setters(style, "AllowsTransparency").First().Attribute("Value"));
        }

        List<string> resizeParts = Captures(Source("Torritix_Window").Text, @"FindName\(""(PART_Resize\w+)""").ToList();
        Assert.Equal(8, resizeParts.Count);
        foreach (XElement template in Templates("Torritix_Window"))
        {
            foreach (string mode in new[] { "NoResize", "CanMinimize" })
            {
                XElement setter = Trigger("ResizeMode", mode, template).Elements(Wpf + "Setter").Single();
                Assert.Equal("Collapsed", (string?)setter.Attribute("Value"));
                XElement collapsed = Named(template, (string?)setter.Attribute("TargetName"));
                Assert.Empty(resizeParts.Except(Names(collapsed)));
            }

            XElement grip = Named(template, (string?)Trigger("ResizeMode", "CanResizeWithGrip", template).Element(Wpf + "Setter")!.Attribute("TargetName"));
            Assert.Equal("{TemplateBinding GripBrush}", (string?)grip.Attribute("Fill"));
            Assert.Equal("PART_ResizeBottomRightCorner", (string?)grip.Parent!.Attribute(X + "Name"));
        }
    }

    [Fact]
    public void SeparatorStylesDrawALineAcrossOrDownByTheirOrientation()
    {
        foreach (string key in LookedUpKeys(Source("Torritix_Separator").Text))
        {
            List<XElement> chain = Chain(KeyedStyle(key)).ToList();
            Assert.Equal("1", (string?)Setters(chain[0], "Height").First().Attribute("Value"));
            XElement vertical = Trigger("Orientation", "Vertical", chain.ToArray());
            Assert.Equal("1", (string?)vertical.Elements(Wpf + "Setter").Single(s => (string?)s.Attribute("Property") == "Width").Attribute("Value"));
            Assert.Equal("Auto", (string?)vertical.Elements(Wpf + "Setter").Single(s => (string?)s.Attribute("Property") == "Height").Attribute("Value"));
        }
    }

    [Fact]
    public void CheckBoxTemplateShowsThePillSwitchForEveryPillType()
    {
        List<string> pillTypes = Captures(Source("Torritix_CheckBox").Text, @"case TorritixCheckBoxType\.(\w+):").ToList();
        Assert.Equal(2, pillTypes.Count);
        foreach (XElement template in Templates("Torritix_CheckBox"))
        {
            XElement pill = template.Descendants().Single(e => (string?)e.Attribute("Width") == "{TemplateBinding PillSwitchSize}");
            foreach (string type in pillTypes)
            {
                XElement trigger = Trigger("CheckBoxType", type, template);
                Assert.Contains(trigger.Elements(Wpf + "Setter"), setter =>
                    (string?)setter.Attribute("TargetName") == (string?)pill.Attribute(X + "Name") && (string?)setter.Attribute("Value") == "Visible");
            }
        }
    }

    [Fact]
    public void IconButtonsTakeClicksOverTheirHitAreaAndTheLegacyBrushesOnlyWhenTheCodeSaysSo()
    {
        foreach (string control in new[] { "Torritix_IconButton", "Torritix_IconRepeatButton" })
        {
            List<string> brushes = Captures(Source(control).Text, @"""(\w+StateBrush)""").ToList();
            Assert.Equal(4, brushes.Count);
            foreach (XElement template in Templates(control))
            {
                XElement area = template.Elements().First();
                Assert.Equal("Transparent", (string?)area.Attribute("Background"));
                Assert.Equal("{TemplateBinding HitAreaWidth}", (string?)area.Attribute("MinWidth"));
                Assert.Equal("{TemplateBinding HitAreaHeight}", (string?)area.Attribute("MinHeight"));

                foreach (string brush in brushes)
                {
                    XElement setter = template.Descendants(Wpf + "Setter")
                        .Single(s => ((string?)s.Attribute("Value") ?? "").StartsWith($"{{Binding {brush},"));
                    XElement trigger = setter.Parent!;
                    Assert.Contains(trigger.DescendantsAndSelf(), condition =>
                        (string?)condition.Attribute("Property") == "UseLegacyControlTemplate" && (string?)condition.Attribute("Value") == "True");
                }
            }
        }
    }

    [Fact]
    public void ToolTipShowsItsTitleInTheTitleBrushTheStyleSets()
    {
        XElement style = Styles.Single(s => Key(s) == null && TargetType(s) == "Torritix_ToolTip");
        Assert.NotEmpty(Setters(style, "TitleBrush"));
        foreach (XElement template in Templates("Torritix_ToolTip"))
        {
            XElement body = Named(template, "PART_Body");
            Assert.Contains(body.Descendants(Wpf + "TextBlock"), title =>
                (string?)title.Attribute("Text") == "{TemplateBinding Title}" && (string?)title.Attribute("Foreground") == "{TemplateBinding TitleBrush}");
        }
    }
}
