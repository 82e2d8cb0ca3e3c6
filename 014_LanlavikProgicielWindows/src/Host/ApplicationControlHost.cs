/*
 * Concrete host type that adds only a call to the base constructor.
 */
using Lanlavik.Windows.Host;

namespace Lanlavik.Progiciel.Windows.Host
{
    public class ApplicationControlHost : ApplicationControlHostBase
    {
        public ApplicationControlHost()
            : base()
        {
        }
    }
}
