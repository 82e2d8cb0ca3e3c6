using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entités pour la lecture

    /// <summary>
    /// ImportBreedingNursingRobot (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public class ImportBreedingNursingRobot
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Numéro du poste
        /// </summary>
        [DataMember]
        public string NursingRobotKey { get; set; }

        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Nom libre
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }
    #endregion
}
