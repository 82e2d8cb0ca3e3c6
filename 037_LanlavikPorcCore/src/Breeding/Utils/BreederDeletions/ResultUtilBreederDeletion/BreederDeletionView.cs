namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Permet de gérer des <see cref="BreederDeletion"/>.
    /// </summary>
    /// <remarks>
    /// Entité : Breeder Deletion.
    /// Code Generation.
    /// </remarks>
    public class BreederDeletionView : EntityViewBase<BreederDeletion>
    {
        #region Fields

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public new static readonly EntityInstanceProperty<BreederDeletion, BreederDeletionView> BreederDeletionViewInstance = new EntityInstanceProperty<BreederDeletion, BreederDeletionView>();

        /// <summary>
        /// Identifiant de la truie.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, Guid> BreederIdProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, Guid>("BreederId");

        /// <summary>
        /// Sexe de l'animal.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, Sex> SexProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, Sex>("Sex");

        /// <summary>
        /// Nom du verrat.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, string> BoarNameProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, string>("BoarName");

        /// <summary>
        /// Identifiant secondaire.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, string> AdditionalNoProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, string>("AdditionalNo");

        /// <summary>
        /// Numero d'identification ministerielle
        /// Numéro diffusé par l'ANSP (Base de données ANSP <a href="http://www.boarnet.eu">http://www.boarnet.eu</a> )
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, string> RegisterNoProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, string>("RegisterNo");

        /// <summary>
        /// Identifiant national.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, string> EarTagNoProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, string>("EarTagNo");

        /// <summary>
        /// Date de sortie.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, DateTime?> OutputDateProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, DateTime?>("OutputDate");

        /// <summary>
        /// Verrat d'origine : Ayant déjà servi au Centre de monte
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, bool?> IsUsedProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, bool?>("IsUsed");

        /// <summary>
        /// Indique si le verrat est tatoué.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, bool?> HaveTattooingProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, bool?>("HaveTattooing");

        /// <summary>
        /// Indique si l'animal doit être transmis à d'autres unités d'appartenance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, bool?> IsMultiProductionUnitProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, bool?>("IsMultiProductionUnit");

        /// <summary>
        /// Code race.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, string> BreedCodeProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, string>("BreedCode");

        /// <summary>
        /// Date de dernière saillie
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreederDeletion, BreederDeletionView, DateTime?> LastCoveringDateProperty = new EntityValueProperty<BreederDeletion, BreederDeletionView, DateTime?>("LastCoveringDate");
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BreederDeletionView"/> class.
        /// </summary>
        public BreederDeletionView()
        {
        }
        #endregion

        #region Properties

        [DependOn("RegisterNo")]
        public string RegisterNoForSort
        {
            get
            {
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(BreederId))
                {
                    return BreederRule.RegisterNoForSort(RegisterNo);
                }
                return null;
            }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant de la truie.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get
            {
                return GetValue<System.Guid>(BreederIdProperty);
            }
            set
            {
                SetValue<System.Guid>(BreederIdProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le sexe de l'animal.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Sex Sex
        {
            get
            {
                return GetValue<Lanlavik.Porc.Core.Breeding.Sex>(SexProperty);
            }
            set
            {
                SetValue<Lanlavik.Porc.Core.Breeding.Sex>(SexProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le nom du verrat.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BoarName
        {
            get
            {
                return GetValue<string>(BoarNameProperty);
            }
            set
            {
                SetValue<string>(BoarNameProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'identifiant secondaire.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return GetValue<string>(AdditionalNoProperty);
            }
            set
            {
                SetValue<string>(AdditionalNoProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le numero d'identification ministerielle
        /// Numéro diffusé par l'ANSP (Base de données ANSP <a href="http://www.boarnet.eu">http://www.boarnet.eu</a> ).
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                return GetValue<string>(RegisterNoProperty);
            }
            set
            {
                SetValue<string>(RegisterNoProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'identifiant national.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get
            {
                return GetValue<string>(EarTagNoProperty);
            }
            set
            {
                SetValue<string>(EarTagNoProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la date de sortie.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> OutputDate
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(OutputDateProperty);
            }
            set
            {
                SetValue<System.Nullable<System.DateTime>>(OutputDateProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le verrat d'origine : Ayant déjà servi au Centre de monte.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsUsed
        {
            get
            {
                return GetValue<System.Nullable<bool>>(IsUsedProperty);
            }
            set
            {
                SetValue<System.Nullable<bool>>(IsUsedProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'indication si le verrat est tatoué.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> HaveTattooing
        {
            get
            {
                return GetValue<System.Nullable<bool>>(HaveTattooingProperty);
            }
            set
            {
                SetValue<System.Nullable<bool>>(HaveTattooingProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit l'indication si l'animal doit être transmis à d'autres unités d'appartenance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsMultiProductionUnit
        {
            get
            {
                return GetValue<System.Nullable<bool>>(IsMultiProductionUnitProperty);
            }
            set
            {
                SetValue<System.Nullable<bool>>(IsMultiProductionUnitProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit le code race.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BreedCode
        {
            get
            {
                return GetValue<string>(BreedCodeProperty);
            }
            set
            {
                SetValue<string>(BreedCodeProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la date de dernière saillie.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastCoveringDate
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(LastCoveringDateProperty);
            }
            set
            {
                SetValue<System.Nullable<System.DateTime>>(LastCoveringDateProperty, value);
            }
        }
        #endregion
    }
}
