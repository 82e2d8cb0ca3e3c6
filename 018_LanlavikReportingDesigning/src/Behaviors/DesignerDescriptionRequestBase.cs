using System;
using Lanlavik.Reporting.Data.Behaviors.Request;


namespace Lanlavik.Reporting.Designing.Behaviors
{
    /// <summary>
    /// Base tools to create and initialize a request to provide description
    /// for a visual designer of report.
    /// </summary>
    public abstract class DesignerDescriptionRequestBase : IDesignerDescriptionRequest
    {
        /// <summary>
        /// Backing delegates for the public events; the explicit add and remove accessors only
        /// forward to them, so raising always goes through these fields.
        /// </summary>
        event EventHandler<FormSavedEventArgs> _reportFormSaved ;
        event EventHandler<CloseDesignerEventArgs> _reportDesignerClosing ;
        event EventHandler<NeedDisplayFormatStyleEventArgs> _reportDisplayFormatStyles ;
        event EventHandler<NeedGraphicStyleEventArgs> _reportGraphicStyles ;

        #region IDescriptionRequest Members

        /// <summary>
        /// Configurate the interface of the designer.
        /// </summary>
        protected abstract void GetDesignerInterface(object sender, DefineDesignerInterfaceEventArgs e) ;

        /// <summary>
        /// Occurs when the interface define's a typed field to choose.
        /// </summary>
        protected abstract void ChooseField(object sender, NeedFieldInfoEventArgs e) ;

        /// <summary>
        /// Occurs when the interface define's an iteration to choose.
        /// </summary>
        protected abstract void ChooseIteration(object sender, NeedIterationInfoEventArgs e) ;

        /// <summary>
        /// Occurs when the interface define's a typed field to find.
        /// </summary>
        protected abstract void FindField(object sender, NeedFieldInfoEventArgs e) ;

        /// <summary>
        /// Occurs when the interface define's an iteration to find.
        /// </summary>
        protected abstract void FindIteration(object sender, NeedIterationInfoEventArgs e) ;

        #endregion


        #region Public Events

        /// <summary>
        /// Occurs when the designer has saved the report.
        /// </summary>
        public event EventHandler<FormSavedEventArgs> ReportFormSaved
        {
            add
            {
                _reportFormSaved += value ;
            }
            remove
            {
                _reportFormSaved -= value ;
            }
        }

        /// <summary>
        /// Occurs when the designer is closing.
        /// </summary>
        public event EventHandler<CloseDesignerEventArgs> ReportDesignerClosing
        {
            add
            {
                _reportDesignerClosing += value ;
            }
            remove
            {
                _reportDesignerClosing -= value ;
            }
        }

        /// <summary>
        /// Occurs when the designer need display format styles.
        /// </summary>
        public event EventHandler<NeedDisplayFormatStyleEventArgs> ReportDisplayFormatStyles
        {
            add
            {
                _reportDisplayFormatStyles += value ;
            }
            remove
            {
                _reportDisplayFormatStyles -= value ;
            }
        }

        /// <summary>
        /// Occurs when the designer need graphic styles.
        /// </summary>
        public event EventHandler<NeedGraphicStyleEventArgs> ReportGraphicStyles
        {
            add
            {
                _reportGraphicStyles += value ;
            }
            remove
            {
                _reportGraphicStyles -= value ;
            }
        }
        #endregion


        #region Protected Methods

        /// <summary>
        /// Launches the event designer need display format styles.
        /// </summary>
        protected virtual void DisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e)
        {
            // No subscribers means the request is left as received; nothing fills in the styles
            // and no error is raised.
            if (_reportDisplayFormatStyles != null) _reportDisplayFormatStyles (sender, e) ;
        }

        /// <summary>
        /// Launches the event designer need graphic styles.
        /// </summary>
        protected virtual void GraphicStyles(object sender, NeedGraphicStyleEventArgs e)
        {
            // Same rule as display formats: with no subscriber the graphic style request passes
            // through untouched.
            if (_reportGraphicStyles != null) _reportGraphicStyles (sender, e) ;
        }

        #endregion

        
        #region Interface IDesignerDescriptionRequest Members

        /// <summary>
        /// The explicit interface members are the only entry points the designer calls; each one
        /// forwards to a protected method so derived classes choose the behaviour without exposing
        /// it publicly.
        /// </summary>
        void IDesignerDescriptionRequest.DefineDesignerInterface(object sender, DefineDesignerInterfaceEventArgs e)
        {
            GetDesignerInterface (sender, e) ;
        }

        void IDesignerDescriptionRequest.FormSaved(object sender, FormSavedEventArgs e)
        {
            // Save notifications are never handled here; they go straight to subscribers, and with
            // none the call does nothing.
            if (_reportFormSaved != null) _reportFormSaved (sender, e) ;
        }

        void IDesignerDescriptionRequest.DesignerClosing(object sender, CloseDesignerEventArgs e)
        {
            // Closing is passed on unchanged, so any cancel or confirm decision rests with
            // subscribers writing into the arguments.
            if (_reportDesignerClosing != null) _reportDesignerClosing (sender, e) ;
        }

        void IDesignerDescriptionRequest.DoChooseField(object sender, NeedFieldInfoEventArgs e)
        {
            ChooseField (sender, e) ;
        }

        void IDesignerDescriptionRequest.DoChooseIteration(object sender, NeedIterationInfoEventArgs e)
        {
            ChooseIteration (sender, e) ;
        }

        void IDesignerDescriptionRequest.DoFindField(object sender, NeedFieldInfoEventArgs e)
        {
            FindField (sender, e) ;
        }
        
        void IDesignerDescriptionRequest.DoFindIteration(object sender, NeedIterationInfoEventArgs e)
        {
            FindIteration (sender, e) ;
        }
 
        /// <summary>
        /// Routed through the virtual method so a derived class can override style handling and
        /// still choose whether to raise the public event.
        /// </summary>
        void IDesignerDescriptionRequest.NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e)
        {
            DisplayFormatStyles (sender, e) ;
        }

        void IDesignerDescriptionRequest.NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e)
        {
            GraphicStyles (sender, e) ;
        }
        #endregion
    }
}
