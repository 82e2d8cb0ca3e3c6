/*
 * Checks that a crypted password is stored as a salted encoding that differs on each call yet
 * still matches the same input, and that a config string survives symmetric encryption and
 * decryption.
 */
using Lanlavik.Security;
using Lanlavik.Security.Cryptography;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class PasswordHelperTests
    {
        [Theory]
        [InlineData("secret", true)]
        [InlineData("Secret", false)]
        [InlineData("", false)]
        public void LoginChecksTheCryptedPasswordAgainstTheStoredEncoding(string typed, bool accepted)
        {
            // The client crypts what the user types; the directory stores the salted encoding of it.
            string stored = PasswordHelper.EncodePassword(PasswordHelper.CryptPassword("secret"));
            // Two encodings of the same crypted input differ, which shows the salt changes on each
            // call.
            Assert.NotEqual(stored, PasswordHelper.EncodePassword(PasswordHelper.CryptPassword("secret")));
            // A change of case and the empty string must both be refused.
            Assert.Equal(accepted, PasswordHelper.CheckPassword(PasswordHelper.CryptPassword(typed), stored));
        }

        [Fact]
        public void ConfigValueSurvivesTheSymmetricEncryption()
        {
            string crypted = SymetricCryptography.EncryptString("Data Source=srv;Password=p@ss");
            Assert.NotEqual("Data Source=srv;Password=p@ss", crypted);
            Assert.Equal("Data Source=srv;Password=p@ss", SymetricCryptography.DecryptString(crypted));
        }
    }
}
