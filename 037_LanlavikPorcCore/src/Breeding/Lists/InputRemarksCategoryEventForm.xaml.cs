using System.Windows;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Définition de la vue des catégorie de remarque
    /// </summary>
    public partial class InputRemarksCategoryEventForm
    {

        private void InitializeModule()
        {
            // This must run before anything reads Module, ConceptKind or SubConceptKind, since
            // they all go through InternalModule.
            InternalModule = UIModuleFactory.CreateModule<InputRemarksCategoryEventModule>();
        }
        /// <summary>
        /// Propriété Module typée
        /// </summary>
        public new InputRemarksCategoryEventModule Module
        {
            get { return (InputRemarksCategoryEventModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Le type de concept de la remarque
        /// </summary>
        public RemarkConceptKind ConceptKind
        {
            // The value is kept on the module. This form never uses it for filtering.
            get { return Module.ConceptKind; }
            set { Module.ConceptKind = value; }
        }

        /// <summary>
        /// Le type de sous concept de la remarque
        /// </summary>
        public RemarkSubConceptKind SubConceptKind
        {
            get { return Module.SubConceptKind; }
            set { Module.SubConceptKind = value; }
        }

        /// <summary>
        /// IsScrollableDefault = false
        /// Le scroll est désactivé sur les écrans de gestion des remarques.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public InputRemarksCategoryEventForm()
        {
            //Dans ce code on appelle InitializeComponent.
            InitializeComponent();
            InitializeModule();
            Loaded += InputRemarksCategoryEventForm_Loaded;
        }


        private void InputRemarksCategoryEventForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the form is re-added to the visual tree, so unsubscribing
            // keeps the columns from being generated twice.
            this.Loaded -= InputRemarksCategoryEventForm_Loaded;
            if (Module.ExistRepository)
            {
                var businessResult = Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.ReferentialOfRemark);
                Module.CheckBusinessResult(businessResult);
                // Unlike the remark form, no list is filtered by concept here. Every remark list
                // returned gets a column.
                if (businessResult.IsSuccess)
                {
                    RepositoryColumn.GenerateRepositoryColumns(xRemarksCategoryUserControl.xRemarksCategoryGrid, businessResult.Value, "RepositoryRemarksCategoryLookupCombo", "IsRepositoryColumnEnabled");
                }
            }
        }
    }
}
