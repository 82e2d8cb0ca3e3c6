/*
 * Hands the graphic styles gathered by a request on to provide-side handlers. A null request
 * throws ArgumentNullException, and the request's business result is merged in.
 */
using System;
using System.Collections.ObjectModel;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription.Graphic;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    public class ProvideGraphicStyleEventArgs : BehaviorEventArgs
    {
        #region Properties

        public Collection<GraphicStyle> GraphicStyles { get; private set; }

        #endregion

        #region Constructors

        public ProvideGraphicStyleEventArgs(NeedGraphicStyleEventArgs needArgs)
        {
            if (needArgs == null)
            {
                throw new ArgumentNullException("needArgs");
            }

            // The collection is shared by reference with the request, not copied.
            this.GraphicStyles = needArgs.GraphicStyles;
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }

        #endregion
    }
}
