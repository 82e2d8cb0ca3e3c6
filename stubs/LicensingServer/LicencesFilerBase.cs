// Stands in for the reader of the licensing server's multi-licence stream: several purchased licences that the
// licensing server hands out in one stream (GetLicences), split one by one before each is installed
// (PartnersLicencesHelper in 010, InstalledLicenceService.InstallLicences in 013). The layout of that stream is the
// licensing server's own and no part holds it; these machines have no licensing server. So, like the server's
// stand-in beside it, this reader refuses: it reads no licence out of any stream, and nothing is installed through it.
using System;
using System.IO;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Splits a licensing server's multi-licence stream: refuses every read.
    /// </summary>
    public class LicencesFilerBase : IDisposable
    {
        private Stream _licences;

        /// <summary>Reader over a multi-licence stream; the stream is disposed with the reader.</summary>
        public LicencesFilerBase(Stream licences)
        {
            _licences = licences;
        }

        /// <summary>Next licence of the stream and the number of licences it holds: refused.</summary>
        public Stream GetNextLicence(out int licenceCount)
        {
            licenceCount = 0;
            throw new InvalidDataException("The licensing server's multi-licence stream cannot be read on this machine.");
        }

        /// <summary>Disposes the stream read.</summary>
        public void Dispose()
        {
            if (_licences != null)
            {
                _licences.Dispose();
                _licences = null;
            }
        }
    }
}
