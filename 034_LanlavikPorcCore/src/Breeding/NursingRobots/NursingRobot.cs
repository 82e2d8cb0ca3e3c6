using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{
    /// <summary>
    /// Robots d'allaitement
    /// </summary>
    [DataContract]
    public class NursingRobot
    {
        /// <summary>
        /// Identifiant interne.
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Code technique.
        /// </summary>
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// Nom.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Visible dans l'interface de saisie.
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }
    }
}
