using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Transfers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers.InputBreedingTransfer
{
    public class TransferBreederView : EntityViewBase<TransferBreeder>
    {


        #region Gestion de l'affichage du tri et de l'export excel

        public System.String LastEventKindDisplay
        {
            get
            {
                var output = string.Empty;
                // On n'affiche la valeur de la colonne que pour le type truie
                if (Sex == Sex.Female)
                {
                    output = BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventLastParityDate, LastEventLastParityKind, LastEventLastParityNature, null, null);
                }
                return output;
            }
        }
        /// <summary>
        /// Retourne le n° du groupe de truies selon le rang ET la gestation a terme
        /// </summary>
        public int? ParityForSort
        {
            get
            {
                return SowRule.GetParityForSort(EntryParity.GetValueOrDefault(), LastEventLastParityParity, HasCovering.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Fusion des champs de Numéros pour le tri par N° affiché à l'IHM (pas des Ids de la table SowBreeder_001)
        /// </summary>
        public System.String RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(RegisterNoOutput);
            }
        }

        public System.String LastEventParityDisplay
        {
            get
            {
                var output = string.Empty;
                // On n'affiche la valeur de la colonne que pour le type truie
                if (Sex == Sex.Female)
                {
                    output = SowRule.GetParityLabel(EntryParity.GetValueOrDefault(), LastEventLastParityParity, HasCovering.GetValueOrDefault());
                }
                return output;
            }
        }

        /// <summary>
        /// Date du dernier événement affichée à la ligne (truies uniquement)
        /// </summary>
        public DateTime? LastEventDateDisplay
        {
            get
            {
                DateTime? output = null;
                if (Sex == Sex.Female)
                {
                    output = BreederRule.GetLastEventDate(EntryDate.Value, LastEventLastParityDate, null);
                }
                return output;
            }
        }

        #endregion

        #region Entity instances
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityInstanceProperty<TransferBreeder, TransferBreederView> TransferBreederViewInstance = new EntityInstanceProperty<TransferBreeder, TransferBreederView>();
        #endregion
        #region Fields declaration


        /// <summary>
        /// Identifier property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Guid> IdProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Guid>("Id");
        /// <summary>
        /// Identifier property.
        /// </summary>
        public System.Guid Id
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(IdProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(IdProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, Sex> SexProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, Sex>("Sex");
        public Sex Sex
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(SexProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(SexProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>>("EntryDate");
        public System.Nullable<System.DateTime> EntryDate
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(EntryDateProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(EntryDateProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<int>> EntryParityProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<int>>("EntryParity");
        public System.Nullable<int> EntryParity
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(EntryParityProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(EntryParityProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.String> RegisterNoOutputProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.String>("RegisterNoOutput");
        public System.String RegisterNoOutput
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(RegisterNoOutputProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(RegisterNoOutputProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.String> AdditionalNoOutputProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.String>("AdditionalNoOutput");
        public System.String AdditionalNoOutput
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(AdditionalNoOutputProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(AdditionalNoOutputProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.String> EarTagNoOutputProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.String>("EarTagNoOutput");
        public System.String EarTagNoOutput
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(EarTagNoOutputProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(EarTagNoOutputProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.Guid>> LastEventProductionUnitIdProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.Guid>>("LastEventProductionUnitId");
        public System.Nullable<System.Guid> LastEventProductionUnitId
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastEventProductionUnitIdProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastEventProductionUnitIdProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<BreedingEventKind>> LastEventKindProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<BreedingEventKind>>("LastEventKind");
        public System.Nullable<BreedingEventKind> LastEventKind
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastEventKindProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastEventKindProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<BreedingEventNature>> LastEventNatureProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<BreedingEventNature>>("LastEventNature");
        public System.Nullable<BreedingEventNature> LastEventNature
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastEventNatureProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastEventNatureProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>> LastEventDateProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>>("LastEventDate");
        public System.Nullable<System.DateTime> LastEventDate
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastEventDateProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastEventDateProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<int>> LastEventLastParityParityProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<int>>("LastEventLastParityParity");
        public System.Nullable<int> LastEventLastParityParity
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastEventLastParityParityProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastEventLastParityParityProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.Boolean>> HasCoveringProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.Boolean>>("HasCovering");
        public System.Nullable<System.Boolean> HasCovering
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(HasCoveringProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(HasCoveringProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.Guid>> LastEventLastParityBatchIdProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.Guid>>("LastEventLastParityBatchId");
        public System.Nullable<System.Guid> LastEventLastParityBatchId
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastEventLastParityBatchIdProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastEventLastParityBatchIdProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<BreedingEventKind>> LastEventLastParityKindProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<BreedingEventKind>>("LastEventLastParityKind");
        public System.Nullable<BreedingEventKind> LastEventLastParityKind
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastEventLastParityKindProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastEventLastParityKindProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<BreedingEventNature>> LastEventLastParityNatureProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<BreedingEventNature>>("LastEventLastParityNature");
        public System.Nullable<BreedingEventNature> LastEventLastParityNature
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastEventLastParityNatureProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastEventLastParityNatureProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>> LastEventLastParityDateProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>>("LastEventLastParityDate");
        public System.Nullable<System.DateTime> LastEventLastParityDate
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastEventLastParityDateProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastEventLastParityDateProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.Guid>>("LocalizationId");
        public System.Nullable<System.Guid> LocalizationId
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LocalizationIdProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LocalizationIdProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>> LastHealthTreatmentOutputProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>>("LastHealthTreatmentOutput");
        public System.Nullable<System.DateTime> LastHealthTreatmentOutput
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastHealthTreatmentOutputProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastHealthTreatmentOutputProperty, value);
             }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>> LastCoveringDateProperty = new EntityValueProperty<TransferBreeder, TransferBreederView, System.Nullable<System.DateTime>>("LastCoveringDate");
        public System.Nullable<System.DateTime> LastCoveringDate
        {
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             get
             {
                  return this.GetValue(LastCoveringDateProperty);
             }
             [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
             set
             {
                  this.SetValue(LastCoveringDateProperty, value);
             }
        }
        #endregion
    }
}
