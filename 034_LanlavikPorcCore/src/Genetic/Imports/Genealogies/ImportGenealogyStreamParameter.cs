using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Classes de définition du flux de paramètres d'import des génotypes
    /// </summary>
    [MessageContract]
    public class ImportGenealogyStreamParameter : StreamParameters
    {
        /// <summary>
        /// Obtient ou définit l'identifiant de spécification des génotypes
        /// </summary>
        [MessageHeader]
        public int SpecificationId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du groupe d'exploitations
        /// </summary>
        [MessageHeader]
        public Guid? FarmGroupId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'exploitation
        /// </summary>
        [MessageHeader]
        public Guid FarmId { get; set; }

        /// <summary>
        /// Obtient ou définit les settings de l'import des généalogies
        /// </summary>
        [MessageHeader]
        public ImportGenealogySetting Setting { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de l'utilisateur
        /// </summary>
        [MessageHeader]
        public string UserName { get; set; }

        /// <summary>
        ///  Obtient ou définit le nom de la machine
        /// </summary>
        [MessageHeader]
        public string ComputerName { get; set; }

        /// <summary>
        /// Obtient ou définit le titre donné au rapport de traitement de l'import des généalogies
        /// </summary>
        [MessageHeader]
        public string TreatmentReportTitle { get; set; }
    }
}
