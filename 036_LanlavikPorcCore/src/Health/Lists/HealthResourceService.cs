using System;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Paramètres et listes de la santé animale
    /// </summary>
    public class HealthResourceService : Lanlavik.ServiceModel.ServiceBase, IHealthResourceService
    {
        /// <summary>
        /// Charger la liste des classes apymétiques
        /// </summary>
        /// <returns>La liste des classes apymétiques au résultat métier</returns>
        public Lanlavik.Data.BusinessResult<System.Collections.Generic.List<TherapeuticClass>> LoadTherapeuticClasses() 
        {
            // Only the family level of the therapeutic classes is requested; the other list
            // loaders here take no such filter. The language is cut to its two-letter ISO code, so
            // a caller in "fr-FR" or "fr-BE" sends "fr". The country travels as a separate
            // argument, so regional variants are chosen by the country, not by the language.
            return HealthResourceDal.LoadTherapeuticClasses(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName,
                                                            Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country,
                                                            TherapeuticClassPart.OnlyFamily);
        }

        /// <summary>
        /// Charger la liste des unités de dosage liées à une spécialité
        /// </summary>
        /// <param name="specificationId">Id. de la spécialité</param>
        /// <returns>La liste des unités de dosage au résultat métier</returns>
        public Lanlavik.Data.BusinessResult<System.Collections.Generic.List<HealthUnit>> LoadHealthUnits(int specificationId)
        {
            // The specification id is passed through unchecked, so the data layer decides the
            // outcome for an unknown or zero id. The language and country are read from the
            // current request's context on each call.
            return HealthResourceDal.LoadHealthUnits(specificationId,
                                                     Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName,
                                                     Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country);
        }

        /// <summary>
        /// Charger la liste des facteurs de calcul spécifiques à une spécialité
        /// </summary>
        /// <param name="specificationId">Id. de la spécialité</param>
        /// <returns>La liste des facteurs calcul de la spécialité au résultat métier</returns>
        public Lanlavik.Data.BusinessResult<System.Collections.Generic.List<UnitFactor>> LoadUnitFactors(int specificationId)
        {
            // The factors belong to the given specification and are localised like the units
            // above. The list may differ by caller when the same id is requested from another
            // language or country.
            return HealthResourceDal.LoadUnitFactors(specificationId,
                                                     Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName,
                                                     Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country);
        }

        /// <summary>
        /// Charger la liste des causes de soins
        /// </summary>
        /// <returns>La liste des causes de soins au résultat métier</returns>
        public Lanlavik.Data.BusinessResult<System.Collections.Generic.List<HealthReasonFamily>> LoadHealthReasonFamilies()
        {
            return HealthResourceDal.LoadHealthReasonFamilies(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName,
                                                              Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country);
        }

        /// <summary>
        /// Charger la liste des voies d'administration
        /// </summary>
        /// <returns>La liste des voies d'administration au résultat métier</returns>
        public Lanlavik.Data.BusinessResult<System.Collections.Generic.List<AdministrationRoute>> LoadAdministrationRoutes()
        {
            return HealthResourceDal.LoadAdministrationRoutes(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName,
                                                              Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country);
        }

        /// <summary>
        /// Lequel des deux dépôts médicamenteux a été choisi en dernier pour un élevage
        /// </summary>
        /// <param name="farmId">Elevage pour lequel effectuer le choix</param>
        /// <param name="repositoryId">Dépôt choisi en dernier</param>
        /// <param name="kind">Type de dépôt : Personnel ou national</param>
        /// <returns>Résultat métier</returns>
        public Lanlavik.Data.BusinessResult SaveLastHealthRepository(Guid farmId, Guid repositoryId, RepositoryKind kind)
        {
            // This write is keyed by farm and repository kind only, with no language or country. A
            // farm therefore keeps one last-used repository per kind, whatever the caller's
            // culture, and a later save for the same farm and kind replaces it.
            return HealthResourceDal.SaveLastHealthRepository(farmId, repositoryId, kind);
        }

        /// <summary>
        /// Lequel des deux dépôts médicamenteux a été choisi en dernier pour un élevage
        /// </summary>
        /// <param name="farmId">Elevage pour lequel il faut charger le dernier dépôt utilisé</param>
        /// <param name="kind">Type de dépôt : Personnel ou national</param>
        /// <returns>Dépôt choisi en dernier</returns>
        public Lanlavik.Data.BusinessResult<Guid> LoadLastHealthRepository(Guid farmId, RepositoryKind kind)
        {
            // This reads back what SaveLastHealthRepository stored for the same farm and kind. The
            // result is a Guid, so callers must handle whatever the data layer returns when that
            // farm has never saved a choice for that kind.
            return HealthResourceDal.LoadLastHealthRepository(farmId, kind);
        }

        /// <summary>
        /// Liste des causes de soins pour les RCM
        /// </summary>
        /// <returns>La liste des causes de soins pour RCM au résultat métier</returns>
        public Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RepositoryHealthReasonFamily>> LoadRepositoryHealthReasonFamilies()
        {
            // This list serves RCM repositories and is kept apart from LoadHealthReasonFamilies,
            // although both take the same culture arguments.
            return HealthResourceDal.LoadRepositoryHealthReasonFamilies(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName,
                                                                        Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country);
        }

        /// <summary>
        /// Liste des causes d'utilisation pour les RCM
        /// </summary>
        /// <returns>La liste des causes d'utilisation pour RCM au résultat métier</returns>
        public Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RepositoryTherapeuticClass>> LoadRepositoryTherapeuticClasses()
        {
            // This is the RCM counterpart of LoadTherapeuticClasses. Unlike that method, no family
            // filter is passed here.
            return HealthResourceDal.LoadRepositoryTherapeuticClasses(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName,
                                                                      Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country);
        }
    }
}
