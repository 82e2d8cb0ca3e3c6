/*
 * Checks HostedUserRule.Check on users who all have valid names but differ in type, profile, mail
 * and login. Each case compares the error kinds of the violations with the single expected kind,
 * or with none.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Progiciel.Data;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class HostedUserRuleTests
    {
        // An integrated user needs a profile once the names and type are right; a mail, optional, must be well
        // formed; a login must have no space.
        [Theory]
        [InlineData(HostedUserType.Integrated, false, "jean.martin@ferme.fr", "jmartin", "HostedUserProfileEmpty")]
        [InlineData(HostedUserType.Partner, false, "", "jmartin", "")]
        [InlineData(HostedUserType.Integrated, true, "jean.martin@", "jmartin", "DomainAdminEntryInformationError")]
        [InlineData(HostedUserType.Integrated, true, "jean.martin@ferme.fr", "j martin", "DomainAdminEntryInformationError")]
        public void HostedUserChecked(HostedUserType type, bool withProfile, string email, string login, string error)
        {
            // The profile id is a new Guid when withProfile is set and null otherwise.
            var user = new HostedUser { LastName = "Martin", FirstName = "Jean", HostedUserType = type, IntegratedProfileId = withProfile ? Guid.NewGuid() : (Guid?)null, Email = email, Login = login };

            BusinessResult result = HostedUserRule.Check(user);

            // An empty error means no violation is expected; any other value means exactly one,
            // with the test's name mapped to its error kind.
            int[] expected = error == "" ? new int[0]
                : new[] { error == "HostedUserProfileEmpty" ? BusinessErrorKindsCore.HostedUserProfileEmpty : FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError };
            // The error kinds are compared in order, so an extra violation also fails the case.
            Assert.Equal(expected, result.Violations.Select(item => item.ErrorKind));
        }
    }
}
