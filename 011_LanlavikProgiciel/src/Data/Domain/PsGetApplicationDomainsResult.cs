/*
 * Cached procedure result: the returned checksum and the domains read.
 */
using System.Collections.Generic;

namespace Lanlavik.Progiciel.Data.Domain
{
    internal class PsGetApplicationDomainsResult
    {
        public int? CacheChecksum;
        public IEnumerable<DomainLocation> Domains;
    }
}
