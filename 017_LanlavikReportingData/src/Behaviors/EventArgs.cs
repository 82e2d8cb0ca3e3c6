using System;
using System.IO;
using Lanlavik.Reporting.Data.Behaviors.Provide;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Data.Behaviors.Request;
namespace Lanlavik.Reporting.Data.Behaviors
{
    /// <summary>
    /// Parameters  for the event <see>IBehavior.FormAddTitleBookMark</see>
    /// </summary>
    public class FormAddTitleBookMarkEventArgs : Lanlavik.Reporting.Behaviors.BehaviorEventArgs
    {
        /// <summary>
        /// Settable by handlers, so a handler can change the title of the bookmark.
        /// </summary>
        public string TitleBookMark
        {
            set;
            get;
        }

        #region event arguments class

        public FormAddTitleBookMarkEventArgs(string titleBookMark)
        {
            TitleBookMark = titleBookMark;
        }
        #endregion
    }

    /// <summary>
    /// Parameters for the events <see cref="IBehavior.InitializeDocument"/> and <see cref="IBehavior.FinalizeDocument"/>
    /// </summary>
    public class DocumentEventArgs : Lanlavik.Reporting.Behaviors.BehaviorEventArgs
    {
    }

    /// <summary>
    /// Parameters for the event <see cref="IBehavior.NeedTileData"/>
    /// </summary>
    public class NeedTileDataFieldEventArgs : Lanlavik.Reporting.Behaviors.BehaviorEventArgs
    {
        #region event arguments class

        /// <summary>
        /// Internal so the engine can reach the image data directly. ImageField returns null when
        /// this is null.
        /// </summary>
        internal ImageFieldData _imageFieldData;
        private string _tileName;

        public Field ImageField
        {
            get
            {
                if(_imageFieldData != null)
                {
                    return _imageFieldData.Field;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the desired size of the destination tile
        /// </summary>
        public System.Drawing.Size ImageDestSize
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the tilesinfo of the image who is the
        /// owner of this tile.
        /// It's not null but the size of the canvas is an empty size
        /// if the image has no resizing  cells.
        /// </summary>
        public TilesInfo TilesInfo
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the index column of the tile.
        /// -1 if the image has no resizing cells
        /// </summary>
        public int TileIndexColumn
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the index line of the tile
        /// -1 if the image has no resizing cells
        /// </summary>
        public int TileIndexLine
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the name of the file to create in the report data.
        /// It's just a suggestive name.
        /// Don't add an extension
        /// </summary>
        internal string TileName
        {
            get
            {
                // Built once on the first read and cached. With values Photo, 2 and 3 the name is
                // "Photo_2_3". Set the indexes before the first read, or the cached name keeps the
                // old ones.
                if (_tileName == null)
                {
                    if (this.ImageField == null)
                    {
                        _tileName = String.Empty;
                    }
                    else
                    {
                        // This uses the current culture, so the number text in the name follows
                        // the machine's culture.
                        _tileName = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}_{1}_{2}",
                            this.ImageField.Name, this.TileIndexColumn, this.TileIndexLine);
                    }
                }

                return _tileName;
            }
            set
            {
                // Setting null clears the cache, so the next read builds the name again from the
                // field and the indexes.
                if (value != null)  //it's correct to give value = null.
                {
                    // The name becomes a file name, so characters that are invalid in file names
                    // are rejected.
                    if (value.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                    {
                        throw new ArgumentOutOfRangeException("TileName");
                    }
                }
                _tileName = value;
            }
        }

        public ImageFieldDataSource TileSource
        {
            get;
            set;
        }

        /// <summary>
        /// Gets ot Sets the value of the tile who will be set
        /// in the XmlDataFile
        /// </summary>
        public object TileValue
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// The indexes start at -1, which means the image has no resizing cells. The source starts
        /// as bitmap data and the value as null.
        /// </summary>
        public NeedTileDataFieldEventArgs(ImageFieldData imageField)
        {
            _imageFieldData = imageField;

            TilesInfo = null;
            TileIndexColumn = -1;
            TileIndexLine = -1;
            TileSource = ImageFieldDataSource.BmpData;
            TileValue = null;
        }
    }

    /// <summary>
    /// Parameters for the event <see cref="IRenderBehavior.ProvidePageNumber"/>
    /// </summary>
    public class ProvidePageNumberEventArgs : Lanlavik.Reporting.Behaviors.BehaviorEventArgs
    {
        #region event arguments class

        /// <summary>
        /// Initializes a new ProvidePageNumberEventArgs.
        /// </summary>
        /// <param name="reportNumber">The unique report number</param>
        /// <param name="previewReportsPageCount">The total page count of reports preceding the current one</param>
        /// <param name="totalPageCount">The total page count</param>
        /// <param name="pageNumber">The current page number</param>
        public ProvidePageNumberEventArgs(int reportNumber, int previewReportsPageCount, int totalPageCount, int pageNumber)
        {
            // Values are stored as given with no range checks. The documented page number to show
            // is PreviewReportsPageCount + PageNumber, so 10 preceding pages and page 2 give 12.
            ReportNumber = reportNumber;
            PreviewReportsPageCount = previewReportsPageCount;
            TotalPageCount = totalPageCount;
            PageNumber = pageNumber;
        }

        /// <summary>
        /// Gets the report number
        /// </summary>
        public int ReportNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the total page count of reports preceding the current one
        /// </summary>
        public int PreviewReportsPageCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the total page count
        /// </summary>
        public int TotalPageCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets, with the page number, the page number to set
        /// (page number = PreviewReportsPageCount + pageNumber)
        /// </summary>
        public int PageNumber
        {
            get;
            private set;
        }

        #endregion
    }
}
