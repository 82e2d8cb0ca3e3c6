using System.Collections.Generic;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Xunit;

namespace Lanlavik.Tests.WindowsUI
{
    /// <summary>
    /// The data rules the advanced filter control applies to its rows: the blank row it adds, the empty group it
    /// starts from, the operator it drops when a group's last row goes, and the clean-up of the filters it hands out.
    /// </summary>
    public class AdvancedFilterHelperTests
    {
        private static FilterElement Row(string field, Criterion? criterion, Operator? next = null)
        {
            return new FilterElement { Filter = new Filter { FilterFieldId = field, Criterion = criterion }, Operator = next };
        }

        [Fact]
        public void ANewRowIsBlankWithAnEmptyKeyListAndANewGroupHoldsOneSuchRow()
        {
            Filter blank = AdvancedFilterHelper.CreateFilter();
            Assert.Null(blank.FilterFieldId);
            Assert.Null(blank.Criterion);
            Assert.NotNull(blank.ValueList);
            Assert.Empty(blank.ValueList);

            FilterElement group = AdvancedFilterHelper.GenerateEmptyGroup();
            Assert.Null(group.Filter);
            Assert.Null(group.Operator);
            FilterElement only = Assert.Single(group.Group.Filters);
            Assert.NotNull(only.Filter);
            Assert.Null(only.Filter.FilterFieldId);
            Assert.Null(only.Operator);
        }

        [Fact]
        public void WhenAGroupLosesItsLastRowTheNewLastRowJoinsNothing()
        {
            var rows = new List<FilterElement> { Row("a", Criterion.Equals, Operator.And), Row("b", Criterion.Null, Operator.Or) };

            AdvancedFilterHelper.RemoveUnnecessaryOperators(rows);

            Assert.Equal(Operator.And, rows[0].Operator);
            Assert.Null(rows[1].Operator);
            AdvancedFilterHelper.RemoveUnnecessaryOperators(new List<FilterElement>());
        }

        [Fact]
        public void TheFiltersHandedOutKeepOnlyCompleteRowsAndTheGroupsThatStillHoldOne()
        {
            var kept = new FilterGroup { Filters = { Row("a", Criterion.Equals, Operator.And), Row(null, null) } };
            var emptied = new FilterGroup { Filters = { Row("b", null) } };
            var filters = new List<FilterElement>
            {
                new FilterElement { Group = kept, Operator = Operator.Or },
                new FilterElement { Group = emptied },
            };

            AdvancedFilterHelper.CleanFilters(filters);

            FilterElement group = Assert.Single(filters);
            Assert.Null(group.Operator);
            FilterElement row = Assert.Single(group.Group.Filters);
            Assert.Equal("a", row.Filter.FilterFieldId);
            Assert.Null(row.Operator);
        }
    }
}
