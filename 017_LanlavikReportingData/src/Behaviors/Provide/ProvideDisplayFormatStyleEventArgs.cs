/*
 * Hands the display format styles gathered by a request on to provide-side handlers. A null
 * request is rejected, and the request's business result is merged in.
 */
using System;
using System.Collections.ObjectModel;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription.Graphic;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    public class ProvideDisplayFormatStyleEventArgs : BehaviorEventArgs
    {
        #region Properties

        public Collection<DisplayFormatStyle> DisplayFormatStyles { get; private set; }

        #endregion

        #region Constructors

        public ProvideDisplayFormatStyleEventArgs(NeedDisplayFormatStyleEventArgs needArgs)
        {
            if (needArgs == null)
            {
                throw new ArgumentNullException("needArgs");
            }

            // This is the same collection instance as the request's, so items added or removed
            // through either object are seen by both.
            this.DisplayFormatStyles = needArgs.DisplayFormatStyles;
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }
        #endregion
    }
}
