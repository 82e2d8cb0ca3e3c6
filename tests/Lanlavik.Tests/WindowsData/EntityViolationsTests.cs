/*
 * Tests that a violation filed under an entity's property in one BusinessResult, where the entity
 * is found by its key, makes a merged result fail with one error. It also checks that a view's
 * violation collection hands out one entry per property.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class EntityViolationsTests
    {
        private class Sow
        {
            [Key]
            public Guid Id { get; set; }
        }

        [Fact]
        public void AViolationFiledUnderAPropertyOfAnEntityFailsTheResultAndReachesTheViewOnce()
        {
            var sow = new Sow { Id = Guid.NewGuid() };
            var check = new BusinessResult();
            check.EntitiesRef[sow].PropertiesRef["Name"].Violations.Add(1, BusinessViolationLevel.Error);
            // The entity is found by its key, whatever instance carries it.
            Assert.Same(check.EntitiesRef[sow], check.EntitiesRef[new Sow { Id = sow.Id }]);

            var result = new BusinessResult();
            result.Merge(check);
            Assert.False(result.IsSuccess);
            Assert.True(result.HasViolations(BusinessViolationLevel.Error));
            Assert.Single(result.AllErrors());
            Assert.True(result.EntitiesRef[sow].IdEntity.Match(sow));

            var viewViolations = new PropertiesViolationCollection();
            PropertyRef name = result.EntitiesRef[sow].PropertiesRef["Name"];
            // Asking twice for the same PropertyRef gives the same entry. Asking by the name alone
            // then yields the one violation filed above.
            Assert.Same(viewViolations[name], viewViolations[name]);
            Assert.Single(viewViolations["Name"]);
        }
    }
}
