/*
 * Resolves which specification applies to the current licence and farm group, and stores that
 * choice. The choice is kept as a "SpecificationId" entry among the licence default values, read
 * and written through DefaultValueDal. LoadCurrentSpecification tries three sources in order: the
 * stored identifier, then the specification of the licence country, then the
 * DefaultSpecificationId constant. It reports SpecificationNull only when none of them yields a
 * row. SaveCurrentSpecification writes the entry that the first step reads.
 */
using System;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Specifications
{
    /// <summary>
    /// Service application offrant la gestion des accès aux cahiers des charges
    /// </summary>
    public class SpecificationService : Lanlavik.ServiceModel.ServiceBase, ISpecificationService
    {
        /// <summary>
        /// Clé du cahier des charges dans les valeurs par défaut
        /// </summary>
        private const string DefaultValueSpecificationId = "SpecificationId";

        /// <summary>
        /// Identifiant par défaut du cahier des charges
        /// </summary>
        private const int DefaultSpecificationId = 14;


        /// <summary>
        /// Méthode qui renvoi le CDC d'une licence pour un élevage
        /// </summary>
        /// <returns>CDC récupéré et résultat d'execution</returns>
        public BusinessResult<Specification> LoadCurrentSpecification(Guid? farmGroupId)
        {
            BusinessResult<Specification> br = new BusinessResult<Specification>();
            // -1 marks that there is no usable stored identifier, which sends the lookup to the
            // country fallback.
            Int32 specificationId = -1;

            // Default values are scoped by the current domain, the given farm group (which may be
            // null) and the installed licence, with the Licence concept kind; the other filters
            // are left null.
            BusinessResult<System.Collections.Generic.Dictionary<string, string>> brSpecificationId =
                DefaultValueDal.Load(
                ServiceContext.Current.DomainId,
                null,
                farmGroupId,
                null,
                null,
                DefaultValueConceptKind.Licence,
                ServiceContext.Current.InstalledLicence.LicenceId);
            // Merging first means a failed default-value load ends the method with that error and
            // no Value.
            br.Merge(brSpecificationId);
            if (br.IsSuccess)
            {
                if (brSpecificationId.Value.ContainsKey(SpecificationService.DefaultValueSpecificationId))
                {
                    try
                    {
                        // Invariant culture keeps parsing independent of the server locale. For
                        // example, "27" gives 27, while "abc" or "99999999999" fall into the catch
                        // blocks below and leave -1. A stored "-1" also parses to -1 and is
                        // treated like a missing entry.
                        specificationId = Int32.Parse(brSpecificationId.Value[DefaultValueSpecificationId], CultureInfo.InvariantCulture);
                    }
#pragma warning disable 168
                    catch (ArgumentNullException ex)
#pragma warning restore 168
                    {
                        // A null stored value is treated like a missing entry.
                        specificationId = -1;
                    }
#pragma warning disable 168
                    catch (FormatException ex)
#pragma warning restore 168
                    {
                        specificationId = -1;
                    }
#pragma warning disable 168
                    catch (OverflowException ex)
#pragma warning restore 168
                    {
                        specificationId = -1;
                    }
                }

                BusinessResult<Specification> brSpecification = null;

                // With no valid stored id, the specification of the licence country is tried
                // before the built-in default.
                if (specificationId == -1)
                {
                    brSpecification = SpecificationDal.LoadFromCountry(ServiceContext.Current.InstalledLicence.Country);
                    // Only a successful but empty lookup falls back to the default id; a database
                    // failure is kept and merged below.
                    if (brSpecification.IsSuccess && brSpecification.Value == null)
                    {
                        brSpecification = SpecificationDal.LoadFromId(SpecificationService.DefaultSpecificationId);
                    }
                }
                else
                {
                    // An explicitly stored id is used as is, with no country fallback if that id
                    // has no row.
                    brSpecification = SpecificationDal.LoadFromId(specificationId);
                }

                br.Merge(brSpecification);
                // A database failure and a null Value both end here. Only the null case adds
                // SpecificationNull, so existing errors are not joined by a second one.
                if (br.IsSuccess && brSpecification.Value != null)
                {
                    br.Value = brSpecification.Value;
                }
                else if (br.IsSuccess)
                {
                    br.AddError(BusinessErrorKindsCore.SpecificationNull, "Core.Common.Messages.SpecificationNull");
                }
            }
            return br;
        }

        /// <summary>
        /// Méthode qui enregistre le CDC d'une licence pour un élevage
        /// </summary>
        /// <returns>Résultat d'execution</returns>
        public BusinessResult SaveCurrentSpecification(int specificationId, Guid? farmGroupId)
        {
            BusinessResult br = new BusinessResult();
            var defaultValues = new System.Collections.Generic.Dictionary<string, string>();
            // The id is stored as invariant text so LoadCurrentSpecification can parse it back
            // with the same culture.
            defaultValues.Add(
                SpecificationService.DefaultValueSpecificationId, 
                specificationId.ToString(CultureInfo.InvariantCulture));

        // Uses the same scope arguments as the load, so the saved entry is the one the next
        // LoadCurrentSpecification for this farm group reads.
        br.Merge( 
            DefaultValueDal.Save(
                ServiceContext.Current.DomainId,
                null,
                farmGroupId,
                null,
                null,
                DefaultValueConceptKind.Licence,
                ServiceContext.Current.InstalledLicence.LicenceId,
                defaultValues));

            return br;
        }

        /// <summary>
        /// Loads by id directly, skipping the stored default and the fallbacks; a missing row gives
        /// a successful result with a null Value.
        /// </summary>
        public BusinessResult<Specification> LoadSpecification(int specificationId)
        {
            return SpecificationDal.LoadFromId(specificationId);
        }
    }
}
