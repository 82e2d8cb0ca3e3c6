using System;
using System.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Markup;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using System.Windows;
using System.Windows.Markup;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Extension permettant d'obtenir le Nom, le NomAbrege ou le Format d'un critère de résultat pusr le critère lui-même ou un ID
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class ResultCriterionExtension : ExtendedMarkupExtension<ResultCriterionExtension>
    {
        #region Properties

        /// <summary>
        /// Critère
        /// </summary>
        [ConstructorArgument("criterionId")]
        public Result CriterionId { get; set; }

        /// <summary>
        /// Type de valeur recherchée
        /// </summary>
        public ResultCriterionExtensionKind Kind { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// "Provider" permettant de retrouver les critères de résultat
        /// </summary>
        private IObjectProvider _provider = new ObjectContext();

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Lanlavik.Porc.Core.Common.Results.ResultCriterionExtension"/>.
        /// </summary>
        public ResultCriterionExtension()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Lanlavik.Porc.Core.Common.Results.ResultCriterionExtension"/>.
        /// </summary>
        /// <param name="criterionId"></param>
        public ResultCriterionExtension(Result criterionId)
        {
            // The criterion set here is what GetValue loads; changing it after the value has been
            // read does not update that value.
            this.CriterionId = criterionId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Obtention de la valeur-valeur correspondant nom/abrégé/format du critère de résultat souhaité
        /// </summary>
        /// <param name="obj">Objet WPF</param>
        /// <returns>Valeur-valeur correspondant nom/abrégé/format du critère de résultat souhaité</returns>
        protected override object GetValue(DependencyObject obj)
        {
            // Valeur-valeur correspondant au type du critère de résultat souhaité
            string result = string.Empty;

            // Chargement du critère de résultat
            ResultCriterion resultCriterion = _provider.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(this.CriterionId);
            
            // Contrôle que le critère de résultat a bien été chargé
            if (resultCriterion != null)
            {
                // Alimentation de la valeur renvoyée en fonction du type de valeur-valeur du critère de résultat souhaité
                switch (this.Kind)
                {
                    // Name and ShortName hold resource keys, so they go through the application
                    // resources to get the displayed text.
                    case ResultCriterionExtensionKind.Name: 
                        { result = ApplicationResources.Instance.GetString(resultCriterion.Name); break; }
                    case ResultCriterionExtensionKind.ShortName: 
                        { result = ApplicationResources.Instance.GetString(resultCriterion.ShortName); break; }
                    // Format and AverageFormat are returned as stored, without any resource
                    // lookup.
                    case ResultCriterionExtensionKind.Format: 
                        { result = resultCriterion.Format; break; }
                    case ResultCriterionExtensionKind.AverageFormat: 
                        { result = resultCriterion.AverageFormat; break; }
                    // An unknown kind throws only when the criterion was found; with no criterion
                    // the switch is never reached.
                    default: 
                        { throw new NotImplementedException(); }
                }
            }
            // An empty string is returned when no criterion was loaded, so a missing id shows
            // blank text instead of failing.
            return result;
        }

        #endregion
    }
}
