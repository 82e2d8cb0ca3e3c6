using System;
namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    /// <summary>
    /// Describe expression text and binary.
    /// </summary>
    [Serializable]
    internal class NativeExpression
    {
        /// <summary>
        ///  Get the text of the expression.
        /// </summary>
        public String Text { get; set; }

        /// <summary>
        ///  Get the binary tree for the text of the expression.
        /// </summary>
        public Byte[] BinaryTree { get; set; }

        /// <summary>
        /// Create a new NativeExpression.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="binary"></param>
        public NativeExpression(String text, Byte[] binary)
        {
            this.Text = text;
            this.BinaryTree = binary;
        }
    }
}
