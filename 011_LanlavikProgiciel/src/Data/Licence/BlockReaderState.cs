/*
 * Pairs a block kind with a count of values read in it, so a reader walking nested blocks can
 * restore both once a child block ends.
 */
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Permet de conserver les states du reader
    /// </summary>
    internal class BlockReaderState
    {
        internal BlockReaderState(BinaryBlockKind kind, int currentLine)
        {
            this.BlockKind = kind;
            this.CurrentLine = currentLine;
        }

        internal int CurrentLine { get; set; }

        internal BinaryBlockKind BlockKind { get; set; }
    }
}
