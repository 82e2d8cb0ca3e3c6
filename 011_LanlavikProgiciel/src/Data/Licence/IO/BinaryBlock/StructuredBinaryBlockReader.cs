/*
 * Reads a block stream while checking its nesting against a layout that a subclass supplies for a
 * given version. Parse hands three callbacks to the base parser: HandlingBlock pushes a fresh
 * state for each opened block and checks it against the layout, HandleValue queues each value into
 * the innermost open block's state, and HandledBlock pops that state. SetBlockStructure must be
 * called before parsing, because HandlingBlock indexes the layout array.
 */
using System.Collections.Generic;
using System.IO;

namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
    internal abstract class StructuredBinaryBlockReader : BinaryBlockReader
    {
        private BinaryBlockStructure[] _blockStructure;
        private Stack<BinaryBlockReaderState> _stackState;
        private int _blockStructureIndex;
        protected abstract BinaryBlockStructure[] GetBlockStructure(int version);

        protected Queue<object> Values
        {
            get
            {
                return _stackState.Peek().Values;
            }
        }

        protected int Level
        {
            get
            {
                return _stackState.Count;
            }
        }

        internal StructuredBinaryBlockReader(Stream stream)
            : base(stream)
        {
            _stackState = new Stack<BinaryBlockReaderState>();
        }
        protected void SetBlockStructure(int version)
        {
            _blockStructure = GetBlockStructure(version);
        }

        internal virtual void HandlingBlock(BinaryBlockKind kind, int size)
        {
            BinaryBlockReaderState state = new BinaryBlockReaderState();
            state.BlockKind = kind;
            _stackState.Push(state);

            // Level counts the open blocks including the one just pushed, so the outermost block
            // is level 1. A check happens only when the current layout entry is at this depth. A
            // required entry must match the kind and is consumed. For an optional entry, the kind
            // must also match, and the index moves on only when the next entry is at the same
            // depth, in which case that entry must match too.
            if (_blockStructure[_blockStructureIndex].Level == Level)
            {
                if (_blockStructure[_blockStructureIndex].Kind != kind)
                    throw new System.Exception("Incorrect BinaryBlockKind");

                if (_blockStructure[_blockStructureIndex].Mandatory)
                {
                    _blockStructureIndex++;
                }
                else
                {
                    if (_blockStructure[_blockStructureIndex + 1].Level == Level)
                    {
                        if (_blockStructure[_blockStructureIndex + 1].Kind != kind)
                            throw new System.Exception("Incorrect BinaryBlockKind");

                        _blockStructureIndex++;
                    }
                }
            }
        }
        internal virtual void HandledBlock(BinaryBlockKind kind, int size)
        {
            _stackState.Pop();

        }

        internal virtual void HandleValue(BinaryBlockKind kind, object value)
        {
            Values.Enqueue(value);
        }

        internal void Parse()
        {
            Parse(new BlockHandler(HandlingBlock), new BlockHandler(HandledBlock), new ValueHandler(HandleValue));
        }
    }
}
