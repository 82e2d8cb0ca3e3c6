/*
 * Exposes a StringBuilder as a readable, writable and seekable Stream, storing each byte as one
 * char and reading each char back as one byte. A single position field is shared by Read, Write
 * and Seek, so a write followed by a read continues from where the write stopped unless the caller
 * seeks back first. Length is the builder's char count, and SetLength truncates it or pads it with
 * '\0' chars.
 */
namespace Lanlavik.IO {
	using System;
	using System.IO;
	using System.Text;

	public class StringStream : Stream {
		#region Instance Variables
		/// <summary>
		/// Holds the stream content at one char per byte, so its Length is the stream Length.
		/// </summary>
		private StringBuilder _sb;
		/// <summary>
		/// Next index to read or write. It can sit beyond the end after Seek or a Position set,
		/// where Read returns 0 and Write pads the gap.
		/// </summary>
		private int _position;
		#endregion

		#region Constructors
		public StringStream()
			: this(16) {
		} // end constructor

		public StringStream(int capacity) {
			if (capacity < 0) {
				throw new ArgumentOutOfRangeException("capacity");
			}
			_sb = new StringBuilder(capacity);
		} // end constructor
		#endregion

		#region Properties
		public int Capacity {
			get {
				return _sb.Capacity;
			}
			set {
				_sb.Capacity = value;
			}
		}

		public override bool CanRead {
			get {
				// Reading is always supported, as with most streams.
				return true;
			}
		} // end CanRead

		public override bool CanSeek {
			get {
				return true;
			}
		} // end CanSeek

		public override bool CanWrite {
			get {
				return true;
			}
		} // end CanWrite

		public override long Length {
			get {
				return _sb.Length;
			}
		} // end Length

		public override long Position {
			get {
				return _position;
			}
			set {
				if (value < 0 || value > Int32.MaxValue) {
					throw new ArgumentOutOfRangeException("value", "Bad new value for Position.");
				}
				_position = (int)value;
			}
		} // end Position
		#endregion

		#region Methods
		public override string ToString() {
			return _sb.ToString();
		} // end ToString

		// -------------------------- StreamWriter methods -----------------------
		public override void Flush() {
		} // end Flush

		// -------------------------- StreamReader methods -------------------------
		public override int Read(
			byte[] buffer, int offset, int count) {
			if (buffer == null) {
				throw new NullReferenceException("buffer");
			}
			if (offset < 0) {
				throw new ArgumentOutOfRangeException("offset");
			}
			if (count < 0) {
				throw new ArgumentOutOfRangeException("count");
			}
			if (buffer.Length - offset < count) {
				throw new ArgumentException("The length of 'buffer' isn't more large for start Read to 'offset' and for this 'count'", "offset");
			}

			// At or past the end the call returns 0 at once, which read loops such as
			// StreamHelper.CopyStream take as end of stream.
			if (_position >= this.Length) {
				return 0;
			}

			int readed = 0;
			while (readed < count) {
				if (_position >= this.Length) {
					return readed;
				}
				char ch = _sb[_position];
				// The cast keeps only the low 8 bits of the char, so a char 0x0141 reads back as
				// the byte 0x41.
				buffer[offset + readed] = (byte)ch;
				this.Position = this.Position + 1;
				readed++;
			} // end while
			return readed;
		} // end Read

		public override long Seek(long offset, SeekOrigin origin) {
			switch (origin) {
				case SeekOrigin.Begin:
					this.Position = offset;
					break;
				case SeekOrigin.Current:
					// Current and End assign the field directly instead of going through the
					// Position setter; End with offset -2 on a 10-char builder gives position 8.
					_position += (int)offset;
					break;
				case SeekOrigin.End:
					_position = _sb.Length + (int)offset;
					break;
			} // end switch
			return this.Position;
		} // end Seek

		public override void SetLength(long value) {
			if (value < 0 || value > Int32.MaxValue) {
				throw new ArgumentOutOfRangeException("value", "Bad new value for SetLength.");
			}
			_sb.Length = (int)value;
		} // end SetLength

		public override void Write(
			byte[] buffer, int offset, int count) {
			if (buffer == null) {
				throw new NullReferenceException();
			}
			if (offset < 0) {
				throw new ArgumentOutOfRangeException("offset");
			}
			if (count < 0) {
				throw new ArgumentOutOfRangeException("count");
			}
			if (buffer.Length - offset < count) {
				throw new ArgumentException("The length of 'buffer' isn't more large for start write to 'offset' and for this 'count'", "offset");
			}

			// Every write stores at the position, overwriting or extending as needed, and then
			// advances the position by count.
			for (int i = offset; i < offset + count; i++) {
				// Index in the builder for buffer[i]: with position 5 and offset 2, i = 3 gives p
				// = 6.
				int p = _position + (i - offset);
				if (p < _sb.Length) {
					_sb[p] = (char)buffer[i];
				} else {
					if (p > _sb.Length) {
						// When the position was past the end, raising Length fills the gap with
						// '\0' chars, so with Length 3 and p 5 the byte lands at index 5.
						_sb.Length = p;
					}
					_sb.Append((char)buffer[i]);
				}
			}
			_position += count;
		}
		#endregion
	} // end class StringStream
}
