using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using System;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Classe de gestion des règles métier pour les catégories.
    /// </summary>
    public static class RemarksCategoryRule
    {
        #region Public methods

        /// <summary>
        /// Validation de la catégorie.
        /// </summary>
        /// <param name="remarksCategory">Catégorie.</param>
        /// <returns><see cref="BusinessResult"/>.</returns>
        public static BusinessResult CheckRemarksCategory(RemarksCategory remarksCategory)
        {
            BusinessResult result = new BusinessResult();

            if (String.IsNullOrEmpty(remarksCategory.Code))
            {
                result.AddError<String>(() => remarksCategory.Code, BusinessErrorKindsCore.RemarksCategoryCodeMandatory, "//Core.Common.Errors.RemarksCategoryCodeMandatory");
            }
            if (String.IsNullOrEmpty(remarksCategory.Name))
            {
                result.AddError<String>(() => remarksCategory.Name, BusinessErrorKindsCore.RemarksCategoryNameMandatory, "//Core.Common.Errors.RemarksCategoryNameMandatory");
            }
            // A breeder category must apply to at least one sex; the error is attached to
            // IsUsedForSow even when both flags are false.
            if (remarksCategory.ConceptKind == RemarkConceptKind.Breeder && !remarksCategory.IsUsedForSow && !remarksCategory.IsUsedForBoar)
            {
                result.AddError<Boolean>(() => remarksCategory.IsUsedForSow, BusinessErrorKindsCore.RemarksCategoryIsUsedFor, "//Core.Common.Errors.RemarksCategoryIsUsedFor");
            }
            // Tattooing has the same sow-or-boar rule, but it uses its own message key while
            // sharing the error kind with the breeder case.
            if (remarksCategory.ConceptKind == RemarkConceptKind.Tattooing && !remarksCategory.IsUsedForSow && !remarksCategory.IsUsedForBoar)
            {
                result.AddError<Boolean>(() => remarksCategory.IsUsedForSow, BusinessErrorKindsCore.RemarksCategoryIsUsedFor, "Core.Common.Errors.RemarksCategoryIsUsedForTattooing");
            }
            // Format, sum, operator and control-field rules apply only to numeric categories;
            // other kinds are checked for code and name only.
            if (remarksCategory.Kind == RemarkKind.Numeric)
            {
                if (String.IsNullOrEmpty(remarksCategory.FormatText))
                {
                    result.AddError<String>(() => remarksCategory.FormatText, BusinessErrorKindsCore.RemarksCategoryFormatTextMandatory, "//Core.Common.Errors.RemarksCategoryFormatTextMandatory");
                }
                else
                {
                    if (!RemarkRule.FormatTextValid(remarksCategory.Kind, remarksCategory.FormatText))
                    {
                        result.AddError<String>(() => remarksCategory.FormatText, BusinessErrorKindsCore.RemarksCategoryFormatTextIncorrect, "//Core.Common.Errors.RemarksCategoryFormatTextIncorrect");
                    }
                }
                    
                // WithSum is nullable, so a null value is not treated as false and does not raise
                // this error.
                if (remarksCategory.WithSum == false && (remarksCategory.Operator.HasValue || remarksCategory.ControlField.HasValue))
                {
                    result.AddError<Boolean?>(() => remarksCategory.WithSum, BusinessErrorKindsCore.RemarksCategoryWithSum, "//Core.Common.Errors.RemarksCategoryWithSum");
                }

                // A control field without an operator is rejected, because the total check needs
                // both.
                if (!remarksCategory.Operator.HasValue)
                {
                    if (remarksCategory.ControlField.HasValue)
                    {
                        result.AddError<CompareOperator?>(() => remarksCategory.Operator, BusinessErrorKindsCore.RemarksCategoryOperatorMandatory, "//Core.Common.Errors.RemarksCategoryOperatorMandatory");
                    }
                }

                // An operator of None needs no control field; any other operator requires one.
                if (remarksCategory.Operator.HasValue && (remarksCategory.Operator.Value != CompareOperator.None))
                {
                    if (!remarksCategory.ControlField.HasValue)
                    {
                        result.AddError<RemarksCategoryControlField?>(() => remarksCategory.ControlField, BusinessErrorKindsCore.RemarksCategoryControlFieldMandatory, "//Core.Common.Errors.RemarksCategoryControlFieldMandatory");
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Récupération de la liste des champs de contrôle selon paramétrage de la PORC.
        /// </summary>
        /// <param name="conceptKind">Concept associé à la catégorie.</param>
        /// <param name="subConceptKind">Sous-Concept associé à la catégorie.</param>
        /// <returns>Liste des champs de contrôle selon paramétrage de la PORC.</returns>
        public static List<RemarksCategoryControlField> GetRemarksCategoryControlFields(RemarkConceptKind conceptKind, RemarkSubConceptKind subConceptKind)
        {
            List<RemarksCategoryControlField> result = new List<RemarksCategoryControlField>();

            // Only the Sow concept with no sub-concept has control fields; every other combination
            // gives an empty list.
            if (conceptKind == RemarkConceptKind.Sow)
            {
                switch (subConceptKind)
                {
                    case RemarkSubConceptKind.None:
                        result.Add(RemarksCategoryControlField.LiveBorn);
                        result.Add(RemarksCategoryControlField.StillBorn);
                        result.Add(RemarksCategoryControlField.Total);
                        result.Add(RemarksCategoryControlField.Inseminated);
                        result.Add(RemarksCategoryControlField.Furrowed);
                        result.Add(RemarksCategoryControlField.Reformed);
                        result.Add(RemarksCategoryControlField.Darking);
                        // Inseminated is added twice, so the list has eight entries but only seven
                        // distinct values.
                        result.Add(RemarksCategoryControlField.Inseminated);
                        break;
                    default:
                        break;
                }                               
            }
            
            return result;
        }
        /// <summary>
        /// Contrôle d'un champ de contrôle.
        /// </summary>
        /// <param name="category"><see cref="RemarksCategory"/> où l'on trouvera les informations de contrôle.</param>
        /// <param name="categoryTotal">Total de la catégorie.</param>
        /// <param name="categoryLimit">Valeur max.</param>
        /// <returns><see cref="BusinessResult"/> du controle.</returns>
        public static BusinessResult CheckCategoryTotal(RemarksCategory category, decimal categoryTotal, decimal categoryLimit)
        {
            BusinessResult retour = new BusinessResult();

            // Non-numeric categories, and categories without a control field or operator, always
            // pass with an empty result.
            if (category.Kind == RemarkKind.Numeric)
            {
                if (category.ControlField != null)
                {
                    if(category.Operator != null)
                    {
                        bool wrongTotal = false;

                        switch (category.Operator.Value)
                        {
                            // NotEqual means the total must equal the limit: 9 against 10 is an
                            // error, and 10 against 10 is not.
                            case CompareOperator.NotEqual:
                                wrongTotal = categoryTotal != categoryLimit;                                
                                break;
                            case CompareOperator.Greater:
                                wrongTotal = categoryTotal > categoryLimit;                                
                                break;
                            case CompareOperator.GreaterOrEqual:
                                wrongTotal = categoryTotal >= categoryLimit;                                
                                break;
                            // Any operator not listed, including None, gives an unknown-operator
                            // error; wrongTotal stays false, so no total error is added as well.
                            default:
                                retour.AddError<CompareOperator?>(() => category.Operator, BusinessErrorKindsCore.RemarkValueUnknownOperator, "Core.Common.Errors.RemarkValueUnknownOperator", category.Name);                                
                                break;
                        }
                        if (wrongTotal)
                        {
                            // Both numbers are formatted with the category FormatText in the
                            // current culture, so the message shows them the same way the user
                            // entered them.
                            retour.AddError<RemarksCategory>(() => category, 
                                                             BusinessErrorKindsCore.RemarkValueWrongTotal,
                                                             "Core.Common.Errors.RemarkValueWrongTotal",
                                                             category.Name, categoryTotal.ToString(category.FormatText, CultureInfo.CurrentCulture), category.Operator.Value.GetResourceString(), category.ControlField.Value.GetResourceString(), categoryLimit.ToString(category.FormatText, CultureInfo.CurrentCulture));
                        }                            
                    }
                }
            }

            return retour;
        }
        /// <summary>
        /// Indique si une catégorie du Web possède les mêmes attributs de liaison faible qu'une
        /// catégorie de référentiel. Il ne faut pas se baser sur l'identifiant ou sur le Guid (Id,
        /// UID) pour faire la correspondance. Les catégories ne possèdent probablement pas le même
        /// Id ou sont peut-être les mêmes en ce qui concerne le Code, le Nom et les attributs de
        /// liaison faible.
        /// </summary>
        /// <param name="category">Catégorie du Web.</param>
        /// <param name="repositoryCategory">Catégorie du référentiel.</param>
        /// <returns><c>true</c> si la catégorie du Web possède les mêmes attributs de liaison
        /// faible que la catégorie de référentiel.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="category"/> is
        /// <c>null</c>.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="repositoryCategory"/> is
        /// <c>null</c>.</exception>
        public static bool AreEqualWeakLinkMinimalAttributes(RemarksCategory category, RepositoryRemarksCategory repositoryCategory)
        {
            if (category == null)
            {
                throw new ArgumentNullException("category");
            }
            if (repositoryCategory == null)
            {
                throw new ArgumentNullException("repositoryCategory");
            }
            // Code, Name, Id and UID are left out on purpose, because a web category and a
            // repository category may have different identifiers.
            bool result = category.ConceptKind == repositoryCategory.ConceptKind
                && category.SubConceptKind == repositoryCategory.SubConceptKind      
                && category.Kind == repositoryCategory.Kind;

            // Format, operator and control field only matter for numeric categories, so two
            // non-numeric categories can match even when those fields differ.
            if (result && category.Kind == RemarkKind.Numeric)
            {
                result = category.FormatText == repositoryCategory.FormatText
                    && category.Operator == repositoryCategory.Operator
                    && category.ControlField == repositoryCategory.ControlField;
            }

            return result;
        }
        /// <summary>
        /// Indique si une catégorie du Web possède les mêmes attributs de liaison forte ou faible
        /// qu'une catégorie de référentiel. Il ne faut pas se baser sur l'identifiant ou sur le
        /// Guid (Id, UID) pour faire la correspondance. Les catégories ne possèdent probablement
        /// pas le même Id ou sont peut-être les mêmes en ce qui concerne le Code, le Nom et les
        /// attributs de liaison faible.
        /// </summary>
        /// <param name="category">Catégorie du Web.</param>
        /// <param name="repositoryCategory">Catégorie du référentiel.</param>
        /// <returns><c>true</c> si la catégorie du Web possède les mêmes attributs de liaison forte
        /// ou faible que la catégorie de référentiel.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="category"/> is
        /// <c>null</c>.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="repositoryCategory"/> is
        /// <c>null</c>.</exception>
        public static bool AreEqualStrongLinkMinimalAttributes(RemarksCategory category, RepositoryRemarksCategory repositoryCategory)
        {
            if (category == null)
            {
                throw new ArgumentNullException("category");
            }
            if (repositoryCategory == null)
            {
                throw new ArgumentNullException("repositoryCategory");
            }
            // Code and Name are compared first, and the weak-link attributes must also match; Id
            // and UID are never compared.
            return POStringHelper.AreEqual(category.Code, repositoryCategory.Code)
                && POStringHelper.AreEqual(category.Name, repositoryCategory.Name)
                && AreEqualWeakLinkMinimalAttributes(category, repositoryCategory);
        }        

        #endregion
    }
}
