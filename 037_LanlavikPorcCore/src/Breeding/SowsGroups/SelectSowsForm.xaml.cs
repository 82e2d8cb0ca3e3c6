namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.ComponentModel;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Windows;

    /// <summary>
    /// This class contains logic for displaying screen to select sows
    /// <see cref="Lanlavik.Progiciel.Windows.UIForm"/>
    /// <see cref="Lanlavik.Porc.Core.Breeding.SowsGroups.SelectSowsModule"/>
    /// <threadsafety static="true" instance="false"/><br></br>
    /// </summary>

    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Xaml causes warning.")]
    public partial class SelectSowsForm
    {
        private void InitializeModule(IObjectProvider provider)
        {
            Module = provider.InstanceFor<SelectSowsModule>(SelectSowsModule.Description);
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        public new SelectSowsModule Module
        {
            // The cast fails if InternalModule holds a module of another type.
            get { return (SelectSowsModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the content of this dialog is hosted
        /// with an external border (from normal template) or has his own border
        /// (External border has been removed)
        /// </summary>
        public override bool DialogHostWithBorder
        {
            // The form draws its own border, so the host template must not add one.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the content of this dialog is scrollable.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectSowsForm"/> class.
        /// </summary>
        public SelectSowsForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Show this form modal
        /// </summary>
        /// <param name="selectedKeys">The selected Sows</param>
        /// <param name="navigationContext">Context Navigation</param>
        /// <param name="provider">The object provider.</param>
        /// <returns>The result of filtering</returns>
        public List<System.Guid> ShowModal(List<System.Guid> selectedKeys, object navigationContext, IObjectProvider provider)
        {
            // The module must be resolved from the provider before Initialize, otherwise Module is
            // null here.
            InitializeModule(provider);
            // A context that is not a NavigationContext reaches the module as null rather than
            // failing, because of the "as" cast.
            Module.Initialize(selectedKeys, navigationContext as NavigationContext);
            if (base.ShowDialog() == DialogResult.Ok)
            {
                // The returned list comes from the module's selection, not from the keys passed
                // in.
                return Module.SelectedBreedersId;
            }

            // Null means the dialog was cancelled or closed without Ok; callers must tell this
            // apart from an empty list of selected sows.
            return null;
        }
    }
}
