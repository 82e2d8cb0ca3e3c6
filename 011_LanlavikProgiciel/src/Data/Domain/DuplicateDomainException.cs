using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Represente une erreur de domaine en doublon
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class DuplicateDomainException : Exception
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="duplicatedDomainId">Identifiant doublonné</param>
        /// <param name="databaseList">Liste des bases ou l'identifiant est référencé</param>
        public DuplicateDomainException(int duplicatedDomainId, IEnumerable<DomainLocation> databaseList)
        {
            // The list is stored as given and is only read when Message is built.
            DuplicatedDomainId = duplicatedDomainId;
            DataBaseList = databaseList;
        }

        /// <summary>
        /// Identifiant doublonné
        /// </summary>
        public int DuplicatedDomainId { get; private set; }

        /// <summary>
        /// Liste des bases ou l'identifiant est référencé
        /// </summary>
        public IEnumerable<DomainLocation> DataBaseList { get; private set; }

        /// <summary>
        /// Message décrivant l'erreur
        /// </summary>
        public override string Message
        {
            get
            {
                // Each database adds " Base : <name> "; with none or a null list the parentheses
                // in the message stay empty.
                var names = new StringBuilder();
                if (DataBaseList != null)
                    foreach (var domainLocation in DataBaseList)
                    {
                        names.Append(" Base : ");
                        names.Append(domainLocation.DataBaseName);
                        names.Append(" ");
                    }

                // Invariant culture keeps the message the same whatever the thread culture.
                return string.Format(CultureInfo.InvariantCulture,
                    "Duplicate DomainId {0} : the same domain was found in multiple databases ({1})",
                    DuplicatedDomainId.ToString(CultureInfo.InvariantCulture), names.ToString());
            }
        }
    } //DuplicateDomainException
}
