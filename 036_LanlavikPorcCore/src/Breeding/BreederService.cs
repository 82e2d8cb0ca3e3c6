namespace Lanlavik.Porc.Core.Breeding
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Boars;
    using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;

    public class BreederService : ServiceBase, IBreederService, IServiceBase
    {
        /// <summary>
        /// Charge les pères
        /// </summary>
        /// <param name="farmId">identifiant technique de l'élevage</param>
        /// <param name="additionalNo">chaine de recherche</param>
        /// <param name="nb">nombre max de lignes</param>
        /// <returns>List de FatherBreeder</returns>
        public BusinessResult<List<FatherBreeder>> LoadFathers(Guid farmId, string additionalNo, int nb)
        {
            return BreederDAL.LoadFathers(ServiceContext.Current.DomainId, farmId, additionalNo, nb);
        }

        /// <summary>
        /// Charge les mères
        /// </summary>
        /// <param name="farmId">identifiant technique de l'élevage</param>
        /// <param name="additionalNo">chaine de recherche</param>
        /// <param name="nb">nombre max de lignes</param>
        /// <returns>List de MotherBreeder</returns>
        public BusinessResult<List<MotherBreeder>> LoadMothers(Guid farmId, string additionalNo, int nb)
        {
            return BreederDAL.LoadMothers(ServiceContext.Current.DomainId, farmId, additionalNo, nb);
        }

        /// <summary>
        /// Indique si le reproducteur a déja été présent
        /// </summary>
        /// <param name="farmId">Id de l'élevage</param>
        /// <param name="additionalNo">Code barre</param>
        /// <returns>Le statut de présence du reproducteur</returns>
        public BusinessResult<BreederPresentResult> CheckPresentFarmOrBoarAI(Guid farmId, string additionalNo)
        {
            // Absent is the default answer when neither lookup finds the animal.
            var toReturn = new BusinessResult<BreederPresentResult> { Value = BreederPresentResult.Absent };
            var result = BreederDAL.CheckPresentOrWasPresent(ServiceContext.Current.DomainId, farmId, additionalNo);

            toReturn.Merge(result);
            // A farm presence takes priority over the AI boar check. The AI boar lookup also runs
            // when the presence query failed, and that error stays merged into the result.
            if (toReturn.IsSuccess && result.Value)
            {
                toReturn.Value = BreederPresentResult.AlreadyPresent;
            }
            else
            {
                var lstAdditionalNo = new List<string> { additionalNo };
                var lstResult = BoarDal.ExistBoarAIs(ServiceContext.Current.DomainId, farmId, lstAdditionalNo);
                // A failure of the AI boar lookup is not merged and is reported as Absent.
                if (lstResult.IsSuccess && lstResult.Value.Count > 0)
                {
                    toReturn.Value = BreederPresentResult.AlreadyPresentAsBoarAI;
                }
                else
                {
                    toReturn.Value = BreederPresentResult.Absent;
                }
            }

            return toReturn;
        }

        public BusinessResult SetToCull(List<Guid> breederIds, bool isToCull)
        {
            return BreederDAL.SetToCull(ServiceContext.Current.DomainId, breederIds, isToCull);
        }

        /// <summary>
        /// Charge le nombre de truies presentes hors copo sur la périodefinition de volume (sans tenir compte des boars AI)
        /// </summary>
        /// <returns>Nbr de truies hors copo</returns>
        public BusinessResult<int> GetVolumeSowsNumber()
        {
            // Stays 0 when the query fails or returns no rows, so the division below never runs on
            // an empty list.
            var toReturn = new BusinessResult<int> { Value = 0 };

            InstalledLicenceBase licence = ServiceContext.Current.InstalledLicence;

            BusinessResult<List<VolumeSows>> volSows = BreederDAL.GetVolumeSows(ServiceContext.Current.DomainId, licence.ClientId);
            toReturn.Merge(volSows);

            if (toReturn.IsSuccess && !volSows.Value.IsNullOrEmpty())
            {
                var toReturnInt = 0;

                DateTime? realStartDate;
                realStartDate = null;
                foreach (var v in volSows.Value)
                {
                    // A gilt that entered with parity zero or less and was never covered is not
                    // yet productive and adds no days.
                    if ((v.EntryParity <= 0 && v.FirstCoveringDate == null))
                    {
                        continue;
                    }

                    // A sow counts from the later of her entry and her first covering. When there
                    // is no covering date, the default DateTime value makes the entry date win.
                    realStartDate = PODateHelper.Max(v.EntryDate, v.FirstCoveringDate.GetValueOrDefault());

                    // Sows that became productive after the end of the period add nothing, and
                    // this also keeps the day count from going negative.
                    if (realStartDate.IsLessThanOrEqualTo(v.EndDate, DateComparisonType.DateOnly))
                    {
                        // Days the sow counted in the period, from the later of StartDate and her
                        // real start to the earlier of EndDate and her exit date. One day is added
                        // only when she left after EndDate, so that EndDate itself is counted. A
                        // sow with no exit date adds no extra day.
                        int days = PODateHelper.Min(v.EndDate, v.OutputDate.GetValueOrDefault(DateTime.MaxValue))
                            .Subtract(PODateHelper.Max(v.StartDate, realStartDate.GetValueOrDefault(DateTime.MinValue))).Days
                            + (v.OutputDate.HasValue && v.OutputDate.IsGreaterThan(v.EndDate, DateComparisonType.DateOnly) ? 1 : 0);
                        toReturnInt += days;
                    }
                }

                // Average over the period: total sow-days divided by the number of calendar days
                // in the period, inclusive of both ends, taken from the first row's StartDate and
                // EndDate. For example, 900 sow-days over a 30-day period give 30. Every row is
                // assumed to carry the same period.
                toReturn.Value = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ClassicRounding, (decimal)toReturnInt / (volSows.Value[0].EndDate.Subtract(volSows.Value[0].StartDate).Days + 1), 0);
            }

            return toReturn;
        }

        /// <summary>
        /// Retourne les informations de libre utilisation
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="breederId">Id du reproducteur</param>
        /// <param name="registerNo">Numéro de registre</param>
        /// <returns>RegisterNoUse</returns>
        public BusinessResult<RegisterNoUse> ExistRegisterNo(Guid productionUnitId, Guid breederId, string registerNo)
        {
            return BreederDAL.ExistRegisterNo(ServiceContext.Current.DomainId, productionUnitId, breederId, registerNo);
        }

        /// <summary>
        /// Charge les reproducteurs pour l'élevage donné
        /// </summary>
        /// <param name="farmId">id de l'élevage</param>
        /// <param name="sex">le sexe</param>
        /// <returns>Liste de reproducteurs</returns>
        public BusinessResult<List<Breeder>> LoadBreeders(Guid farmId, Sex sex)
        {
            return BreederDAL.LoadBreeders(ServiceContext.Current.DomainId, farmId, sex);
        }

        /// <summary>
        /// Charge la relation reproducteur/unité de production pour le numéro de régistre donné
        /// </summary>
        /// <param name="productionUnitId">id de l'unité de production</param>
        /// <param name="registerNo">numéro de registre</param>
        /// <returns>relation reproducteur/unité de production</returns>
        public BusinessResult<Breeder> LoadBreederRegisterNo(Guid productionUnitId, string registerNo)
        {
            return BreederDAL.LoadBreederRegisterNo(ServiceContext.Current.DomainId, productionUnitId, registerNo);
        }

        /// <summary>
        /// Charge le reproducteur donné
        /// </summary>
        /// <param name="farmId">id de l'élevage</param>
        /// <param name="additionalNo">second code barre</param>
        /// <returns>reproducteur</returns>
        public BusinessResult<Breeder> LoadBreeder(Guid farmId, string additionalNo)
        {
            var toReturn = new BusinessResult<Breeder>();

            var breeders = BreederDAL.LoadBreeders(ServiceContext.Current.DomainId, farmId, new List<string> { additionalNo });
            toReturn.Merge(breeders);

            // The breeders are returned keyed by additional number. When there is no match, Value
            // stays null while the result is still a success.
            if (toReturn.IsSuccess && !breeders.Value.IsNullOrEmpty() && breeders.Value.ContainsKey(additionalNo))
            {
                toReturn.Value = breeders.Value[additionalNo];
            }

            return toReturn;
        }

        /// <summary>
        /// Charge la relation reproducteur/unité de production
        /// </summary>
        /// <param name="productionUnitId">id de l'unité de production</param>
        /// <param name="breederId">id du reproducteur</param>
        /// <returns>ProductionUnitBreeder</returns>
        public BusinessResult<ProductionUnitBreeder> LoadProductionUnitBreeder(Guid productionUnitId, Guid breederId)
        {
            return BreederDAL.LoadProductionUnitBreeder(ServiceContext.Current.DomainId, productionUnitId, breederId);
        }

        /// <summary>
        /// Supprime les reproducteurs si possible car des tatouages peuvent les référencer et non être supprimés
        /// </summary>
        /// <param name="farmId">Id de l'élevage</param>
        /// <param name="breederIds">Ids des reproducteurs à supprimer</param>
        /// <param name="genealogyDelete">si on doit supprimer la généalogie depuis les pères</param>
        /// <returns>Les ids des reproducteurs référencés par des tatouages.</returns>
        public BusinessResult<List<Guid>> DeleteBreeders(Guid farmId, List<Guid> breederIds, bool genealogyDelete)
        {
            var toReturn = new BusinessResult<List<Guid>> { Value = new List<Guid>() };

            var lstBoarWithTattoo = new List<Guid>();
            // All deletions share one session, which is completed only if every step succeeded.
            // Otherwise nothing is committed.
            using (var session = new PODataAccessSession(toReturn))
            {
                var le = BoarDal.LoadBoarsWithTattooing(ServiceContext.Current.DomainId, breederIds);
                toReturn.Merge(le);

                if (toReturn.IsSuccess)
                {
                    toReturn.Value = le.Value;
                    // Breeders that have tattooings keep their rows and are returned to the
                    // caller. Only the others are deleted.
                    lstBoarWithTattoo = breederIds.Except(le.Value).ToList();
                }

                if (toReturn.IsSuccess && !lstBoarWithTattoo.IsNullOrEmpty())
                {
                    var l = BreederDAL.DeleteBreeders(ServiceContext.Current.DomainId, lstBoarWithTattoo, genealogyDelete);

                    toReturn.Merge(l);
                }

                // REDMINE #9669 and #9670: clean the database of breeders freed during the previous steps
                if (toReturn.IsSuccess)
                {
                    int nbBreedersDeleted = 0;
                    // Deleting unused breeders can leave others unused, for example parents only
                    // referenced by the deleted ones. The loop repeats until a pass deletes
                    // nothing or a pass fails.
                    do
                    {
                        var del = BreederDAL.DeleteUnusedBreeders(ServiceContext.Current.DomainId, farmId);

                        toReturn.Merge(del);
                        if (toReturn.IsSuccess)
                        {
                            nbBreedersDeleted = del.Value;
                        }
                    }
                    while (toReturn.IsSuccess && nbBreedersDeleted > 0);
                }

                if (toReturn.IsSuccess)
                {
                    // Must stay last, after the cleanup loop, so that a failure anywhere rolls the
                    // whole deletion back.
                    session.Complete();
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Supprimez des reproducteurs LF_Breeder_Farm par liste
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farmIds">liste des breeder_farm à supprimer</param>
        /// <returns>résultat de l'opération</returns>
        public BusinessResult DeleteBreedersFarms(int domainId, List<Guid> farmIds)
        {
            return BreederDAL.DeleteBreedersFarms(domainId, farmIds);
        }

        public BusinessResult<List<Guid>> AreParent(List<Guid> breederIds)
        {
            return BreederDAL.AreParent(ServiceContext.Current.DomainId, breederIds);
        }

        public BusinessResult SetFreeSowsLocalization(Guid localizationId)
        {
            return BreederDAL.SetFreeSowsLocalization(ServiceContext.Current.DomainId, localizationId);
        }
    }
}
