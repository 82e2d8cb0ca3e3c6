using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entités pour la lecture

    /// <summary>
    /// Informations sur la gestation associée à tous les évènements
    /// </summary>
    [DataContract]
    public class ImportBreedingPregnancy
    {
        /// <summary>
        /// Gets or sets the event date.
        /// </summary>
        /// <value>The event date.</value>
        [DataMember]
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Gets or sets the kind.
        /// </summary>
        [DataMember]
        public BreedingEventKind Kind { get; set; }

        /// <summary>
        /// Gets or sets the nature.
        /// </summary>
        [DataMember]
        public BreedingEventNature Nature { get; set; }

        #region Overrides

        /// <summary>
        /// Obtient le code de hachage pour l'instance actuelle.
        /// </summary>
        /// <returns>Code de hachage pour l'instance en cours.</returns>
        public override int GetHashCode()
        {
            // The hash is built from the date, kind and nature only. No animal or farm identifier
            // takes part, so instances for different animals share a hash when these three match.
            return this.EventDate.Date.GetHashCode() ^ this.Kind.GetHashCode() ^ this.Nature.GetHashCode();
        }

        /// <summary>
        /// Détermine si l'objet spécifié est identique à l'instance actuelle. 
        /// </summary>
        /// <returns>
        /// true si l'objet spécifié est égal à l'objet actuel ; sinon, false.
        /// </returns>
        /// <param name="obj">L'objet à comparer à l'objet actuel.</param>
        public override bool Equals(object obj)
        {
            // This is a class, so the "is" test also accepts derived types. Null or any other type
            // returns false.
            if (obj == null || !(obj is ImportBreedingPregnancy)) return false;
            // This is a reference cast; no copy is made.
            ImportBreedingPregnancy other = (ImportBreedingPregnancy)obj;
            // Only the calendar day is compared, so two records of the same kind and nature on one
            // day are equal whatever their time of day. Equality ignores reference identity; two
            // separate instances with these values match.
            return DateHelper.IsEqualTo(other.EventDate, this.EventDate, DateComparisonType.DateOnly) && 
                other.Kind == this.Kind &&
                other.Nature == this.Nature;
        }
        #endregion
    }


    #endregion
}
