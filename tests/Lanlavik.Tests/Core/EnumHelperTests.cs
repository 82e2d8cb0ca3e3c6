using System;
using Lanlavik.Data;
using Lanlavik.Resources;
using Xunit;

namespace Lanlavik.Tests.Core
{
    public class EnumHelperTests
    {
        [EnumDescription("Tests.Kind")]
        public enum Kind
        {
            [EnumValueDescription("Text", "T")]
            Text = 0,
            [EnumValueDescription("Number", 5)]
            Number = 1,
            [EnumValueDescription("EqualLabel", ResourcesSource.Framework, "2", VisibleInLookup = false)]
            Framework = 2,
            Bare = 3,
        }

        [Theory]
        [InlineData(Kind.Text, "T")]
        [InlineData(Kind.Number, "5")]
        [InlineData(Kind.Framework, "2")]
        [InlineData(Kind.Bare, "Bare")]
        public void DataValuesGoBothWays(Kind value, string dataValue)
        {
            Assert.Equal(dataValue, value.GetDataValue());
            Assert.Equal(value, EnumHelper.GetValueOfEnum<Kind>(dataValue));
            Kind parsed;
            Assert.True(EnumHelper.Parse(dataValue, out parsed));
            Assert.Equal(value, parsed);
        }

        [Theory]
        [InlineData(Kind.Number, 5)]
        [InlineData(Kind.Bare, 3)]
        public void NumericValuesGoBothWays(Kind value, int number)
        {
            Assert.Equal(number, value.GetNumericValue());
            Assert.Equal(value, EnumHelper.GetValueOfEnum<Kind>(number));
        }

        [Fact]
        public void NullableNullGivesNullAndUnknownDataFails()
        {
            Assert.Null(EnumHelper.GetDataValue<Kind?>(null));
            Assert.Null(EnumHelper.GetNumericValue((Kind?)null));
            Assert.Null(EnumHelper.GetValueOfEnum<Kind?>((string)null));
            Assert.Null(EnumHelper.GetValueOfEnum<Kind?>(string.Empty));
            Assert.Equal(Kind.Text, EnumHelper.GetValueOfEnum<Kind?>("T"));
            Assert.Throws<ArgumentException>(() => EnumHelper.GetValueOfEnum<Kind>("nope"));
            Kind parsed;
            Assert.False(EnumHelper.Parse("nope", out parsed));
        }

        [Fact]
        public void ResourceIdsAreUnderTheEnumContext()
        {
            EnumValueDescriptionAttribute attribute;

            Assert.Equal("Tests.Kind", EnumHelper.GetResourceContext<Kind>());
            Assert.Equal("Tests.Kind.EqualLabel", Kind.Framework.GetResourceId());
            Assert.Equal("Tests.Kind.Bare", Kind.Bare.GetResourceId());
            Assert.True(EnumHelper.TryGetAttribute(Kind.Framework, out attribute));
            Assert.False(attribute.VisibleInLookup);
            Assert.False(EnumHelper.TryGetAttribute(Kind.Bare, out attribute));
            Assert.Equal("Tests.Kind.Number", EnumHelper.GetResourceString(Kind.Number));
        }
    }
}
