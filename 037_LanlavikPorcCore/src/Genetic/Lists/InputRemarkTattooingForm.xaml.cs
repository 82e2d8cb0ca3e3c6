using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Formulaire de saisie des remarques de tatouage : Dénumération.
    /// </summary>
    public partial class InputRemarkTattooingForm
    {
        #region Initialisation

        /// <summary>
        /// Initialiser le module du formulaire.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputRemarkTattooingModule>();
        }
        #endregion

        #region Propertys - accesseurs

        /// <summary>
        /// Get : retourne InternalModule via un cast
        /// </summary>
        /// <value>Module</value>
        /// <returns>InputRemarkTattooingModule</returns>
        public new InputRemarkTattooingModule Module { get { return (InputRemarkTattooingModule)InternalModule; } }

        #endregion

        #region Surcharges

        /// <summary>
        /// Get : Retourne une valeur indiquant si la fenêtre est défilable par défaut.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // Scrolling is off by default for this form.
                return false;
            }
        }

        #endregion
		
        #region Constructor

        /// <summary>
        /// Initialize a new instance of <see cref="InputRemarkTattooingForm" /> class.
        /// </summary>
        public InputRemarkTattooingForm()
        {
            // Components must exist before the module is created and before columns are added to
            // xRemarkGrid, which belongs to the remark control built here.
            this.InitializeComponent();
            InitializeModule();
            // Set before ExistRepository is read: that getter compares each repository remark's
            // ConceptKind with this value.
            Module.ConceptKind = Core.Common.Remarks.RemarkConceptKind.TattooingReenumeration;
            Module.SubConceptKind = Core.Common.Remarks.RemarkSubConceptKind.None;

            // ExistRepository loads the tattoo repositories itself, so they are loaded twice when
            // it returns true; columns are added only if at least one repository holds a
            // re-numbering remark.
            if (Module.ExistRepository)
            {
                Data.BusinessResult<System.Collections.Generic.List<Core.Common.Repositories.Repository>> repositories = Module.InstanceFor<Core.Common.Repositories.RepositoryDataProvider>().LoadRepositories(Core.Common.Repositories.RepositoryKind.Tatooing);
                Module.CheckBusinessResult(repositories);

                // On failure CheckBusinessResult has already reported the result; the grid then
                // keeps its base columns only.
                if (repositories.IsSuccess)
                {
                    Core.Common.Controls.RepositoryColumn.GenerateRepositoryColumns(xRemarkUserControl.xRemarkGrid, repositories.Value, "RepositoryRemarkLookupCombo", "IsRepositoryColumnEnabled");
                }
            }
        }
        #endregion
    }
}
