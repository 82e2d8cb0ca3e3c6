using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Description d'un domaine.
    /// Utilisée par le contexte des domaines.
    /// </summary>
    [DataContract]
    public class DomainDescription
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public DomainDescription()
        {
        } //DomainDescription

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        public DomainDescription(int domainId)
        {
            // Only the id is set; the name and provider stay null until filled.
            Id = domainId;
        } //DomainDescription

        /// <summary>
        /// Identifiant unique du domaine.
        /// </summary>
        [DataMember]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Nom du domaine.     
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Renvoie une chaîne représentant l'objet courant.
        /// </summary>
        /// <returns>
        /// Valeur <see cref="T:System.String"/> qui représente l'objet courant.
        /// </returns>
        public override string ToString()
        {
            // Example output: "DomainInfo: Id=5 Name=Main".
            return @"DomainInfo: Id=" + Id + @" Name=" + Name;
        } //ToString

        /// <summary>
        /// Precise le fournisseur du domaine.
        /// </summary>
        [DataMember]
        public string ProviderClientId { get; set; }
    } //DomainDescription
}
