using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Entité MobileConnection
    /// </summary>
    [DataContract]
    public class MobileConnectionParameter
    {
        #region Properties

        /// <summary>
        /// Name de la tablette
        /// </summary>
        [DataMember]
        public String ComputerName { get; set; }

        /// <summary>
        /// Propriété ApplicationVersion (System.String)
        /// </summary>
        [DataMember]
        public String ApplicationVersion { get; set; }

        /// <summary>
        /// Propriété SynchronisationVersion (System.String)
        /// </summary>
        [DataMember]
        public String SynchronisationVersion { get; set; }

        /// <summary>
        /// Propriété ApplicationRadical (System.String)
        /// </summary>
        [DataMember]
        public String ApplicationRadical { get; set; }
        
        /// <summary>
        /// Propriété Address (System.String)
        /// </summary>
        [DataMember]
        public String Address { get; set; }
      
        /// <summary>
        /// Propriété Port (System.Int32)
        /// </summary>
        [DataMember]
        public Int32 Port { get; set; }
       
        #endregion
    }
}
