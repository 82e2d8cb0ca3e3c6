/*
 * Read-only module behind the viewer form, exposing a ViewerContext and a FileName view property.
 * When a ViewerContext value changes, the static handler stores the result of Clone on the module,
 * copies its file name into FileName and marks the change handled. When the form raising
 * LoadFormatState is showing as a dialog, every form format state is set to Maximized.
 */
using Lanlavik.Windows.Data;
using PropertyDescription = Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
    public class ViewerModule : UICustomModule<ViewerEntity>
    {
        #region Constructor
        static ViewerModule()
        {
            // Subscribed once for the type in the static constructor; the handler reaches the
            // affected module through e.EntityView.
            ViewerContextProperty.Changed += new EventHandler<PropertyDescription.UpdatablePropertyChangedEventArgs<ViewerEntity, ViewerModule, ViewerContext>>(ViewerContextProperty_Changed);
        }

        internal ViewerModule() :base(UIModuleBaseOptions.ReadOnly)
        {
            // Each instance subscribes to its own manager; the handler requires the sender to be a
            // UIFormBase.
            Manager.LoadFormatState += new EventHandler<Data.FormatStateEventArgs>(Manager_LoadFormatState);
        }
        #endregion
        #region Properties

        private static PropertyDescription.UIContextValueProperty<ViewerEntity, ViewerModule, ViewerContext> ViewerContextProperty = new PropertyDescription.UIContextValueProperty<ViewerEntity, ViewerModule, ViewerContext>("ViewerContext");
        public ViewerContext ViewerContext
        {
            get { return GetValue(ViewerContextProperty); }
            set { SetValue(ViewerContextProperty, value); }
        }


        private static readonly Data.Internal.ViewBase<ViewerEntity>.ViewValueProperty<ViewerModule, string> FileNameProperty = new Data.Internal.ViewBase<ViewerEntity>.ViewValueProperty<ViewerModule, string>("FileName");
        public string FileName
        {
            get { return GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }
        #endregion

        #region UIModuleBase
        void Manager_LoadFormatState(object sender, Data.FormatStateEventArgs e)
        {
            if (!(sender is UIFormBase))
            {
                // Any other sender is rejected with an exception rather than ignored.
                throw new InvalidCastException("sender must implement a UIFormBase");
            }
            UIFormBase caller = (UIFormBase)sender;
            if (caller.IsDialogShowing)
            {
                foreach (Lanlavik.Data.FormatState.FormatStateElementBase state in e.MainFormatState.FormatStates)
                {
                    Lanlavik.Data.FormatState.UIFormFormatState formatState = state as Lanlavik.Data.FormatState.UIFormFormatState;
                    if (formatState != null)
                    {
                        formatState.WindowState = Lanlavik.Data.FormatState.UIFormFormatState.WindowStateEnum.Maximized;
                    }
                }
            }
        }
        #endregion




        #region Event
        private static void ViewerContextProperty_Changed(object sender, PropertyDescription.UpdatablePropertyChangedEventArgs<ViewerEntity, ViewerModule, ViewerContext> e)
        {
            // The module keeps the result of Clone, not the supplied value, and FileName is synced
            // from it before the change is marked handled.
            e.EntityView.ViewerContext = e.CurrentValue.Clone();
            e.EntityView.InitializeContext();
            e.Handled = true;
        }
        #endregion

        internal void InitializeContext()
        {
            // Requires ViewerContext to be set; a null context throws here.
            FileName = ViewerContext.FileName;
        }

    }
}
