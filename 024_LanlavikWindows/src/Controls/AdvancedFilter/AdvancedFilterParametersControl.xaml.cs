/*
 * Hosts a dialog for filling in filter parameters, backed by an AdvancedFilterParametersModule
 * that is created in the constructor and loaded with deep copies of the given filters. The object
 * context behind InstanceFor and TranslateFor is found lazily. The search walks up from the
 * control to the first IObjectProviderOwner, and the control's own ObjectContext is used when none
 * is found. GetFilters returns a deep copy of the module's current items, so callers get results
 * detached from the objects being edited.
 */
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    #region References
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Windows.Data;
    #endregion

    public partial class AdvancedFilterParametersControl : UIFormBase, IObjectProviderOwner, System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Result of the parent search, which is null when no owner was found; the flag below tells
        /// that case apart from "not searched yet".
        /// </summary>
        private IObjectProviderOwner _editableModule;
        /// <summary>
        /// Set in a finally block, so the search runs at most once even if it throws, and its
        /// result is kept for the control's lifetime.
        /// </summary>
        private bool _editableModuleInitialized;
        /// <summary>
        /// Fallback context owned by this control, used only when the parent search finds no
        /// IObjectProviderOwner.
        /// </summary>
        private ObjectContext _context;

        #endregion

        #region Construction
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<AdvancedFilterParametersModule>();
        }

        public AdvancedFilterParametersModule Module
        {
            get { return (AdvancedFilterParametersModule)InternalModule; }
        }

        public AdvancedFilterParametersControl(List<Filter> currentItems, string filterName, IList<FilterField> allowedFields)
        {
            InitializeComponent();
            // Must follow InitializeComponent and precede Module.Initialize, since the Module
            // property only casts InternalModule and would be null before this call.
            InitializeModule();

            Module.Initialize(currentItems, allowedFields);
            WindowTitle = filterName;
            _context = new ObjectContext(this);
        }

        #endregion

        #region Dependancy properties

        public static readonly DependencyProperty WindowTitleProperty = DependencyProperty.Register("WindowTitle", typeof(string), typeof(AdvancedFilterParametersControl), new PropertyMetadata(null));

        public string WindowTitle
        {
            get { return (string)GetValue(WindowTitleProperty); }
            set { SetValue(WindowTitleProperty, value); }
        }

        #endregion

        #region Public methods
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public IList<Filter> GetFilters()
        {
            // A deep copy, so the caller can change the returned filters without touching the
            // module's entities.
            IList<Filter> currentFilterElements = CloneableManager.DeepCopy<IList<Filter>>(Module.Entity.CurrentItems);
            return currentFilterElements;
        }
        #endregion

        #region IObjectProviderOwner Members

        private IObjectProviderOwner EditableModule
        {
            get
            {
                if (!_editableModuleInitialized)
                {
                    try
                    {
                        object parent = Parent;
                        // Stops at the first IObjectProviderOwner. An OwnedEditableObjectBase is
                        // followed through its Owner. A FrameworkElement is followed through its
                        // DataContext, or through its Parent when the DataContext is null. Any
                        // other object ends the search with no owner.
                        while (parent != null)
                        {
                            _editableModule = parent as IObjectProviderOwner;
                            if (_editableModule != null) break;
                            else if (parent is OwnedEditableObjectBase) parent = ((OwnedEditableObjectBase)parent).Owner;
                            else if (parent is FrameworkElement)
                            {
                                if ((parent as FrameworkElement).DataContext == null)
                                    parent = (parent as FrameworkElement).Parent;
                                else parent = (parent as FrameworkElement).DataContext;
                            }
                            else break;
                        }
                    }
                    finally
                    {
                        _editableModuleInitialized = true;
                    }
                }
                return _editableModule;
            }
        }

        ObjectContext IObjectProviderOwner.Context
        {
            get
            {
                // When an owner was found, instances and translations go through the owner's
                // context rather than this control's own.
                if (EditableModule == null)
                    return _context;
                return EditableModule.Context;
            }
        }

        protected ObjectContext Context
        {
            get { return ((IObjectProviderOwner)this).Context; }
        }

        public TDescriptableObject InstanceFor<TDescriptableObject>(IObjectDescription<TDescriptableObject> description)
            where TDescriptableObject : class
        {
            // Goes through the explicit interface property, so the parent search above decides
            // which context answers.
            return ((IObjectProviderOwner)this).Context.InstanceFor(description);
        }

        public void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
        {
            ((IObjectProviderOwner)this).Context.TranslateFor(refDescription, bindedDescription);

        }

        #endregion

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
