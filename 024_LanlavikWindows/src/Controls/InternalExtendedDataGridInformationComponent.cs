using System;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    using Lanlavik.Windows.Rights;

    /// <summary>
    /// Cette classe permet de créer un composant pour une ExtendedDataGridInformationRow.
    /// </summary>
    internal sealed class InternalExtendedDataGridInformationComponent : ExtendedDataGridInformationComponent
    {
        /// <summary>
        /// The _parent component
        /// </summary>
        private readonly ExtendedDataGridInformationComponent _parentComponent;

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalExtendedDataGridInformationComponent"/> class.
        /// </summary>
        /// <param name="parentComponent">
        /// Le composant parent.
        /// </param>
        /// <param name="dataContext">
        /// Le contexte de données.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// Si parentComponent est null
        /// </exception>
        internal InternalExtendedDataGridInformationComponent(ExtendedDataGridInformationComponent parentComponent, object dataContext)
        {
            // A clone has no meaning without its parent, because every displayed property and the
            // template are copied from it.
            if (parentComponent == null)
            {
                throw new ArgumentNullException("parentComponent");
            }

            _parentComponent = parentComponent;
            DataContext = dataContext;

            // A total link on the parent is set up again here for the clone's Text, using the
            // clone's own DataContext.
            if (parentComponent.TextDataTotalLink != null)
            {
                // Do not init the binding, the ExternalDataGrid will do the job
                InitDataTotalLink(ExtendedDataGridInformationComponent.TextProperty, parentComponent.TextDataTotalLink);
            }

            // This runs after the total link is set up; the Text sync below may then replace the
            // Text value set by that link.
            SyncProperties();
        }

        /// <summary>
        /// Gets the parent component.
        /// </summary>
        public ExtendedDataGridInformationComponent ParentComponent
        {
            get { return _parentComponent; }
        }

        /// <summary>
        /// Synchronize properties
        /// </summary>
        private void SyncProperties()
        {
            ExtendedDataGridUtils.SyncDependencyObjectProperty(ParentComponent, this, ExtendedDataGridInformationComponent.TextAlignmentProperty);
            ExtendedDataGridUtils.SyncDependencyObjectProperty(ParentComponent, this, ExtendedDataGridInformationComponent.TextProperty);
            ExtendedDataGridUtils.SyncDependencyObjectProperty(ParentComponent, this, FunctionManager.OverrideVisibilityProperty);
            ExtendedDataGridUtils.SyncDependencyObjectProperty(ParentComponent, this, ExtendedDataGridInformationComponent.BackgroundProperty);
            ExtendedDataGridUtils.SyncDependencyObjectProperty(ParentComponent, this, ExtendedDataGridInformationComponent.ForegroundProperty);
            ExtendedDataGridUtils.SyncDependencyObjectProperty(ParentComponent, this, ExtendedDataGridInformationComponent.FormatTextProperty);
            // The template is copied once and is not synchronized, so later changes to the
            // parent's template are not seen here.
            Template = ParentComponent.Template;
        }
    }
}
