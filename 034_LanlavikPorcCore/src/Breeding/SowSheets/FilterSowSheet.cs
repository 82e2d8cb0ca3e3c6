/*
 * Serializable wrapper around a list of filtered sows, carried as one data member.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    [DataContract]
    public class FilterSowSheet
    {
        /*===========================================================================*/
        #region constructeur ...

        public FilterSowSheet()
        {
            // Starts with an empty list, so a newly built instance can be filled with Add without
            // a null check.
            this.FilteredSows = new List<FilteredSow>();
        }

        #endregion

        /*===========================================================================*/
        #region propriétés ...

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly"
          , Justification = "Projet Entities")]
        [DataMember]
        public List<FilteredSow> FilteredSows { get; set; }

        #endregion
    }
}
