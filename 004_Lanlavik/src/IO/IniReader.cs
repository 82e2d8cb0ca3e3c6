using System;
using System.IO;

namespace Lanlavik.IO
{
    /// <summary>
    /// Forward-only reader of an INI text: each Read moves to the next section header ("[Name]")
    /// or key line ("Name=Value"); blank lines are skipped, and comment lines (';' or '#') too when
    /// IgnoreComments is set.
    /// </summary>
    public class IniReader : IDisposable
    {
        private TextReader _reader;

        public IniReader(TextReader reader)
        {
            _reader = reader;
            ReadState = IniReadState.Initial;
        }

        public bool IgnoreComments { get; set; }

        public IniReadState ReadState { get; private set; }

        public IniType Type { get; private set; }

        public string Name { get; private set; }

        public string Value { get; private set; }

        /// <summary>
        /// Moves to the next section header or key; false at the end of the text.
        /// </summary>
        public bool Read()
        {
            if (_reader == null)
            {
                ReadState = IniReadState.Closed;
                return false;
            }

            string line;
            while ((line = _reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || (IgnoreComments && (line[0] == ';' || line[0] == '#')))
                    continue;

                ReadState = IniReadState.Interactive;
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    Type = IniType.Section;
                    Name = line.Substring(1, line.Length - 2).Trim();
                    Value = null;
                }
                else
                {
                    int separator = line.IndexOf('=');
                    Type = IniType.Key;
                    Name = separator < 0 ? line : line.Substring(0, separator).Trim();
                    Value = separator < 0 ? string.Empty : line.Substring(separator + 1).Trim();
                }
                return true;
            }

            ReadState = IniReadState.EndOfFile;
            Type = IniType.Empty;
            Name = null;
            Value = null;
            return false;
        }

        /// <summary>
        /// Reads on to the next section header; false when there is none.
        /// </summary>
        public bool MoveToNextSection()
        {
            while (Read())
            {
                if (Type == IniType.Section)
                    return true;
            }
            return false;
        }

        public void Dispose()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
            ReadState = IniReadState.Closed;
        }
    }
}
