namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System.Runtime.Serialization;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Data; /* Gestion de la sélection basée sur les KeyAttributes */


    /// <summary>
    /// Entité représentant une organisation de production dans le repository.
    /// </summary>
    [DataContract]
    public class RepositoryPigBreedingOrganization
    {

        /// <summary>
        /// Gets or sets La clé de l'organisation de production de repository
        /// </summary>
        [DataMember]
        [KeyAttribute]
        public RepositoryConceptEntityKey Key { get; set; }

        /// <summary>
        /// Gets or sets Le code de l'organisation de production de repository
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets Le nom de l'organisation de production de repository
        /// </summary>
		[DataMember]
        public string Name { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryPigBreedingOrganization"/> class.
        /// </summary>
        public RepositoryPigBreedingOrganization()
        {
            // A new instance always has a Key. DataContractSerializer does not run this
            // constructor when deserializing, so a received object's Key comes from the payload
            // alone.
            this.Key = new RepositoryConceptEntityKey();
        }
        
    }
}
