/*
 * Field data for images whose value is either a Stream or a byte array. The XML Value holds only a
 * generated file-style name, not the image bytes. It is written alongside the Source format and,
 * for tiled sources, the maximum tile length. The name is created lazily on first read once image
 * data is present, and it can also be set explicitly.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Xml;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public class ImageFieldData : FieldData
    {
        /// <summary>
        /// This is the default for MaxTileLength, and the tile and update-image request arguments
        /// use it as well.
        /// </summary>
        public const int DefaultTileLength = 2088960;

        #region Methods

        #region Properties

        private string _imageName;

        internal string ImageName
        {
            get
            {
                // With no image data, a null name returns empty without caching anything, so a
                // value assigned later still gets its own name. With data present, a new Guid
                // string is created once and reused by every later read.
                if (this._imageName == null)
                {
                    if (this.StreamValue == null && this.BitsValue == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        this._imageName = Guid.NewGuid().ToString();
                        return this._imageName;
                    }
                }

                return this._imageName;
            }
            set
            {
                // A name containing characters invalid in file names throws
                // ArgumentOutOfRangeException. Null is accepted and makes the next read generate a
                // name again.
                if ((value != null) && (value.IndexOfAny(Path.GetInvalidFileNameChars()) != -1))
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                this._imageName = value;
            }
        }

        public bool IsStreamValue
        {
            get
            { return (this.Value as Stream == null) ? false : true; }
        }

        public Stream StreamValue
        {
            get
            {
                if (this.IsStreamValue)
                {
                    Stream s = this.Value as Stream;
                    if (s != null)
                    {
                        return s;
                    }
                }

                return null;
            }
        }

        public ImageFieldDataSource Source { get; set; }

        public int MaxTileLength { get; set; }

        /// <summary>
        /// Requires the exact runtime type byte[]. Any other value, including a Stream, gives
        /// false, and BitsValue then returns null.
        /// </summary>
        public bool IsBitsValue
        {
            get
            { return ((this.Value != null) && (this.Value.GetType() == typeof(byte[]))) ? true : false; }
        }

        /// <summary>
        /// Image as bits.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public byte[] BitsValue
        {
            get
            {
                if (this.IsBitsValue)
                {
                    byte[] s = (byte[])this.Value;
                    if (s != null)
                    {
                        return s;
                    }
                }

                return null;
            }
        }
        #endregion
      
        #region Constructors

        public ImageFieldData(Field field)
            : this(field, ImageFieldDataSource.BmpData)
        {
        }

        public ImageFieldData(Field field, ImageFieldDataSource source)
            : this(field, source, (Stream) null)
        {
        }

        /// <summary>
        /// Every constructor ends here. The value may be null, and MaxTileLength starts at
        /// DefaultTileLength.
        /// </summary>
        public ImageFieldData(Field field, ImageFieldDataSource source, Stream value)
            : base(field, value)
        {
            this.Source = source;
            this.MaxTileLength = DefaultTileLength;
        }
        #endregion

        protected override void SerializeXmlItemAttribute(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer", "Writer required.");
            }

            writer.WriteAttributeString("Source", Enum.Format(typeof(ImageFieldDataSource), this.Source, "g"/* General Format */));
            // MaxLengthTile is written only for the TilesData source, formatted with the current
            // culture.
            if (this.Source == ImageFieldDataSource.TilesData)
            {
                writer.WriteAttributeString("MaxLengthTile", MaxTileLength.ToString(CultureInfo.CurrentCulture));
            }
        }

        protected override void SerializeXmlItemValue(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer", "Writer required.");
            }

            writer.WriteStartElement("Value");

            try
            {
                // The Value element holds only the image name. With neither a stream nor a byte
                // array, it is left empty.
                if (this.StreamValue != null)
                {
                    writer.WriteString(this.ImageName);
                }
                else if (this.BitsValue != null)
                {
                    writer.WriteString(this.ImageName);
                }
            }
            finally
            {
                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
