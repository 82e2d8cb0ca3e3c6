/*
 * Base licence container implementation; its virtual Write is the override point.
 */
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence
{
    internal class LicenceDataContainerImplBase
    {
        public virtual void Write(InstalledLicence licence)
        {
        }
    }
}
