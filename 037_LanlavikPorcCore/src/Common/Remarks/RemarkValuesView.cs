#region

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks.LookupRemark;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Themes;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows;

#endregion


namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// <see cref="RemarkValues"/> View.
    /// </summary>
    public class RemarkValuesView : EntityViewBase<RemarkValues>
    {
        /// <summary>
        /// Propriété du type de droit modifiant celui de la cellule des Autres Remarques.
        /// </summary>
        public static readonly ViewValueProperty<RemarkValuesView, RightType> OtherRemarksCellOverrideRightTypeProperty = new ViewValueProperty<RemarkValuesView, RightType>("OtherRemarksCellOverrideRightType", RightType.Write);

        /// <summary>
        /// Instance de la vue.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RemarkValues, RemarkValuesView> RemarkValuesViewInstance = new EntityInstanceProperty<RemarkValues, RemarkValuesView>();

        /// <summary>
        /// Propriété du type de concept.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RemarkValues, RemarkValuesView, RemarkConceptKind> ConceptKindProperty = new EntityValueProperty<RemarkValues, RemarkValuesView, RemarkConceptKind>("ConceptKind");

        /// <summary>
        /// Propriété du type de sous-concept.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RemarkValues, RemarkValuesView, RemarkSubConceptKind> SubConceptKindProperty = new EntityValueProperty<RemarkValues, RemarkValuesView, RemarkSubConceptKind>("SubConceptKind");

        /// <summary>
        /// Propriété de la liste des valeurs.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<RemarkValues, RemarkValuesView, RemarkValue, RemarkValueView> ValuesProperty = new EntityListProperty<RemarkValues, RemarkValuesView, RemarkValue, RemarkValueView>("Values");

        /// <summary>
        /// Obtient le navigation context courant.
        /// </summary>
        /// <value>Le navigation context courant.</value>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return this.Module.InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        /// <summary>
        /// Obtient la liste des valeurs de remarques prévues.
        /// </summary>
        /// <value>La liste des valeurs de remarques prévues.</value>
        public Dictionary<Guid, RemarkValueView> PreviewedValues { get; private set; }

        /// <summary>
        /// Obtient la liste des totaux de catégorie.
        /// </summary>
        /// <value>La liste des totaux de catégorie.</value>
        public Dictionary<Guid, decimal> CategoryTotals { get; private set; }

        /// <summary>
        /// Obtient le libellé du bouton des Autres Remarques associées au concept (Contrat Client, Contrat Frs, Ligne de Contrat Ponctuel, Point de Cession, Dossier)
        /// </summary>
        /// <value>
        /// Le texte de l'info bulle du bouton Autres Remarques
        /// </value>
        [DependOn("Values.Count")]
        [DependOn("Values[AnyItems].Value")]
        public string OtherRemarksButtonToolTip
        {
            get
            {
                return this.GetOtherRemarkValues("\r\n");
            }
        }

        /// <summary>
        /// Obtient ou définit le type de droit modifiant celui de la cellule des Autres Remarques
        /// </summary>
        public RightType OtherRemarksCellOverrideRightType
        {
            get
            {
                return this.GetValue(OtherRemarksCellOverrideRightTypeProperty);
            }
            set
            {
                this.SetValue(OtherRemarksCellOverrideRightTypeProperty, value);
            }
        }

        /// <summary>
        /// Obtient le libellé du bouton des Autres Remarques associées au concept (Contrat Client, Contrat Frs, Ligne de Contrat Ponctuel, Point de Cession, Dossier)
        /// </summary>
        /// <value>
        /// Le texte du bouton Autres Remarques
        /// </value>
        [DependOn("Values.Count")]
        [DependOn("Values[AnyItems].Value")]
        public string OtherRemarksValues
        {
            get
            {
                return this.GetOtherRemarkValues(" ; ");
            }
        }

        /// <summary>
        /// Obtient le libellé du bouton des Autres Remarques associées au concept (Contrat Client, Contrat Frs, Ligne de Contrat Ponctuel, Point de Cession, Dossier)
        /// </summary>
        /// <value>
        /// Le texte du bouton Autres Remarques
        /// </value>
        [DependOn("Values.Count")]
        [DependOn("Values[AnyItems].Value")]
        public string OtherRemarksLabel
        {
            get
            {
                return this.GetOtherRemarkValues(";", true);
            }
        }

        /// <summary>
        /// Obtient le nombre de remarques ayant une valeur associée.
        /// </summary>
        /// <value>Le nombre de remarques ayant une valeur associée.</value>
        [DependOn("Values.Count")]
        [DependOn("Values[AnyItems].Value")]
        public int RemarksValueCount
        {
            get
            {
                return this.Values.Count(item => !string.IsNullOrEmpty(item.ValueToString) || item.Kind == RemarkKind.Boolean && (bool)item.Value);
            }
        }

        private string GetOtherRemarkValues(string separator, bool isPreviewed = false)
        {
            string otherRemarkValues = string.Empty;
            foreach (RemarkValueView value in this.Values)
            {
                if (isPreviewed == false && value.IsPreviewed)
                {
                    // on ne prend pas les prévues lors de la génération des RemarkValues
                    continue;
                }

                string valueToString = value.ValueToString;
                if (valueToString.IsEmpty())
                {
                    if (isPreviewed == false || isPreviewed && value.Kind == RemarkKind.Boolean && (bool)value.Value)
                    {
                        otherRemarkValues += string.Format(CultureInfo.CurrentCulture, "{0}{1}", separator, value.RemarkName);
                    }
                }
                else
                {
                    otherRemarkValues += string.Format(CultureInfo.CurrentCulture, "{0}{1} : {2}", separator, value.RemarkName, valueToString);
                }
            }

            return otherRemarkValues.Length > 0 ? otherRemarkValues.Substring(separator.Length) : null;
        }

        /// <summary>
        /// Obtient l'icône du bouton Autres Remarques.
        /// </summary>
        /// <value>L'icône du bouton Autres Remarques.</value>
        [DependOn("Values.Count")]
        public object OtherRemarksButtonIcon
        {
            get
            {
                return ThemeHelper.FindResource(this.Values.Any(rv => !rv.IsPreviewed) ? "IconeAttacherNote" : "IconeBlocNotes");
            }
        }

        /// <summary>
        /// Obtient l'information si l'un des éléments de la liste contient une information de catégorie.
        /// </summary>
        /// <value>Valeur indiquant la visibilité de la colonne catégorie.</value>
        public bool IsColumnCategoryVisible
        {
            get
            {
                if (this.Values.Any(rv => rv.CategoryId != null))
                {
                    return true;
                }

                var remarkResult = this.Module.InstanceFor(RemarkDataProvider.Description).LoadRemarks(this.ConceptKind, this.SubConceptKind);
                if (this.CheckBusinessResult(remarkResult) && remarkResult.Value != null)
                {
                    var remarkIds = this.Values.Select(rv => rv.RemarkId);
                    if (remarkResult.Value.Any(rv => rv.Visible && rv.RemarksCategoryId != null && !remarkIds.Contains(rv.Id)))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Obtient ou définit le type de concept.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkConceptKind ConceptKind
        {
            get
            {
                return this.GetValue(ConceptKindProperty);
            }
            set
            {
                this.SetValue(ConceptKindProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le type de sous-concept.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkSubConceptKind SubConceptKind
        {
            get
            {
                return this.GetValue(SubConceptKindProperty);
            }
            set
            {
                this.SetValue(SubConceptKindProperty, value);
            }
        }

        /// <summary>
        /// Obtient la liste des valeurs de remarques.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<RemarkValueView> Values
        {
            get
            {
                return this.GetValue(ValuesProperty);
            }
        }

        #region Constructeurs et destructeurs

        static RemarkValuesView()
        {
            RemarkValueView.ValueProperty.Changing += ValueProperty_Changing;
            ValuesProperty.DeleteRequestMessage += ValuesProperty_DeleteRequestMessage;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RemarkValuesView()
        {
            this.PreviewedValues = new Dictionary<Guid, RemarkValueView>();
            this.CategoryTotals = new Dictionary<Guid, decimal>();
            RemarkValueView.RemarkValueViewInstance.Initialized += this.RemarkValueViewInstance_Initialized;
            RemarkValuesViewInstance.Initialized += this.RemarkValuesViewInstance_Initialized;
            LookupRemarkModule.LookupEvents[RemarkValueView.RemarkIdProperty].Initialize += this.LookupRemark_Initialize;

            RemarkValueView.ValueProperty.Changed += this.ValueProperty_Changed;
            ValuesProperty.PreviewDeleteItems += ValuesProperty_PreviewDeleteItems;
        }

        #endregion

        #region Methodes apres Generation

        private void LookupRemark_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkParams> e)
        {
            e.Params.ConceptKind = this.ConceptKind;
            e.Params.SubConceptKind = this.SubConceptKind;

            e.Params.ExcludeRemarkIds.AddRange(this.Values.Select(rv => rv.RemarkId));

            var remarkValuesPreviewedResult = this.Module.InstanceFor(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(this.ConceptKind, this.SubConceptKind);
            if (this.CheckBusinessResult(remarkValuesPreviewedResult) && !remarkValuesPreviewedResult.Value.IsNullOrEmpty())
            {
                e.Params.ExcludeRemarkIds.AddRange(remarkValuesPreviewedResult.Value.Select(rv => rv.RemarkId));
            }
        }

        private static void ValuesProperty_DeleteRequestMessage(object sender, DeleteRequestMessageEventArgs<RemarkValueView> e)
        {
            if (e.DeleteItems.Count > 1)
            {
                e.Message = ApplicationResources.Instance.GetString("Common.Messages.DeleteManyItems", e.DeleteItems.Count);
            }
        }

        private void RemarkValueViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<RemarkValue, RemarkValueView> e)
        {
            e.EntityView.ConceptKind = this.ConceptKind;
            e.EntityView.SubConceptKind = this.SubConceptKind;
        }

        private void ValuesProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<RemarkValueView> e)
        {
            var nonPreviewedValues = from rv in e.DeleteItems
                                     where !rv.IsPreviewed
                                     select rv.RemarkId;

            e.Handled = nonPreviewedValues.IsEmpty();
        }

        private void RemarkValuesViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<RemarkValues, RemarkValuesView> e)
        {
            this.PreviewedValues.Clear();
            for (var i = 0; i < this.Values.Count; i++)
            {
                if (this.Values[i].IsPreviewed)
                {
                    this.PreviewedValues.Add(this.Values[i].RemarkId, this.Values[i]);
                }
            }

            this.CategoryTotals.Clear();
            foreach (var categoryId in from rv in this.PreviewedValues.Values
                                       where rv.CategoryId != null && rv.Kind == RemarkKind.Numeric
                                       select rv.CategoryId.Value
                                           into rvCategoryId
                                           group rvCategoryId by rvCategoryId
                                               into g
                                               select g.Key)
            {
                var categoryTotal = (from rv in this.PreviewedValues.Values where rv.CategoryId.IsEqual(categoryId) select (decimal?)rv.Value ?? decimal.Zero).Sum();
                this.CategoryTotals.Add(categoryId, categoryTotal);
            }
        }

        private static void ValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarkValue, RemarkValueView, object> e)
        {
            if (e.EntityView.Kind == RemarkKind.Numeric && e.ProposedValue is string && !string.IsNullOrEmpty(e.ProposedValue as string))
            {
                var remarkResult = e.EntityView.Module.InstanceFor(RemarkDataProvider.Description).LoadRemark(e.EntityView.RemarkId);
                if (e.EntityView.CheckBusinessResult(remarkResult) && remarkResult.Value != null && remarkResult.Value.Kind == RemarkKind.Numeric)
                {
                    var remarkValue = new RemarkValue
                                          {
                                              RemarkId = e.EntityView.RemarkId,
                                              ValueKind = e.EntityView.ValueKind,
                                              Value = Convert.ToDecimal(e.ProposedValue, CultureInfo.CurrentCulture)
                                          };
                    e.EntityView.CheckBusinessResult(RemarkValueRule.CheckRemarkValue(remarkValue, remarkResult.Value));
                }
            }
        }

        private void ValueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RemarkValue, RemarkValueView, object> e)
        {
            switch (e.EntityView.ValueKind)
            {
                case RemarkKind.Numeric:
                    if (e.CurrentValue is string)
                    {
                        if ((e.CurrentValue as string).Length == 0)
                        {
                            e.EntityView.Value = null;
                        }
                        else
                        {
                            e.EntityView.Value = Convert.ToDecimal(e.CurrentValue, CultureInfo.CurrentCulture);
                        }
                    }

                    break;
                case RemarkKind.List:
                    if (e.CurrentValue is string && (e.CurrentValue as string).Length == 0)
                    {
                        e.EntityView.Value = null;
                    }

                    break;
                case RemarkKind.Text:
                    break;
                case RemarkKind.Boolean:
                    break;
            }

            if (e.EntityView.CategoryId.HasValue)
            {
                if (this.CategoryTotals.ContainsKey(e.EntityView.CategoryId.Value))
                {
                    this.CategoryTotals[e.EntityView.CategoryId.Value] = this.CategoryTotals[e.EntityView.CategoryId.Value] + (((decimal?)e.EntityView.Value ?? decimal.Zero) - ((decimal?)e.OldValue ?? decimal.Zero));
                    this.RaisePropertyChanged("CategoryTotals");
                }
            }
        }

        /// <summary>
        /// Vérifie les totaux de catégorie à partie des codes ControlField correspondants.
        /// </summary>
        /// <param name="controlFieldValues">Les valeurs de contrôle associées à des codes Control Field.</param>
        /// <returns>Le résultat du check.</returns>
        /// <exception cref="ArgumentNullException">Le paramètre <paramref name="controlFieldValues"/> est null.</exception>
        public BusinessResult CheckCategoryTotals(Dictionary<RemarksCategoryControlField, decimal> controlFieldValues)
        {
            if (controlFieldValues == null)
            {
                throw new ArgumentNullException("controlFieldValues");
            }

            var result = new BusinessResult();

            var categoryTotals = new Dictionary<RemarksCategory, decimal>();
            foreach (var remarkValue in this.Values.Where(item => !item.RemarkId.IsNullOrEmpty() && item.Value != null))
            {
                var remarkResult = this.Module.InstanceFor(RemarkDataProvider.Description).LoadRemark(remarkValue.RemarkId);
                result.Merge(remarkResult);
                if (result.IsSuccess && !remarkResult.Value.RemarksCategoryId.IsNullOrEmpty())
                {
                    var remark = remarkResult.Value;
                    var categoryResult = this.Module.InstanceFor(RemarksCategoryDataProvider.Description).LoadRemarksCategory(remark.RemarksCategoryId.Value);
                    result.Merge(categoryResult);
                    if (result.IsSuccess)
                    {
                        var remarkCategory = categoryResult.Value;
                        if (remarkCategory.Operator != null)
                        {
                            if (remarkCategory.ControlField != null)
                            {
                                if (!categoryTotals.ContainsKey(remarkCategory))
                                {
                                    categoryTotals.Add(remarkCategory, decimal.Zero);
                                }

                                categoryTotals[remarkCategory] += (decimal)remarkValue.Value;
                            }
                        }
                    }
                }
            }

            if (result.IsSuccess)
            {
                // vérification des catégories
                foreach (var categoryTotal in categoryTotals.Keys)
                {
                    if (controlFieldValues.ContainsKey(categoryTotal.ControlField.Value))
                    {
                        result.Merge(RemarksCategoryRule.CheckCategoryTotal(categoryTotal, categoryTotals[categoryTotal], controlFieldValues[categoryTotal.ControlField.Value]));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Complète la liste des valeurs avec les remarques prévues
        /// </summary>
        /// <param name="remarkValues">liste.</param>
        /// <param name="previewedRemarkValues">Liste des valeurs par défaut prévues.</param>
        /// <exception cref="ArgumentNullException">Le paramètre <paramref name="remarkValues"/> est null.</exception>
        /// <exception cref="ArgumentNullException">Le paramètre <paramref name="previewedRemarkValues"/> est null.</exception>
        public static void CompleteRemarkValues(RemarkValues remarkValues, List<PreviewedRemarkValue> previewedRemarkValues)
        {
            if (remarkValues == null)
            {
                throw new ArgumentNullException("remarkValues");
            }

            if (previewedRemarkValues == null)
            {
                throw new ArgumentNullException("previewedRemarkValues");
            }

            List<RemarkValue> values = remarkValues.Values;
            var new_values = new List<RemarkValue>();
            foreach (var previewedRemarkValue in previewedRemarkValues)
            {
                var value = values.FirstOrDefault(rv => rv.RemarkId.IsEqual(previewedRemarkValue.RemarkId));
                if (value == null)
                {
                    // la remarque prévu n'a pas été trouvée dans les valeurs préalablement saisies
                    // on ajoute la remarque prévue
                    value = new RemarkValue()
                                {
                                    RemarkId = previewedRemarkValue.RemarkId,
                                    ValueKind = previewedRemarkValue.Kind,
                                    Value = previewedRemarkValue.DefaultValue
                                };

                    // la remarque est ajoutée en tant que nouvelle valeur => elle sera selectionnée
                    new_values.Add(value);
                }
                else if (value.ValueKind != previewedRemarkValue.Kind)
                {
                    // le type de valeur de la remarque prévu n'est pas le même que la valeur préalablement saisie
                    // on remplace donc la valeur saisie par la valeur de la remarque prévue et on la re-selectionnera
                    values.Remove(value);
                    value = new RemarkValue()
                    {
                        RemarkId = previewedRemarkValue.RemarkId,
                        ValueKind = previewedRemarkValue.Kind,
                        Value = previewedRemarkValue.DefaultValue
                    };

                    // la remarque est ajoutée en tant que nouvelle valeur => elle sera selectionnée
                    new_values.Add(value);
                }
                else
                {
                    // on "selectionne" la remarque prévue
                    new_values.Add(value);
                    values.Remove(value);
                }
            }

            for (var i = values.Count - 1; i >= 0; i--)
            {
                // autres remarques associées sans être prévues
                // elles sont "selectionnées"
                new_values.Add(values[i]);
                values.Remove(values[i]);
            }

            remarkValues.Values.AddRange(new_values);
        }
        #endregion
    }
}
