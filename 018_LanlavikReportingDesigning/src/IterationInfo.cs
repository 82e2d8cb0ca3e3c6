using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanlavik.Reporting.Designing.IO;

namespace Lanlavik.Reporting.Designing
{

    /// <summary>
    /// Représente les informations d'une itération, requises pour le fonctionnement du designer.
    /// </summary>
    public class IterationInfo
    {
        #region Properties

        /// <summary>
        /// Path de l'itération
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Nom réel de l'itération
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Nom réservé de l'itération
        /// </summary>
        public string ReservedName { get; internal set; }

        /// <summary>
        /// Description de l'itération
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Nom du path trouvé
        /// </summary>
        public string NameFound { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// LoadFrom pour une iteration
        /// </summary>
        /// <param name="iterationDesignInfo"></param>
        /// <returns></returns>
        public static IterationInfo LoadFrom(IterationDesignInfo iterationDesignInfo) {
            // A null description is rejected because every property below is read from it.
            if (iterationDesignInfo == null) {
                throw new ArgumentNullException("iterationDesignInfo", "Iteration's information must be given.");
            }

            // The description source offers no reserved or found name, so both start empty rather
            // than null; Description comes from Label.
            var result = new IterationInfo() {
                Alias = iterationDesignInfo.Alias,
                Description = iterationDesignInfo.Label,
                Name = iterationDesignInfo.Name,
                NameFound = string.Empty,
                ReservedName = string.Empty,
            };

            return result;
        }

        /// <summary>
        /// LoadFrom multiple pour des itérations
        /// </summary>
        /// <param name="iterationsDesignInfo"></param>
        /// <returns></returns>
        public static Collection<IterationInfo> LoadFrom(System.Collections.Generic.IList<IterationDesignInfo> iterationsDesignInfo) {
            // A null list is rejected; an empty list yields an empty collection, and a null
            // element throws in the single-item overload.
            if (iterationsDesignInfo == null) {
                throw new ArgumentNullException("iterationsDesignInfo", "Iteration's information must be given.");
            }

            var result = new Collection<IterationInfo>();
            foreach (IterationDesignInfo iterationDesignInfo in iterationsDesignInfo) {
                result.Add(LoadFrom(iterationDesignInfo));
            }

            return result;
        }

        #endregion
    }
}
