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
    /// ThemeHelper), the templates of the views' bare controls and what the code looks up by name (Themes/Common.xaml,
    /// put there too: the layout of DisplayDataControl, the values, the resources whose absence throws), read as text:
    /// WPF does not run here.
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

        // The parts each control's code looks up (style's type, part, the type the template gives it, which the code takes
        // it as or as a base of, the file that looks it up and the text it looks it up by).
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
            new[] { "UIFormLookupControl", "PART_MainDisplayDataControl", "Lanlavik.Windows.Controls.DisplayDataControl", "024_LanlavikWindows/src/Controls/UIFormLookupControl.cs", "FindName(\"PART_MainDisplayDataControl\", this) as DisplayDataControl" },
            new[] { "UIFormLookupControl", "PART_Filter", "wpf:StackPanel", "024_LanlavikWindows/src/Controls/UIFormLookupControl.cs", "FindName(\"PART_Filter\", this) is not FrameworkElement" },
            new[] { "UIFormLookupControl", "PART_Details", "wpf:StackPanel", "024_LanlavikWindows/src/Controls/UIFormLookupControl.cs", "FindName(\"PART_Details\", this) is not FrameworkElement" },
            new[] { "UIFormLookupControl", "PART_GridMaster", "wpf:Grid", "024_LanlavikWindows/src/Controls/UIFormLookupControl.cs", "FindName(\"PART_GridMaster\", this) is Grid" },
            new[] { "UIFormLookupControl", "PART_Liste", "wpf:ContentPresenter", "024_LanlavikWindows/src/Controls/UIFormLookupContainerBase.cs", "controlTemplate.Template.FindName(\"PART_Liste\", controlTemplate) as ContentPresenter" },
            new[] { "DisplayDataItemsControl", "DG_ScrollViewer", "wpf:ScrollViewer", "024_LanlavikWindows/src/Controls/DisplayDataItemsControl.cs", "Template.FindName(\"DG_ScrollViewer\", this) as Control" },
            // In the template of the scroll viewer, where the grid looks it up.
            new[] { "DisplayDataItemsControl", "PART_ListView", "Lanlavik.Windows.Controls.ExtendedListView", "024_LanlavikWindows/src/Controls/DisplayDataItemsControl.cs", "scrollViewer.Template.FindName(\"PART_ListView\", scrollViewer) as ExtendedListView" },
            // The button takes its popup and casts its toggle button; the tool bar action looks the toggle button up too.
            new[] { "ExtendedRibbonDropDownButton", "PART_Popup", "wpf:Popup", "024_LanlavikWindows/src/Input/ExtendedRibbonDropDownButton.cs", "GetTemplateChild(\"PART_Popup\") as Popup" },
            new[] { "ExtendedRibbonDropDownButton", "PART_ToggleButton", "Microsoft.Windows.Controls.Ribbon.RibbonToggleButton", "024_LanlavikWindows/src/Input/ExtendedRibbonDropDownButton.cs", "(RibbonToggleButton)GetTemplateChild(\"PART_ToggleButton\")" },
            new[] { "ExtendedRibbonDropDownButton", "PART_ToggleButton", "Microsoft.Windows.Controls.Ribbon.RibbonToggleButton", "024_LanlavikWindows/src/Input/ExtendedRibbonDropDownButton.cs", "Template.FindName(\"PART_ToggleButton\", ribbonDropDownButton) as RibbonToggleButton" },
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
                // A template that the dictionary keys (for the code to read it by its key too) names the parts there.
                string key = style.Elements(XName.Get("Setter", Wpf)).Select(setter => Regex.Match((string)setter.Attribute("Value") ?? "", @"^\{StaticResource (\w+)\}$").Groups[1].Value).FirstOrDefault(value => value != "");
                styles.Add(target, key == null ? style : generic.Root.Elements().Single(element => (string)element.Attribute(Xaml + "Key") == key));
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
            Assert.Contains("new List<ResourceDictionary> { LoadLibraryDictionary(\"Generic\"), LoadLibraryDictionary(\"Common\") }", Read("024_LanlavikWindows/src/Themes/ThemeHelper.cs"));
            Assert.Contains("ThemeHelper.Load(ThemeHelper.Theme);", Read("024_LanlavikWindows/src/ApplicationBase.cs"));
            // The main menu docked in the task bar takes the menu's template by its key.
            Assert.Contains("(ControlTemplate)Application.Current.Resources[\"TreeViewActionTemplate\"]", Read("014_LanlavikProgicielWindows/src/Controls/ApplicationControl.cs"));
            Assert.Equal("TreeViewActionTemplate", (string)styles["ActionControl"].Attribute(Xaml + "Key"));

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
                foreach (Match lookup in Regex.Matches(source.Value, @"(?:\bTemplate\??\.FindName\(""(\w+)"",\s*(?:this|host)\)|GetTemplateChild\(""(\w+)""\))"))
                {
                    string name = lookup.Groups[1].Success ? lookup.Groups[1].Value : lookup.Groups[2].Value;
                    string control = Regex.Matches(source.Value.Substring(0, lookup.Index), @"\bclass (\w+)\b").Cast<Match>().Last().Groups[1].Value;
                    if (styles.ContainsKey(control) && !NotInTheStyle.Contains(control + "." + name))
                        Assert.True(Named(styles[control]).ContainsKey(name), control + "'s template does not name " + name + " (" + source.Key + ")");
                }

                // A view's control whose template its code looks up in (x.Template.FindName("name", x), x named in the
                // view) has its template in the view, naming the part with the type the code casts it to.
                string view = source.Key.EndsWith(".xaml.cs") ? source.Key.Substring(0, source.Key.Length - 3) : null;
                foreach (Match lookup in Regex.Matches(source.Value, @"\b(\w+)\.Template\.FindName\(""(\w+)"",\s*\1\)(?:\s+as\s+(\w+))?"))
                {
                    if (view == null || !File.Exists(view))
                        continue;
                    XElement element;
                    if (!Named(XDocument.Load(view).Root).TryGetValue(lookup.Groups[1].Value, out element))
                        continue;
                    XElement template = element.Elements().Where(child => child.Name.LocalName.EndsWith(".Template")).SelectMany(child => child.Elements()).SingleOrDefault();
                    Assert.True(template != null, lookup.Groups[1].Value + " has no template (" + view + ")");
                    Dictionary<string, XElement> named = Named(template);
                    Assert.True(named.ContainsKey(lookup.Groups[2].Value), lookup.Groups[1].Value + "'s template does not name " + lookup.Groups[2].Value);
                    if (lookup.Groups[3].Success && lookup.Groups[3].Value != "FrameworkElement")
                        Assert.Equal("wpf:" + lookup.Groups[3].Value, TypeName(named[lookup.Groups[2].Value]));
                }
            }
            Assert.Contains("xAnimationControl.Template.FindName(\"AnimateBackupMonoPoste\", xAnimationControl) as Grid", Read("014_LanlavikProgicielWindows/src/Backup/ProgressControl.xaml.cs"));

            // What the code takes from the application's resources by its type, as a style to base another on, is there.
            foreach (Match lookup in Regex.Matches(code, @"Application\.Current\.FindResource\(typeof\((\w+)\)\)"))
                Assert.True(styles.ContainsKey(lookup.Groups[1].Value), lookup.Groups[1].Value + " has no style in the application's resources");
            Assert.Contains("Application.Current.FindResource(typeof(ExtendedTreeViewItem))", code);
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

        // The resources whose absence throws where the code reads them by name (the file, the text it reads one by, its
        // key and the type it is served as): a page for a wizard step without one, the context menu that each grid fills
        // (x:Shared="False"), the combo box lookups' cell and row styles.
        private static readonly string[][] Throwing =
        {
            new[] { "024_LanlavikWindows/src/Controls/WizardStepPresenter.cs", "FindResource(WizardPage.DefaultTemplateKey) as ControlTemplate", "DefaultWizardPageTemplate", "ControlTemplate" },
            new[] { "024_LanlavikWindows/src/Controls/ExtendedDataGrid.DependencyProperties.cs", "ThemeHelper.FindResource(\"ExtendedDataGridContextMenu\") as ContextMenu", "ExtendedDataGridContextMenu", "ContextMenu" },
            new[] { "024_LanlavikWindows/src/Controls/UIComboBoxLookupContainerBase.cs", "Application.Current.FindResource(\"LookupDataGridCellStyle\")", "LookupDataGridCellStyle", "Style" },
            new[] { "024_LanlavikWindows/src/Controls/UIComboBoxLookupContainerBase.cs", "Application.Current.FindResource(\"LookupDataGridRowStyle\")", "LookupDataGridRowStyle", "Style" },
        };

        // Each value that the code reads through ThemeHelper as a value type (a cast, or the default of a property of
        // that type, read as the type loads: a missing one throws there) is served by Themes/Common.xaml with that type;
        // so is each resource whose absence throws where the code reads it by name, each key that a view takes as a
        // static resource and no dictionary of its own holds (a missing one fails the view's load).
        [Fact]
        public void TheResourcesReadByNameAreServed()
        {
            XElement common = XDocument.Load(Path.Combine(Root, "Lanlavik", "Themes", "Common.xaml")).Root;
            var keys = common.Elements()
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

            Assert.Contains("DefaultTemplateKey = \"DefaultWizardPageTemplate\"", Read("024_LanlavikWindows/src/Controls/WizardPage.cs"));
            foreach (string[] resource in Throwing)
            {
                Assert.Contains(resource[1], Read(resource[0]));
                Assert.True(keys.ContainsKey(resource[2]), resource[2] + " is not served");
                Assert.Equal(resource[3], keys[resource[2]]);
            }
            Assert.Equal("False", (string)common.Elements().Single(element => (string)element.Attribute(Xaml + "Key") == "ExtendedDataGridContextMenu").Attribute(Xaml + "Shared"));

            foreach (string view in Directory.GetDirectories(Root, "0*").SelectMany(part => Directory.GetFiles(Path.Combine(part, "src"), "*.xaml", SearchOption.AllDirectories)))
            {
                string xaml = File.ReadAllText(view);
                foreach (Match reference in Regex.Matches(xaml, @"\{StaticResource\s+(?:ResourceKey=)?(\w+)\}?"))
                {
                    string key = reference.Groups[1].Value;
                    if (!xaml.Contains("x:Key=\"" + key + "\""))
                        Assert.True(keys.ContainsKey(key), key + " (" + view + ") is held by no dictionary");
                }
            }

        }
    }
}
