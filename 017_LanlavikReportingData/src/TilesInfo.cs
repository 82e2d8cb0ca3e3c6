using System.Drawing;


namespace Lanlavik.Reporting.Data
{
    /// <summary>
    /// Layout of an image split into tiles: the grid, the tile sizes, and the DPI pair used for
    /// scaling.
    /// </summary>
    public class TilesInfo
    {
        /// <summary>
        /// Tile dimension used when reporting was created
        /// </summary>
        public Size TileSize { get; set; }

        /// <summary>
        /// Last tile's dimension
        /// It may be smaller than standard tileSize
        /// </summary>
        public Size LastTileSize { get; set; }

        /// <summary>
        /// Tile number per line
        /// </summary>
        public int TilesPerLine { get; set; }

        /// <summary>
        /// Tile number per column
        /// </summary>
        public int TileLines { get; set; }

        /// <summary>
        /// Target image size ( = reporting's field size)
        /// </summary>
        public Size FieldImageSize { get; internal set; }

        /// <summary>
        /// Target image Dpi ( = reporting's field dpi)
        /// </summary>
        public int DpiSource { get; internal set; }

        /// <summary>
        /// Tiles Dpi
        /// </summary>
        public int DpiDest { get; internal set; }

        /// <summary>
        /// Update the tiles bitmap resolution according to the target resolution.
        /// </summary>
        public double SourceToDestFactor
        {
            get
            {
                // A missing or non-positive DPI gives a factor of 1 (no scaling); otherwise the
                // factor is dest over source, for example 300 over 150 gives 2.0.
                if (DpiDest <= 0 || DpiSource <= 0)
                    return 1.0;
                return (double)DpiDest / (double)DpiSource;
            }
        }

        /// <summary>
        /// Tiles bitmap's size
        /// </summary>
        public Size SourceImageSize { get; set; }

        public bool FieldIsAutoSize { get; internal set; }
        public bool FieldIsCenter { get; internal set; }
        public bool FieldIsStretch { get; internal set; }
        public bool FieldIsFProportionalStretch { get; internal set; }
    }
}
