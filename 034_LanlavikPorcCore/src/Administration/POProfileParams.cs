/*
 * Wraps a single settable POProfileType value and holds no other state.
 */
namespace Lanlavik.Porc.Core.Administration
{
    public class POProfileParams
    {
        public POProfileType ProfileType { get; set; }
    }
}
