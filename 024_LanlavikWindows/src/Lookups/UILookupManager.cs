/*
 * Builds the window that shows a UILookupKind's module. It first picks a descriptor and wraps the
 * kind in a form container or a combo box container. It then copies settings from the calling
 * Lookup control and attaches the container. Finally it places the container in a LookupForm or a
 * LookupPopup. Container is assigned only after the host exists.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Manager of a <see cref="UILookupKind"/>: shows the kind's module in a popup (combo box) or in a lookup form.
    /// </summary>
    public class UILookupManager : UILookupManagerWithModule<IUILookupModule>
    {
        /// <summary>
        /// Casts with as, so it returns null when the base kind is not a UILookupKind.
        /// </summary>
        public new UILookupKind Kind
        {
            get { return base.Kind as UILookupKind; }
            set { base.Kind = value; }
        }

        protected override IUILookupHost CreateContainer(UIElement control)
        {
            // Without a descriptor on the kind, a form is built for a multiple selection and a combo box otherwise.
            ControlDescriptor descriptor = Kind.ControlDescriptor;
            if (descriptor == null)
            {
                // For example, a multi-selection lookup with no descriptor gets a new
                // FormDescriptor and opens as a form; a single selection gets a
                // ComboBoxDescriptor.
                descriptor = IsMultiSelection ? (ControlDescriptor)new FormDescriptor() : new ComboBoxDescriptor();
            }

            FormDescriptor formDescriptor = descriptor as FormDescriptor;
            UILookupContainer container;
            if (formDescriptor != null)
            {
                container = new UIFormLookupContainer(formDescriptor, Kind);
            }
            else
            {
                // A descriptor that is not a ComboBoxDescriptor reaches this constructor as null.
                container = new UIComboBoxLookupContainer(descriptor as ComboBoxDescriptor, Kind);
            }

            // When control is null or not a Lookup, the container keeps its own Lookup and
            // IsVirtualizing values.
            Lookup lookup = control as Lookup;
            if (lookup != null)
            {
                container.Lookup = lookup;
                container.IsVirtualizing = lookup.IsVirtualizing;
            }

            // The container is attached before any host wraps it.
            AttachContainer(container);
            IUILookupHost host;
            if (formDescriptor != null)
            {
                LookupForm form = new LookupForm(container, formDescriptor.ResizeMode);
                // The form gets a presenter only when a control was passed.
                if (control != null)
                {
                    form.Presenter = UIManager.GetPresenter(control);
                }

                // The form's title is bound through the container's binding built from the kind
                // and the form descriptor.
                BindingOperations.SetBinding(form, UIFormBase.TitleProperty, UIFormLookupContainer.GetBindingForTitle(Kind, formDescriptor));
                host = form;
            }
            else
            {
                // The popup is opened against the calling control.
                host = new LookupPopup(control, container);
            }

            Container = container;
            return host;
        }
    }
}
