/*
 * Checks the text the literal expression adapter writes for filters: each condition appears as
 * field label, criterion name and value, conditions are joined by their operators, and a nested
 * group is wrapped in parentheses.
 */
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Xunit;

namespace Lanlavik.Tests.WindowsUI
{
    /// <summary>
    /// The text of an advanced filter as the filter control writes it: the fields it was given go to the
    /// field provider of its context, the adapter of that context writes the conditions.
    /// </summary>
    public class AdvancedFilterLiteralTests
    {
        private class Module : DescriptableObjectContextOwnerBase
        {
        }

        /// <summary>
        /// Builds one condition; next is the operator that links it to the following element, so
        /// the last element of a list or group leaves it null.
        /// </summary>
        private static FilterElement Element(string field, Criterion criterion, object value, Operator? next = null)
        {
            return new FilterElement { Filter = new Filter { FilterFieldId = field, Criterion = criterion, Value = value }, Operator = next };
        }

        [Fact]
        public void TheControlWritesEachConditionWithItsFieldLabelAndJoinsThemByTheirOperators()
        {
            var module = new Module();
            var given = new List<FilterField>
            {
                new FilterField { Id = "w", Label = "Weight" },
                new FilterField { Id = "n", Label = "Note" },
            };
            FilterFieldBusinessDataProvider provider = module.InstanceFor(FilterFieldBusinessDataProvider.DefaultDescription);
            provider.CacheEmpty();
            provider.AddRange(given);
            given[0].Label = "changed after";   // the provider keeps copies

            // Inside the group, the Or belongs to the first condition; the group element itself
            // carries no operator because it ends the outer list.
            var group = new FilterGroup { Filters = { Element("n", Criterion.Null, null, Operator.Or), Element("n", Criterion.Alike, "gil") } };
            var filters = new List<FilterElement>
            {
                Element("w", Criterion.GreaterThan, 10, Operator.And),
                new FilterElement { Group = group },
            };

            // The adapter receives the provider's GetAllowedFields and uses it to turn each
            // FilterFieldId ("w", "n") into its label.
            string text = module.InstanceFor(FilterLiteralExpressionAdapter.Description).GetLiteralExpression(filters, provider.GetAllowedFields);

            // "Weight" rather than "changed after" shows the label was read from what the provider
            // holds, not from the list passed to AddRange. A string value is quoted, and the
            // number is written bare.
            Assert.Equal("Weight GreaterThan 10 And (Note Null Or Note Alike \"gil\")", text);
        }

        [Fact]
        public void AListCriterionShowsTheKeysOfItsList()
        {
            // The list criterion is written from the key's "Id" value, so 7 is the value expected
            // inside the parentheses.
            var key = new EntityKey(typeof(object)) { ["Id"] = 7 };
            var filter = new Filter { FilterFieldId = "b", Criterion = Criterion.NotIn, ValueList = new List<EntityKey> { key } };

            // This overload takes a single filter and its field directly, so no module or provider
            // is needed.
            string text = new FilterLiteralExpressionAdapter().GetLiteralExpression(filter, new FilterField { Id = "b", Label = "Breed" });

            Assert.Equal("Breed NotIn (7)", text);
        }
    }
}
