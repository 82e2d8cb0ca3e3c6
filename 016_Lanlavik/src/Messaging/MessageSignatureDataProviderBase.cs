namespace Lanlavik.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;

        /// <summary>
        /// Base for signature lookups. Each member throws until a derived provider overrides it.
        /// </summary>
        public class MessageSignatureDataProviderBase : BusinessDataProviderBase, IMessageSignatureDataProviderBase
    {
        /// <summary>
        /// Retourne la liste des signatures de message.
        /// </summary>
        /// <returns>Le résultat métier contenant la liste des signatures de message.</returns>
        public virtual BusinessResult<List<MessageSignature>> GetMessageSignatures()
        {
            // An override should return every stored signature in a business result.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

        /// <summary>
        /// Retourne la signature de message correspondant à l'Id.
        /// </summary>
        /// <param name="id">Id de la signature de message.</param>
        /// <returns>Le résultat métier contenant la signature de message correspondant à l'Id ou null si non trouvé.</returns>
        public virtual BusinessResult<MessageSignature> GetMessageSignature(Guid id)
        {
            // An override should return a result holding null, not throw, when no signature has
            // this Id.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

        /// <summary>
        /// Retourne la signature de message par défaut.
        /// </summary>
        /// <returns>Le résultat métier contenant la signature de message par défaut.</returns>
        public virtual BusinessResult<MessageSignature> GetMessageSignatureDefault()
        {
            // An override should return the signature to use when none is chosen explicitly.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

        /// <summary>
        /// Ajoute en base une collection de signatures de message.
        /// </summary>
        /// <param name="messageSignatures">La collection de signatures de message à ajouter.</param>
        /// <returns>Le résultat métier.</returns>
        public virtual BusinessResult AddMessageSignatures(ReadOnlyCollection<MessageSignature> messageSignatures)
        {
            // An override receives the whole collection at once and should report the outcome
            // through the returned business result.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

        /// <summary>
        /// Supprime une signature de message.
        /// </summary>
        /// <param name="id">L'Id de signature de message à supprimer.</param>
        /// <returns>Le résultat métier.</returns>
        public virtual BusinessResult DeleteMessageSignature(Guid id)
        {
            // An override should delete the signature by Id and report the outcome through the
            // returned business result.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }
    }
}
