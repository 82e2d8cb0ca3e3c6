/*
 * Event data describing the node a NativeReportParser is currently on. Every getter reads straight
 * from the parser each time it is called, so the values reflect the parser's state at the moment
 * of reading, not at the moment the args were created. NewIdentifier is the one writable value: a
 * handler can set it, and for identifier nodes it starts out as the current identifier.
 */
using System;


namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
    /// <summary/>
    internal class NativeParserEventArgs : EventArgs
    {
        /// <summary>
        /// Must be non-null, because the constructor already reads NodeType through it.
        /// </summary>
        private NativeReportParser _nativeParser;
        /// <summary>
        /// Node Type.
        /// </summary>
        public NativeNodeType NodeType
        {
            get
            {
                return _nativeParser.NodeType;
            }
        }

        /// <summary>
        /// Operators Type.
        /// </summary>
        public NativeSyntaxRuleType OperatorType
        {
            get
            {
                return _nativeParser.SyntaxRuleType;

            }
        }

        /// <summary>
        /// Function Type.
        /// </summary>
        public NativeFunctionType FunctionType
        {
            get
            {
                return _nativeParser.FunctionType;
            }
        }

        /// <summary>
        /// Data Type.
        /// </summary>
        public NativeDataType ValueType
        {
            get
            {
                return _nativeParser.DataType;
            }
           
        }

        /// <summary>
        /// Identifier (for Functions).
        /// </summary>
        public String Identifier
        {
            get
            {
                return _nativeParser.Identifier;
            }
        }

        /// <summary>
        /// Value node data.
        /// </summary>
        public Object NodeValue
        {
            get
            {
                return _nativeParser.Data;
            }
        }

        /// <summary>
        /// The new Identifier for the node.
        /// </summary>
        public String NewIdentifier { get; set; }

        /// <summary>
        /// NewIdentifier starts as null and is prefilled only for identifier nodes, so a handler
        /// that leaves it alone keeps the existing identifier.
        /// </summary>
        public NativeParserEventArgs(NativeReportParser nativeParser)
            : base()
        {
            this._nativeParser = nativeParser;
            NewIdentifier = null;
            if (NodeType == NativeNodeType.Identifier)
            {
                NewIdentifier = Identifier;
            }
        }
    }
}
