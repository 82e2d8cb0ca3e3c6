namespace Lanlavik.Security
{
    /// <summary>
    /// Salt added to a password before hashing.
    /// </summary>
    public enum SaltType
    {
        /// <summary>
        /// The same salt for every password: equal passwords give equal encodings, so they can be compared.
        /// </summary>
        Constant,

        /// <summary>
        /// A new random salt for each encoding, stored at the start of the result.
        /// </summary>
        Random
    }
}
