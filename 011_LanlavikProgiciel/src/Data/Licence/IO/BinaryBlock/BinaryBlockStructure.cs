/*
 * One expected entry of a block layout: its nesting level, its kind, and whether it is required.
 */
namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
    internal class BinaryBlockStructure
    {
        internal int Level;
        internal BinaryBlockKind Kind;
        internal bool Mandatory;
    }
}
