/*
 * Holds what a reader collects for one open block: its kind and, in read order, the values found
 * directly inside it.
 */
using System.Collections.Generic;

namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
    internal class BinaryBlockReaderState
    {
        public BinaryBlockReaderState()
        {
            Values = new Queue<object>();
        }
        public Queue<object> Values { get; set; }
        public BinaryBlockKind BlockKind { get; set; }
    }
}
