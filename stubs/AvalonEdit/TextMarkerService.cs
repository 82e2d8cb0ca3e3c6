// Stand-in for the text marker add-in of AvalonEdit (namespace Lanlavik.AvalonEdit.AddIn, after SharpDevelop's
// TextMarkerService): markers over parts of the document, created, found and removed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Lanlavik.AvalonEdit.Document;
using Lanlavik.AvalonEdit.Rendering;

namespace Lanlavik.AvalonEdit.AddIn
{
    /// <summary>How a marker is drawn.</summary>
    [Flags]
    public enum TextMarkerTypes
    {
        None = 0x0000,
        SquigglyUnderline = 0x001,
        NormalUnderline = 0x002,
        DottedUnderline = 0x004,
        LineInScrollBar = 0x0100,
        ScrollBarRightTriangle = 0x0400,
        ScrollBarLeftTriangle = 0x0800,
        CircleInScrollBar = 0x1000,
    }

    /// <summary>A marker over a part of the text.</summary>
    public interface ITextMarker : ISegment
    {
        /// <summary>Whether the marker was removed.</summary>
        bool IsDeleted { get; }

        /// <summary>How the marker is drawn.</summary>
        TextMarkerTypes MarkerTypes { get; set; }

        /// <summary>The colour of the marker's line.</summary>
        Color MarkerColor { get; set; }

        /// <summary>The background of the marked text.</summary>
        Color? BackgroundColor { get; set; }
    }

    /// <summary>Makes and removes markers.</summary>
    public interface ITextMarkerService
    {
        /// <summary>A marker over <paramref name="length"/> characters at <paramref name="startOffset"/>.</summary>
        ITextMarker Create(int startOffset, int length);

        /// <summary>Removes a marker.</summary>
        void Remove(ITextMarker marker);

        /// <summary>Removes the markers matching <paramref name="predicate"/>.</summary>
        void RemoveAll(Predicate<ITextMarker> predicate);
    }

    /// <summary>The markers of a document.</summary>
    public sealed class TextMarkerService : IBackgroundRenderer, IVisualLineTransformer, ITextMarkerService
    {
        private readonly TextDocument _document;
        private readonly List<TextMarker> _markers = new List<TextMarker>();

        /// <summary>The markers of <paramref name="document"/>.</summary>
        public TextMarkerService(TextDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            _document = document;
        }

        /// <summary>The live markers.</summary>
        public IEnumerable<ITextMarker> TextMarkers
        {
            get { return _markers.ToArray(); }
        }

        /// <inheritdoc/>
        public ITextMarker Create(int startOffset, int length)
        {
            if (startOffset < 0 || length < 0 || startOffset + length > _document.TextLength)
                throw new ArgumentOutOfRangeException("startOffset");
            var marker = new TextMarker(startOffset, length);
            _markers.Add(marker);
            return marker;
        }

        /// <inheritdoc/>
        public void Remove(ITextMarker marker)
        {
            var textMarker = marker as TextMarker;
            if (textMarker != null && _markers.Remove(textMarker))
                textMarker.IsDeleted = true;
        }

        /// <inheritdoc/>
        public void RemoveAll(Predicate<ITextMarker> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException("predicate");
            foreach (TextMarker marker in _markers.Where(m => predicate(m)).ToList())
                Remove(marker);
        }

        private sealed class TextMarker : ITextMarker
        {
            public TextMarker(int offset, int length)
            {
                Offset = offset;
                Length = length;
            }

            public int Offset { get; private set; }

            public int Length { get; private set; }

            public int EndOffset
            {
                get { return Offset + Length; }
            }

            public bool IsDeleted { get; set; }

            public TextMarkerTypes MarkerTypes { get; set; }

            public Color MarkerColor { get; set; }

            public Color? BackgroundColor { get; set; }
        }
    }
}
