namespace Lanlavik.Security
{
    /// <summary>
    /// Hash function used to encode a password.
    /// </summary>
    public enum EncodePasswordType
    {
        /// <summary>
        /// PBKDF2 (RFC 2898) key derivation.
        /// </summary>
        PBKDF2,

        /// <summary>
        /// SHA-256 of the salt followed by the password.
        /// </summary>
        SHA256
    }
}
