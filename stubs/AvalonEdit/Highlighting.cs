// Stand-in for AvalonEdit's syntax highlighting (namespaces Lanlavik.AvalonEdit.Highlighting and .Highlighting.Xshd of
// the project's copy): an XSHD definition read into named colours and a main rule set of regular expressions, and a
// highlighter cutting a line into coloured sections by those rules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Xml;
using Lanlavik.AvalonEdit.Document;

namespace Lanlavik.AvalonEdit.Highlighting
{
    /// <summary>A named colour of a definition.</summary>
    public class HighlightingColor
    {
        /// <summary>The colour's name.</summary>
        public string Name { get; set; }

        /// <summary>The text colour, or null.</summary>
        public Color? Foreground { get; set; }

        /// <summary>The background, or null.</summary>
        public Color? Background { get; set; }
    }

    /// <summary>A rule: the text the regular expression matches takes the colour.</summary>
    public class HighlightingRule
    {
        /// <summary>What the rule matches.</summary>
        public Regex Regex { get; set; }

        /// <summary>The colour given.</summary>
        public HighlightingColor Color { get; set; }
    }

    /// <summary>The rules applied together.</summary>
    public class HighlightingRuleSet
    {
        private readonly List<HighlightingRule> _rules = new List<HighlightingRule>();

        /// <summary>The set's name.</summary>
        public string Name { get; set; }

        /// <summary>The rules, the earlier winning where two start at the same place.</summary>
        public IList<HighlightingRule> Rules
        {
            get { return _rules; }
        }
    }

    /// <summary>A highlighting definition.</summary>
    public interface IHighlightingDefinition
    {
        /// <summary>The definition's name.</summary>
        string Name { get; }

        /// <summary>The rules of the main rule set.</summary>
        HighlightingRuleSet MainRuleSet { get; }

        /// <summary>The colour of <paramref name="name"/>, or null.</summary>
        HighlightingColor GetNamedColor(string name);
    }

    /// <summary>A definition made of named colours and a main rule set.</summary>
    internal class HighlightingDefinition : IHighlightingDefinition
    {
        private readonly Dictionary<string, HighlightingColor> _colors = new Dictionary<string, HighlightingColor>();

        public HighlightingDefinition(string name)
        {
            Name = name;
            MainRuleSet = new HighlightingRuleSet();
        }

        public string Name { get; private set; }

        public HighlightingRuleSet MainRuleSet { get; private set; }

        public void AddColor(HighlightingColor color)
        {
            _colors[color.Name] = color;
        }

        public HighlightingColor GetNamedColor(string name)
        {
            HighlightingColor color;
            return name != null && _colors.TryGetValue(name, out color) ? color : null;
        }
    }

    /// <summary>The definitions known by name.</summary>
    public class HighlightingManager
    {
        private static readonly HighlightingManager _instance = new HighlightingManager();
        private readonly Dictionary<string, IHighlightingDefinition> _definitions = new Dictionary<string, IHighlightingDefinition>();

        /// <summary>The manager of the application.</summary>
        public static HighlightingManager Instance
        {
            get { return _instance; }
        }

        /// <summary>The definition named <paramref name="name"/>, or null.</summary>
        public IHighlightingDefinition GetDefinition(string name)
        {
            IHighlightingDefinition definition;
            return name != null && _definitions.TryGetValue(name, out definition) ? definition : null;
        }

        /// <summary>Registers a definition under its name.</summary>
        public void RegisterHighlighting(IHighlightingDefinition definition)
        {
            if (definition == null)
                throw new ArgumentNullException("definition");
            _definitions[definition.Name ?? string.Empty] = definition;
        }
    }

    /// <summary>Something that colours a document.</summary>
    public interface IHighlighter
    {
        /// <summary>The coloured sections of line <paramref name="lineNumber"/> (from 1).</summary>
        HighlightedLine HighlightLine(int lineNumber);
    }

    /// <summary>A coloured part of a line.</summary>
    public class HighlightedSection : ISegment
    {
        /// <summary>Where the section starts.</summary>
        public int Offset { get; set; }

        /// <summary>How long the section is.</summary>
        public int Length { get; set; }

        /// <summary>Where the section ends.</summary>
        public int EndOffset
        {
            get { return Offset + Length; }
        }

        /// <summary>The section's colour.</summary>
        public HighlightingColor Color { get; set; }
    }

    /// <summary>A line cut into coloured sections.</summary>
    public class HighlightedLine
    {
        private readonly List<HighlightedSection> _sections = new List<HighlightedSection>();

        internal HighlightedLine(DocumentLine line)
        {
            DocumentLine = line;
        }

        /// <summary>The line.</summary>
        public DocumentLine DocumentLine { get; private set; }

        /// <summary>The sections, in order.</summary>
        public IList<HighlightedSection> Sections
        {
            get { return _sections; }
        }
    }

    /// <summary>Colours the lines of a document by the rules of a definition.</summary>
    public class DocumentHighlighter : IHighlighter
    {
        private readonly TextDocument _document;
        private readonly IHighlightingDefinition _definition;

        /// <summary>A highlighter of <paramref name="document"/> by <paramref name="definition"/>.</summary>
        public DocumentHighlighter(TextDocument document, IHighlightingDefinition definition)
        {
            _document = document;
            _definition = definition;
        }

        /// <summary>The sections of the line: at each place, the first rule matching there, the text it matched taking its colour.</summary>
        public HighlightedLine HighlightLine(int lineNumber)
        {
            DocumentLine line = _document.GetLineByNumber(lineNumber);
            var highlighted = new HighlightedLine(line);
            string text = _document.GetText(line);
            int position = 0;
            while (position < text.Length)
            {
                Match best = null;
                HighlightingRule bestRule = null;
                foreach (HighlightingRule rule in _definition.MainRuleSet.Rules)
                {
                    if (rule.Regex == null)
                        continue;
                    Match match = rule.Regex.Match(text, position);
                    if (match.Success && match.Length > 0 && (best == null || match.Index < best.Index))
                    {
                        best = match;
                        bestRule = rule;
                    }
                }
                if (best == null)
                    break;
                highlighted.Sections.Add(new HighlightedSection { Offset = line.Offset + best.Index, Length = best.Length, Color = bestRule.Color });
                position = best.Index + best.Length;
            }
            return highlighted;
        }
    }
}

namespace Lanlavik.AvalonEdit.Highlighting.Xshd
{
    /// <summary>Reads XSHD definitions.</summary>
    public static class HighlightingLoader
    {
        /// <summary>Reads the named colours (Color) and the main rule set's rules (Rule, Keywords, Span on one line) of an XSHD document.</summary>
        public static IHighlightingDefinition Load(XmlReader reader, HighlightingManager resolver)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            var document = new XmlDocument();
            document.Load(reader);
            XmlElement root = document.DocumentElement;
            var definition = new HighlightingDefinition(root.GetAttribute("name"));
            foreach (XmlElement element in root.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Color"))
            {
                definition.AddColor(new HighlightingColor
                {
                    Name = element.GetAttribute("name"),
                    Foreground = ParseColor(element.GetAttribute("foreground")),
                    Background = ParseColor(element.GetAttribute("background")),
                });
            }
            XmlElement main = root.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "RuleSet" && string.IsNullOrEmpty(e.GetAttribute("name")));
            if (main != null)
            {
                foreach (XmlElement element in main.ChildNodes.OfType<XmlElement>())
                {
                    string pattern = null;
                    switch (element.LocalName)
                    {
                        case "Rule":
                            pattern = element.InnerText.Trim();
                            break;
                        case "Keywords":
                            pattern = @"\b(?>" + string.Join("|", element.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Word").Select(e => Regex.Escape(e.InnerText.Trim()))) + @")\b";
                            break;
                        case "Span":
                            XmlElement begin = element.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "Begin");
                            XmlElement end = element.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "End");
                            if (begin != null)
                                pattern = "(?:" + begin.InnerText.Trim() + ")" + (end != null ? ".*?(?:" + end.InnerText.Trim() + "|$)" : ".*$");
                            break;
                    }
                    if (pattern == null)
                        continue;
                    RegexOptions options = string.Equals(main.GetAttribute("ignoreCase"), "true", StringComparison.OrdinalIgnoreCase) ? RegexOptions.IgnoreCase : RegexOptions.None;
                    definition.MainRuleSet.Rules.Add(new HighlightingRule
                    {
                        Regex = new Regex(pattern, options | RegexOptions.CultureInvariant),
                        Color = definition.GetNamedColor(element.GetAttribute("color")),
                    });
                }
            }
            if (resolver != null)
                resolver.RegisterHighlighting(definition);
            return definition;
        }

        private static Color? ParseColor(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            return (Color)ColorConverter.ConvertFromString(value);
        }
    }
}
