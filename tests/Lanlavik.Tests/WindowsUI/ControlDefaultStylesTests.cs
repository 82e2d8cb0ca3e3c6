using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Lanlavik.Tests.WindowsUI
{
    /// <summary>
    /// The default styles of the library's controls (Lanlavik/Themes/Generic.xaml, put in the application's resources by
    /// ThemeHelper) and what the code looks up by name through ThemeHelper (Themes/Common.xaml: the layout of
    /// DisplayDataControl, the values), read as text: WPF does not run here.
    /// </summary>
    public class ControlDefaultStylesTests
    {
        private const string Wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", ".."));

        // The classes pointing their default style key at themselves that no view and no code creates (no style needed).
        private static readonly string[] CreatedNowhere =
        {
            "DashBoard", "DataInformationBlock", "ExtendedDataGridExpander", "ExtendedDataGridSettingToggleButton",
            "NavigatorGroup", "NavigatorSpacePresenter", "SearchControl", "SpinButtons", "WizardLink",
        };

        // The parts each control's code looks up (style's type, part, the type the code takes it as, the file that looks it
        // up and the text it looks it up by).
        private static readonly string[][] Parts =
        {
            new[] { "ActionControl", "PART_MainContainer", "wpf:TreeView", "024_LanlavikWindows/src/Controls/MainMenuButton.cs", "\"PART_MainContainer\"" },
            new[] { "MainMenuButton", "PART_Popup", "wpf:Popup", "024_LanlavikWindows/src/Controls/MainMenuButton.cs", "\"PART_Popup\"" },
            new[] { "MainMenuButton", "PART_PopupBorder", "wpf:Border", "024_LanlavikWindows/src/Controls/MainMenuButton.cs", "\"PART_PopupBorder\"" },
            new[] { "MainMenuButton", "PART_PopupImage", "wpf:Image", "024_LanlavikWindows/src/Controls/MainMenuButton.cs", "\"PART_PopupImage\"" },
            new[] { "MainMenuButton", "PART_PopupBackgroundImage", "wpf:Image", "024_LanlavikWindows/src/Controls/MainMenuButton.cs", "\"PART_PopupBackgroundImage\"" },
            new[] { "MainMenuButton", "PART_PopupApplicationImage", "wpf:Image", "024_LanlavikWindows/src/Controls/MainMenuButton.cs", "\"PART_PopupApplicationImage\"" },
            new[] { "Lookup", "InternalSelectedTextPresenter", "Lanlavik.Windows.Controls.SelectedTextPresenter", "024_LanlavikWindows/src/Controls/Lookup.Fields.cs", "\"InternalSelectedTextPresenter\"" },
            new[] { "Lookup", "InternalButton", "Lanlavik.Windows.Controls.ExtendedButton", "024_LanlavikWindows/src/Controls/Lookup.Fields.cs", "\"InternalButton\"" },
            new[] { "ExtendedDatePicker", "PART_TextBox", "Microsoft.Windows.Controls.Primitives.DatePickerTextBox", "024_LanlavikWindows/src/Controls/ExtendedDatePicker.cs", "\"PART_TextBox\"" },
            new[] { "ExtendedDatePicker", "PART_Button", "Lanlavik.Windows.Controls.ExtendedButton", "024_LanlavikWindows/src/Controls/ExtendedDatePicker.cs", "\"PART_Button\"" },
            new[] { "ExtendedDatePicker", "PART_Popup", "wpf:Popup", "024_LanlavikWindows/src/Microsoft/Windows/Controls/DatePicker.cs", "\"PART_Popup\"" },
            new[] { "DynamicControl", "PART_Content_Bool", "Lanlavik.Windows.Controls.ExtendedCheckBox", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_Bool\"" },
            new[] { "DynamicControl", "PART_Content_DateTime", "Lanlavik.Windows.Controls.ExtendedDatePicker", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_DateTime\"" },
            new[] { "DynamicControl", "PART_Content_Time", "Lanlavik.Windows.Controls.ExtendedTextBox", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_Time\"" },
            new[] { "DynamicControl", "PART_Content_Float", "Lanlavik.Windows.Controls.ExtendedTextBox", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_Float\"" },
            new[] { "DynamicControl", "PART_Content_Decimal", "Lanlavik.Windows.Controls.ExtendedTextBox", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_Decimal\"" },
            new[] { "DynamicControl", "PART_Content_Int", "Lanlavik.Windows.Controls.ExtendedTextBox", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_Int\"" },
            new[] { "DynamicControl", "PART_Content_String", "Lanlavik.Windows.Controls.ExtendedTextBox", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_String\"" },
            new[] { "DynamicControl", "PART_Content_Lookup", "Lanlavik.Windows.Controls.Lookup", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_Lookup\"" },
            new[] { "DynamicControl", "PART_Content_Image", "wpf:Image", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_Image\"" },
            new[] { "DynamicControl", "PART_Content_MemoRTF", "Lanlavik.Windows.Controls.ExtendedRichTextBox", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_MemoRTF\"" },
            new[] { "DynamicControl", "PART_Content_Memo", "Lanlavik.Windows.Controls.ExtendedTextBox", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"PART_Content_Memo\"" },
            // In view mode the part's name has "_ViewMode" after it; the texts are shown in text blocks, the lookup's in its own.
            new[] { "DynamicControl", "PART_Content_Bool_ViewMode", "Lanlavik.Windows.Controls.ExtendedCheckBox", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_DateTime_ViewMode", "Lanlavik.Windows.Controls.ExtendedTextBlock", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_Time_ViewMode", "Lanlavik.Windows.Controls.ExtendedTextBlock", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_Float_ViewMode", "Lanlavik.Windows.Controls.ExtendedTextBlock", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_Decimal_ViewMode", "Lanlavik.Windows.Controls.ExtendedTextBlock", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_Int_ViewMode", "Lanlavik.Windows.Controls.ExtendedTextBlock", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_String_ViewMode", "Lanlavik.Windows.Controls.ExtendedTextBlock", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_Lookup_ViewMode", "Lanlavik.Windows.Controls.LookupTextBlock", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_Image_ViewMode", "wpf:Image", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_MemoRTF_ViewMode", "Lanlavik.Windows.Controls.ExtendedTextBlock", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "DynamicControl", "PART_Content_Memo_ViewMode", "Lanlavik.Windows.Controls.ExtendedTextBlock", "024_LanlavikWindows/src/Controls/DynamicControl.cs", "\"_ViewMode\"" },
            new[] { "ViewerToolbar", "xViewer_CurrentPage", "Lanlavik.Windows.Controls.ExtendedTextBox", "024_LanlavikWindows/src/DocumentManagement/Viewers/ViewerToolbar.cs", "\"xViewer_CurrentPage\"" },
            new[] { "DialogHost", "PART_SubPart", "wpf:ContentPresenter", "024_LanlavikWindows/src/Host/DialogHost.xaml.cs", "\"PART_SubPart\"" },
            new[] { "DialogHost", "ContentBorder", "wpf:Border", "024_LanlavikWindows/src/Host/DialogHost.xaml.cs", "\"ContentBorder\"" },
            new[] { "DialogHost", "InternalRibbon", "Lanlavik.Windows.Controls.ExtendedRibbon", "024_LanlavikWindows/src/Host/DialogHost.xaml.cs", "\"InternalRibbon\"" },
            new[] { "DialogHost", "PART_Button1", "Lanlavik.Windows.Controls.ExtendedButton", "024_LanlavikWindows/src/Host/DialogHost.xaml.cs", "\"PART_Button{0}\"" },
            new[] { "DialogHost", "PART_Button9", "Lanlavik.Windows.Controls.ExtendedButton", "024_LanlavikWindows/src/Host/DialogHost.xaml.cs", "const int range = 9;" },
            new[] { "WizardControl", "PART_StepPresenter", "Lanlavik.Windows.Controls.WizardStepPresenter", "024_LanlavikWindows/src/Controls/WizardControl.cs", "\"PART_StepPresenter\"" },
            new[] { "WizardStepPresenter", "PART_Presenter", "wpf:Control", "024_LanlavikWindows/src/Controls/WizardStepPresenter.cs", "\"PART_Presenter\"" },
            new[] { "WizardStepPresenter", "PART_Illustration", "wpf:Control", "024_LanlavikWindows/src/Controls/WizardStepPresenter.cs", "\"PART_Illustration\"" },
            new[] { "WizardStepPresenter", "PART_TitleIllustration", "wpf:Control", "024_LanlavikWindows/src/Controls/WizardStepPresenter.cs", "\"PART_TitleIllustration\"" },
        };

        // The names a control's code looks up in its own template that its default style leaves to another form of it.
        private static readonly string[] NotInTheStyle =
        {
            "Lookup.InternalTouchTextBox", // looked up only when the template has no InternalSelectedTextPresenter (a touch template)
            "ExtendedRibbonMenuItem.PART_Popup", // in the template of the ribbon's menu item, on which its style is based
        };

        private static string Read(string path)
        {
            return File.ReadAllText(Path.Combine(Root, path));
        }

        private static string TypeName(XElement element)
        {
            string ns = element.Name.NamespaceName;
            return ns == Wpf ? "wpf:" + element.Name.LocalName
                : ns.Substring("clr-namespace:".Length).Split(';')[0] + "." + element.Name.LocalName;
        }

        private static Dictionary<string, XElement> Styles(XDocument generic)
        {
            var styles = new Dictionary<string, XElement>();
            foreach (XElement style in generic.Root.Elements(XName.Get("Style", Wpf)))
            {
                // TargetType="{x:Type prefix:Name}" (a nested class: Outer+Name).
                string target = Regex.Match((string)style.Attribute("TargetType"), @"[:+](\w+)\}$").Groups[1].Value;
                styles.Add(target, style);
            }
            return styles;
        }

        private static Dictionary<string, XElement> Named(XElement scope)
        {
            return scope.Descendants().Where(element => element.Attribute(Xaml + "Name") != null)
                .ToDictionary(element => (string)element.Attribute(Xaml + "Name"));
        }

        // Every class of the parts that points its default style key at its own type and that a view, a template or the
        // code creates has its default style (so has each created class derived from a styled one), and each style's
        // template names, with the type the code takes it as, each part that the code looks up (the bare controls' too).
        [Fact]
        public void EachTemplatedControlHasADefaultStyleNamingTheParts()
        {
            Dictionary<string, XElement> styles = Styles(XDocument.Load(Path.Combine(Root, "Lanlavik", "Themes", "Generic.xaml")));
            // The application's resources take them with the theme, as the application starts.
            Assert.Contains("new List<ResourceDictionary> { LoadLibraryDictionary(\"Generic\") }", Read("024_LanlavikWindows/src/Themes/ThemeHelper.cs"));
            Assert.Contains("ThemeHelper.Load(ThemeHelper.Theme);", Read("024_LanlavikWindows/src/ApplicationBase.cs"));

            string[] sourceFiles = Directory.GetDirectories(Root, "0*").SelectMany(part => Directory.GetFiles(Path.Combine(part, "src"), "*.cs", SearchOption.AllDirectories)).ToArray();
            var sources = sourceFiles.ToDictionary(file => file, File.ReadAllText);
            // The views, and the styles' templates (which create their parts).
            string views = string.Join("\n", Directory.GetDirectories(Root, "0*").Concat(new[] { Path.Combine(Root, "programs"), Path.Combine(Root, "Lanlavik", "Themes") })
                .SelectMany(folder => Directory.GetFiles(folder, "*.xaml", SearchOption.AllDirectories)).Select(File.ReadAllText));

            var selfKeyed = new HashSet<string>();
            foreach (string source in sources.Values.Where(source => source.Contains("DefaultStyleKeyProperty")))
            {
                foreach (Match match in Regex.Matches(source, @"DefaultStyleKeyProperty\.OverrideMetadata\(\s*typeof\s*\((\w+)\)\s*,\s*new FrameworkPropertyMetadata\(\s*typeof\s*\(\1\)\s*\)"))
                    selfKeyed.Add(match.Groups[1].Value);
                foreach (Match match in Regex.Matches(source, @"Type (\w+) = typeof\((\w+)\);[\s\S]*?DefaultStyleKeyProperty\.OverrideMetadata\(\1, new FrameworkPropertyMetadata\(\1\)\)"))
                    selfKeyed.Add(match.Groups[2].Value);
            }
            // The forms the key is given in: typeof (X), a variable of the type, over several lines.
            Assert.Subset(selfKeyed, new HashSet<string> { "ActionControl", "ExtendedDatePicker", "NavigatorSpacePresenter", "Lookup" });

            // Created: an element of a view or template, constructed, built by a template factory or given as the type
            // of a container; or a class derived from it is.
            string code = string.Join("\n", sources.Values);
            var made = new HashSet<string>(Regex.Matches(views, @"<\w+:(\w+)[\s/>]").Cast<Match>()
                .Concat(Regex.Matches(code, @"new (\w+)\s*[({]|FrameworkElementFactory\(typeof\((\w+)\)\)|return typeof\((\w+)\);").Cast<Match>())
                .Select(match => match.Groups.Cast<Group>().Skip(1).First(group => group.Success).Value));
            ILookup<string, string> derived = Regex.Matches(code, @"\bclass (\w+)\s*:\s*(?:[\w.]+\.)?(\w+)").Cast<Match>()
                .ToLookup(match => match.Groups[2].Value, match => match.Groups[1].Value);
            Func<string, bool> created = null;
            created = control => made.Contains(control) || derived[control].Where(name => name != control).Any(created);
            foreach (string control in selfKeyed)
            {
                bool isCreated = created(control);
                Assert.True(isCreated != CreatedNowhere.Contains(control), control + (isCreated ? " is created but said created nowhere" : " is created nowhere"));
                if (isCreated)
                    Assert.True(styles.ContainsKey(control), control + " has no default style");
            }

            // The styles apply to their exact type (from the application's resources): a created class derived from a
            // styled one has its own.
            foreach (string control in styles.Keys.ToList())
                foreach (string subclass in derived[control].Where(name => name != control && created(name)))
                    Assert.True(styles.ContainsKey(subclass), subclass + " (a " + control + ") has no style");

            foreach (string[] part in Parts)
            {
                Assert.Contains(part[4], Read(part[3]));
                Assert.True(styles.ContainsKey(part[0]), part[0] + " has no default style");
                Dictionary<string, XElement> named = Named(styles[part[0]]);
                Assert.True(named.ContainsKey(part[1]), part[0] + "'s template does not name " + part[1]);
                Assert.Equal(part[2], TypeName(named[part[1]]));
            }

            // Each part that a styled control's own code looks up by its text in its own template is in its style.
            foreach (KeyValuePair<string, string> source in sources)
            {
                foreach (Match lookup in Regex.Matches(source.Value, @"(?:\bTemplate\.FindName\(""(\w+)"",\s*(?:this|host)\)|GetTemplateChild\(""(\w+)""\))"))
                {
                    string name = lookup.Groups[1].Success ? lookup.Groups[1].Value : lookup.Groups[2].Value;
                    string control = Regex.Matches(source.Value.Substring(0, lookup.Index), @"\bclass (\w+)\b").Cast<Match>().Last().Groups[1].Value;
                    if (styles.ContainsKey(control) && !NotInTheStyle.Contains(control + "." + name))
                        Assert.True(Named(styles[control]).ContainsKey(name), control + "'s template does not name " + name + " (" + source.Key + ")");
                }
            }
        }

        // DisplayDataControl's layout (the one the views use, DisplayDataLayoutVertical) is the template that its code
        // looks up by name, with the containers, splitters and rows that the layout finds and casts.
        [Fact]
        public void DisplayDataControlsLayoutNamesItsParts()
        {
            Assert.Contains("XamlTemplate = \"VerticalTemplate\"", Read("024_LanlavikWindows/src/Controls/Internal/DisplayDataLayoutVertical.cs"));
            Assert.Contains("Themes/Common.xaml", Read("024_LanlavikWindows/src/Themes/ThemeHelper.cs"));
            Assert.Contains("Themes.ThemeHelper.FindResource(XamlTemplate)", Read("024_LanlavikWindows/src/Controls/Internal/DisplayDataLayoutBase.cs"));

            XElement template = XDocument.Load(Path.Combine(Root, "Lanlavik", "Themes", "Common.xaml")).Root
                .Elements(XName.Get("ControlTemplate", Wpf)).Single(element => (string)element.Attribute(Xaml + "Key") == "VerticalTemplate");
            Dictionary<string, XElement> named = Named(template);
            var parts = new Dictionary<string, string>
            {
                // DisplayDataLayoutVertical casts the filter and slave containers to ExtendedExpander.
                { "PART_Filter", "Lanlavik.Windows.Controls.ExtendedExpander" },
                { "PART_Master", "wpf:ContentControl" },
                { "PART_Slave", "Lanlavik.Windows.Controls.ExtendedExpander" },
                { "PART_FilterGridSplitter", "wpf:GridSplitter" },
                { "PART_SlaveGridSplitter", "wpf:GridSplitter" },
                { "PART_FilterRow", "Lanlavik.Windows.Controls.ExtendedRowDefinition" },
                { "PART_MasterRow", "Lanlavik.Windows.Controls.ExtendedRowDefinition" },
                { "PART_SlaveRow", "Lanlavik.Windows.Controls.ExtendedRowDefinition" },
                { "PART_FilterGridSplitterRow", "Lanlavik.Windows.Controls.ExtendedRowDefinition" },
                { "PART_SlaveGridSplitterRow", "Lanlavik.Windows.Controls.ExtendedRowDefinition" },
            };
            string code = Read("024_LanlavikWindows/src/Controls/Internal/DisplayDataLayoutBase.cs") + Read("024_LanlavikWindows/src/Controls/Internal/DisplayDataControlUtils.cs");
            foreach (KeyValuePair<string, string> part in parts)
            {
                Assert.Contains("\"" + part.Key + "\"", code);
                Assert.True(named.ContainsKey(part.Key), "VerticalTemplate does not name " + part.Key);
                Assert.Equal(part.Value, TypeName(named[part.Key]));
            }
            Assert.Equal("{TemplateBinding Master}", (string)named["PART_Master"].Attribute("Content"));
        }

        // Each value that the code reads through ThemeHelper as a value type (a cast, or the default of a property of
        // that type, read as the type loads: a missing one throws there) is served by Themes/Common.xaml with that type.
        [Fact]
        public void TheValuesReadAsValueTypesAreServed()
        {
            var keys = XDocument.Load(Path.Combine(Root, "Lanlavik", "Themes", "Common.xaml")).Root.Elements()
                .Where(element => element.Attribute(Xaml + "Key") != null)
                .ToDictionary(element => (string)element.Attribute(Xaml + "Key"), element => element.Name.LocalName);
            var read = new List<Tuple<string, string>>();
            foreach (string file in Directory.GetDirectories(Root, "0*").SelectMany(part => Directory.GetFiles(Path.Combine(part, "src"), "*.cs", SearchOption.AllDirectories)))
            {
                string source = File.ReadAllText(file);
                if (!source.Contains("ThemeHelper.FindResource"))
                    continue;
                foreach (Match match in Regex.Matches(source, @"\((double|Thickness|CornerRadius|Color)\)\s*(?:[\w.]+\.)?ThemeHelper\.FindResource\(""(\w+)""\)"))
                    read.Add(Tuple.Create(match.Groups[2].Value, match.Groups[1].Value));
                foreach (Match match in Regex.Matches(source, @"typeof\((double|Thickness|CornerRadius|Color)\),\s*typeof\(\w+\),\s*new \w*PropertyMetadata\(ThemeHelper\.FindResource\(""(\w+)""\)"))
                    read.Add(Tuple.Create(match.Groups[2].Value, match.Groups[1].Value));
            }
            Assert.Contains(Tuple.Create("RowHeaderWidthInSelectionSingle", "double"), read);
            Assert.Contains(Tuple.Create("CornerRadius13", "CornerRadius"), read);
            foreach (Tuple<string, string> value in read)
            {
                Assert.True(keys.ContainsKey(value.Item1), value.Item1 + " is not served");
                Assert.Equal(value.Item2 == "double" ? "Double" : value.Item2, keys[value.Item1]);
            }
        }
    }
}
