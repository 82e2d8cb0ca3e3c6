namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
	using System;
    using Lanlavik.Reporting.Data.ReportDescription;
    using Lanlavik.Reporting.Data.Behaviors.Request;

    /// <summary>
    /// Parameters for the event <see cref="IProvideBehavior.ProvideTileDataField"/>
    /// </summary>
    public class ProvideTileDataFieldEventArgs : Lanlavik.Reporting.Behaviors.BehaviorEventArgs
    {
        #region .ctor

		/// <summary>
		/// A snapshot of the request taken at construction. Changes to the request made after this
		/// point are not seen here.
		/// </summary>
		public ProvideTileDataFieldEventArgs(NeedTileDataFieldEventArgs eventArgs)
		{
			if (eventArgs == null)
			{
				throw new ArgumentNullException("eventArgs");
			}

            this.ImageField = eventArgs.ImageField;
            this.TilesInfo = eventArgs.TilesInfo;
            this.TileIndexColumn = eventArgs.TileIndexColumn;
            this.TileIndexLine = eventArgs.TileIndexLine;
            // Reading TileName may build and cache the name on the source arguments as a side
            // effect.
            this.TileName = eventArgs.TileName;
            this.TileValue = eventArgs.TileValue;
		}
        #endregion

        /// <summary>
        /// Gets the image field
        /// </summary>
        public Field ImageField
        {
            get;
            private set;
        }

        public TilesInfo TilesInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the index column of the tile.
        /// -1 if the image has no resizing cells
        /// </summary>
        public int TileIndexColumn
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the index line of the tile
        /// -1 if the image has no resizing cells
        /// </summary>
        public int TileIndexLine
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the name of the file to create in the report data.
        /// It's just a suggestive name.
        /// Don't add an extension
        /// </summary>
        public string TileName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the value of the tile who will be set
        /// in the XmlDataFile
        /// </summary>
        public object TileValue
        {
            get;
            private set;
        }
    }
}
