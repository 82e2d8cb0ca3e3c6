#region namespace

using System.CodeDom.Compiler;
using System.Collections.Generic;

using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

using InputCullingCause = Lanlavik.Porc.Core.Breeding.Lists.InputCullingCause;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Lists.InputCullingCause
{
    /// <summary>
    /// Fournit la définition des données de la vue des causes de réforme liées à un référentiel.
    /// </summary>
    public class RepositoryCullingCauseView : EntityViewBase<RepositoryCullingCause>
    {
        #region RepositoryCullingCauseViewInstance

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RepositoryCullingCause, RepositoryCullingCauseView> RepositoryCullingCauseViewInstance = new EntityInstanceProperty<RepositoryCullingCause, RepositoryCullingCauseView>();

        #endregion

        #region Key

        /// <summary>
        /// Obtient ou définit la clé de la cause de réforme liée au référentiel.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RepositoryConceptEntityKey Key
        {
            get { return this.GetValue<RepositoryConceptEntityKey>(KeyProperty); }
            set { SetValue<RepositoryConceptEntityKey>(KeyProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryCullingCause.Key"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, RepositoryConceptEntityKey> KeyProperty =
            new EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, RepositoryConceptEntityKey>("Key");

        #endregion

        #region Code

        /// <summary>
        /// Obtient ou définit le code de la cause de réforme liée au référentiel.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get { return this.GetValue<string>(CodeProperty); }
            set { SetValue<string>(CodeProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryCullingCause.Code"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, string> CodeProperty =
            new EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, string>("Code");

        #endregion

        #region Name

        /// <summary>
        /// Obtient ou définit le libelle de la cause de réforme liée au référentiel.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return this.GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryCullingCause.Name"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, string> NameProperty =
            new EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, string>("Name");

        #endregion

        #region IsUsedForSow

        /// <summary>
        /// Obtient ou définit si la cause de réforme de la liée au référentiel est utilisée pour les truies.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedForSow
        {
            get { return this.GetValue<bool?>(IsUsedForSowProperty); }
            set { SetValue<bool?>(IsUsedForSowProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryCullingCause.IsUsedForSow"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, bool?> IsUsedForSowProperty =
            new EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, bool?>("IsUsedForSow");

        #endregion

        #region IsUsedForBoar

        /// <summary>
        /// Obtient ou définit si la cause de réforme liée au référentiel est utilisée pour les verrats.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedForBoar
        {
            get { return this.GetValue<bool?>(IsUsedForBoarProperty); }
            set { SetValue<bool?>(IsUsedForBoarProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryCullingCause.IsUsedForBoar"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, bool?> IsUsedForBoarProperty =
            new EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, bool?>("IsUsedForBoar");

        #endregion

        #region FamilyId

        /// <summary>
        /// Obtient ou définit l'idententifiant de la famille de la cause de réforme liée au référentiel.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RepositoryConceptEntityKey? FamilyId
        {
            get { return this.GetValue<RepositoryConceptEntityKey?>(FamilyIdProperty); }
            set { SetValue<RepositoryConceptEntityKey?>(FamilyIdProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryCullingCause.FamilyId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, RepositoryConceptEntityKey?> FamilyIdProperty =
            new EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, RepositoryConceptEntityKey?>("FamilyId");

        #endregion

        #region FamilyName (readonly)

        /// <summary>
        /// Obtient le nom de la famille de la cause de réforme liée au référentiel
        /// </summary>
        public string FamilyName
        {
            get
            {
                string familyName = string.Empty;
                if (FamilyId.HasValue)
                {
                    BusinessResult<RepositoryCullingCauseFamily> result = this.Module.InstanceFor<RepositoryCullingCauseFamilyDataProvider>().LoadRepositoryCullingCauseFamily(FamilyId.Value);
                    if (this.CheckBusinessResult(result) && result.Value != null)
                    {
                        familyName = result.Value.Name;
                    }
                }
                return familyName;
            }
        }

        #endregion

        #region Mode

        /// <summary>
        /// Obtient ou définit le mode de sortie.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public LeavingMode Mode
        {
            get { return this.GetValue<LeavingMode>(ModeProperty); }
            set { SetValue<LeavingMode>(ModeProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryCullingCause.Mode"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, LeavingMode> ModeProperty =
            new EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, LeavingMode>("Mode");

        #endregion

        #region InnerLinks

        /// <summary>
        /// Obtient ou définit les liaisons à d'autres causes de réforme.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> InnerLinks
        {
            get { return this.GetValue<List<RepositoryConceptEntityKey>>(InnerLinksProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(InnerLinksProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryCullingCause.InnerLinks"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, List<RepositoryConceptEntityKey>> InnerLinksProperty =
            new EntityValueProperty<RepositoryCullingCause, RepositoryCullingCauseView, List<RepositoryConceptEntityKey>>("InnerLinks");

        #endregion
    }
}
