/*
 * Builds the values an enum lookup offers for a third's function, filtered by the third type
 * carried in Params.Entity. A Company third gets twelve company functions, a Corporation third
 * gets three corporation functions, and any other type gets an empty list.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// classe de gestion des fonctions
    /// </summary>
    /// <date>28/04/2015 10:06</date>
    public class LookupFunctionModule : EnumLookupModule<LookupFunctionModule, ThirdFunction, ThirdFunctionParams>
    {
        /// <summary>
        /// Permet de charger les valeurs
        /// </summary>
        /// <date>28/04/2015 08:41</date>
        /// <returns>Les valeurs</returns>
        protected override IEnumerable<ThirdFunction> LoadValues()
        {
            List<ThirdFunction> result = new List<ThirdFunction>();
            // Params.Entity is read without a null check, so a null Params or Entity throws a
            // NullReferenceException here.
            if (Params.Entity.ThirdType == ThirdType.Company)
            {
                result.Add(ThirdFunction.CompanyStableman);
                result.Add(ThirdFunction.CompanyYouth);
                result.Add(ThirdFunction.CompanyPigFertilization);
                result.Add(ThirdFunction.CompanyBSPAGrower);
                result.Add(ThirdFunction.CompanyVeterinaryClinic);
                result.Add(ThirdFunction.CompanyFarmingSchool);
                result.Add(ThirdFunction.CompanyInseminator);
                result.Add(ThirdFunction.CompanyOSCompany);
                result.Add(ThirdFunction.CompanyOSCollectingCenter);
                result.Add(ThirdFunction.CompanySlaugterhouse);
                result.Add(ThirdFunction.CompanyCollectingCenter);
                result.Add(ThirdFunction.CompanyFarm);
            }
            // Both tests compare the same ThirdType value, so at most one block adds entries.
            if (Params.Entity.ThirdType == ThirdType.Corporation)
            {
                result.Add(ThirdFunction.CorporationProducer);
                result.Add(ThirdFunction.CorporationInseminationCenter);
                result.Add(ThirdFunction.CorporationCoveringCenter);
            }
            // The list keeps insertion order, e.g. a Corporation yields Producer,
            // InseminationCenter, CoveringCenter.
            return result;
        }
    }
}
