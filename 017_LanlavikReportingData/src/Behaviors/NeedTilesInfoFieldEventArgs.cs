/*
 * Carries an image field to handlers that describe how its image is split into tiles. The request
 * starts with no corner, no TilesInfo and a tile limit of ImageFieldData.DefaultTileLength.
 * LeftTopCorner, ImageDestSize and TilesInfo have internal setters, so only this assembly fills
 * them in, while MaxSizeTile stays public.
 */
using System.Drawing;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors
{
    public class NeedTilesInfoFieldEventArgs : BehaviorEventArgs
    {
        internal ImageFieldData _imageFieldData = null;

        #region Properties
        public Field ImageField
        {
            get
            {
                // When no image data was supplied, ImageField reads as null instead of throwing.
                if (this._imageFieldData != null)
                {
                    return this._imageFieldData.Field;
                }

                return null;
            }
        }

        public Point? LeftTopCorner { get; internal set; }

        public Size ImageDestSize { get; internal set; }

        public int MaxSizeTile { get; set; }

        public TilesInfo TilesInfo { get; internal set; }
        #endregion

        #region Constructors

        public NeedTilesInfoFieldEventArgs(ImageFieldData imageField)
        {
            this._imageFieldData = imageField;
            this.LeftTopCorner = null;
            this.MaxSizeTile = ImageFieldData.DefaultTileLength;
            this.TilesInfo = null;
        }
        #endregion
    }
}
