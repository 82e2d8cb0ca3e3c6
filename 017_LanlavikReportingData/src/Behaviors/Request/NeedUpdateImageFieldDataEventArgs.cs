/*
 * Asks handlers how an image field's data should be produced. Source defaults to BmpData and
 * MaxTileLength to ImageFieldData.DefaultTileLength, matching ImageFieldData's own defaults. The
 * parameterless constructor leaves Field null.
 */
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public class NeedUpdateImageFieldDataEventArgs : BehaviorEventArgs
    {
        #region Properties
        public Field Field { get; private set; }

        public ImageFieldDataSource  Source { get; set; }

        public int MaxTileLength { get; set; }
        #endregion

        #region Constructors

        public NeedUpdateImageFieldDataEventArgs()
        {
            this.Source = ImageFieldDataSource.BmpData;
            this.MaxTileLength = ImageFieldData.DefaultTileLength;
        }

        public NeedUpdateImageFieldDataEventArgs(Field imageField)
            : this()
        {
            this.Field = imageField;
        }

        #endregion
    }
}
