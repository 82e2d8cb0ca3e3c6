/*
 * Serves as the abstract base for descriptions of a grid footer, group footer or header, each made
 * of SummaryLines information rows. Its DataContext, which it takes from the owner grid when it
 * has none of its own, is passed to every row, including rows added later. Once an owner grid is
 * assigned, the grid's Loaded, IsVisibleChanged and item-collection events call
 * ReinitializeSection, which does nothing until the grid is both loaded and visible. When it does
 * run, it re-applies Visibility through the overridable SetVisibility. Setting IsInitialized to
 * true removes those grid subscriptions, setting it back to false adds them again, and Detach
 * removes the link to the grid.
 */
namespace Lanlavik.Windows.Controls
{
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Rights;
    using Microsoft.Windows.Controls;

    /// <summary>
    /// Description du rendu contenu dans un pied de groupe, de grille ou en-tête.
    /// </summary>
    [ContentProperty("SummaryLines")]
    public abstract class ExtendedDataGridInformationSectionDescription : DependencyObject, IBindingOnUIModuleProvider, IComponentFunction
    {
        /// <summary>
        /// Only set through DataGridOwner, which moves the event subscriptions from the old grid to
        /// the new one, or cleared by Detach.
        /// </summary>
        private ExtendedDataGrid _dataGridOwner;
        private readonly ExtendedDataGridInformationRowCollection _summaryLines;
        /// <summary>
        /// Changing this flag adds or removes the grid subscriptions; see IsInitialized.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ExtendedDataGridInformationSectionDescription"/>.
        /// </summary>
        public ExtendedDataGridInformationSectionDescription()
        {
            // The collection is given this section so it can call NotifySummaryLineAdded and
            // NotifySummaryLineRemoving.
            _summaryLines = new ExtendedDataGridInformationRowCollection(this);
        }

        #region Events
        /// <summary>
        /// Active les mécanismes de liaison de données sur les lignes d'informations
        /// </summary>
        public void EnableEvents()
        {
            // Forwards to each row; called through the group footer and header parts when their
            // expander is loaded again.
            foreach (ExtendedDataGridInformationRow row in _summaryLines)
            {
                row.EnableEvents();
            }
        }

        /// <summary>
        /// Désactive les mécanismes de liaison de données sur les lignes d'informations
        /// </summary>
        public void DisableEvents()
        {
            // Forwards to each row; called through the group footer and header parts when their
            // expander is unloaded.
            foreach (ExtendedDataGridInformationRow row in _summaryLines)
            {
                row.DisableEvents();
            }
        }
        #endregion

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { this.SetValue(VisibilityProperty, value); }
        }

        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(ExtendedDataGridInformationSectionDescription), new FrameworkPropertyMetadata(Visibility.Visible, VisibilityPropertyChanged));

        /// <summary>
        /// Applies the new visibility right away, even when the grid is not loaded or visible,
        /// unlike ReinitializeSection.
        /// </summary>
        private static void VisibilityPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridInformationSectionDescription section = sender as ExtendedDataGridInformationSectionDescription;
            // The `as` cast cannot produce null here, because the property is only registered on
            // this type.
            section.SetVisibility((Visibility)e.NewValue);
        }

        protected internal object DataContext
        {
            get { return GetValue(DataContextProperty); }
            set { SetValue(DataContextProperty, value); }
        }

        protected static readonly DependencyProperty DataContextProperty =
      DependencyProperty.Register("DataContext", typeof(object), typeof(ExtendedDataGridInformationSectionDescription), new FrameworkPropertyMetadata(null, DataContextPropertyChanged));

        /// <summary>
        /// Each row gets the same context. Rows added afterwards receive it in
        /// NotifySummaryLineAdded.
        /// </summary>
        private static void DataContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridInformationSectionDescription section = (ExtendedDataGridInformationSectionDescription)sender;
            foreach (ExtendedDataGridInformationRow information in section.SummaryLines)
            {
                information.DataContext = e.NewValue;
            }
        }

        /// <summary>
        /// Pseudo DataGrid propriétaire de ce pied de grille, de groupe, d'en-tête.
        /// </summary>
        protected internal ExtendedDataGrid DataGridOwner
        {
            get { return _dataGridOwner; }
            internal set
            {
                // Assigning the same grid again does nothing, so it never subscribes twice.
                if (_dataGridOwner != value)
                {
                    if (_dataGridOwner != null)
                    {
                        this.UnplugDataGridOwnerEvents();
                    }
                    _dataGridOwner = value;
                    // A context already set on the section is kept; the grid's context is used
                    // only when the section has none.
                    if ((_dataGridOwner != null) && (_dataGridOwner.DataContext != null) && (this.DataContext == null))
                    {
                        this.DataContext = _dataGridOwner.DataContext;
                    }
                    // Subscribes first so that a grid that is not ready yet triggers
                    // ReinitializeSection later through its events, then tries to reinitialize at
                    // once.
                    if (_dataGridOwner != null)
                    {
                        this.PlugDataGridOwnerEvents();
                        this.ReinitializeSection();
                    }
                }
            }
        }

        private void PlugDataGridOwnerEvents()
        {
            if (this.DataGridOwner != null)
            {
                // The Loaded handler is only added for a grid that is not loaded yet; once added,
                // it stays until the subscriptions are removed, so it runs again each time the
                // grid is loaded.
                if (this.DataGridOwner.IsLoaded == false)
                {
                    this.DataGridOwner.Loaded += new RoutedEventHandler(DataGridOwner_Loaded);
                }
                this.DataGridOwner.IsVisibleChanged += new DependencyPropertyChangedEventHandler(DataGridOwner_IsVisibleChanged);
                ((INotifyCollectionChanged)this.DataGridOwner.Items).CollectionChanged += new NotifyCollectionChangedEventHandler(DataGridOwner_Items_CollectionChanged);
            }
        }

        private void UnplugDataGridOwnerEvents()
        {
            if (this.DataGridOwner != null)
            {
                // Removing a handler that was never added has no effect, so Loaded can be removed
                // without checking whether it was added.
                this.DataGridOwner.Loaded -= DataGridOwner_Loaded;
                this.DataGridOwner.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(DataGridOwner_IsVisibleChanged);
                ((INotifyCollectionChanged)this.DataGridOwner.Items).CollectionChanged -= new NotifyCollectionChangedEventHandler(DataGridOwner_Items_CollectionChanged);
            }
        }

        /// <summary>
        /// Any change to the grid's items, such as an add, remove or reset, calls
        /// ReinitializeSection.
        /// </summary>
        private void DataGridOwner_Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.ReinitializeSection();
        }

        private void DataGridOwner_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool? newValue = e.NewValue as bool?;
            // Only a change to visible matters; becoming hidden is ignored, because
            // ReinitializeSection would refuse to run anyway.
            if ((newValue.HasValue == true) && (newValue.Value == true))
            {
                this.ReinitializeSection();
            }
        }

        /// <summary>
        /// Besides reinitializing, it asks each ExtendedDataGridTextColumn with AutoDisplayTotal to
        /// create its automatic total, and it does this on every Loaded of the grid that is
        /// received.
        /// </summary>
        private void DataGridOwner_Loaded(object sender, RoutedEventArgs e)
        {
            this.ReinitializeSection();
            // Recherche si des colonnes ont été identifiée comme ayant un total
            foreach (var column in this.DataGridOwner.Columns)
            {
                var extDataGridTextColumn = column as ExtendedDataGridTextColumn;
                if (extDataGridTextColumn != null
                    && extDataGridTextColumn.AutoDisplayTotal)
                {
                    extDataGridTextColumn.CreateAutoTotal();
                }
            }
        }

        /// <summary>
        /// Obtient les lignes d'information de ce pied de grille, de groupe, d'en-tête.
        /// </summary>
        public ExtendedDataGridInformationRowCollection SummaryLines
        {
            get { return _summaryLines; }
        }

        /// <summary>
        /// Obtient si cette section est initialisée.
        /// </summary>
        public bool IsInitialized
        {
            get { return _isInitialized; }
            // Only a real change acts: true removes the grid subscriptions, false adds them again
            // for the current owner.
            protected set
            {
                if (_isInitialized != value)
                {
                    _isInitialized = value;
                    if (value)
                    {
                        this.UnplugDataGridOwnerEvents();
                    }
                    else
                    {
                        this.PlugDataGridOwnerEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Requires an owner that is both loaded and visible. In all other cases reinitialization
        /// is deferred to the grid events.
        /// </summary>
        private bool CanReinitializeSection
        {
            get { return (this.DataGridOwner != null) && (this.DataGridOwner.IsLoaded) && (this.DataGridOwner.IsVisible); }
        }

        /// <summary>
        /// Returns false without doing anything when the grid is not ready. Derived sections can
        /// call the base method and use the result to decide whether to do their own work.
        /// </summary>
        protected virtual bool ReinitializeSection()
        {
            if (this.CanReinitializeSection == false)
            {
                return false;
            }

            // Re-applies the current Visibility so the derived rendering is brought up to date
            // after the grid changed.
            this.SetVisibility(this.Visibility);
            return true;
        }

        protected virtual void SetVisibility(Visibility visibility)
        {
        }

        /// <summary>
        /// Méthode appelée lorsqu'une ligne d'informations est retirée de la collection.
        /// </summary>
        /// <param name="summaryLine">Ligne d'informations retirée.</param>
        protected internal virtual void NotifySummaryLineRemoving(ExtendedDataGridInformationRow summaryLine)
        {
        }

        /// <summary>
        /// Méthode appelée lorsqu'une ligne d'informations est ajoutée à la collection.
        /// </summary>
        /// <param name="index">Positionnement de la ligne d'informations ajoutée.</param>
        /// <param name="summaryLine">Ligne d'informations ajoutée.</param>
        protected internal virtual void NotifySummaryLineAdded(int index, ExtendedDataGridInformationRow summaryLine)
        {
            // A null row is ignored. Otherwise the new row gets the section's current context, so
            // rows added after DataContext was set match the existing ones.
            if (summaryLine != null)
            {
                summaryLine.DataContext = this.DataContext;
            }
        }

        /// <summary>
        /// Méthode d'appelable quand le content est détaché de grille.
        /// </summary>
        protected internal virtual void Detach()
        {
            // The owner is cleared before IsInitialized is set to false. When that change adds the
            // subscriptions again, there is then no grid to subscribe to, so none are added.
            this.UnplugDataGridOwnerEvents();
            _dataGridOwner = null;
            this.IsInitialized = false;
        }

        /// <summary>
        /// Creates the binding module through the shared grid helper, with DataContext as the
        /// binding's source property.
        /// </summary>
        BindingOnUIModule IBindingOnUIModuleProvider.GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters)
        {
            return ExtendedDataGridUtils.GetBindingOnUIModule(dataLink, parameters, "DataContext");
        }

        /// <summary>
        /// Etablit une liason entre l'affichage du dp et la propriété donnée en paramètres.
        /// </summary>
        public System.Windows.Data.BindingExpressionBase SetBinding(System.Windows.DependencyProperty dp, System.Windows.Data.Binding proposedBinding)
        {
            // Both overloads pass "DataContext" to the helper, so bindings made here are based on
            // the section's DataContext.
            return ExtendedDataGridUtils.SetBindingOnUIModule(this, dp, "DataContext", proposedBinding);
        }

        public System.Windows.Data.BindingExpressionBase SetBinding(System.Windows.DependencyProperty dp, string path)
        {
            return ExtendedDataGridUtils.SetBindingOnUIModule(this, dp, "DataContext", path);
        }

        /// <summary>
        /// The default state used by the rights handling collapses the section, which goes through
        /// VisibilityPropertyChanged and SetVisibility.
        /// </summary>
        void IComponentFunction.SetDefaultState()
        {
            this.Visibility = Visibility.Collapsed;
        }

        void IComponentFunction.UpdatedVisualRights(Lanlavik.Rights.RightType rightType)
        {
            //non géré
        }

        Visibility IComponentFunction.Visibility
        {
            get
            {
                return this.Visibility;
            }
            set
            {
                this.Visibility = value;
            }
        }
    }
}
