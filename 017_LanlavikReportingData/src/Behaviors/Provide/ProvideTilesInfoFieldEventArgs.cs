/*
 * Read-only snapshot of a tiles-info request, made when the provide notification is built. It
 * copies the request's image field, top-left corner, maximum tile size and tiles info.
 */
namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
	using System;
    using Lanlavik.Reporting.Data.ReportDescription;
    using System.Drawing;
    using Lanlavik.Reporting.Data.Behaviors.Request;

    /// <summary>
    /// Parameters for the event <see cref="IProvideBehavior.ProvideTilesInfoField"/>
    /// </summary>
    public class ProvideTilesInfoFieldEventArgs : Lanlavik.Reporting.Behaviors.BehaviorEventArgs
    {
        #region .ctor
		/// <summary>
		/// Throws on a null argument. The values are read once here, so later changes to the
		/// request args are not reflected, and the private setters stop handlers from changing
		/// them.
		/// </summary>
		public ProvideTilesInfoFieldEventArgs(NeedTilesInfoFieldEventArgs needArgs)
		{
            if (needArgs == null)
			{
				throw new ArgumentNullException("needArgs");
            }

            this.ImageField = needArgs.ImageField;
            this.LeftTopCorner = needArgs.LeftTopCorner;
            this.MaxSizeTile = needArgs.MaxSizeTile;
            this.TilesInfo = needArgs.TilesInfo;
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

        /// <summary>
        /// Copied as is from the request, so it may be null.
        /// </summary>
        public System.Drawing.Point? LeftTopCorner
        {
            get;
            private set;
        }

        public int MaxSizeTile
        {
            get;
            private set;
        }

        public TilesInfo TilesInfo
        {
            get;
            private set;
        }
	}
}
