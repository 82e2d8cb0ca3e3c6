using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security;
using Lanlavik.Security;


namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Represents an operation to change the user's password
    /// </summary>
    [DataContract]
    [KnownType(typeof(ClientAuthenticationInfo))]
    public class ChangePasswordInfo
    {
        /// <summary>
        /// user login
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string UserLogin { get; set; }

        #region Old Password

        /// <summary>
        /// User Chosed "Old" Plain Password, and encrypt (if AuthenticationInfo.EncryptPassword is true) value on each set
        /// </summary>
        private string _encryptedUserOldPassword;

        /// <summary>
        /// this property store user password in encrypted mode
        /// </summary>
        [DataMember]
        public string UserOldPassword
        {
            // Returns the stored form, which is the encrypted value when
            // AuthenticationInfo.EncryptPassword was true at the time of the last set.
            get { return _encryptedUserOldPassword; }
            set
            {
                // A null value is stored as an empty SecureString here, but the stored string
                // keeps the null when encryption is off.
                OldClientPassword = SecureStringHelper.ConvertToSecureString(value ?? string.Empty);

                // The flag is read on every set, so changing it later does not re-encrypt values
                // that are already stored.
                if (AuthenticationInfo.EncryptPassword)
                    _encryptedUserOldPassword = PasswordHelper.CryptPassword(value ?? string.Empty);
                else
                    _encryptedUserOldPassword = value;
            }
        }

        /// <summary>
        /// Provide old plain password from "SecureString" version
        /// </summary>
        public SecureString OldClientPassword { get; set; }

        /// <summary>
        /// this property store user password in encrypted mode
        /// </summary>
        [DataMember]
        internal string EncryptedUserOldPassword
        {
            // Shares the backing field with UserOldPassword, so a deserialized value lands here as
            // it is and is not encrypted a second time.
            get { return _encryptedUserOldPassword; }
            set { _encryptedUserOldPassword = value; }
        }

        #endregion

        #region New Password

        /// <summary>
        /// User Chosed "New" Plain Password, and encrypt (if AuthenticationInfo.EncryptPassword is true) value on each set
        /// </summary>
        private string _encryptedUserNewPassword;

        /// <summary>
        /// this property store user password in encrypted mode
        /// </summary>
        [DataMember]
        public string UserNewPassword
        {
            get { return _encryptedUserNewPassword; }
            set
            {
                // Same rule as the old password: null becomes an empty SecureString, while the
                // stored string keeps the null when encryption is off.
                NewClientPassword = SecureStringHelper.ConvertToSecureString(value ?? string.Empty);

                if (AuthenticationInfo.EncryptPassword)
                    _encryptedUserNewPassword = PasswordHelper.CryptPassword(value ?? string.Empty);
                else
                    _encryptedUserNewPassword = value;
            }
        }

        /// <summary>
        /// Provide new plain password from "SecureString" version
        /// </summary>
        public SecureString NewClientPassword { get; set; }

        /// <summary>
        /// this property store user password in encrypted mode
        /// </summary>
        [DataMember]
        internal string EncryptedUserNewPassword
        {
            // Shares the backing field with UserNewPassword and bypasses encryption, so an
            // already-encrypted value is kept as it is.
            get { return _encryptedUserNewPassword; }
            set { _encryptedUserNewPassword = value; }
        }

        #endregion
    }
}
