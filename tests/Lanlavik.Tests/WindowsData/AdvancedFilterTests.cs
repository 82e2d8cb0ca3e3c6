/*
 * Checks advanced filters end to end. A list of FilterElement is turned into an expression by
 * ExpressionHelper.BuildExpression, using FilterField entries that map field ids to property
 * paths. ExpressionManager.GetPredicate then compiles that expression into a predicate, which is
 * tested against sample objects. The cases cover paths into remark value lists, And binding before
 * Or, and bracketed groups. They also cover text and list criteria and the refusal of an unknown
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.Expressions;
using Lanlavik.Porc.Core.Common.Remarks;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class AdvancedFilterTests
    {
        /// <summary>
        /// The Operator joins this element to the next one, so the last element of a list leaves it
        /// null.
        /// </summary>
        private static FilterElement Element(string field, Criterion criterion, object value, Operator? next = null)
        {
            return new FilterElement { Filter = new Filter { FilterFieldId = field, Criterion = criterion, Value = value }, Operator = next };
        }

        [Fact]
        public void RemarkFiltersPickTheSowsWhoseRemarkValuesMatch()
        {
            // Fields as the remark rules give them: one per remark, reading Values[i].Value.
            var fields = new List<FilterField>
            {
                new FilterField { Id = "weight", Path = "Values[0].Value", FieldType = FieldType.NullableDecimal },
                new FilterField { Id = "note", Path = "Values[1].Value", FieldType = FieldType.String },
            };
            // Builds a RemarkValues whose Values[0] holds the weight and Values[1] the note,
            // matching the field paths above.
            Func<decimal?, string, RemarkValues> sow = (w, n) => new RemarkValues
            {
                Values = new List<RemarkValue> { new RemarkValue { Value = w }, new RemarkValue { Value = n } }
            };
            var filters = new List<FilterElement>
            {
                Element("weight", Criterion.GreaterThan, 10m, Operator.And),
                Element("note", Criterion.Alike, "gil"),
            };

            Predicate<RemarkValues> predicate = ExpressionManager.GetPredicate<RemarkValues>(ExpressionHelper.BuildExpression(filters, fields));

            // 12 > 10 and the note starts with "Gil", matched regardless of case. "Sow gilt" fails
            // because "gil" is not at the start. A 9 or null weight fails the GreaterThan.
            Assert.True(predicate(sow(12m, "Gilt from farm B")));
            Assert.False(predicate(sow(9m, "Gilt")));
            Assert.False(predicate(sow(12m, "Sow gilt")));
            Assert.False(predicate(sow(null, "Gilt")));
        }

        private class Row
        {
            public int A { get; set; }
            public string Text { get; set; }
        }

        /// <summary>
        /// These fields give no FieldType, so comparisons follow the Row property types.
        /// </summary>
        private static readonly List<FilterField> Fields = new List<FilterField>
        {
            new FilterField { Id = "a", Path = "A" },
            new FilterField { Id = "t", Path = "Text" },
        };

        /// <summary>
        /// Read as a=1 OR (a=2 AND t=x). (1,y) passes on a=1 alone, and (2,y) fails because t is
        /// not x.
        /// </summary>
        [Theory]
        // a=1 OR a=2 AND t=x : And binds first.
        [InlineData(1, "y", true)]
        [InlineData(2, "y", false)]
        [InlineData(2, "x", true)]
        public void AndIsJoinedBeforeOr(int a, string text, bool expected)
        {
            var filters = new List<FilterElement>
            {
                Element("a", Criterion.Equals, 1, Operator.Or),
                Element("a", Criterion.Equals, 2, Operator.And),
                Element("t", Criterion.Equals, "x"),
            };
            Assert.Equal(expected, ExpressionManager.GetPredicate<Row>(ExpressionHelper.BuildExpression(filters, Fields))(new Row { A = a, Text = text }));
        }

        [Theory]
        // (a=1 OR a=2) AND t=x : a group is bracketed.
        [InlineData(1, "y", false)]
        [InlineData(2, "x", true)]
        public void AGroupIsBracketed(int a, string text, bool expected)
        {
            // The group's two elements are combined first and then joined to t=x by the And on the
            // group's element, so (1,y) fails.
            var group = new FilterGroup { Filters = { Element("a", Criterion.Equals, 1, Operator.Or), Element("a", Criterion.Equals, 2) } };
            var filters = new List<FilterElement> { new FilterElement { Group = group, Operator = Operator.And }, Element("t", Criterion.Equals, "x") };
            Assert.Equal(expected, ExpressionManager.GetPredicate<Row>(ExpressionHelper.BuildExpression(filters, Fields))(new Row { A = a, Text = text }));
        }

        /// <summary>
        /// Each case runs against Text = "abcd". Contains "BC" holds, so that match ignores case.
        /// "abcd" sorts after "abc", so GreaterThan holds.
        /// </summary>
        [Theory]
        [InlineData(Criterion.Null, null, false)]
        [InlineData(Criterion.NotNull, null, true)]
        [InlineData(Criterion.Different, "x", true)]
        [InlineData(Criterion.NotEmpty, "", true)]
        [InlineData(Criterion.Contains, "BC", true)]
        [InlineData(Criterion.NotContains, "BC", false)]
        [InlineData(Criterion.EqualsWithoutCase, "ABCD", true)]
        [InlineData(Criterion.GreaterThan, "abc", true)]
        public void TextCriteria(Criterion criterion, object value, bool expectedForAbcd)
        {
            var filters = new List<FilterElement> { Element("t", criterion, value) };
            var predicate = ExpressionManager.GetPredicate<Row>(ExpressionHelper.BuildExpression(filters, Fields));
            Assert.Equal(expectedForAbcd, predicate(new Row { Text = "abcd" }));
        }

        [Theory]
        [InlineData(Criterion.In, true)]
        [InlineData(Criterion.NotIn, false)]
        public void ListCriteriaCompareNumbersOfAnyType(Criterion criterion, bool expected)
        {
            // The values are longs while A is an int, so 7 must still be found in {3, 7}.
            var filters = new List<FilterElement> { Element("a", criterion, new List<long> { 3L, 7L }) };
            Assert.Equal(expected, ExpressionManager.GetPredicate<Row>(ExpressionHelper.BuildExpression(filters, Fields))(new Row { A = 7 }));
        }

        [Fact]
        public void AFilterOnAFieldNotGivenIsRefused()
        {
            var filters = new List<FilterElement> { Element("unknown", Criterion.Equals, 1) };
            // An element naming an id absent from the fields makes building the expression throw,
            // rather than producing a predicate.
            Assert.Throws<InvalidOperationException>(() => ExpressionHelper.BuildExpression(filters, Fields));
        }
    }
}
