/*
 * Fills an in-memory user directory with one domain and one user. Login must succeed only when the
 * domain, login and password all match; each mismatch must give a null user and a single violation
 * of its own kind. A second directory holds a root user registered without a domain, and updating
 * that user must succeed whether or not a domain is supplied.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Domain;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// Login against the in-memory user directory: the password check and its refusals.
    /// </summary>
    public class UserDirectoryLoginTests
    {
        /// <summary>
        /// Holds one domain with id 7 and one ordinary user attached to it; the domain is
        /// registered before the user that refers to it.
        /// </summary>
        private sealed class Directory : MemoryUserDirectory
        {
            public Directory()
            {
                var farm = new DomainDescription(7) { Name = "Ferme" };
                RegisterDomain(farm);
                RegisterUser(new User { Id = Guid.NewGuid(), Login = "jdupont", Password = "s3cret", Domain = farm });
            }
        }

        /// <summary>
        /// Has the same domain plus a root user left without one. RootId is kept so the test can
        /// update that user and read it back.
        /// </summary>
        private sealed class DirectoryWithRoot : MemoryUserDirectory
        {
            public readonly Guid RootId = Guid.NewGuid();

            public DirectoryWithRoot()
            {
                RegisterDomain(new DomainDescription(7) { Name = "Ferme" });
                RegisterUser(new User { Id = RootId, Login = "admin", Password = "s3cret", IsRoot = true });
            }
        }

        [Theory]
        [InlineData("Ferme", "jdupont", "s3cret", 0)]
        [InlineData("Ferme", "jdupont", "S3CRET", 1)]
        [InlineData("Ferme", "mdurand", "s3cret", 2)]
        [InlineData("Autre", "jdupont", "s3cret", 3)]
        public void LoginIsRefusedUnlessDomainUserAndPasswordMatch(string domain, string login, string password, int refusal)
        {
            // Maps the refusal index of each case to the expected error kind; index 0 means
            // success and is never looked up. For example, the upper-case password case has
            // refusal 1, so WrongPassword is expected.
            int[] refusals = { 0, FrameworkBusinessErrorKinds.DomainRef.WrongPassword, FrameworkBusinessErrorKinds.DomainRef.UserLogOnNotFound, FrameworkBusinessErrorKinds.DomainRef.DomainNameNotFound };

            BusinessResult br;
            User user = new Directory().AuthenticateUser(new AuthenticationInfo { DomainName = domain, UserLogin = login, UserPass = password }, out br);

            if (refusal == 0)
            {
                Assert.True(br.IsSuccess);
                Assert.Equal("jdupont", user.Login);
            }
            else
            {
                Assert.Null(user);
                // Single also fails the test if the refusal produced more or fewer than one
                // violation.
                Assert.Equal(refusals[refusal], br.Violations.Single().ErrorKind);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ARootUserWithoutDomainIsUpdated(bool givenADomain)
        {
            var directory = new DirectoryWithRoot();

            BusinessResult br;
            // The update carries no password. Success is expected both with a null Domain and with
            // a domain object whose id and name equal those of the registered domain.
            directory.UpdateUser(new User { Id = directory.RootId, Login = "admin", IsRoot = true, Email = "admin@ferme.fr", Domain = givenADomain ? new DomainDescription(7) { Name = "Ferme" } : null }, out br);

            Assert.True(br.IsSuccess, br.GetAllViolationMessages());
            // Reads the user back by id to confirm that the new email was stored.
            Assert.Equal("admin@ferme.fr", directory.GetUser(directory.RootId, out br).Email);
        }
    }
}
