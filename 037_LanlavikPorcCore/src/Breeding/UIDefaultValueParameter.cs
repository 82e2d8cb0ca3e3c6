/*
 * Pairs a navigation context with an untyped default value, as plain settable properties without
 * checks.
 */
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding
{
    public class UIDefaultValueParameter
    {
        public NavigationContext NavigationContext
        {
            get;
            set;
        }

        public object DefaultValue
        {
            get;
            set;
        }
    }
}
