namespace Lanlavik.Security.Cryptography
{
    /// <summary>
    /// Rendu de la signature dans le document : invisible, texte seul ou image seule.
    /// </summary>
    public enum RenderSignature
    {
        NoVisible,
        TextWithNoImage,
        ImageWithNoText
    }
}
