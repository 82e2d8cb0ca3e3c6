/*
 * Code-behind for the viewer form. The constructor creates its ViewerModule. On each parameter
 * change the form may switch the document viewer, and it then refreshes the module's file name
 * from the module's context.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
    public partial class ViewerForm : UIFormBase
    {
        #region Constructors
        public ViewerForm()
        {
            InitializeComponent();
            ParamChanged += new EventHandler<ParamChangeEventArgs>(UIFormBase_ParamChanged);
            Module = new ViewerModule();
        }
        #endregion

        #region Properties
        internal ViewerModule Module
        {
            get { return (ViewerModule)InternalModule; }
            private set { InternalModule = value; }
        }
        #endregion
        #region UIFormBase
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }
        #endregion


        private static void UIFormBase_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            ViewerForm form = (ViewerForm)sender;
            string param = e.Param as string;
            // The viewer changes when the default context is not yet initialized, even for an
            // empty parameter, or whenever the parameter is non-blank; otherwise only the module
            // is re-initialized. A parameter that is not a string counts as null.
            if (!ViewerContext.DefaultContextInitialized || !String.IsNullOrWhiteSpace(param))
            {
                DocumentManager.TryChangeViewer(param);
            }
            form.Module.InitializeContext();
        }
    }
}
