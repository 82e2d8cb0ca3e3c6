/*
 * Runs a report designer for a document file. Design first checks that a behavior is set. It then
 * loads display format and graphic styles through this class's own IDesignerDescriptionRequest
 * members and asks the behavior to define the interface. Only when that step succeeds and is
 * marked handled does it pass the file to the NativeDesignerAdapter. A static field records the
 * running designer: InitializeDesign sets it and FinalizeDesign clears it, right after Design in
 * modal mode and on dispose otherwise. The explicit interface members forward each request to the
 * behavior and show its violations. DesignerContextManager and DocumentDesignerDataContext back
 * OwnerContext and the contextual ribbon.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanlavik.Data;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Data.ReportDescription.Graphic;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Designing.Behaviors;
using Lanlavik.Reporting.Windows.Controls;
using Lanlavik.ComponentModel;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Windows.Input;
namespace Lanlavik.Reporting.Designing
{
	/// <summary>
    /// Implements the designer for a doc file
    /// </summary>
	public sealed class DocumentDesigner : Lanlavik.MultiDisposableBase, IReportDesigner, IDesignerDescriptionRequest, IContextualRibbonProvider
    {

		#region Fields

        /// <summary>
        /// Shared by every instance. A second designer only triggers a trace warning, and its
        /// InitializeDesign overwrites the field with itself.
        /// </summary>
        private static DocumentDesigner _instance; //can only one designer exists

        private IDesignerDescriptionRequest _behaviorDesigner;
        private NativeDesignerAdapter _nativeDesigner;
        private  IObjectProviderOwner _ownerContext;

		#endregion

        #region Properties

		/// <summary>
		/// True while any instance sits between InitializeDesign and FinalizeDesign, not only this
		/// one.
		/// </summary>
		public static bool DocumentDesignerIsRunning
		{
			get
			{
                return _instance != null;
			}
		}
		/// <summary>
        /// Gets or sets the behavior
        /// </summary>
        /// <value>The behavior.</value>
        public IDesignerDescriptionRequest BehaviorDesigner
        {
			get
			{
				return _behaviorDesigner;
			}
            set
            {
                // A behavior may be replaced only when none is set yet or when no designer of any
                // instance is running. Setting a first behavior is always allowed, even while
                // another designer runs.
                if (_behaviorDesigner == null || !DocumentDesignerIsRunning)
                {
                    _behaviorDesigner = value;
                }
                else
                {
                    throw new DesignerException("Cann't be change Behavior when the designer run.");

                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create a doc designer
        /// </summary>
        public DocumentDesigner(IDesignerDescriptionRequest behaviorDesigner)
        { 
            // Only warns; construction still goes ahead and the new instance will take over the
            // static slot when it designs.
            if (DocumentDesignerIsRunning)
            {
                Diagnostics.Trace.WriteLine("Ctor of DocumentDesigner: Only one designer can be used.", Diagnostics.TraceLevel.Warning);
            }
            _behaviorDesigner = behaviorDesigner;
            DesignerSettings = new DesignerSettings();
            // Each designer owns its own adapter, which is disposed in DisposeManagedResources.
            _nativeDesigner = new NativeDesignerAdapter(this);            
            BusinessResult = new BusinessResult();
        }

        #endregion

        #region Methods


        /// <summary>
        /// Claims the static slot, starts a fresh BusinessResult and drops both style caches.
        /// Graphic styles are requested only if display formats loaded successfully.
        /// </summary>
        private void InitializeDesign()
        {
            _instance = this;
            BusinessResult = new BusinessResult();
            if (DisplayFormatStyles != null)
                DisplayFormatStyles.Clear();
            // Must be null before the request: NeedDisplayFormatStyles calls the behavior only
            // while the cache is null and otherwise resets it to null.
            DisplayFormatStyles = null;
            // Routed through the explicit interface member rather than the behavior, so the result
            // is copied into DisplayFormatStyles and its violations are shown.
            NeedDisplayFormatStyleEventArgs needDFsEventArgs = new NeedDisplayFormatStyleEventArgs();
            (this as IDesignerDescriptionRequest).NeedDisplayFormatStyles(this, needDFsEventArgs);
            if (GraphicStyles != null)
                GraphicStyles.Clear();
            GraphicStyles = null;
            // A failure here stays in BusinessResult, so Design later sees IsSuccess false and
            // opens nothing.
            BusinessResult.Merge(needDFsEventArgs.BusinessResult);
            if (needDFsEventArgs.BusinessResult.IsSuccess)
            {
                NeedGraphicStyleEventArgs needGsEventArgs = new NeedGraphicStyleEventArgs();
                (this as IDesignerDescriptionRequest).NeedGraphicStyles(this, needGsEventArgs);
                BusinessResult.Merge(needGsEventArgs.BusinessResult);
            }
        }

        /// <summary>
        /// Clears the static slot only if this instance holds it, so finalizing an older designer
        /// does not free a newer designer's slot. Both style caches are emptied and nulled.
        /// </summary>
        private void FinalizeDesign()
        {
            if (_instance == this)
            {
                _instance = null;
            }
            if (DisplayFormatStyles != null)
                DisplayFormatStyles.Clear();
            DisplayFormatStyles = null;
            if (GraphicStyles != null)
                GraphicStyles.Clear();
            GraphicStyles = null;
        }

        /// <summary>
        /// Pairs base.AddRef with handing out this instance; Design calls it only on the non-modal
        /// path.
        /// </summary>
        private IContextualRibbonProvider GetRefToDispose()
        {
            base.AddRef();
            return this;
        }

        #endregion

        #region IDesigner Members
        public DesignerSettings DesignerSettings { get; private set; }
        /// <summary>
        /// Launch the design
        /// </summary>
        /// <param name="reportFilePath">The report file path.</param>
        /// <param name="title">The title.</param>
        public BusinessResult Design(string reportFilePath, string title)
        {
            // Precondition: a behavior is required, and the exception carries the path and title
            // that were requested.
            if (this._behaviorDesigner == null)
            {
                throw new DesignerException("Cann't be design without Behavior.") { DesignReportFilePath = reportFilePath, DesignReportTitle = title };
            }
            // Only a warning; the design continues and InitializeDesign takes the static slot.
            if (DocumentDesignerIsRunning)
            {
                Diagnostics.Trace.WriteLine("DocumentDesigner.Design:Only one designer can be used ( designers were initialized or design's call was doing twice).",Diagnostics.TraceLevel.Warning);
            }
            try
            {

                // If initialization fails, nothing below runs, but the finally block still
                // finalizes in modal mode.
                InitializeDesign();
                if (this.BusinessResult.IsSuccess)
                {
                    // Calls the behavior directly rather than the explicit wrapper, so violations
                    // are not shown here; they are merged into BusinessResult instead.
                    DefineDesignerInterfaceEventArgs eInterface = new DefineDesignerInterfaceEventArgs();
                    this._behaviorDesigner.DefineDesignerInterface(this, eInterface);
                    this.BusinessResult.Merge(eInterface.BusinessResult);
                    if (eInterface.BusinessResult.IsSuccess)
                    {
                        // The behavior must set Handled. A successful but unhandled result makes
                        // Design return success without opening anything.
                        if (eInterface.Handled) // DocumentDesigner.DefineInterface(eInterface) is OK
                        {
                            this.DesignerSettings.DesignerInterfaceSettings = eInterface.DesignerInterfaceSettings;
                            // In non-modal mode the designer registers as the contextual ribbon
                            // provider, and finalization is deferred to DisposeManagedResources.
                            if (!this.DesignerSettings.ShowModal)
                            {
                                UserControlInterop.SetContextualRubanProvider(GetRefToDispose());/* only if the report service creates the thread, in modal mode the designer isn't disposable */
                            }
                            this._nativeDesigner.Design(reportFilePath, title);
                        }
                    }
                }
            }
            finally
            {
                // In modal mode the static slot and caches are released even when an exception
                // propagates. Non-modal designers keep them until disposal.
                if (this.DesignerSettings.ShowModal)
                {
                    this.FinalizeDesign();
                }
            }
            // Holds the merged outcome of initialization and interface definition; callers check
            // IsSuccess.
            return this.BusinessResult;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Disposes the managed resources.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Mirrors the finally block in Design: only non-modal designers finalize here, because
            // modal ones were already finalized when Design returned.
            if (this.DesignerSettings != null && !this.DesignerSettings.ShowModal)
            {
                this.FinalizeDesign();
            }
            if (_nativeDesigner != null)
                _nativeDesigner.Dispose();
            base.DisposeManagedResources();
        }

        /// <summary>
        /// Disposes the unmanaged resources.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        protected override void DisposeUnmanagedResources()
        {
            base.DisposeUnmanagedResources();
        }
        #endregion
        #region IDesignerDescriptionRequest Members

        /// <summary>
        /// Every explicit member below follows the same pattern. A null argument throws
        /// ReportingRenderException; otherwise the request goes to the behavior and the violations
        /// on the argument's result are shown.
        /// </summary>
        void IDesignerDescriptionRequest.DefineDesignerInterface(object sender, DefineDesignerInterfaceEventArgs e)
        {
            if (e == null)
            {
                throw new Rendering.ReportingRenderException("An event must be received the informations about this event (\"DefineDesignerInterface\").");
            }
            this._behaviorDesigner.DefineDesignerInterface(sender, e);
            e.BusinessResult.ShowViolations();
        }

        void IDesignerDescriptionRequest.FormSaved(object sender, FormSavedEventArgs e)
        {
            if (e == null)
            {
                throw new Rendering.ReportingRenderException("An event must be received the informations about this event (\"FormSaved\").");
            }
            this._behaviorDesigner.FormSaved(sender, e);
            e.BusinessResult.ShowViolations();
        }

        void IDesignerDescriptionRequest.DesignerClosing(object sender, CloseDesignerEventArgs e)
        {
            if (e == null)
            {
                throw new Rendering.ReportingRenderException("An event must be received the informations about this event (\"DesignerClosing\").");
            }
            this._behaviorDesigner.DesignerClosing(sender, e);
            e.BusinessResult.ShowViolations();
        }

        void IDesignerDescriptionRequest.DoChooseField(object sender, NeedFieldInfoEventArgs e)
        {
            if (e == null)
            {
                throw new Rendering.ReportingRenderException("An event must be received the informations about this event (\"DoChooseField\").");
            }
            this._behaviorDesigner.DoChooseField(sender, e);
            e.BusinessResult.ShowViolations();
        }

        void IDesignerDescriptionRequest.DoChooseIteration(object sender, NeedIterationInfoEventArgs e)
        {
            if (e == null)
            {
                throw new Rendering.ReportingRenderException("An event must be received the informations about this event (\"DoChooseIteration\").");
            }
            this._behaviorDesigner.DoChooseIteration(sender, e);
            e.BusinessResult.ShowViolations();
        }

        void IDesignerDescriptionRequest.DoFindField(object sender, NeedFieldInfoEventArgs e)
        {
            if (e == null)
            {
                throw new Rendering.ReportingRenderException("An event must be received the informations about this event (\"DoFindField\").");
            }
            this._behaviorDesigner.DoFindField(sender, e);
            e.BusinessResult.ShowViolations();
        }

        void IDesignerDescriptionRequest.DoFindIteration(object sender, NeedIterationInfoEventArgs e)
        {
            if (e == null)
            {
                throw new Rendering.ReportingRenderException("An event must be received the informations about this event (\"DoFindIteration\").");
            }
            this._behaviorDesigner.DoFindIteration(sender, e);
            e.BusinessResult.ShowViolations();
        }

        void IDesignerDescriptionRequest.NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e)
        {
            if (e == null)
            {
                throw new Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedDisplayFormatStyles\").");
            }
            // The behavior is asked only when nothing is cached and the overall result is still
            // successful. Otherwise the cache is cleared: two calls in a row without
            // InitializeDesign fill the list on the first call and reset it to null on the second.
            if (this.DisplayFormatStyles == null && BusinessResult.IsSuccess)
            {
                this._behaviorDesigner.NeedDisplayFormatStyles(sender, e);
                e.BusinessResult.ShowViolations();
                if (e.BusinessResult.IsSuccess)
                {
                    // The list is copied from the argument's styles; on failure the cache stays
                    // null.
                    this.DisplayFormatStyles = new List<DisplayFormatStyle>(e.DisplayFormatStyles);
                }
            }
            else
            {
                this.DisplayFormatStyles = null;
            }
        }

        void IDesignerDescriptionRequest.NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e)
        {
            if (e == null)
            {
                throw new Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedGraphicStyles\").");
            }
            // Same caching rule as display format styles.
            if (this.GraphicStyles == null && BusinessResult.IsSuccess)
            {
                this._behaviorDesigner.NeedGraphicStyles(sender, e);
                e.BusinessResult.ShowViolations();
                if (e.BusinessResult.IsSuccess)
                {
                    // Stores the argument's collection itself rather than a new list.
                    this.GraphicStyles = e.GraphicStyles;
                }
            }
            else
            {
                this.GraphicStyles = null;
            }
        }
        #endregion
        #region Internal Properties

        /// <summary>
        /// Collects the results of the current Design. It is replaced in the constructor and in
        /// InitializeDesign.
        /// </summary>
        internal BusinessResult BusinessResult { get; set; }

        internal List<DisplayFormatStyle> DisplayFormatStyles { get; set; }

        internal System.Collections.ObjectModel.Collection<GraphicStyle> GraphicStyles { get; set; }
        #endregion

        #region IContextualRibbonProvider Members

        /// <summary>
        /// Always returns null; this provider supplies only a data context.
        /// </summary>
        public ToolBarContextualTabGroupAction GetContextualRibbon(object sender)
        {
            return null;
        }

        public object GetContextualRibbonDataContext(object sender)
        {
            // The sender is cast with as, so a sender of another type gives a data context whose
            // UserControlInterop is null.
            return new DocumentDesignerDataContext(this, sender as UserControlInterop);
        }
        #endregion

        #region IObjectProvider Members
        public IObjectProviderOwner OwnerContext
        {
            get
            {
                // Created on first access and then reused for this designer's lifetime.
                if (_ownerContext == null)
                {
                    _ownerContext = new DesignerContextManager();
                }
                return _ownerContext;
            }
        }

        #endregion
    }
    /// <summary>
    /// Delegates both IObjectProviderOwner operations to one ObjectContext, created on first use
    /// with this manager as owner.
    /// </summary>
    class DesignerContextManager : IObjectProviderOwner
    {
        ObjectContext _context;

        #region IObjectProvider Members

        public TDescriptableObject InstanceFor<TDescriptableObject>(IObjectDescription<TDescriptableObject> description) where TDescriptableObject : class
        {
            return Context.InstanceFor<TDescriptableObject>(description);
        }

        public void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
        {
            Context.TranslateFor(refDescription, bindedDescription);
        }

        public ObjectContext Context
        {
            get
            {
                if (_context == null)
                {
                    // The scope list is fixed: Ruban and GUISkin.
                    ObjectScope[] scopes = new ObjectScope[] { ObjectScope.Ruban, ObjectScope.GUISkin };
                    _context = new ObjectContext(this, scopes);
                }
                return _context;
            }
        }

        #endregion
    }
    /// <summary>
    /// Pairs the designer with the control that requested the ribbon data context.
    /// </summary>
    public class DocumentDesignerDataContext
    {
        public DocumentDesigner DocumentDesigner{ get; internal set; }
        public UserControlInterop UserControlInterop { get; internal set; }

        public DocumentDesignerDataContext(DocumentDesigner commandOwner, UserControlInterop uiOwner)
        {
            this.DocumentDesigner = commandOwner;
            this.UserControlInterop = uiOwner;
        }
    }
}
