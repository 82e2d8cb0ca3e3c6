using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    #region SowsGroup
    /// <summary>
    /// Liaison entre un groupe de surveillance, et les truies qu'il contient
    /// </summary>
    [DataContract]
    public class SowsGroupSow
    {

        #region Properties
        /// <summary>
        /// Nullable key, so a link row can exist before it has an identifier. This is the only
        /// member on the contract.
        /// </summary>
        [DataMember]
        [Lanlavik.Data.Key]
        public Guid? Id { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public SowsGroupSow()
        {
        }

        #endregion

    }
    #endregion
}
