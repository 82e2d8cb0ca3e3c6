namespace Lanlavik.Porc.Core.Common.Partnerships
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Les règles applicables aux échanges et partages d'informations entre partenaires.
    /// </summary>
    public static class PartnershipRule
    {
        /// <summary>
        /// The cache is keyed by partnership id and lives for the whole process. An implementation
        /// is created at most once per id and shared by all callers.
        /// </summary>
        private static Dictionary<Guid, object> _implementationCache = new Dictionary<Guid, object>();

        /// <summary>
        /// Guards every read and write of the implementation cache.
        /// </summary>
        private static readonly object _cacheLock = new object();
        
        /// <summary>
        /// Crée une instance d'un partenariat à partir de sa classe d'implementation.
        /// </summary>
        /// <param name="partnership">Partenariat.</param>
        /// <returns>Objet créée à partir de la classe d'implementation du partenariat.</returns>
        /// <exception cref="ArgumentNullException">Si partnership est null.</exception>
        /// <exception cref="TypeAccessException">Si le type n'est pas valide.</exception>
        public static object CreatePartnershipImplementationInstance(Partnership partnership)
        {
            if (partnership == null)
            {
                throw new ArgumentNullException("partnership");
            }

            object implementation = null;
            lock (_cacheLock)
            {
            // A cached entry is returned even when it is null. A partnership without a class name
            // is therefore never looked up again.
            if (_implementationCache.ContainsKey(partnership.Id))
            {
                implementation = _implementationCache[partnership.Id];
            }
            else
            {
                // With no class name, null is cached and returned instead of an exception.
                if (!string.IsNullOrEmpty(partnership.ImplementationClassName))
                {
                    // The class name must be resolvable by Type.GetType. This means it must be
                    // assembly-qualified unless the type is in the calling assembly or mscorlib.
                    Type implementationType = Type.GetType(partnership.ImplementationClassName);
                    if (implementationType != null)
                    {
                        // The implementation type needs a public parameterless constructor.
                        implementation = Activator.CreateInstance(implementationType);
                    }
                    else
                    {
                        // An unresolved type is not cached, so the next call retries the lookup.
                        throw new TypeAccessException(
                            string.Format(CultureInfo.InvariantCulture, "Cannot find {0} type", partnership.ImplementationClassName));
                    }
                }

                _implementationCache.Add(partnership.Id, implementation);
            }
            }

            return implementation;
        }

        /// <summary>
        /// Calcul du niveau du partenariat.
        /// </summary>
        /// <param name="farmGroupId">L'identifiant du groupe de fermes.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="productionUnitId">L'identifiant de l'unité de production.</param>
        /// <returns>Valeur de l'énumération 'PartnershipLevel' .</returns>
        public static PartnershipLevel GetPartnershipLevel(Guid? farmGroupId, Guid? farmId, Guid? productionUnitId)
        {
            // The most specific identifier wins: production unit, then farm, then farm group. With
            // none set, the level is Domain.
            PartnershipLevel partnershipLevel = PartnershipLevel.Domain;
            if (productionUnitId.HasValue)
            {
                partnershipLevel = PartnershipLevel.ProductionUnit;
            }
            else if (farmId.HasValue)
            {
                partnershipLevel = PartnershipLevel.Farm;
            }
            else if (farmGroupId.HasValue)
            {
                partnershipLevel = PartnershipLevel.FarmGroup;
            }

            return partnershipLevel;
        }
    }
}
