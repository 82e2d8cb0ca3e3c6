// Stand-in for AvalonEdit's document model (the project's copy of AvalonEdit, namespace Lanlavik.AvalonEdit.Document):
// a text with lines, offsets and the service container the editor's add-ins register in.
using System;
using System.ComponentModel.Design;

namespace Lanlavik.AvalonEdit.Document
{
    /// <summary>A part of the text: where it starts and how long it is.</summary>
    public interface ISegment
    {
        /// <summary>Where the segment starts.</summary>
        int Offset { get; }

        /// <summary>How long the segment is.</summary>
        int Length { get; }

        /// <summary>Where the segment ends.</summary>
        int EndOffset { get; }
    }

    /// <summary>A line of the document.</summary>
    public class DocumentLine : ISegment
    {
        internal DocumentLine(int lineNumber, int offset, int length)
        {
            LineNumber = lineNumber;
            Offset = offset;
            Length = length;
        }

        /// <summary>The line's number, from 1.</summary>
        public int LineNumber { get; private set; }

        /// <summary>Where the line starts.</summary>
        public int Offset { get; private set; }

        /// <summary>The line's length, without its end of line.</summary>
        public int Length { get; private set; }

        /// <summary>Where the line ends (before its end of line).</summary>
        public int EndOffset
        {
            get { return Offset + Length; }
        }
    }

    /// <summary>The text edited.</summary>
    public class TextDocument
    {
        private string _text = string.Empty;
        private readonly ServiceContainer _services = new ServiceContainer();

        /// <summary>An empty document; its service container is itself a service of it.</summary>
        public TextDocument()
        {
            _services.AddService(typeof(IServiceContainer), _services);
        }

        /// <summary>Raised when the text changed.</summary>
        public event EventHandler TextChanged;

        /// <summary>The whole text.</summary>
        public string Text
        {
            get { return _text; }
            set
            {
                string text = value ?? string.Empty;
                if (text != _text)
                {
                    _text = text;
                    TextChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>How long the text is.</summary>
        public int TextLength
        {
            get { return _text.Length; }
        }

        /// <summary>The services of the document (its service container among them).</summary>
        public IServiceProvider ServiceProvider
        {
            get { return _services; }
        }

        /// <summary>The text of <paramref name="segment"/>.</summary>
        public string GetText(ISegment segment)
        {
            if (segment == null)
                throw new ArgumentNullException("segment");
            return _text.Substring(segment.Offset, segment.Length);
        }

        /// <summary>Puts <paramref name="text"/> in place of <paramref name="length"/> characters at <paramref name="offset"/>.</summary>
        public void Replace(int offset, int length, string text)
        {
            if (offset < 0 || length < 0 || offset + length > _text.Length)
                throw new ArgumentOutOfRangeException("offset");
            Text = _text.Substring(0, offset) + (text ?? string.Empty) + _text.Substring(offset + length);
        }

        /// <summary>The offset of a line and column (both from 1).</summary>
        public int GetOffset(int line, int column)
        {
            DocumentLine documentLine = GetLineByNumber(line);
            return documentLine.Offset + Math.Max(0, Math.Min(column - 1, documentLine.Length));
        }

        /// <summary>The line of number <paramref name="number"/> (from 1).</summary>
        public DocumentLine GetLineByNumber(int number)
        {
            int offset = 0;
            for (int line = 1; ; line++)
            {
                int end = LineEnd(offset);
                if (line == number)
                    return new DocumentLine(line, offset, end - offset);
                int next = NextLineStart(end);
                if (next < 0)
                    throw new ArgumentOutOfRangeException("number");
                offset = next;
            }
        }

        /// <summary>The line holding <paramref name="offset"/>.</summary>
        public DocumentLine GetLineByOffset(int offset)
        {
            if (offset < 0 || offset > _text.Length)
                throw new ArgumentOutOfRangeException("offset");
            int start = 0;
            for (int line = 1; ; line++)
            {
                int end = LineEnd(start);
                int next = NextLineStart(end);
                if (next < 0 || offset < next)
                    return new DocumentLine(line, start, end - start);
                start = next;
            }
        }

        private int LineEnd(int offset)
        {
            int end = offset;
            while (end < _text.Length && _text[end] != '\r' && _text[end] != '\n')
                end++;
            return end;
        }

        private int NextLineStart(int lineEnd)
        {
            if (lineEnd >= _text.Length)
                return -1;
            if (_text[lineEnd] == '\r' && lineEnd + 1 < _text.Length && _text[lineEnd + 1] == '\n')
                return lineEnd + 2;
            return lineEnd + 1;
        }
    }
}
