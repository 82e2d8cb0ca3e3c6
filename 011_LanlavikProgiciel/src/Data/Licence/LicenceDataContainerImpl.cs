/*
 * Subclass whose Write override passes the installed licence straight to the base implementation.
 */
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;
using Lanlavik.IO;

namespace Lanlavik.Progiciel.Data.Licence
{
    internal class LicenceDataContainerImpl : LicenceDataContainerImplBase
    {
        public override void Write(InstalledLicence licence)
        {
            base.Write(licence);
        }
    }
}
