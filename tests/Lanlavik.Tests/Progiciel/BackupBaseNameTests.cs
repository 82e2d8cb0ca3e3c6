/*
 * Checks that GetFormatedBaseName gives an empty string while BaseVersion is unset. Once it is
 * set, the name is the radical and domain id joined by an underscore, "PO_7", and an optional
 * label is added after a second underscore.
 */
using System;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The database name a backup is restored under, from its description.
    /// </summary>
    public class BackupBaseNameTests
    {
        [Fact]
        public void TheBaseNameIsRadicalDomainAndLabelOnlyForACompleteDescription()
        {
            var description = new BackupDescription(new DomainFilter(RadicalApplication.PO, new Version(5, 2), "C1", 7), BackupTriggerType.User, BackupContentType.Domain);

            // The version 5.2 in the domain filter does not count as BaseVersion, so the
            // description is still incomplete here.
            Assert.Equal(string.Empty, description.GetFormatedBaseName());

            description.BaseVersion = new Version(12, 0);
            Assert.Equal("PO_7", description.GetFormatedBaseName());
            Assert.Equal("PO_7_Copie", description.GetFormatedBaseName("Copie"));
        }
    }
}
