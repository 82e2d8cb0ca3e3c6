using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
    /// <summary>
    /// Data contract class defining a LogTattooingFarrowingLoaded 
    /// </summary>
    [DataContract]
    public class LogTattooingFarrowingLoaded
    {
        /// <summary>
        /// Gets or sets <see cref="FilterLogTattooingFarrowing"/>
        /// </summary>
        [DataMember]
        public FilterLogTattooingFarrowing Filter { get; set; }

        /// <summary>
        /// Gets or sets <see cref="LogTattooingFarrowing"/>
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<LogTattooingFarrowing> TattooingFarrowings { get; set; }
        /// <summary>
        /// Gets or sets les <see cref="BoarResultGenetic" /> liés à un <see cref="LogTattooingFarrowing"/>
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BoarResultGenetic> Boars { get; set; }
        /// <summary>
        /// Gets or sets <see cref="LogTattooingFarrowingCrossBreed"/>
        /// </summary>
        [DataMember]
        public LogTattooingFarrowingCrossBreed FarmCrossBreed { get; set; }
        /// <summary>
        /// Totaux
        /// </summary>
        public LogTattooingFarrowing Total { get; set; }

        /// <summary>
        ///  Constructeur par défaut
        /// </summary>        
        public LogTattooingFarrowingLoaded()
        {
            // The DataContractSerializer does not run this constructor when it rebuilds an
            // instance from a message. The empty lists set here therefore exist only for objects
            // created in code. A received instance holds whatever the sender put in each member,
            // which may be null.
            TattooingFarrowings = new List<LogTattooingFarrowing>();
            // Filter and FarmCrossBreed are not set here and start as null. Total has no
            // DataMember, so it never crosses the wire and is null on the receiving side until
            // code there fills it.
            Boars = new List<BoarResultGenetic>();
        }
    }
}
