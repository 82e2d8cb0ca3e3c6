/*
 * Runs a modal editor for a list of filter elements and writes the outcome back into the caller's
 * list. The module is resolved in the constructor. ShowDialog first seeds the module with one
 * empty group and then passes the caller's list as the form parameter; the ParamChanged handler
 * forwards any filter-list parameter to the module. After the dialog closes, the caller's list is
 * cleared and refilled from the module's current items on OK, or from the copy taken before
 * opening otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;


namespace Lanlavik.Porc.Core.Common.AdvancedFilter
{
    /// <remarks>
    /// Contrat : 
    /// <para>
    /// Le paramètre est :
    /// 1. au démarrage de la forme, la liste des filtres.
    /// 2. en validation de l'écran, la liste des filtres.
    /// </para>
    /// </remarks>
    [UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.MustProvideContextOnly, "L'appelant doit fournir le module")]
    public partial class AdvancedFilterForm : UIForm
    {
        /// <summary>
        /// Resolves the module with its default description; the constructor calls this before
        /// subscribing to ParamChanged, so the handler always finds Module set.
        /// </summary>
        private void InitializeModule(IObjectProvider provider)
        {
            Module = provider.InstanceFor<AdvancedFilterModule>(AdvancedFilterModule.DefaultDescription);
        }

        public AdvancedFilterModule Module
        {
            // Casts the base module, so a module of another type stored in InternalModule fails
            // here on read.
            get { return (AdvancedFilterModule)InternalModule; }
            set { InternalModule = value; }
        }

        public AdvancedFilterForm(IObjectProvider provider)
        {
            InitializeComponent();
            InitializeModule(provider);
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(AdvancedFilterForm_ParamChanged);
        }

        private void AdvancedFilterForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored and leave the module unchanged.
            if (e.Param is IList<FilterElement>)
            {
                IList<FilterElement> filters = (IList<FilterElement>)e.Param;
                if (filters.Count == 0)
                {
                    // An empty list gets one empty group so the editor always has a root group;
                    // this adds to the list object received, which ShowDialog fills with the
                    // caller's list.
                    filters.Add(AdvancedFilterHelper.GenerateEmptyGroup());
                }
                Module.InitializeFilters(filters);
            }
        }

        /// <remarks>
        /// La liste des filters est modifie en cas de OK
        /// </remarks>
        public DialogResult ShowDialog(IList<FilterElement> filters, IList<FilterField> allowedFields, bool isOtherFielsVisible = true, string title = null)
        {
            if (filters == null)
            {
                throw new ArgumentNullException("filters");
            }
            // Deep copy of filters
            List<FilterElement> tempListFilters = new List<FilterElement>();
            // The copy is taken before the list is handed to the form, so a cancel restores the
            // contents as they were, even if the handler added an empty group.
            CloneableManager.DeepCopy(filters, tempListFilters);
            // Initialize with default filters
            List<FilterElement> tempListFiltersDefault = new List<FilterElement>();
            tempListFiltersDefault.Add(AdvancedFilterHelper.GenerateEmptyGroup());
            // The module starts on a single empty group; the caller's filters reach it only
            // through the parameter passed to base.ShowDialog.
            Module.Initialize(tempListFiltersDefault, allowedFields, isOtherFielsVisible, null, true);
            if (!string.IsNullOrEmpty(title))
            {
                this.Title = title;
            }
            else
            {
                // Used when no title is given or the given title is empty.
                this.Title = ApplicationResources.Instance.GetString("Core.Common.AdvancedFilter.AdvancedFilter.FormTitle");
            }            
            // Show dialog with ok and cancel button            
            DialogResult result = base.ShowDialog(filters);
            // If ok, modified elements
            filters.Clear();
            // Every result other than OK takes the restore branch.
            if (result == DialogResult.OK)
            {
                foreach (FilterElementView item in Module.CurrentItems)
                {
                    // On OK the caller's list ends up holding the entities behind the module's
                    // current views, in the module's order.
                    filters.Add(item.Entity);
                }                
            }
            else
            {
                // If cancel, no modification
                foreach (FilterElement item in tempListFilters)
                {
                    // Restores the elements that DeepCopy placed in tempListFilters, not the list
                    // as it stood after the dialog.
                    filters.Add(item);
                }
            }
            // return result
            return result;
        }

        public override bool IsScrollableDefault
        {
            // The form does not scroll by default.
            get { return false; }
        }
    }
}
