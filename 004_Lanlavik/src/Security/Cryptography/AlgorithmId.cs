namespace Lanlavik.Security.Cryptography
{
    /// <summary>
    /// Algorithme de signature : RSA avec la fonction de hachage indiquée.
    /// </summary>
    public enum AlgorithmId
    {
        RsaSha1,
        RsaSha256,
        RsaSha384,
        RsaSha512
    }
}
