using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Company;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Initialization.InputLicenseInitialization
{
    public class LicenseInitializationView : EntityViewBase<LicenseInitialization>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<LicenseInitialization, LicenseInitializationView> LicenseInitializationViewInstance = new EntityInstanceProperty<LicenseInitialization, LicenseInitializationView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<LicenseInitialization, LicenseInitializationView, FarmGroup, FarmGroupView> FarmGroupProperty = new EntityReferenceProperty<LicenseInitialization, LicenseInitializationView, FarmGroup, FarmGroupView>("FarmGroup");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<LicenseInitialization, LicenseInitializationView, Farm, FarmView> FarmProperty = new EntityReferenceProperty<LicenseInitialization, LicenseInitializationView, Farm, FarmView>("Farm");

        static LicenseInitializationView()
        {
            LicenseInitializationViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<LicenseInitialization, LicenseInitializationView>>(LicenseInitializationViewInstance_SetDefaultValues);

        }

        private static void LicenseInitializationViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<LicenseInitialization, LicenseInitializationView> e)
        {
            var installedLicence = ClientContext.Current.InstalledLicence;

            //Créer un nouveau FarmGroup
            var newFarmGroup = new FarmGroup();

            var hostedUserResult = ServiceProviderHelper<IHostedUserService>.Instance.LoadHostedUserByUserDirectoryId(new Guid(ClientContext.Current.UserId));
            e.EntityView.CheckBusinessResult(hostedUserResult);

            if (hostedUserResult.IsSuccess)
            {

                newFarmGroup.Id = Guid.NewGuid();

                if (hostedUserResult.Value != null)
                {
                    if (hostedUserResult.Value.HostedUserType == HostedUserType.PartnerUser && hostedUserResult.Value.IntegratedProfileId.HasValue)
                    {
                        newFarmGroup.FarmGroupType = FarmGroupType.Individual;
                        newFarmGroup.IntegratedProfileId = hostedUserResult.Value.IntegratedProfileId;
                    }
                    else if (hostedUserResult.Value.HostedUserType == HostedUserType.ExternalUser)
                        newFarmGroup.FarmGroupType = FarmGroupType.External;
                    else
                        newFarmGroup.FarmGroupType = FarmGroupType.Internal;
                }
                else
                    newFarmGroup.FarmGroupType = FarmGroupType.Internal;
                
                newFarmGroup.ClientId = installedLicence.ClientId;
                newFarmGroup.Name = string.Empty;
                e.NewEntity.FarmGroup = newFarmGroup;

                //Créer la ferme de production avec ses éléments NotNullable (Id, Adresse, ProductionUnite)
                var newFarm = new Farm();

                newFarm.Id = Guid.NewGuid();
                newFarm.IsActive = true;
                newFarm.FarmGroupId = newFarmGroup.Id;
                newFarm.Address = new Porc.Core.Thirds.PostalAddress() { CountryCodeISO = installedLicence.Country.ToUpperInvariant() };
                newFarm.Address.Id = Guid.NewGuid();

                var newProductionUnit = new ProductionUnit();
                newProductionUnit.Id = Guid.NewGuid();
                newProductionUnit.FarmId = newFarm.Id;
                newProductionUnit.IsMain = true;
                newProductionUnit.IsActive = true;
                newProductionUnit.Address = new Porc.Core.Thirds.PostalAddress() { CountryCodeISO = installedLicence.Country.ToUpperInvariant() };
                newProductionUnit.Address.Id = Guid.NewGuid();
                newFarm.ProductionUnits = new List<ProductionUnit>();
                newFarm.ProductionUnits.Add(newProductionUnit);
                e.NewEntity.Farm = newFarm;
            }

        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FarmGroupView FarmGroup
        {
            get { return base.GetValue<FarmGroupView>(FarmGroupProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FarmView Farm
        {
            get { return base.GetValue<FarmView>(FarmProperty); }
        }
    }
}
