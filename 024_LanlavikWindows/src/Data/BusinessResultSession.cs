/*
 * Keeps a per-thread stack of sessions, each bound to an IBusinessResultContext, so that business
 * results checked while a session is open are gathered and handed back to its context when the
 * session ends. The static BeginBusinessResultSession pushes a new session and tells the context
 * it began. CheckBusinessResult records a result on the top session. Disposing the session,
 * directly or through the static EndBusinessResultSession, pops it, passes each gathered result to
 * the context, then tells the context it ended. Sessions nest, so they must end in the reverse
 * order they began. A separate pair of static flags lets a view postpone the display of violations
 * until the dispatcher is idle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data.Internal;
namespace Lanlavik.Windows.Data
{
	#region BusinessResultSession
	class BusinessResultSession : Lanlavik.DisposableBase
	{
        /// <summary>
        /// Set by LockDeferDisplayViolations and cleared by the background callback it queues; it
        /// is shared across all threads, unlike the session stack.
        /// </summary>
        private static bool _needDeferDisplayViolations = false;
        private static bool _displayViolationNotManagedVisuallyStateActive = false;
        private readonly IBusinessResultContext _context;
		/// <summary>
		/// Created on first read of BusinessResultsPending; it holds each distinct result checked
		/// while this session was on top of the stack.
		/// </summary>
		private List<Lanlavik.Data.BusinessResult> _businessResultsPending;
		/// <summary>
		/// ThreadStatic gives each thread its own stack, and BusinessResultSessions creates it
		/// lazily because a field initializer would run only on the first thread.
		/// </summary>
		[ThreadStatic]
		private static Stack<BusinessResultSession> _businessResultSessions;

        internal static bool DisplayViolationNotManagedVisuallyStateActive
        {
            get { return _displayViolationNotManagedVisuallyStateActive; }
            set { _displayViolationNotManagedVisuallyStateActive = value; }
        }

        private BusinessResultSession()
        {
            // Pour l'instant on ne veut pas d'un constructeur sans contexte
        }

        private BusinessResultSession(IBusinessResultContext context)
        {
            _context = context;
        }

        internal static bool NeedDeferDisplayViolations
        {
            get { return _needDeferDisplayViolations; }
        }

        /// <summary>
        /// Raises NeedDeferDisplayViolations and queues a Background-priority dispatcher callback,
        /// which runs after pending higher-priority work. The callback clears the flag and asks the
        /// view, or else the ParentHighest of the view taken as an OwnedEditableObjectBase, to
        /// display violations not managed visually, when that object is an IUIModuleInternal.
        /// </summary>
        internal static void LockDeferDisplayViolations(IViewBase view)
        {

            _needDeferDisplayViolations = true;
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
                                                                        new Action(() =>
                                                                        {
                                                                            _needDeferDisplayViolations = false;
                                                                            IUIModuleInternal uiModule = view as IUIModuleInternal;
                                                                            if (uiModule != null)
                                                                            {
                                                                                uiModule.DisplayViolationNotManagedVisually();
                                                                            }
                                                                            else
                                                                            {
                                                                                uiModule = ((Lanlavik.Data.OwnedEditableObjectBase)view).ParentHighest as IUIModuleInternal;
                                                                                if (uiModule != null)
                                                                                {
                                                                                    uiModule.DisplayViolationNotManagedVisually();
                                                                                }
                                                                            }


                                                                        }),
                                                                          System.Windows.Threading.DispatcherPriority.Background);



        }

        internal IBusinessResultContext Context
        {
            get { return _context; }
        }

		internal List<Lanlavik.Data.BusinessResult> BusinessResultsPending
		{
			get
			{
				if(_businessResultsPending == null)
				{
					_businessResultsPending = new List<Lanlavik.Data.BusinessResult>();
				}
				return _businessResultsPending;
			}
		}

		protected override void DisposeManagedResources()
		{
			EndBusinessResultSession();
			base.DisposeManagedResources();
		}

		private void BeginBusinessResultSession()
		{
			Context.BeginBusinessResultSession();
		}

		/// <summary>
		/// Pops before checking, so on a mismatch the top session is already removed when
		/// NotSupportedException is thrown. Pending results are forwarded in the order they were
		/// first checked, and the context is told the session ended only after all of them.
		/// </summary>
		private void EndBusinessResultSession()
		{
			var pop = BusinessResultSessions.Pop();
			if(!pop.Equals(this))
			{
				throw new NotSupportedException();
			}
			foreach(Lanlavik.Data.BusinessResult businessResult in BusinessResultsPending)
			{
				Context.CheckBusinessResultsPending(businessResult);
			}
			Context.EndBusinessResultSession();
		}

		private static Stack<BusinessResultSession> BusinessResultSessions
		{
			get
			{
				if(_businessResultSessions == null)
				{
					_businessResultSessions = new Stack<BusinessResultSession>();
				}
				return _businessResultSessions;
			}
		}

		/// <summary>
		/// Rejects a null context, pushes the session before notifying the context, and returns it
		/// so the caller can dispose it to end the session.
		/// </summary>
		internal static BusinessResultSession BeginBusinessResultSession(IBusinessResultContext context)
		{
			if(context == null)
			{
				throw new ArgumentNullException("context");
			}
			BusinessResultSession session = new BusinessResultSession(context);
			BusinessResultSessions.Push(session);
			session.BeginBusinessResultSession();
			return session;
		}

        /// <summary>
        /// Only the top session can be ended this way: its context must equal the given one, or
        /// NotSupportedException is thrown, and Peek on an empty stack throws
        /// InvalidOperationException. Dispose reaches EndBusinessResultSession through
        /// DisposeManagedResources.
        /// </summary>
        internal static void EndBusinessResultSession(IBusinessResultContext context)
        {
			var session = BusinessResultSessions.Peek();
            if(!session.Context.Equals(context))
            {
                throw new NotSupportedException("It is only possible to EndBusinessResultSession only on context of the last session");
            }
			session.Dispose();
		}

        /// <summary>
        /// Requires an open session on this thread, since Peek throws otherwise. Adds the result to
        /// the top session only once, however many times it is checked, and returns its IsSuccess
        /// so a caller can test and record in one call.
        /// </summary>
        internal static bool CheckBusinessResult(Lanlavik.Data.BusinessResult businessResult)
		{
			var session = BusinessResultSessions.Peek();
			if(!session.BusinessResultsPending.Contains(businessResult))
			{
				session.BusinessResultsPending.Add(businessResult);
			}
			return businessResult.IsSuccess;
		}
	}
	#endregion
}
