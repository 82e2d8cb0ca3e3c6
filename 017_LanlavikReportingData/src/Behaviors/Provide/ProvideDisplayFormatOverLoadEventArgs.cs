/*
 * Carries the display-format overloads gathered during the request stage into the matching provide
 * notification. It also holds the business result merged from that request.
 */
namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
	using System;
	using System.Collections.Generic;
    using Lanlavik.Reporting.ReportDescription;
    using Lanlavik.Reporting.Data.Behaviors.Request;

    /// <summary>
    /// Parameters for the event <see cref="IProvideBehavior.ProvideDisplayFormatOverload"/>
    /// </summary>
    public class ProvideDisplayFormatOverLoadEventArgs : Lanlavik.Reporting.Behaviors.BehaviorEventArgs
    {
        #region .ctor
        /// <summary>
        /// Throws on a null argument. Keeps a reference to the request's collection rather than a
        /// copy, so entries added through either object are seen by both.
        /// </summary>
        public ProvideDisplayFormatOverLoadEventArgs(NeedDisplayFormatOverLoadEventArgs needArgs)
        {
            if (needArgs == null)
            {
                throw new ArgumentNullException("needArgs");
            }

            this._overloadDisplayFormats = needArgs.DisplayFormatOverloads;
            this.BusinessResult.Merge(needArgs.BusinessResult);
        }
        #endregion

        #region Props, Methods
        /// <summary>
        /// Exposed only as a sequence, so handlers enumerate the entries through this property.
        /// </summary>
        public IEnumerable<DisplayFormatOverload> DisplayFormatOverloads
        {
            get
            {
                return this._overloadDisplayFormats;
            }
        }

        /// <summary>
        /// Zero when the request carried no collection.
        /// </summary>
        public int Count
        {
            get
            {
                if (_overloadDisplayFormats != null)
                    return _overloadDisplayFormats.Count;
                else
                    return 0;
            }
        }
        #endregion Props, Methods

        #region Fields
        private DisplayFormatOverloadCollection _overloadDisplayFormats;
        #endregion Fields
    }
}
