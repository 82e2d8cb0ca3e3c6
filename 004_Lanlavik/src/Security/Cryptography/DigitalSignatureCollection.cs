#region Namespaces
using System.Collections.Generic;
#endregion

namespace Lanlavik.Security.Cryptography
{
    /// <summary>
    /// Represente les resultat de signature electronique
    /// </summary>
    [global::System.Runtime.Serialization.CollectionDataContract]
    [global::System.Runtime.Serialization.KnownType(typeof(DigitalSignature))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateInformation))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateIdentity))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateTypeStore))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateStoreLocation))]
    [global::System.Runtime.Serialization.KnownType(typeof(DigitalSignatureContent))]
    [global::System.Runtime.Serialization.KnownType(typeof(RenderSignature))]
    [global::System.Runtime.Serialization.KnownType(typeof(AlgorithmId))]
    public class DigitalSignatureCollection : global::System.Collections.Generic.List<DigitalSignature>
    {

    }
}
