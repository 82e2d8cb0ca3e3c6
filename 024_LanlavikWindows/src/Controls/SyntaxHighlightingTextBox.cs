/*
 * A code editor control built on the TextEditor base that adds XSHD syntax highlighting, coloring
 * rules added at run time, red squiggles for syntax errors, a bindable Text property and
 * highlighting of matching parentheses. Text moves both ways: setting the Text dependency property
 * pushes the value into the editor unless the sync flag is raised, and edits in the editor copy
 * the document back into the property while that flag is set. Each edit also clears the error list
 * and removes the markers. Each caret move refreshes CurrentSection with the highlighted span
 * under the caret. When a marker color is set, a caret move also marks the parenthesis pair, using
 * the same marker service as the error squiggles. Rules can only be added once
 * XshdHighlightingDefinition has loaded a definition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

using Lanlavik.AvalonEdit.AddIn;
using Lanlavik.AvalonEdit.Document;
using Lanlavik.AvalonEdit.Highlighting;
using Lanlavik.AvalonEdit.Highlighting.Xshd;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Themes;


namespace Lanlavik.Windows.Controls
{

    /// <summary>
    /// TextBox avec mise en surbrillance de syntaxe.
    /// </summary>
    public class SyntaxHighlightingTextBox : Lanlavik.AvalonEdit.TextEditor, IExtendedTextBoxBase, IContextMenuInternal
    {

        #region Fields

        /// <summary>
        /// Raw XSHD text as last assigned. It is stored before parsing, so it keeps the new string
        /// even if loading that string throws.
        /// </summary>
        private string _xshdHighlightingDefinition;

        /// <summary>
        /// Resolved from the TextArea services on first use in UpdateCurrentSection. While it is
        /// null, each call tries again.
        /// </summary>
        private DocumentHighlighter _documentHighlighter;

        /// <summary>
        /// Created on demand by SyntaxErrors. The TextChanged handler only clears it if it already
        /// exists.
        /// </summary>
        private List<Controls.SyntaxError> _syntaxErrors;

        /// <summary>
        /// Merges the two context menus and records that it has done so, which lets
        /// CheckBuildContextMenu run its work once.
        /// </summary>
        private ContextualMenuBuilder _contextualMenuBuilder = new ContextualMenuBuilder();

        /// <summary>
        /// The one marker service created in the constructor. Error squiggles and bracket marks
        /// share it, so removing every marker affects both.
        /// </summary>
        private ITextMarkerService _textMarkerService;

        /// <summary>
        /// Section courante.
        /// </summary>
        public static readonly DependencyProperty CurrentSectionProperty = DependencyProperty.Register("CurrentSection", typeof(Section), typeof(SyntaxHighlightingTextBox), new PropertyMetadata());
        /// <summary>
        /// Propriété identifiant la valeur de texte souhaitée.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(SyntaxHighlightingTextBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal, new PropertyChangedCallback(TextPropertyChangedCallback), null, true, System.Windows.Data.UpdateSourceTrigger.LostFocus));

        /// <summary>
        /// Filled from the theme resource on first read of ContextMenuInternal.
        /// </summary>
        private ContextMenu _contextMenuInternal = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Overrides the helper metadata for this type with a default of false. Its callbacks
        /// mirror the helper value into IsReadOnly.
        /// </summary>
        static SyntaxHighlightingTextBox()
        {
            Lanlavik.Windows.Data.Internal.UIElementUtils.IsReadOnlyHelperProperty.OverrideMetadata(typeof(SyntaxHighlightingTextBox), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsReadOnlyHelperPropertyChanged), new CoerceValueCallback(OnIsReadOnlyHelperPropertyCoerce)));
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SyntaxHighlightingTextBox"/>.
        /// </summary>
        public SyntaxHighlightingTextBox()
        {
            // Must run first, because the caret and text handlers below both use
            // _textMarkerService.
            InitializeTextMarkerService();
            // CurrentSectionProperty is registered without a default value, so each instance needs
            // its own Section or UpdateCurrentSection would fail on null.
            this.CurrentSection = new Section();
            this.TextChanged += new EventHandler(SyntaxHighlightingTextBox_TextChanged);
            this.TextArea.Caret.PositionChanged += new EventHandler(Caret_PositionChanged);
            // Associates the inner TextArea with this control through RealComponentManager.
            RealComponentManager.SetRealComponent(this.TextArea, this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Obtient ou définit la section courante.
        /// </summary>
        /// <value>
        /// La section courante.
        /// </value>
        public Section CurrentSection
        {
            get { return (Section)GetValue(CurrentSectionProperty); }
            set { SetValue(CurrentSectionProperty, value); }
        }

        /// <summary>
        /// True only while the TextChanged handler writes the document text into TextProperty. This
        /// keeps the property callback from pushing the same text back into the editor.
        /// </summary>
        private bool _synchronizeTextProperty;
        /// <summary>
        /// Obtient ou définit le texte.
        /// </summary>
        /// <value>
        /// Le texte.
        /// </value>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Runs whenever TextProperty changes, including when a binding sets it.
        /// </summary>
        private static void TextPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SyntaxHighlightingTextBox ctrl = (SyntaxHighlightingTextBox)d;

            // The cast reaches the editor's own Text, which this class hides. A null new value
            // becomes an empty document.
            if (!ctrl._synchronizeTextProperty)
                ((Lanlavik.AvalonEdit.TextEditor)ctrl).Text = e.NewValue as string ?? string.Empty;
        }

        /// <summary>
        /// Obtient les erreurs de syntaxe présentes dans le document.
        /// </summary>
        /// <value>
        /// Une collection d'erreurs de syntaxe.
        /// </value>
        public IList<SyntaxError> SyntaxErrors
        {
            get
            {
                // Lazily created, so reading the property never returns null.
                if (_syntaxErrors == null)
                {
                    _syntaxErrors = new List<Controls.SyntaxError>();
                }
                return _syntaxErrors;
            }
        }

        /// <summary>
        /// Obtient ou définit la définition XSHD pour la mise en surbillance de syntaxe.
        /// Si des modifications sont faites, il faut lancer TextArea.TextView.Redraw();
        /// </summary>
        /// <value>
        /// La définition XSHD.
        /// </value>
        public string XshdHighlightingDefinition
        {
            get { return _xshdHighlightingDefinition; }
            set
            {
                _xshdHighlightingDefinition = value;
                // The string is parsed as a whole XML document. Loading replaces
                // SyntaxHighlighting with a new definition object, so rules added earlier through
                // AddHighlightingRule have to be added again after a reload.
                using ( XmlTextReader xshd = new XmlTextReader(value, XmlNodeType.Document, null) )
                {
                    this.SyntaxHighlighting = HighlightingLoader.Load(xshd, HighlightingManager.Instance);
                }
            }
        }

        /// <summary>
        /// Obtient le menu contextuel.
        /// </summary>
        /// <value>
        /// Le menu contextuel.
        /// </value>
        internal ContextMenu ContextMenuInternal
        {
            get
            {
                if (_contextMenuInternal == null)
                {
                    // If the theme has no such resource, the field stays null and the lookup is
                    // repeated on the next read.
                    _contextMenuInternal = ThemeHelper.FindResource("SyntaxHighlightingTextBoxContextMenu") as ContextMenu;
                }
                return _contextMenuInternal;
            }
        }

        /// <summary>
        /// Obtient le menu contextuel.
        /// </summary>
        /// <value>
        /// Le menu contextuel.
        /// </value>
        ContextMenu IContextMenuInternal.ContextMenuInternal
        {
            get { return ContextMenuInternal; }
        }

        /// <summary>
        /// Contruit le menu contextuel si besoin
        /// </summary>
        void IContextMenuInternal.CheckBuildContextMenu()
        {
            // Later calls return here, so the menus are merged only once.
            if (this._contextualMenuBuilder.HasAlreadyBuild())
            {
                return;
            }
            // Merges the control's own menu with the theme menu and hands the result to the
            // TextArea. Clearing the control's menu afterwards keeps the two menus from both
            // showing.
            this.TextArea.ContextMenu = this._contextualMenuBuilder.BuildContextMenu(this.ContextMenu, ContextMenuInternal);
            this.ContextMenu = null;
        }



        #endregion

        #region Methods

        /// <summary>
        /// Initializes the text marker service.
        /// </summary>
        private void InitializeTextMarkerService()
        {
            // The service is created for the document that is current at construction time.
            var textMarkerService = new TextMarkerService(this.Document);
            // As a background renderer it draws marker backgrounds and squiggles. As a line
            // transformer it recolors marked text.
            this.TextArea.TextView.BackgroundRenderers.Add(textMarkerService);
            this.TextArea.TextView.LineTransformers.Add(textMarkerService);
            // The service is published only if the document offers a service container. The field
            // below keeps it either way.
            var services = (IServiceContainer)this.Document.ServiceProvider.GetService(typeof(IServiceContainer));
            if (services != null)
                services.AddService(typeof(ITextMarkerService), textMarkerService);
            _textMarkerService = textMarkerService;
        }

        /// <summary>
        /// Ajoute une règle pour la mise en surbrillance.
        /// </summary>
        /// <param name="regex">L'expression régulière.</param>
        /// <param name="color">La couleur à appliquer au texte correspondant.</param>
        public void AddHighlightingRule(Regex regex, string color)
        {
            // Rules are added to the loaded definition's main rule set, so a definition must exist
            // first.
            if (this.SyntaxHighlighting == null)
                throw new InvalidOperationException("Définition de syntaxe XSHD non initialisée");

            AddHighLightingRule(new KeyValuePair<Regex, string>(regex, color));
            // Redrawing makes text that is already shown pick up the new color.
            this.TextArea.TextView.Redraw();
        }

        private void AddHighLightingRule(KeyValuePair<Regex, string> kvpRule)
        {
            HighlightingRule rule = new HighlightingRule();
            rule.Regex = kvpRule.Key;
            // The color is looked up by name among the named colors of the loaded definition. The
            // rule is appended after the rules already present.
            rule.Color = this.SyntaxHighlighting.GetNamedColor(kvpRule.Value);
            this.SyntaxHighlighting.MainRuleSet.Rules.Add(rule);
        }

        /// <summary>
        /// Ajoute une liste de règles pour la mise en surbrillance.
        /// </summary>
        /// <param name="rules">La liste de règles sous la forme d'un dictionnaire.</param>
        public void AddHighlightingRulesList(Dictionary<Regex, string> rules)
        {
            if (this.SyntaxHighlighting == null)
                throw new InvalidOperationException("Définition de syntaxe XSHD non initialisée");

            // The definition is checked before the argument, so a missing definition is reported
            // even when rules is null.
            if (rules == null)
                throw new ArgumentNullException("rules");

            // Rules are appended in the dictionary's enumeration order, with one redraw after the
            // last one.
            foreach (KeyValuePair<Regex, string> rule in rules)
            {
                AddHighLightingRule(rule);
            }
            this.TextArea.TextView.Redraw();
        }

        /// <summary>
        /// Met en surbrillance les erreurs de syntaxe présentes dans le document.
        /// </summary>
        public void HighlightSyntaxErrors()
        {
            // Clearing first keeps repeated calls from stacking duplicate squiggles.
            HideSyntaxErrors();
            foreach (SyntaxError syntaxError in SyntaxErrors)
            {
                ITextMarker marker = _textMarkerService.Create(this.Document.GetOffset(syntaxError.Line, syntaxError.Column), syntaxError.Length);
                marker.MarkerTypes = TextMarkerTypes.SquigglyUnderline;
                marker.MarkerColor = Colors.Red;
            }
        }

        /// <summary>
        /// Annule la mise en surlignage des erreurs de syntaxe pour le document.
        /// </summary>
        public void HideSyntaxErrors()
        {
            // Removes every live marker, not only error squiggles, so current bracket marks
            // disappear too.
            _textMarkerService.RemoveAll(tm => !tm.IsDeleted);
        }

        private void UpdateCurrentSection()
        {
            if (_documentHighlighter == null)
            {
                _documentHighlighter = this.TextArea.GetService(typeof(IHighlighter)) as DocumentHighlighter;
            }

            // Resetting first leaves Type and Text empty when no highlighted section contains the
            // caret.
            CurrentSection.Type = string.Empty;
            CurrentSection.Text = string.Empty;

            if (_documentHighlighter != null)
            {
                HighlightedLine line = _documentHighlighter.HighlightLine(this.TextArea.Caret.Line);
                foreach (HighlightedSection section in line.Sections)
                {
                    // The end is inclusive, so a caret just after a span still belongs to it. For
                    // example, a section at offset 10 with length 4 matches caret offsets 10 to
                    // 14. The loop does not stop at the first match, so the last matching section
                    // wins.
                    if (section.Offset <= this.TextArea.Caret.Offset && this.TextArea.Caret.Offset <= section.Offset + section.Length)
                    {
                        CurrentSection.Type = section.Color.Name;
                        CurrentSection.Text = this.Document.GetText(section);
                    }
                }
            }
        }

        /// <summary>
        /// Insère le texte à la position courante.
        /// </summary>
        /// <param name="text">Le texte.</param>
        public void InsertText(string text)
        {
            // Replaces the selection. With an empty selection this is a plain insert at
            // SelectionStart.
            this.Document.Replace(this.SelectionStart, this.SelectionLength, text);
        }

        private void SyntaxHighlightingTextBox_TextChanged(object sender, EventArgs e)
        {
            bool bChanged = false;
            // Set inside try/finally so an exception from SetValue cannot leave the property
            // callback disabled.
            _synchronizeTextProperty = true;
            try
            {
                if (this.Document == null)
                {
                    // With no document, Text is reset to empty unless it already is.
                    if (!string.IsNullOrEmpty(this.Text))
                    {
                        SetValue(TextProperty, string.Empty);
                        bChanged = true;
                    }
                }
                else if (this.Text != this.Document.Text)
                {
                    if (this.Document == null)
                    {
                        SetValue(TextProperty, string.Empty);
                    }
                    else
                    {
                        // Copies the edited document into the property. The property's default
                        // trigger updates the binding source on lost focus.
                        SetValue(TextProperty, this.Document.Text);
                    }
                    bChanged = true;
                }
            }
            finally
            {
                _synchronizeTextProperty = false;
            }
            // Old errors are dropped only when Text really changed. The markers, however, are
            // hidden after every text event.
            if (bChanged && _syntaxErrors != null)
            {
                _syntaxErrors.Clear();
            }
            HideSyntaxErrors();
        }

        #endregion

        #region Bracket highlight 

        /// <summary>
        /// Last caret offset handled. Because it starts at 0, a first move to offset 0 is ignored.
        /// </summary>
        private int _previousOffset = 0;
        /// <summary>
        /// Color names of highlighted spans whose parentheses are skipped by bracket matching.
        /// Callers fill the set through IgnoredSyntaxColors.
        /// </summary>
        private HashSet<string> _ignoredSyntaxColors = new HashSet<string>();
        /// <summary>
        /// Markers placed for the current bracket pair. They are removed before the next pair is
        /// marked.
        /// </summary>
        private List<ITextMarker> _displayedMarkers = new List<ITextMarker>();


        private void Caret_PositionChanged(object sender, EventArgs e)
        {
            int currentOffset = this.TextArea.Caret.Offset;
            // Position events that leave the offset unchanged are ignored.
            if (currentOffset != _previousOffset)
            {
                _previousOffset = currentOffset;
                // An ObjectDisposedException while reading the section is swallowed, and bracket
                // display still runs.
                try
                {
                    this.UpdateCurrentSection();
                }
                catch (ObjectDisposedException)
                {
                }
                // Bracket matching stays off until MarkerBackgroundColor is given a value other
                // than the default.
                if (this.MarkerBackgroundColor != default(Color))
                {
                    this.DisplayCurrentBrackets();
                }
            }
        }

        /// <summary>
        /// Gets or sets the colors of text elements to ignore when looking for brackets
        /// </summary>
        public HashSet<string> IgnoredSyntaxColors
        {
            get { return _ignoredSyntaxColors; }
            private set { _ignoredSyntaxColors = value; }
        }

        /// <summary>
        /// Gets or sets the markers background color on the display.
        /// </summary>
        public Color MarkerBackgroundColor { get; set; }

        int IExtendedTextBoxBase.CaretIndex
        {
            get { return this.TextArea.Caret.Offset; }
            set { this.TextArea.Caret.Offset = value; }
        }

        int IExtendedTextBoxBase.TextLength
        {
            // Uses the editor's own text, not the bound Text property.
            get { return base.Text.Length; }
        }

        bool IExtendedTextBoxBase.AcceptReturn
        {
            // Always true, since this editor accepts line breaks.
            get { return true; }
        }


        private void DisplayCurrentBrackets()
        {
            // Removes the previous pair's marks before searching again.
            foreach (ITextMarker marker in _displayedMarkers)
            {
                _textMarkerService.Remove(marker);
            }
            _displayedMarkers.Clear();

            Tuple<int, int> bracketsPair = FindCurrentBracketsPair();
            if (bracketsPair != null)
            {
                MarkChar(bracketsPair.Item1);
                MarkChar(bracketsPair.Item2);
            }
        }

        private void MarkChar(int position)
        {
            ITextMarker marker = _textMarkerService.Create(position, 1);
            marker.BackgroundColor = this.MarkerBackgroundColor;
            _displayedMarkers.Add(marker);
        }

        private Tuple<int, int> FindCurrentBracketsPair()
        {
            // Tries the character at the caret first, then the one before it. For example, in
            // "f(x)" with the caret at 4 (the end), position 4 is skipped and ')' at 3 matches '('
            // at 1, giving (3, 1).
            int caretPosition = this.TextArea.Caret.Offset;

            Tuple<int, int> foundPair = null;
            if (caretPosition < base.Text.Length)
            {
                foundPair = FindCurrentBracketsPair(caretPosition);
            }
            if (foundPair == null && caretPosition > 0)
            {
                foundPair = FindCurrentBracketsPair(caretPosition - 1);
            }
            return foundPair;
        }

        /// <summary>
        /// Item1 is the bracket where the search starts and Item2 its partner. Any other character
        /// yields null.
        /// </summary>
        private Tuple<int, int> FindCurrentBracketsPair(int startPosition)
        {
            int currentPosition = startPosition;

            char currentChar = base.Text[currentPosition];
            switch (currentChar)
            {
                // A carriage return steps back one character, so a caret at the end of a CRLF line
                // checks the character before it. This stops at offset 0.
                case '\r':
                    if (startPosition > 0)
                    {
                        return FindCurrentBracketsPair(startPosition - 1);
                    }
                    else
                    {
                        return null;
                    }
                case '(':
                    if (!IgnoreChar(currentPosition))
                    {
                        // Counts unignored '(' up and ')' down while scanning forward. For
                        // example, "(a(b))" from 0 reaches a count of 0 at 5, giving (0, 5). If
                        // the end of the text is reached first, the count stays above 0 and null
                        // is returned.
                        int parentheseCount = 1;
                        while (currentPosition < (base.Text.Length - 1) && parentheseCount > 0)
                        {
                            currentPosition++;
                            currentChar = base.Text[currentPosition];
                            switch (currentChar)
                            {
                                case '(':
                                    if (!IgnoreChar(currentPosition))
                                    {
                                        parentheseCount += 1;
                                    }
                                    break;
                                case ')':
                                    if (!IgnoreChar(currentPosition))
                                    {
                                        parentheseCount -= 1;
                                    }
                                    break;
                            }
                        }
                        if (parentheseCount == 0)
                        {
                            return new Tuple<int, int>(startPosition, currentPosition);
                        }
                    }
                    break;
                case ')':
                    if (!IgnoreChar(currentPosition))
                    {
                        // Mirror of the forward scan: moves left until the count reaches 0 or
                        // offset 0 is reached.
                        int parentheseCount = 1;
                        while (currentPosition > 0 && parentheseCount > 0)
                        {
                            currentPosition--;
                            currentChar = base.Text[currentPosition];
                            switch (currentChar)
                            {
                                case '(':
                                    if (!IgnoreChar(currentPosition))
                                    {
                                        parentheseCount -= 1;
                                    }
                                    break;
                                case ')':
                                    if (!IgnoreChar(currentPosition))
                                    {
                                        parentheseCount += 1;
                                    }
                                    break;
                            }
                        }
                        if (parentheseCount == 0)
                        {
                            return new Tuple<int, int>(startPosition, currentPosition);
                        }
                    }
                    break;
            }
            return null;
        }


        /// <summary>
        /// True only when the character lies inside a highlighted span whose color name is in
        /// IgnoredSyntaxColors. Unhighlighted text is never ignored.
        /// </summary>
        private bool IgnoreChar(int charPosition)
        {
            HighlightedSection currentSection = GetSectionByOffset(charPosition);
            if (currentSection != null)
            {
                if (IgnoredSyntaxColors.Contains(currentSection.Color.Name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks up the highlighter on each call and highlights the whole line for every character
        /// checked. The range is half-open here, unlike the inclusive check in
        /// UpdateCurrentSection. The first matching section is returned.
        /// </summary>
        private HighlightedSection GetSectionByOffset(int charPosition)
        {
            DocumentHighlighter documentHighlighter = this.TextArea.GetService(typeof(IHighlighter)) as DocumentHighlighter;
            if (documentHighlighter != null)
            {
                DocumentLine docLine = this.Document.GetLineByOffset(charPosition);
                HighlightedLine line = documentHighlighter.HighlightLine(docLine.LineNumber);
                foreach (HighlightedSection section in line.Sections)
                {
                    if (section.Offset <= charPosition && charPosition < section.Offset + section.Length)
                    {
                        return section;
                    }
                }
            }
            return null;
        }

        #endregion

        #region SelectionLength

        private static object OnIsReadOnlyHelperPropertyCoerce(DependencyObject d, object value)
        {
            // An unset helper value is coerced to the control's current IsReadOnly.
            if (value == DependencyProperty.UnsetValue)
            {
                return (((SyntaxHighlightingTextBox)d)).IsReadOnly;
            }
            return value;
        }

        private static void OnIsReadOnlyHelperPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SyntaxHighlightingTextBox item = (SyntaxHighlightingTextBox)d;
            // Pushes the helper value into IsReadOnly.
            item.IsReadOnly = (bool)e.NewValue;
        }

        int IExtendedTextBoxBase.SelectionLength
        {
            get
            {
                return base.SelectionLength;
            }
        }
        #endregion

    }

    /// <summary>
    /// Holds the color name and text of the highlighted span under the caret. The setters are
    /// internal, and the values are dependency properties so a view can bind to them.
    /// </summary>
    public class Section : DependencyObject
    {
        /// <summary>
        /// Registered without a default value, so both properties read null until the control first
        /// writes them.
        /// </summary>
        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(string), typeof(Section));
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(Section));

        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public string Type
        {
            get { return (string)GetValue(TypeProperty); }
            internal set { SetValue(TypeProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            internal set { SetValue(TextProperty, value); }
        }
    }
}
