// Stand-in for AvalonEdit's editor control (namespaces Lanlavik.AvalonEdit, .Editing and .Rendering of the project's
// copy): the editor shows its document in a WPF text box; caret, selection and text go through the document, and the
// highlighter of its definition is offered as a service of the text area.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lanlavik.AvalonEdit.Document;
using Lanlavik.AvalonEdit.Editing;
using Lanlavik.AvalonEdit.Highlighting;

namespace Lanlavik.AvalonEdit.Rendering
{
    /// <summary>Draws behind the text.</summary>
    public interface IBackgroundRenderer
    {
    }

    /// <summary>Changes how lines are shown.</summary>
    public interface IVisualLineTransformer
    {
    }

    /// <summary>The view of the text.</summary>
    public class TextView
    {
        private readonly Collection<IBackgroundRenderer> _backgroundRenderers = new Collection<IBackgroundRenderer>();
        private readonly Collection<IVisualLineTransformer> _lineTransformers = new Collection<IVisualLineTransformer>();
        private readonly UIElement _host;

        internal TextView(UIElement host)
        {
            _host = host;
        }

        /// <summary>What draws behind the text.</summary>
        public Collection<IBackgroundRenderer> BackgroundRenderers
        {
            get { return _backgroundRenderers; }
        }

        /// <summary>What changes how lines are shown.</summary>
        public Collection<IVisualLineTransformer> LineTransformers
        {
            get { return _lineTransformers; }
        }

        /// <summary>Draws the view again.</summary>
        public void Redraw()
        {
            _host.InvalidateVisual();
        }
    }
}

namespace Lanlavik.AvalonEdit.Editing
{
    /// <summary>The caret, as an offset of the document.</summary>
    public class Caret
    {
        private readonly TextBox _box;
        private readonly TextDocument _document;

        internal Caret(TextBox box, TextDocument document)
        {
            _box = box;
            _document = document;
            _box.SelectionChanged += (s, e) => PositionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised when the caret moved.</summary>
        public event EventHandler PositionChanged;

        /// <summary>The caret's offset.</summary>
        public int Offset
        {
            get { return _box.CaretIndex; }
            set { _box.CaretIndex = value; }
        }

        /// <summary>The caret's line, from 1.</summary>
        public int Line
        {
            get { return _document.GetLineByOffset(Math.Min(Offset, _document.TextLength)).LineNumber; }
        }
    }

    /// <summary>The editing area: caret, view and services.</summary>
    public class TextArea : ContentControl
    {
        private readonly TextEditor _editor;

        internal TextArea(TextEditor editor, TextBox box)
        {
            _editor = editor;
            Content = box;
            Caret = new Caret(box, editor.Document);
            TextView = new Rendering.TextView(box);
        }

        /// <summary>The caret.</summary>
        public Caret Caret { get; private set; }

        /// <summary>The view of the text.</summary>
        public Rendering.TextView TextView { get; private set; }

        /// <summary>The highlighter when asked for <see cref="IHighlighter"/>, else the document's services.</summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IHighlighter))
                return _editor.Highlighter;
            return _editor.Document.ServiceProvider.GetService(serviceType);
        }
    }
}

namespace Lanlavik.AvalonEdit
{
    /// <summary>The editor.</summary>
    public class TextEditor : Control
    {
        private readonly TextBox _box = new TextBox { AcceptsReturn = true, AcceptsTab = true };
        private readonly TextDocument _document = new TextDocument();
        private IHighlightingDefinition _syntaxHighlighting;
        private bool _updating;

        /// <summary>An editor of an empty document.</summary>
        public TextEditor()
        {
            TextArea = new TextArea(this, _box);
            AddVisualChild(TextArea);
            _box.TextChanged += (s, e) => Sync(() => _document.Text = _box.Text);
            _document.TextChanged += (s, e) =>
            {
                Sync(() => _box.Text = _document.Text);
                TextChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        /// <summary>Raised when the text changed.</summary>
        public event EventHandler TextChanged;

        /// <summary>The document edited.</summary>
        public TextDocument Document
        {
            get { return _document; }
        }

        /// <summary>The editing area.</summary>
        public TextArea TextArea { get; private set; }

        /// <summary>The whole text.</summary>
        public string Text
        {
            get { return _document.Text; }
            set { _document.Text = value; }
        }

        /// <summary>Whether the text cannot be changed.</summary>
        public bool IsReadOnly
        {
            get { return _box.IsReadOnly; }
            set { _box.IsReadOnly = value; }
        }

        /// <summary>Where the selection starts.</summary>
        public int SelectionStart
        {
            get { return _box.SelectionStart; }
            set { _box.SelectionStart = value; }
        }

        /// <summary>How long the selection is.</summary>
        public int SelectionLength
        {
            get { return _box.SelectionLength; }
            set { _box.SelectionLength = value; }
        }

        /// <summary>The highlighting definition.</summary>
        public IHighlightingDefinition SyntaxHighlighting
        {
            get { return _syntaxHighlighting; }
            set
            {
                _syntaxHighlighting = value;
                Highlighter = value == null ? null : new DocumentHighlighter(_document, value);
                TextArea.TextView.Redraw();
            }
        }

        internal DocumentHighlighter Highlighter { get; private set; }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return TextArea;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            TextArea.Measure(constraint);
            return TextArea.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            TextArea.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        private void Sync(Action action)
        {
            if (_updating)
                return;
            _updating = true;
            try
            {
                action();
            }
            finally
            {
                _updating = false;
            }
        }
    }
}
