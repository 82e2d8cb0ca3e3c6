/*
 * Keeps a filter row's criterion, value and value list consistent with each other and with its
 * field. CriterionProperty_Changing clears the single-value editor when the criterion moves into
 * In or NotIn, and empties the list when it moves out of them. InitializeCriterion picks a
 * starting criterion once a field is chosen. The default-values handler gives each new row an
 * empty list. All three are static and are wired in the static constructor of FilterView.
 */
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data.PropertyDescription;

    public partial class FilterView
    {
        private static void CriterionProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Filter, FilterView, Criterion?> e)
        {
            // A null proposed criterion goes to the else branch, which wipes both the single value
            // and the list.
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue == Lanlavik.Data.AdvancedFilter.Criterion.In || e.ProposedValue == Lanlavik.Data.AdvancedFilter.Criterion.NotIn)
                {
                    // Only a move from a single-value criterion, or from none, clears anything;
                    // switching between In and NotIn keeps the value. This runs in Changing, so
                    // the right types read below still reflect the old criterion.
                    if (e.CurrentValue == null || (e.CurrentValue != Lanlavik.Data.AdvancedFilter.Criterion.In && e.CurrentValue != Lanlavik.Data.AdvancedFilter.Criterion.NotIn))
                    {
                        // les critères in et not in ne peuvent avoir pour valeur des éléments du champs de type date, boolean, décimal ou entier.
                        // il faut donc réinitialiser la valeur des éléments en fonction du droit linéaire
                        if (e.EntityView.ValueDateRightType == RightType.Writable)
                        {
                            // Only the first writable editor in this order is cleared. Setting it
                            // to null fires its Changed handler, which pushes null into Value.
                            e.EntityView.ValueDate = null;
                        }
                        else if (e.EntityView.ValueBooleanRightType == RightType.Writable)
                        {
                            e.EntityView.ValueBoolean = null;
                        }
                        else if (e.EntityView.ValueTypeDecimalRightType == RightType.Writable)
                        {
                            e.EntityView.ValueTypeDecimal = null;
                        }
                        else if (e.EntityView.ValueTypeIntegerRightType == RightType.Writable)
                        {
                            e.EntityView.ValueTypeInteger = null;
                        }
                        else if (e.EntityView.ValueStringRightType == RightType.Writable)
                        {
                            e.EntityView.ValueString = null;
                        }
                        else if (e.EntityView.ValueLookupRightType == RightType.Writable)
                        {
                            e.EntityView.ValueLookup = null;
                        }
                        else if (e.EntityView.ValueTimeRightType == RightType.Writable)
                        {
                            e.EntityView.ValueTime = null;
                        }
                    }
                }
                else if (e.CurrentValue == null || e.CurrentValue == Lanlavik.Data.AdvancedFilter.Criterion.In || e.CurrentValue == Lanlavik.Data.AdvancedFilter.Criterion.NotIn)
                {
                    // Leaving In or NotIn for a single-value criterion drops the selected keys;
                    // the null and count checks skip the clear when there is nothing to remove.
                    if (e.EntityView.ValueList != null && e.EntityView.ValueList.Count > 0)
                    {
                        e.EntityView.ValueList.Clear();
                    }
                }
            }
            else
            {
                e.EntityView.Value = null;
                e.EntityView.ValueList.Clear();
            }
        }

        private static void InitializeCriterion(FilterView view, FilterField field)
        {
            if (view.Criterion == null)
            {
                if (field.DefaultCriterion != null)
                {
                    view.Criterion = field.DefaultCriterion;
                }
                else
                {
                    // Suggérer un critère par défaut, qui est le critère autorisé avec la valeur la plus faible
                    Criterion allowedCriteria = FilterFieldHelper.GetAllowedCriteria(field);
                    // x & -x keeps the lowest set bit. If the allowed bits were 12 (8|4), -12 ends
                    // in ...0100 and the result is 4. If no criterion is allowed, the result is 0.
                    view.Criterion = allowedCriteria & (Criterion)(-(int)allowedCriteria);
                }
            }
        }

        private static void FilterViewInstanceProperty_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Filter, FilterView> e)
        {
            // Gives each new row an empty, non-null list, so the Clear calls above have a list to
            // work on.
            e.NewEntity.ValueList = new List<EntityKey>();
        }
    }
}
