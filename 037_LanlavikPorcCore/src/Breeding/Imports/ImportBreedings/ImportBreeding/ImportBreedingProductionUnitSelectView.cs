/*
 * Holds one row of a breeding import, pairing a source site (country plus site code) with the
 * target production unit the user picks for it. The static constructor attaches two handlers. One
 * narrows the production-unit lookup to the row's source site when the installed licence is
 * French. The other copies farm data into the row after a unit is chosen, marks the row valid and
 * selected, and loads the farm's identification-kind preference. ProductionUnit and
 * ProductionUnitIdRightType are recomputed through data providers on every read. The stored entity
 * values go through GetValue/SetValue, keyed by the static descriptors at the end.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.ImportBreeding
{
    /// <summary>Vue associée à l'entité 'ImportBreedingProductionUnitSelect'.</summary>
    public class ImportBreedingProductionUnitSelectView : EntityViewBase<ImportBreedingProductionUnitSelect>
    {
        #region Propriétés

        /// <summary>
        /// Bidouille afin de gérer les droits d'import en fonction de val/ing
        /// </summary>
        public RightType ProductionUnitIdRightType
        {
            // Gives Enabled only when three things hold: the licence country is France, the
            // portfolio load succeeds and is not empty, and exactly one unit in it has the row's
            // site number.
            get
            {
                // Disabled is the default for every other path: a non-French licence, a failed
                // load, or an empty or null portfolio.
                var result = RightType.Disabled;
                if (POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country) == Resources.CountryCode.France)
                {
                    // The portfolio is loaded for the current user's id and profile id within the
                    // current navigation context. Nothing is cached, so every read of this
                    // property repeats the load.
                    var productionUnitInPortfolio = Module.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolioWithoutAMP(CurrentNavigationContext.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);
                    // With SourceCountry "FR" and SourceSiteCode "123", units are matched on
                    // SiteNumber "FR123". No match gives Disabled, and so do two matches. A null
                    // part is treated as empty by string concatenation, so a null country with
                    // code "123" looks for "123".
                    if (productionUnitInPortfolio.IsSuccess && !productionUnitInPortfolio.Value.IsNullOrEmpty())
                        result = productionUnitInPortfolio.Value.Where(item => item.SiteNumber.Equals(SourceCountry + SourceSiteCode)).ToList().Count == 1 ? RightType.Enabled : RightType.Disabled;
                }
                return result;
            }
        }

        /// <summary>
        /// Context de navigation
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                // Read fresh from the NavigationDataProvider instance on each access, so the
                // context used by the loads in this class is whatever is current at call time.
                return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        /// <summary>
        /// Lien vers le site de l'élevage arrivé
        /// </summary>
        [DependOn("ProductionUnitId")]
        public ImportBreedingTargetProductionUnit ProductionUnit
        {
            get
            {
                // Builds the target unit from the production unit whose id is in ProductionUnitId,
                // adding the name of the farm it belongs to.
                BusinessResult result = new BusinessResult();
                // This blank instance is what callers get when ProductionUnitId is null or empty,
                // when the barn load fails, or when it returns null. Callers therefore always
                // receive an object, never null.
                var productionUnit = new ImportBreedingTargetProductionUnit();
                if (!ProductionUnitId.IsNullOrEmpty())
                {
                    // The cast is only reached after the null-or-empty check above.
                    var barnResult = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(CurrentNavigationContext.POContext, (Guid)ProductionUnitId);
                    result.Merge(barnResult);
                    if (barnResult.IsSuccess && barnResult.Value != null)
                    {
                        //Récupération de la ferme associée
                        var farmResult = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(CurrentNavigationContext.POContext, barnResult.Value.FarmId);
                        result.Merge(farmResult);
                        // The unit is built from the barn data even when the farm load fails; only
                        // FarmName then falls back to an empty string.
                        productionUnit = new ImportBreedingTargetProductionUnit()
                        {
                            ProductionUnitId = barnResult.Value.Id,
                            SiteNumber = barnResult.Value.SiteNumber,
                            Name = barnResult.Value.Name,
                            FarmId = barnResult.Value.FarmId,
                            FarmName = (farmResult.IsSuccess && farmResult.Value != null ? farmResult.Value.Name : string.Empty),
                            IsMain = barnResult.Value.IsMain
                        };
                    }
                }
                // Each read issues the barn load, plus the farm load when a unit is found. The
                // changed handler below reads this property three times, so it triggers these
                // loads three times.
                return productionUnit;
            }
        }


        /// <summary>
        /// Numéro complet du site source (pays + code du site)
        /// </summary>
        public string SourceSite
        {
            get
            {
                // Uses the same concatenation as the site-number comparison in
                // ProductionUnitIdRightType, so both agree on the key, including when a part is
                // null.
                return SourceCountry + SourceSiteCode;
            }
        }

        #endregion

        /// <summary>
        /// Static field initializers run before this body, so ProductionUnitIdProperty is already
        /// assigned here. If those descriptors were built inside this constructor after these
        /// lines, the subscriptions would hit null.
        /// </summary>
        static ImportBreedingProductionUnitSelectView()
        {
            // Both handlers are attached once for the type, so the lookup filter and the
            // follow-up updates apply from the first selection, to the view that raises them.
            LookupProductionUnitTargetModule.LookupEvents[ProductionUnitIdProperty].Initialize += LookupProductionUnitTargetModule_Initialize;
            ProductionUnitIdProperty.Changed += ProductionUnitIdProperty_Changed;
        }

        /// <summary>
        /// Fills the lookup parameters before the lookup opens, so the candidate units can be
        /// narrowed to the imported site.
        /// </summary>
        private static void LookupProductionUnitTargetModule_Initialize(object sender, InitializeLookupModuleEventArgs<ImportBreedingTargetProductionUnitParams> e)
        {
            // The lookup is raised with the row view it is bound to as sender.
            var view = sender as ImportBreedingProductionUnitSelectView;
            // A sender of any other type leaves the parameters as they arrived.
            if (view == null)
                return;
            // Under a non-French licence the parameters are not filled from the row, and the
            // lookup keeps its incoming CountryCode and SiteCode.
            if (POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country) == Resources.CountryCode.France)
            {
                // Country and site code are passed separately here, whereas the rights check
                // compares their concatenation with SiteNumber.
                e.Params.CountryCode = view.SourceCountry;
                e.Params.SiteCode = view.SourceSiteCode;
            }
        }

        /// <summary>
        /// Runs after ProductionUnitId changes. It copies data from the freshly loaded unit into
        /// the row and loads the identification kind for the new farm.
        /// </summary>
        private static void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, Guid?> e)
        {
            // If the id was cleared, ProductionUnit is the blank instance, so FarmId and IsMain
            // take its values, while IsValid and IsSelected are still set to true.
            e.EntityView.FarmId = e.EntityView.ProductionUnit.FarmId;
            e.EntityView.IsValid = true;
            e.EntityView.IsMain = e.EntityView.ProductionUnit.IsMain;
            e.EntityView.IsSelected = true;

            //Mise à jour type d'identifiant
            BusinessResult<Breeding.Preferences.PreferenceInputFarm> preferenceInputFarmResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceInputFarm(UserContext.Current.Specification.Id, e.EntityView.ProductionUnit.FarmId);
            // On a failed or empty load, IdentificationKind keeps whatever value the row already
            // had.
            if (preferenceInputFarmResult.IsSuccess && preferenceInputFarmResult.Value != null)
                e.EntityView.IdentificationKind = preferenceInputFarmResult.Value.IdentificationKind;
        }

        #region Propriétés de l'entité

        /// <summary>
        /// Each accessor below reads and writes only through its static descriptor. Renaming a
        /// property without its descriptor string, or the reverse, leaves the two out of step.
        /// </summary>
        public string SourceCountry
        {
            get { return GetValue<string>(SourceCountryProperty); }
            set { SetValue<string>(SourceCountryProperty, value); }
        }

        public string SourceSiteCode
        {
            get { return GetValue<string>(SourceSiteCodeProperty); }
            set { SetValue<string>(SourceSiteCodeProperty, value); }
        }

        public string SourceSiteName
        {
            get { return GetValue<string>(SourceSiteNameProperty); }
            set { SetValue<string>(SourceSiteNameProperty, value); }
        }

        public bool? IsGenetic
        {
            get { return GetValue<bool?>(IsGeneticProperty); }
            set { SetValue<bool?>(IsGeneticProperty, value); }
        }

        /// <summary>
        /// Set by the ProductionUnitId changed handler from the loaded unit, not from the imported
        /// file.
        /// </summary>
        public Guid? FarmId
        {
            get { return GetValue<Guid?>(FarmIdProperty); }
            set { SetValue<Guid?>(FarmIdProperty, value); }
        }

        /// <summary>
        /// Overwritten by the farm's input preference whenever a unit is chosen and the preference
        /// loads.
        /// </summary>
        public IdentificationKind IdentificationKind
        {
            get { return GetValue<IdentificationKind>(IdentificationKindProperty); }
            set { SetValue<IdentificationKind>(IdentificationKindProperty, value); }
        }

        /// <summary>
        /// Its descriptor is the key for both the lookup initializer and the Changed handler, and
        /// ProductionUnit reads it to decide what to load.
        /// </summary>
        public Guid? ProductionUnitId
        {
            get { return GetValue<Guid?>(ProductionUnitIdProperty); }
            set { SetValue<Guid?>(ProductionUnitIdProperty, value); }
        }

        public string FileName
        {
            get { return GetValue<string>(FileNameProperty); }
            set { SetValue<string>(FileNameProperty, value); }
        }

        /// <summary>
        /// The ProductionUnitId changed handler sets this to true whatever unit, or blank unit,
        /// results.
        /// </summary>
        public bool? IsValid
        {
            get { return GetValue<bool?>(IsValidProperty); }
            set { SetValue<bool?>(IsValidProperty, value); }
        }

        /// <summary>
        /// Copied from the loaded production unit when the selection changes.
        /// </summary>
        public bool? IsMain
        {
            get { return GetValue<bool?>(IsMainProperty); }
            set { SetValue<bool?>(IsMainProperty, value); }
        }

        public string Number
        {
            get { return GetValue<string>(NumberProperty); }
            set { SetValue<string>(NumberProperty, value); }
        }

        public string Name
        {
            get { return GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        public FarmActivity FarmActivity
        {
            get { return GetValue<FarmActivity>(FarmActivityProperty); }
            set { SetValue<FarmActivity>(FarmActivityProperty, value); }
        }

        public ProductionUnitActivity ProductionUnitActivity
        {
            get { return GetValue<ProductionUnitActivity>(ProductionUnitActivityProperty); }
            set { SetValue<ProductionUnitActivity>(ProductionUnitActivityProperty, value); }
        }

        public ProductionUnitSpecialization Specialization
        {
            get { return GetValue<ProductionUnitSpecialization>(SpecializationProperty); }
            set { SetValue<ProductionUnitSpecialization>(SpecializationProperty, value); }
        }

        public string Tel
        {
            get { return GetValue<string>(TelProperty); }
            set { SetValue<string>(TelProperty, value); }
        }

        public string Fax
        {
            get { return GetValue<string>(FaxProperty); }
            set { SetValue<string>(FaxProperty, value); }
        }

        public string EMail
        {
            get { return GetValue<string>(EMailProperty); }
            set { SetValue<string>(EMailProperty, value); }
        }

        public string CountryId
        {
            get { return GetValue<string>(CountryIdProperty); }
            set { SetValue<string>(CountryIdProperty, value); }
        }

        public string CityName
        {
            get { return GetValue<string>(CityNameProperty); }
            set { SetValue<string>(CityNameProperty, value); }
        }

        public string Address
        {
            get { return GetValue<string>(AddressProperty); }
            set { SetValue<string>(AddressProperty, value); }
        }

        public string AddressComplement
        {
            get { return GetValue<string>(AddressComplementProperty); }
            set { SetValue<string>(AddressComplementProperty, value); }
        }

        public string PostalCode
        {
            get { return GetValue<string>(PostalCodeProperty); }
            set { SetValue<string>(PostalCodeProperty, value); }
        }

        public string PersonInCharge
        {
            get { return GetValue<string>(PersonInChargeProperty); }
            set { SetValue<string>(PersonInChargeProperty, value); }
        }

        public string Comment
        {
            get { return GetValue<string>(CommentProperty); }
            set { SetValue<string>(CommentProperty, value); }
        }

        public bool? Processed
        {
            get { return GetValue<bool?>(ProcessedProperty); }
            set { SetValue<bool?>(ProcessedProperty, value); }
        }

        #endregion

        #region Descripteurs de propriétés

        /// <summary>
        /// Descriptor for the view instance itself, unlike the value descriptors that follow.
        /// </summary>
        public static readonly EntityInstanceProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView> ImportBreedingProductionUnitSelectViewInstance = new EntityInstanceProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView>();

        /// <summary>
        /// Each value descriptor is created with its property's name as a string. The accessors
        /// above use these static fields as their only storage keys.
        /// </summary>
        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> SourceCountryProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("SourceCountry");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> SourceSiteCodeProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("SourceSiteCode");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> SourceSiteNameProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("SourceSiteName");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, bool?> IsGeneticProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, bool?>("IsGenetic");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, Guid?> FarmIdProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, Guid?>("FarmId");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, IdentificationKind> IdentificationKindProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, IdentificationKind>("IdentificationKind");

        /// <summary>
        /// Also used as the index into LookupProductionUnitTargetModule.LookupEvents and as the
        /// source of the Changed event, both subscribed in the static constructor.
        /// </summary>
        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, Guid?> ProductionUnitIdProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, Guid?>("ProductionUnitId");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> FileNameProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("FileName");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, bool?> IsValidProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, bool?>("IsValid");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, bool?> IsMainProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, bool?>("IsMain");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> NumberProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("Number");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> NameProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("Name");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, FarmActivity> FarmActivityProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, FarmActivity>("FarmActivity");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, ProductionUnitActivity> ProductionUnitActivityProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, ProductionUnitActivity>("ProductionUnitActivity");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, ProductionUnitSpecialization> SpecializationProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, ProductionUnitSpecialization>("Specialization");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> TelProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("Tel");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> FaxProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("Fax");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> EMailProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("EMail");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> CountryIdProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("CountryId");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> CityNameProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("CityName");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> AddressProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("Address");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> AddressComplementProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("AddressComplement");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> PostalCodeProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("PostalCode");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> PersonInChargeProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("PersonInCharge");

        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string> CommentProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, string>("Comment");

        /// <summary>
        /// Last of the value descriptors. Processed is not read or set anywhere in this class
        /// beyond its own accessors.
        /// </summary>
        public static readonly EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, bool?> ProcessedProperty = new EntityValueProperty<ImportBreedingProductionUnitSelect, ImportBreedingProductionUnitSelectView, bool?>("Processed");

        #endregion
    }
}
