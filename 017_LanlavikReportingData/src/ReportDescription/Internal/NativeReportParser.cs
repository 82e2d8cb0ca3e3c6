using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using Lanlavik;

namespace Lanlavik.Reporting.Data.ReportDescription.Internal
{
	/// <summary>
	/// Read report binary data.
	/// Called by ReportDescription to extract fields and sources used by native report.
	/// </summary>
	internal class NativeReportParser
	{
		/// <summary>
		/// These describe the node most recently read and are overwritten as parsing descends.
		/// </summary>
		private NativeNodeType _nodeType;
		private NativeSyntaxRuleType _syntaxRuleType;
		private NativeFunctionType _functionType;
		private NativeDataType _dataType;
		private string _identifier;
		private object _data;

		/// <summary>
		/// Read position in the buffer, shared by every recursive call of one parse.
		/// </summary>
		private int _nextIndex;
		private Collection<string> _identifiers;

		public event EventHandler<NativeParserEventArgs> NodeFound;


		#region Accesseurs publics

		/// <summary>
		/// Get type of current Node found
		/// </summary>
		/// <value>Result: a> NativeNodeType</value>
		internal NativeNodeType NodeType
		{
			get { return this._nodeType; }
		}
		
		/// <summary>
		/// Get type of current Syntax Rule found
		/// </summary>
		/// <value>Result: a> NativeSyntaxRuleType</value>
		internal NativeSyntaxRuleType SyntaxRuleType
		{
			get { return this._syntaxRuleType; }
		}
		
		/// <summary>
		/// Get type of current Function found
		/// </summary>
		/// <value>Result: a> NativeFunctionType</value>
		internal NativeFunctionType FunctionType
		{
			get { return this._functionType; }
		}

		/// <summary>
		/// Get type of current DataType found
		/// </summary>
		/// <value>Result: a> NativeDataType</value>
		internal NativeDataType DataType
		{
			get { return this._dataType; }
		}

		/// <summary>
		/// Get the identifier of the current field
		/// </summary>
		/// <value>Result: a> string</value>
		internal string Identifier
		{
			get { return this._identifier; }
		}

		/// <summary>
		/// Get the data value of the current constant
		/// </summary>
		/// <value>Result: a> Object</value>
		internal object Data
		{
			get { return this._data; }
		}

		/// <summary>
		/// Get the list of identifiers contained in the report
		/// </summary>
		/// <value>Result: a> StringCollection</value>
		internal Collection<string> Identifiers
		{
			get { return this._identifiers; }
		}
		#endregion

		#region Fonctions privées
		/// <summary>
		/// Parser Initialization
		/// </summary>
		private void Initialize()
		{
			this._nodeType = NativeNodeType.None;
			this._syntaxRuleType = NativeSyntaxRuleType.None;
			this._functionType = NativeFunctionType.None;
			this._dataType = NativeDataType.None;
			this._identifier = string.Empty;
			this._data = null;
			this._nextIndex = 0;

			// The same collection instance is reused, so a reference taken earlier from
			// Identifiers sees it cleared.
			if (this._identifiers == null)
				this._identifiers = new Collection<string>();
			else
				this._identifiers.Clear();
		}

		private byte GetNextByte(byte[] data)
		{
			byte[] oneByte = GetNextBytes(data, 1);
			if (oneByte != null)
				return oneByte[0];

			// Past the end this yields 0, which looks the same as a real zero byte.
			return 0;
		}

		/// <summary>
		/// Return a number of byte from the report
		/// </summary>
		/// <param name="data">Report binary data</param>
		/// <param name="count">Number of bytes read</param>
		/// <returns>Array of bytes</returns>
		private byte[] GetNextBytes(byte[] data, int count)
		{
			// Returns null without moving the cursor when the count is not positive or runs past
			// the end.
			if (count <= 0 || data.Length < this._nextIndex + count)
				return null;

			byte[] result = new byte[count];
			for (int i = 0; i < count; i++)
			{
				result[i] = data[this._nextIndex + i];
			}
			
			this._nextIndex += count;
			
			return result;
		}

		/// <summary>
		/// Retourne une chaine de caractères du fichier
		/// </summary>
		/// <param name="data">Report binary data</param>
		/// <param name="count">Number of bytes to read</param>
		/// <returns>Chain of characters</returns>
		private string GetNextString(byte[] data, int count)
		{
			if (count <= 0 || data.Length < this._nextIndex + count)
				return string.Empty;

			StringBuilder result = new StringBuilder(count);
			for (int i = 0; i < count; i++)
			{
				// Each byte is widened straight to a char.
				result.Append((char)data[this._nextIndex + i]);
			}

			this._nextIndex += count;
			
			return result.ToString();
		}
		#endregion

		#region Fonction de parsing
		/// <summary>
		/// Parsing function, recursive system
		/// </summary>
		/// <param name="binaryExpr">Binary report file</param>
		/// <param name="startNewParse">To start a new parse</param>
		/// <returns>Hexa value used as ASCII string</returns>
		private byte[] ParseBin(object binaryExpr, bool startNewParse)
		{
			// Holds the output as hex text and is converted back to bytes on return.
			string ascii = string.Empty;
			byte[] byteArr = null;

			try
			{
				// A string is taken as hex text. If it cannot be converted, or the input is
				// neither a string nor a byte array, the method returns null.
				string str = binaryExpr as string;
				if (str != null)
				{
					try
					{
						byteArr = BaseConverter.AsciiToHexa(str);
					}
					catch (ArgumentException)
					{
						byteArr = null;
					}
				}
				else
					byteArr = (byte[])binaryExpr;
			}
			catch (InvalidCastException)
			{	// Not a binary array
			}

			if (binaryExpr == null || byteArr == null)
				return null;

			// Only the outer call resets the state. Recursive calls pass false so that the cursor
			// and the collected identifiers carry on across child nodes.
			if (startNewParse)
				this.Initialize();

			// Input shorter than four bytes is not walked, and the cursor is not moved.
			if (byteArr.Length < 4)
				return BaseConverter.AsciiToHexa(ascii);

			byte[] nodeType = this.GetNextBytes(byteArr, 1);
			if (nodeType == null)
				return null;

			// A zero node type uses only that one byte and returns a single zero byte.
			if (nodeType[0] == 0) // Free module
				return new byte[1];

			this._nodeType = (NativeNodeType)nodeType[0];
			byte dataType = this.GetNextByte(byteArr);
			this._dataType = (NativeDataType)dataType;
			// The node type and data type bytes are copied to the output unchanged.
			byte[] nextByte = new byte[2];
			nextByte[0] = nodeType[0];
			nextByte[1] = dataType;
			ascii += BaseConverter.HexaToAscii(nextByte);

			switch (this._nodeType)
			{
				case NativeNodeType.Operator:

					byte[] syntaxRuleType = new byte[2];
					syntaxRuleType[0] = this.GetNextByte(byteArr);
					int value = syntaxRuleType[0];
					syntaxRuleType[1] = this.GetNextByte(byteArr);
					// The syntax rule is a little-endian 16-bit value. For example, bytes 05 01
					// give 0x0105 = 261.
					value += (syntaxRuleType[1] << 8);
					this._syntaxRuleType = (NativeSyntaxRuleType)value;

					this._functionType = NativeFunctionType.None;
					this._identifier = string.Empty;
					this._data = string.Empty;

					// The event is raised before the children are parsed, because the recursive
					// calls overwrite the current-node fields.
					if (this.NodeFound != null)
						this.NodeFound(this, new NativeParserEventArgs(this));

					ascii += BaseConverter.HexaToAscii(syntaxRuleType);

					// Order matters here: both children are read from the shared cursor, so the
					// left operand must be parsed before the right, and each call picks up where
					// the previous one stopped.
					byte[] left = (byte[])this.ParseBin(binaryExpr, false);
					byte[] right = (byte[])this.ParseBin(binaryExpr, false);
					ascii += BaseConverter.HexaToAscii(left);
					ascii += BaseConverter.HexaToAscii(right);

					break;
						
				case NativeNodeType.Function:

					byte[] functionType = new byte[1];
					this._syntaxRuleType = NativeSyntaxRuleType.None;
					functionType[0] = this.GetNextByte(byteArr);
					this._functionType = (NativeFunctionType)functionType[0];
					this._identifier = string.Empty;
					this._data = string.Empty;

					if (this.NodeFound != null)
						this.NodeFound(this, new NativeParserEventArgs(this));

					ascii += BaseConverter.HexaToAscii(functionType);

					byte[] lft = (byte[])this.ParseBin(binaryExpr, false);
					byte[] rgt = (byte[])this.ParseBin(binaryExpr, false);
					ascii += BaseConverter.HexaToAscii(lft);
					ascii += BaseConverter.HexaToAscii(rgt);

					break;

				case NativeNodeType.Constant:

					byte[] Data = null;
					this._syntaxRuleType = NativeSyntaxRuleType.None;
					this._functionType = NativeFunctionType.None;
					this._identifier = string.Empty;

					switch (this._dataType)
					{
						case NativeDataType.Alphanumeric:
							Data = new byte[4];
							Data[0] = GetNextByte(byteArr);
							ulong lng = (ulong)Data[0];
							Data[1] = GetNextByte(byteArr);
							// The string length is a little-endian 32-bit value. The four length
							// bytes are copied to the output as read.
							lng += (ulong)Data[1] << 8;
							Data[2] = GetNextByte(byteArr);
							lng += (ulong)Data[2] << 16;
							Data[3] = GetNextByte(byteArr);
							lng += (ulong)Data[3] << 24;
							ascii += BaseConverter.HexaToAscii(Data);
							int stringStart = this._nextIndex;
							this._data = GetNextString(byteArr, (int)lng);

							byte[] bytes = new byte[this._nextIndex - stringStart];
							Array.Copy(byteArr, stringStart, bytes, 0, bytes.Length);
							ascii += BaseConverter.HexaToAscii(bytes);
							break;

						case NativeDataType.Numeric:
						case NativeDataType.Currency:

							Data = this.GetNextBytes(byteArr, 10);
							this._data = I3EConverter.I3EExtendedFromBytes(Data);
							ascii += BaseConverter.HexaToAscii(Data);
							break;

						case NativeDataType.DateTime:

							Data = this.GetNextBytes(byteArr, 8);
							double doubleDateTime = I3EConverter.I3EDoubleFromBytes(Data);
							// The value counts days from 1899-12-30, with the fraction as time of
							// day. For example, 2.5 gives 1900-01-01 12:00.
							DateTime temp = new DateTime(1899, 12, 30);
							this._data = temp.AddDays(doubleDateTime);
							ascii += BaseConverter.HexaToAscii(Data);
							break;

						default:
							// No payload is read for an unknown data type, so only the two header
							// bytes are written out.
							this._data = null;
							break;
					}

					if (this.NodeFound != null)
						this.NodeFound(this, new NativeParserEventArgs(this));

					break;

				case NativeNodeType.Identifier:

					byte[] nextIdentifier = new byte[4];
					this._syntaxRuleType = NativeSyntaxRuleType.None;
					this._functionType = NativeFunctionType.None;
					this._data = string.Empty;

					nextIdentifier[0] = this.GetNextByte(byteArr);
					int identifierLength = nextIdentifier[0];
					nextIdentifier[1] = this.GetNextByte(byteArr);
					identifierLength += (nextIdentifier[1] << 8);
					nextIdentifier[2] = this.GetNextByte(byteArr);
					identifierLength += (nextIdentifier[2] << 16);
					nextIdentifier[3] = this.GetNextByte(byteArr);
					identifierLength += (nextIdentifier[3] << 24);

					this._identifier = this.GetNextString(byteArr, identifierLength);
					// Names are added in the order found, and duplicates are kept.
					this._identifiers.Add(this._identifier);

					NativeParserEventArgs args = new NativeParserEventArgs(this);
					if (this.NodeFound != null)
						this.NodeFound(this, args);

					// The comparison ignores case, so a rename that differs only in case keeps the
					// original name and its original length bytes.
					if (!args.NewIdentifier.Equals(args.Identifier, StringComparison.InvariantCultureIgnoreCase))
					{
						// The length is rewritten little-endian from the new name's character
						// count. For example, 300 characters gives 2C 01 00 00.
						nextIdentifier[0] = (byte)(args.NewIdentifier.Length & 0xFF);
						nextIdentifier[1] = (byte)((args.NewIdentifier.Length >> 8) & 0xFF);
						nextIdentifier[2] = (byte)((args.NewIdentifier.Length >> 16) & 0xFF);
						nextIdentifier[3] = (byte)((args.NewIdentifier.Length >> 24) & 0xFF);
						ascii += BaseConverter.HexaToAscii(nextIdentifier);
						byte[] chaine = Encoding.Default.GetBytes(args.NewIdentifier);
						ascii += BaseConverter.HexaToAscii(chaine);
					}
					else
					{
						ascii += BaseConverter.HexaToAscii(nextIdentifier);
						byte[] chaine = Encoding.Default.GetBytes(args.Identifier);
						ascii += BaseConverter.HexaToAscii(chaine);
					}
					break;

				default:
					// An unknown node type consumes no further bytes and writes a single zero byte
					// after the header.
					ascii += "00";
					break;
			}
			return BaseConverter.AsciiToHexa(ascii);
		}

		/// <summary>
		/// Parsing function
		/// </summary>
		/// <param name="binaryExpr">Binary report file</param>
		/// <returns>Hexa value used as ASCII string</returns>
		internal byte[] ParseBin(object binaryExpr)
		{
			return this.ParseBin(binaryExpr, true);
		}

		#endregion

		/// <summary>
		/// Construction by default
		/// </summary>
		internal NativeReportParser()
		{
			this.Initialize();
		}
	}
}
