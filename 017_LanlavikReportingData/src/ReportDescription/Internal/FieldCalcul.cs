/*
 * Describes a calculated field built from an expression text and a binary tree form, both held in
 * one NativeExpression that the two read-only properties expose.
 */
namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    using System;

    [Serializable]
    internal class FieldCalcul : Field
    {
        private NativeExpression _condition;

        public string StringExpression
        {
            get
            {
                return this._condition.Text;
            }
        }

        public object BinaryTreeExpression
        {
            get
            {
                return this._condition.BinaryTree;
            }
        }

        public FieldCalcul(string name, string stringExpression, object binaryTreeExpression)
            : base(name)
        {
            byte[] tree = null;
            // The tree arrives either as a string, which is passed through
            // BaseConverter.AsciiToHexa, or as a byte array cast directly. If the conversion
            // throws ArgumentException, the tree stays null while the text is still kept.
            if (binaryTreeExpression as string != null)
            {
                try
                {
                    tree = BaseConverter.AsciiToHexa(binaryTreeExpression as string);
                }
                catch (ArgumentException)
                {
                    tree = null;
                }
            }
            else
            {
                tree = (byte[])binaryTreeExpression;
            }
            this._condition = new NativeExpression(stringExpression, tree);
        }
    }
}
