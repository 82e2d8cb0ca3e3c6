/*
 * When the form loads, it adds repository columns to the remark grid. It keeps only the remark
 * referentials that hold at least one remark entry for the form's concept kind and, unless the sub
 * concept is None, for its sub concept too. ConceptKind and SubConceptKind are stored on the
 * module, so they must be set before Loaded fires to affect this filter. The constructor creates
 * the module after InitializeComponent, and the Loaded handler detaches itself so the columns are
 * generated only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Défintion du formulaire des remarques
    /// </summary>
    public partial class InputRemarkEventForm
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputRemarkEventModule>();
        }
        /// <summary>
        /// Propriété Module typée
        /// </summary>
        public new InputRemarkEventModule Module
        {
            get { return (InputRemarkEventModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Le type de concept de la remarque
        /// </summary>
        public RemarkConceptKind ConceptKind
        {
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
        public InputRemarkEventForm()
        {
            //Dans ce code on appelle InitializeComponent.
            InitializeComponent();
            InitializeModule();
            Loaded += InputRemarkEventForm_Loaded;
        }

        private void InputRemarkEventForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching before any work means a later Loaded, such as the form being added to the
            // visual tree again, cannot generate the columns a second time.
            this.Loaded -= InputRemarkEventForm_Loaded;
            if (Module.ExistRepository)
            {
                BusinessResult<List<Repository>> businessResult = Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.ReferentialOfRemark);
                Module.CheckBusinessResult(businessResult);
                // This placeholder is replaced through the out parameter on each iteration.
                BusinessResult loadRepositoryResult = new BusinessResult();
                // One parameter object is shared by every iteration; only RepositoryId changes per
                // repository.
                RepositoryRemarkParams repositoryParams = new RepositoryRemarkParams { ConceptKind = ConceptKind, SubConceptKind = SubConceptKind };

                if (businessResult.IsSuccess && businessResult.Value.IsNotNullOrEmpty())
                {                    
                    foreach (Repository repository in businessResult.Value.DeepCopy())
                    {
                        repositoryParams.RepositoryId = repository.Id;
                        IEnumerable<RepositoryRemark> entities = Module.InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).GetEntities(repositoryParams, out loadRepositoryResult);

                        // Merging lets a failed per-repository load mark the whole result as
                        // failed, which then blocks column generation below.
                        businessResult.Merge(loadRepositoryResult);                        
                        if (loadRepositoryResult.IsSuccess)
                        {
                            // When SubConceptKind is None, any entity with a matching ConceptKind
                            // keeps the repository; otherwise both kinds must match.
                            if (entities.Where(item => item.ConceptKind == repositoryParams.ConceptKind &&
                                                       (repositoryParams.SubConceptKind == RemarkSubConceptKind.None || item.SubConceptKind == repositoryParams.SubConceptKind)).IsNullOrEmpty())
                            {
                                // Removal matches on Id because the loop variable comes from the
                                // copy, not from the list being changed.
                                businessResult.Value.RemoveAll(item => item.Id.Equals(repository.Id));
                            }
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    RepositoryColumn.GenerateRepositoryColumns(xRemarkUserControl.xRemarkGrid, businessResult.Value, "RepositoryRemarkLookupCombo", "IsRepositoryColumnEnabled");
                }
            }
        }
    }
}
