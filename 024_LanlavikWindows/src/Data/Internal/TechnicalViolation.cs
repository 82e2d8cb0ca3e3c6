/*
 * Business violation base whose subclasses decide, element by element, which WPF controls display
 * the violation.
 */
using Lanlavik.Data.Internal;
using Lanlavik.Data;
using System.Windows;

namespace Lanlavik.Windows.Data.Internal
{
    internal abstract class TechnicalViolation : BusinessViolation
    {
        /// <summary>
        /// Returns true when the given element should show this violation; each subclass sets which
        /// element types qualify.
        /// </summary>
        public abstract bool IsComponentHandleViolation(FrameworkElement component);

        /// <summary>
        /// Both constructors only forward to the base; one takes a single resource id, the other an
        /// array.
        /// </summary>
        protected TechnicalViolation(int violationError, string[] idResource, EntityKey entityRefKey, string propertyName, BusinessViolationLevel level, ResourceTypes rt, params object[] arguments)
            : base(violationError, idResource, entityRefKey, propertyName, level, rt, arguments)
        {
        }

        protected TechnicalViolation(int violationError, string idResource, EntityKey entityRefKey, string propertyName, BusinessViolationLevel level, ResourceTypes rt, params object[] arguments)
            : base(violationError, idResource, entityRefKey, propertyName, level, rt, arguments)
        {
        }
    }
}
