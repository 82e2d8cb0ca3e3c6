/*
 * Empties imported data for a domain and stores the default port paths. EmptyDomainDatabase hands
 * the data layer one semicolon-separated list of tables to clear. EmptyFarmsTVA resolves farm ids
 * from a list string inside a data-access session, and EmptyFarms then deletes breeders and
 * information held in those farms' production units, the units themselves, and finally the farms.
 * Every chain merges into one BusinessResult and checks IsSuccess before each next step, so the
 * first failure stops the later deletions. LoadDefaultValue and SaveDefaultValue map the same
 * seven keys to fixed array positions under the HostHome form, so the indices in both must stay
 * aligned.
 */
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    public class ImportDatabaseService : Lanlavik.ServiceModel.ServiceBase, IImportDatabaseService
    {
        public BusinessResult EmptyDomainDatabase(int domainId, System.Guid farmGroupId)
        {
            // All table names travel to the data layer as one string separated by semicolons, in
            // the order written here.
            string tableName = @"BreederHealthTreatment;PigletHealthTreatment;HealthProtocolVeterinaryProduct;HealthProtocol;
                VeterinaryProduct;HealthReason;
                AnimalCareerInit;BatchParameter;BoarAI;BreederRemarkValue;BreedingEventPigletMortalityValue;PigletMortality;
                TempHerd;BreedingAdoptiveWeaning;BreedingCoveringBeforeEntry;BreedingCoveringBoar;BreedingEntry;BreedingEventRemarkValue;
                BreedingFarrowing;BreedingAbortion;BreedingOutPut;BreedingTransfer;BreedingUltrasonography;BreedingWeaning;BreedingCovering;
                ArtificialWeaning;NursingRobot;CrossBreed;
                Genealogy;HistoSiteNumber;HostedUser;LiveStock;PortFolio;PortFolioDelegation;PostOffice;ReportParameter;RepositoryConceptLink;
                SowsGroupSow;TattooingRemarkValue;Tattooing;TempHerdGenealogy;ThirdFarmAI;ThirdFunction;ThirdRegistration;ThirdDriver;CullingCause;Delegation;
                Delivery;PreferenceValue;ProductionUnitBreeder;RemarkListValue;SowsGroup;BreedingEvent;CoveringType;
                CullingCauseFamily;Remark;Batch;Breeder;RemarksCategory;Breed;Localization;
                PartnershipProductionUnit;PartnershipFarm;ProductionUnit;Third;Farm;Image;Site;PostalAddress";
            // The three farm-group tables are appended after PostalAddress only when
            // farmGroupId.IsNullOrEmpty() is true; for any other id they are not part of the list.
            if (farmGroupId.IsNullOrEmpty())
            {
                tableName += ";PartnershipFarmGroup;RepositoryFarmGroup;FarmGroup";
            }
            return ImportDatabaseDal.EmptyDomainDatabase(domainId, tableName);
        }

        public BusinessResult EmptyFarms(int domainId, System.Collections.Generic.List<System.Guid> farmIds)
        {
            BusinessResult businessResult = new BusinessResult();
            var dicoPUofFarms = Lanlavik.Porc.Core.Company.ProductionUnitDal.LoadProductionUnits(domainId, farmIds, Lanlavik.Porc.Core.Company.ProductionUnitPart.None);
            businessResult.Merge(dicoPUofFarms);
            if (businessResult.IsSuccess && !dicoPUofFarms.Value.IsNullOrEmpty())
            {
                var lstProductionUnitId = new System.Collections.Generic.List<System.Guid>();
                foreach (var listPU in dicoPUofFarms.Value.Values)
                {
                    lstProductionUnitId.AddRange(listPU.Select(item => item.Id));
                }
                // Breeders and information held in the units are removed before the units
                // themselves are deleted.
                businessResult.Merge(DeleteEventsProductionUnits(domainId, lstProductionUnitId));
                // Units are deleted only when removing their contents succeeded.
                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(new Core.Company.ProductionUnitService().DeleteProductionUnits(0, lstProductionUnitId));
                }
            }
            // This check also covers a failed unit load or a failed unit deletion, so no farm is
            // deleted after an earlier error.
            if (businessResult.IsSuccess)
            {
                businessResult.Merge(new Core.Company.FarmService().DeleteFarms(farmIds, false));
            }
            return businessResult;
        }

        /// <summary>
        /// Breeders in the units are deleted first. The second data call runs only when that first
        /// call succeeded, so a failure leaves the information rows in place.
        /// </summary>
        private static BusinessResult DeleteEventsProductionUnits(int domainId, System.Collections.Generic.List<System.Guid> productionUnitIds)
        {
            BusinessResult businessResult = new BusinessResult();
            businessResult.Merge(ImportDatabaseDal.DeleteProductionUnitBreedersInUP(domainId, productionUnitIds));
            if (businessResult.IsSuccess)
            {
                businessResult.Merge(ImportDatabaseDal.DeleteInformationInUP(domainId, productionUnitIds));
            }
            return businessResult;
        }

        /// <summary>
        /// The farm lookup and the whole EmptyFarms chain run inside one PODataAccessSession built
        /// on the same businessResult. Complete is called only when every merged step succeeded;
        /// leaving the using block without it is the failure path.
        /// </summary>
        public BusinessResult EmptyFarmsTVA(int domainId, string tVAlist)
        {
            BusinessResult businessResult = new BusinessResult();
            using (Lanlavik.Porc.Common.PODataAccessSession session = new Lanlavik.Porc.Common.PODataAccessSession(businessResult))
            {
                var farmIds = GetFarmsOfTVAList(domainId, tVAlist);
                businessResult.Merge(farmIds);
                // An empty or null farm list skips the deletion, but the result is still
                // successful, so the session is completed with nothing deleted.
                if (businessResult.IsSuccess && !farmIds.Value.IsNullOrEmpty())
                {
                    businessResult.Merge(this.EmptyFarms(domainId, farmIds.Value));
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Units are transferred to the kept list before the deleted units' events are removed. The
        /// deletion step is skipped when the transfer fails, because IsSuccess is checked
        /// between the two steps.
        /// </summary>
        public BusinessResult EmptyProductionUnits(int domainId, System.Collections.Generic.List<System.Guid> productionUnitDeleted, System.Collections.Generic.List<System.Guid> productionUnitKepted)
        {
            BusinessResult businessResult = new BusinessResult();

            // With no kept units there is nothing to transfer to, so the method goes straight to
            // deleting the events of the dropped units.
            if (!productionUnitKepted.IsNullOrEmpty())
            {
                businessResult.Merge(new Core.Company.ProductionUnitService().UpdateProductionUnitTransfer(domainId, productionUnitDeleted, productionUnitKepted));
            }

            // An empty or null deleted list ends the method with whatever result the transfer
            // produced.
            if (businessResult.IsSuccess && !productionUnitDeleted.IsNullOrEmpty())
            {
                businessResult.Merge(DeleteEventsProductionUnits(domainId, productionUnitDeleted));
            }
            return businessResult;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Enlever le suppressMessage lorsque le code sera finalisé.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "domainId")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "tVAlist", Justification = "Enlever le suppressMessage lorsque le code sera finalisé.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "tVAlist")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "tVAlist", Justification = "Enlever le suppressMessage lorsque le code sera finalisé.")]
        private BusinessResult<System.Collections.Generic.List<System.Guid>> GetFarmsOfTVAList(int domainId, string tVAlist)
        {
            // Forwards the domain id and the list string unchanged to the data layer, which
            // returns the matching farm ids.
            return ImportDatabaseDal.GetFarmsOfTVAList(domainId, tVAlist);
        }

        /// <summary>
        /// Indique si le domaine courant possède des valeurs de préférence
        /// </summary>
        /// <returns>résultat métier</returns>
        public BusinessResult<bool> HasDomainPreferenceValue()
        {
            // The domain comes from the current service context, not from a parameter.
            return ImportDatabaseDal.HasDomainPreferenceValue(Progiciel.ServiceModel.ServiceContext.Current.DomainId);
        }

        /// <summary>
        /// Insère les données des ports dont l'utilisateur a délégué l'exploitation vers un groupe de fermes
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe de fermes</param>
        /// <returns>Résultat métier</returns>
        public BusinessResult InsertDataPortefolioDelegation(System.Guid farmGroupId)
        {
            // Like HasDomainPreferenceValue, this takes the domain from the current service
            // context; only the farm group id is supplied by the caller.
            return ImportDatabaseDal.InsertDataPortefolioDelegation(Progiciel.ServiceModel.ServiceContext.Current.DomainId, farmGroupId);
        }

        /// <summary>
        /// Charge les chemins par défaut des ports
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>résultat métier</returns>
        public BusinessResult<string[]> LoadDefaultValue(System.Guid userId)
        {
            // Value starts as seven nulls, so a failed load still returns an array of length 7
            // with no paths set.
            BusinessResult<string[]> businessResult = new BusinessResult<string[]> { Value = new string[7] };
            // Defaults are read for the current domain and the given user under the HostHome form
            // with concept kind None, the same keys SaveDefaultValue writes.
            BusinessResult<System.Collections.Generic.Dictionary<string, string>> defaultValue = Lanlavik.Porc.Common.DefaultValues.DefaultValueDal.Load(Progiciel.ServiceModel.ServiceContext.Current.DomainId, userId, null, null, null, Lanlavik.Porc.Common.DefaultValues.DefaultValueConceptKind.None, Lanlavik.Data.EnumHelper.GetDataValue(Lanlavik.Porc.Common.DefaultValues.DefaultValueForm.HostHome));
            businessResult.Merge(defaultValue);
            if (businessResult.IsSuccess)
            {
                // Each position matches one key: 0 EdiporcBasePath, 1 IsaporcExePath, 2
                // IsaporcBasePath, 3 EdiporcIsaporc, 4 SigaBasePath, 5 FarmBasePath, 6
                // ExcelBasePath. A key that is absent leaves its position null.
                string[] paths = new string[7];
                if (defaultValue.Value.ContainsKey("EdiporcBasePath"))
                {
                    paths[0] = defaultValue.Value["EdiporcBasePath"];
                }
                if (defaultValue.Value.ContainsKey("IsaporcExePath"))
                {
                    paths[1] = defaultValue.Value["IsaporcExePath"];
                }
                if (defaultValue.Value.ContainsKey("IsaporcBasePath"))
                {
                    paths[2] = defaultValue.Value["IsaporcBasePath"];
                }
                if (defaultValue.Value.ContainsKey("EdiporcIsaporc"))
                {
                    paths[3] = defaultValue.Value["EdiporcIsaporc"];
                }
                if (defaultValue.Value.ContainsKey("SigaBasePath"))
                {
                    paths[4] = defaultValue.Value["SigaBasePath"];
                }
                if (defaultValue.Value.ContainsKey("FarmBasePath"))
                {
                    paths[5] = defaultValue.Value["FarmBasePath"];
                }
                if (defaultValue.Value.ContainsKey("ExcelBasePath"))
                {
                    paths[6] = defaultValue.Value["ExcelBasePath"];
                }
                businessResult.Value = paths;
            }
            return businessResult;
        }

        /// <summary>
        /// Sauvegarde les chemins par défaut des ports
        /// </summary>
        /// <param name="paths">tableau contenant les chemins des ports</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>résultat métier</returns>
        public BusinessResult SaveDefaultValue(string[] paths, System.Guid userId)
        {
            // paths must hold at least seven entries in the positions LoadDefaultValue uses; a
            // shorter array throws on indexing, and a null array throws before anything is saved.
            System.Collections.Generic.Dictionary<string, string> dico = new System.Collections.Generic.Dictionary<string, string>();
            // Null or empty entries are left out of the dictionary, so those keys are simply not
            // passed to Save.
            if (!paths[0].IsNullOrEmpty())
            {
                dico.Add("EdiporcBasePath", paths[0]);
            }
            if (!paths[1].IsNullOrEmpty())
            {
                dico.Add("IsaporcExePath", paths[1]);
            }
            if (!paths[2].IsNullOrEmpty())
            {
                dico.Add("IsaporcBasePath", paths[2]);
            }
            if (!paths[3].IsNullOrEmpty())
            {
                dico.Add("EdiporcIsaporc", paths[3]);
            }
            if (!paths[4].IsNullOrEmpty())
            {
                dico.Add("SigaBasePath", paths[4]);
            }
            if (!paths[5].IsNullOrEmpty())
            {
                dico.Add("FarmBasePath", paths[5]);
            }
            if (!paths[6].IsNullOrEmpty())
            {
                dico.Add("ExcelBasePath", paths[6]);
            }
            // Saving under the same domain, user, concept kind and HostHome form as the load makes
            // the stored values come back from LoadDefaultValue.
            return Lanlavik.Porc.Common.DefaultValues.DefaultValueDal.Save(Progiciel.ServiceModel.ServiceContext.Current.DomainId, userId, null, null, null, Lanlavik.Porc.Common.DefaultValues.DefaultValueConceptKind.None, Lanlavik.Data.EnumHelper.GetDataValue(Lanlavik.Porc.Common.DefaultValues.DefaultValueForm.HostHome), dico);
        }
    }
}
