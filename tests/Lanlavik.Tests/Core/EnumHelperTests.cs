/*
 * Checks EnumHelper's mappings between enum members and their stored data strings, numeric values
 * and resource ids. The enums used are Sex, RegisterNoCreationMode, PreferenceLimitKind,
 * TreatmentState and AdoptedRemovedDeadInputMode.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Progiciel.Data.Treatment;
using Xunit;

namespace Lanlavik.Tests.Core
{
    public class EnumHelperTests
    {
        [Fact]
        public void DataValuesGoBothWays()
        {
            Assert.Equal("F", Sex.Female.GetDataValue());
            Assert.Equal(Sex.Male, EnumHelper.GetValueOfEnum<Sex>("M"));
            // This member's data value is the string "1", and parsing "1" gives the member back.
            Assert.Equal("1", EnumHelper.GetDataValue(RegisterNoCreationMode.AdditionalNoExtract));
            Assert.Equal(RegisterNoCreationMode.AdditionalNoExtract, EnumHelper.GetValueOfEnum<RegisterNoCreationMode>("1"));
            // For PreferenceLimitKind the data value is the member name itself.
            Assert.Equal("Intervals", PreferenceLimitKind.Intervals.GetDataValue());
            Assert.Equal(PreferenceLimitKind.None, EnumHelper.GetValueOfEnum<PreferenceLimitKind>("None"));
            Sex parsed;
            Assert.True(EnumHelper.Parse("F", out parsed));
            Assert.Equal(Sex.Female, parsed);
        }

        [Fact]
        public void NumericValuesGoBothWays()
        {
            Assert.Equal(2, TreatmentState.KO.GetNumericValue());
            // Numeric 4 maps to Warning, just as KO gives 2 above.
            Assert.Equal(TreatmentState.Warning, EnumHelper.GetValueOfEnum<TreatmentState>(4));
            Assert.Equal(3, EnumHelper.GetNumericValue(PreferenceLimitKind.Ages));
        }

        [Fact]
        public void NullableNullGivesNullAndUnknownDataFails()
        {
            // For a nullable target, null gives null, and both a null and an empty string parse to
            // null. An unknown "X" throws only for the non-nullable GetValueOfEnum, while Parse
            // returns false.
            Assert.Null(EnumHelper.GetDataValue<Sex?>(null));
            Assert.Null(EnumHelper.GetNumericValue((Sex?)null));
            Assert.Null(EnumHelper.GetValueOfEnum<Sex?>((string)null));
            Assert.Null(EnumHelper.GetValueOfEnum<Sex?>(string.Empty));
            Assert.Equal(Sex.Female, EnumHelper.GetValueOfEnum<Sex?>("F"));
            Assert.Throws<ArgumentException>(() => EnumHelper.GetValueOfEnum<Sex>("X"));
            Sex parsed;
            Assert.False(EnumHelper.Parse("X", out parsed));
        }

        [Fact]
        public void ResourceIdsAreUnderTheEnumContext()
        {
            EnumValueDescriptionAttribute attribute;

            // The resource id is the enum's context with the member name appended.
            Assert.Equal("Core.Breeding.Sex", EnumHelper.GetResourceContext<Sex>());
            Assert.Equal("Core.Breeding.Sex.Female", Sex.Female.GetResourceId());
            Assert.Equal("Core.Breeding.Preferences.PreferenceLimitKind.None", PreferenceLimitKind.None.GetResourceId());
            // TryGetAttribute succeeds only for members carrying EnumValueDescriptionAttribute.
            // This member has one with VisibleInLookup false, and PreferenceLimitKind.None has
            // none.
            Assert.True(EnumHelper.TryGetAttribute(AdoptedRemovedDeadInputMode.None, out attribute));
            Assert.False(attribute.VisibleInLookup);
            Assert.False(EnumHelper.TryGetAttribute(PreferenceLimitKind.None, out attribute));
            // TreatmentState's resource string is keyed by its numeric value, 2, under a separate
            // prefix.
            Assert.Equal("ReferenceResources.IP.TreatmentState.2", EnumHelper.GetResourceString(TreatmentState.KO));
        }
    }
}
