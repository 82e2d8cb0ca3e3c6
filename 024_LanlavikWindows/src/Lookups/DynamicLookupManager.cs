using System;
using System.Windows;
using System.Windows.Data;

using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Lookups.Managers;
using System.Collections.Generic;
using Microsoft.Windows.Controls;
using Lanlavik.Data;

namespace Lanlavik.Windows.Lookups
{
    public class DynamicLookupManager : UILookupManagerWithModule<DynamicLookupModule>
    {
        new public DynamicLookupKind Kind
        {
            get { return base.Kind as DynamicLookupKind; }
            set { base.Kind = value; }
        }

        protected override IUILookupHost CreateContainer(UIElement control)
        {
            UILookupContainer res;
            FormDescriptor fd = Kind.ControlDescriptor as FormDescriptor;
            ComboBoxDescriptor cbd = Kind.ControlDescriptor as ComboBoxDescriptor;
            //Si le lookup n'a pas de control descriptor ou si un internalcontroldescriptor est forcé,
            //on génère un descripteur par défaut.
            if (Kind.ControlDescriptor == null || Kind.InternalControlDescriptor != null)
                if (IsMultiSelection)
                {
                    // Multi-selection gets a generated form descriptor. Storing it in
                    // InternalControlDescriptor keeps the condition above true, so every later
                    // call generates a fresh default.
                    fd = new FormDescriptor();
                    cbd = null;
                    Kind.InternalControlDescriptor = fd;
                }
                else
                {
                    // Single selection gets a generated combo-box descriptor instead.
                    cbd = new ComboBoxDescriptor();
                    fd = null;
                    Kind.InternalControlDescriptor = cbd;
                }

            // A form descriptor takes precedence; otherwise the combo-box container is built from
            // cbd.
            if (fd != null)
                res = new UIFormLookupContainer(fd, Kind);
            else
                res = new UIComboBoxLookupContainer(cbd, Kind);
            // Only a Lookup control links itself to the container and passes on its virtualization
            // setting.
            Lookup lk = control as Lookup;
            if (lk != null)
            {
                res.Lookup = lk;
                res.IsVirtualizing = lk.IsVirtualizing;
            }
            // Attaching before the host is built sets the container's Manager and hooks the column
            // filter before anything is shown.
            AttachContainer(res);
            IUILookupHost host = null;
            switch (res.Mode)
            {
                case LookupUIMode.Form:

                    // The window takes its resize mode from the container; the rest of this case
                    // sets its presenter and Title binding.
                    LookupForm wind = new LookupForm(res, res.ResizeMode);
                    if (control != null)
                    {
                        UIPresenterBase press = UIManager.GetPresenter(control);
                        wind.Presenter = press;
                    }
                    // A generated descriptor lives only in InternalControlDescriptor, so this cast
                    // fails for it and the title falls back to the container's Title property.
                    FormDescriptor formDescriptor = Kind.ControlDescriptor as FormDescriptor;
                    if (formDescriptor != null)
                        BindingOperations.SetBinding(wind, UIFormBase.TitleProperty, UIFormLookupContainer.GetBindingForTitle(Kind, formDescriptor));
                    else
                    {
                        Binding b = new Binding("Title") { Source = res };
                        BindingOperations.SetBinding(wind, UIFormBase.TitleProperty, b);
                    }

                        

                    host = wind;
                    break;
                case LookupUIMode.ComboBox:
                    host = new LookupPopup(control, res);
                    break;
                default:
                    // Any UI mode other than Form or ComboBox is rejected.
                    throw new NotSupportedException();
            }
            // container setting.
            this.Container = res;
            return host;
        }

        protected override void AttachContainer(UIElement control)
        {
            base.AttachContainer(control);
            UILookupContainer uiHostContainer = control as UILookupContainer;
            if (uiHostContainer != null && uiHostContainer.DataItemsControl != null)
            {
                // The set is rebuilt on each attach, so it exists before the grid raises its first
                // AutoGeneratingColumn.
                FillUnauthorizedColumnsCollection();
                uiHostContainer.DataItemsControl.AutoGeneratingColumn += DataItemsControl_AutoGeneratingColumn;
            }
        }

        protected override void DetachContainer(UIElement control)
        {
            // The base class clears the container's Manager and command bindings before the grid
            // handler is removed here.
            base.DetachContainer(control);
            UILookupContainer uiHostContainer = control as UILookupContainer;
            if (uiHostContainer != null && uiHostContainer.DataItemsControl != null)
                uiHostContainer.DataItemsControl.AutoGeneratingColumn -= DataItemsControl_AutoGeneratingColumn;
        }

        HashSet<string> _unauthorizedColumnsCollection;

        private void FillUnauthorizedColumnsCollection()
        {
            _unauthorizedColumnsCollection = new HashSet<string>();
            _unauthorizedColumnsCollection.Add("Id");
            _unauthorizedColumnsCollection.Add("BusinessName");
            _unauthorizedColumnsCollection.Add("DynamicEntityKey");
        }

        private void DataItemsControl_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // Filtering applies only while the grid auto-generates columns, or when the column has
            // no owner yet.
            if (e.Column.DataGridOwner == null || e.Column.DataGridOwner.AutoGenerateColumns)
            {
                // Headers are matched by exact text through the set's default comparer, so "id"
                // would not be cancelled.
                if (_unauthorizedColumnsCollection.Contains(e.Column.Header.ToString()))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Dit si le lookup peut avoir la valeur "null" sélectionnée.
        /// </summary>
        public override bool IsNullable
        {
            get
            {
                // For example, with a nullable base, single selection and a kind whose IsNullable
                // is false, the result is false.
                return base.IsNullable && (IsMultiSelection || Kind.IsNullable);
            }
        }
    }
}
