/*
 * Event data for a finished command that also acts as a business-result context. It forwards every
 * context call to an inner context that only this assembly can set. Success starts true and can be
 * lowered by handlers or by a business-result check.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public class ExecutedEventArgs : EventArgs, IBusinessResultContextProxy, IBusinessResultContext
    {
        private readonly object _parameter;
        private bool _success;

        private IBusinessResultContext _businessResultContext;

        /// <summary>
        /// Success starts true, so the command counts as successful until a handler or a
        /// business-result check says otherwise.
        /// </summary>
        public ExecutedEventArgs(object parameter)
        {
            _parameter = parameter;
            _success = true;
        }

        public object Parameter
        {
            get
            {
                return _parameter;
            }
        }

        public bool Success
        {
            get
            {
                return _success;
            }
            set
            {
                _success = value;
            }
        }

        internal IBusinessResultContext BusinessResultContext
        {
            get
            {
                return _businessResultContext;
            }
            set
            {
                _businessResultContext = value;
            }
        }

        IBusinessResultContext IBusinessResultContextProxy.Context
        {
            get
            {
                return BusinessResultContext;
            }
        }

        /// <summary>
        /// These forwarding members all use BusinessResultContext, which must be set before any of
        /// them is called.
        /// </summary>
        void IBusinessResultContext.BeginBusinessResultSession()
        {
            BusinessResultContext.BeginBusinessResultSession();
        }

        void IBusinessResultContext.EndBusinessResultSession()
        {
            BusinessResultContext.EndBusinessResultSession();
        }

        bool IBusinessResultContext.IsBusinessResultSession
        {
            get
            {
                return BusinessResultContext.IsBusinessResultSession;
            }
        }

        /// <summary>
        /// Returns the inner check's result and folds it into Success, but only while Success is
        /// still true. For example, results true then false leave Success false, and a later true
        /// does not set it back, because Success is never raised once it is false.
        /// </summary>
        bool IBusinessResultContext.CheckBusinessResultsPending(BusinessResult businessResult)
        {
            bool result = BusinessResultContext.CheckBusinessResultsPending(businessResult);
            if (Success)
            {
                Success = result;
            }
            return result;
        }
    }
}
