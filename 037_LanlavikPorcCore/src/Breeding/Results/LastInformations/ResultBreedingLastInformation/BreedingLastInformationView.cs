/*
 * Presents one BreedingLastInformation entity as a view of typed values: the production unit, the
 * event kind and its label, the event date, and an optional batch. Each value is read and written
 * through a static property descriptor and the base class's GetValue/SetValue, not through a
 * field. BatchName is the only value not stored on the entity. It is worked out on every read by
 * loading the batch through the owning module, using ProductionUnitId and BatchId together, so
 * both must already be set for a name to come back.
 */
using System;
using System.ComponentModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights; //LanlavikRights.dll
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common; //PO.Core.contracts.dll
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Imports;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults; //ResultsBreedingResult.cs
using Lanlavik.Porc.Core.Breeding.Batches;

namespace Lanlavik.Porc.Core.Breeding.Results.LastInformations.ResultBreedingLastInformation
{
    /// <summary>
    /// The entity values are reached only through the static descriptors below, each created with a
    /// name string such as "EventDate". The instance getters and setters pass those descriptors to
    /// GetValue/SetValue.
    /// </summary>
    public class BreedingLastInformationView : EntityViewBase<BreedingLastInformation>
    {
        #region Propriétés de l'entité
        /// <summary>
        /// Static, so every view shares one descriptor object that pairs the
        /// BreedingLastInformation entity type with this view type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingLastInformation, BreedingLastInformationView> BreedingLastInformationViewInstance = new EntityInstanceProperty<BreedingLastInformation, BreedingLastInformationView>();

        /// <summary>
        ///  Code de l'unité de production
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, System.Guid>("ProductionUnitId");
        /// <summary>
        /// A non-nullable Guid, so it always holds some value. BatchName passes it to the batch
        /// lookup along with BatchId.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue<System.Guid>(BreedingLastInformationView.ProductionUnitIdProperty);
            }
            set
            {
                // Writes go through base.SetValue with the same descriptor the getter reads, so a
                // value set here is what the getter returns next.
                base.SetValue<System.Guid>(BreedingLastInformationView.ProductionUnitIdProperty, value);
            }
        }

        /// <summary>
        ///  Type d'évènement
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, Lanlavik.Porc.Core.Common.LastEventKind> EventKindProperty = new EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, Lanlavik.Porc.Core.Common.LastEventKind>("EventKind");
        /// <summary>
        /// The LastEventKind value, kept apart from EventKindLabel. Setting one does not change the
        /// other in this class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.LastEventKind EventKind
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Common.LastEventKind>(BreedingLastInformationView.EventKindProperty);
            }
            set
            {
                base.SetValue<Lanlavik.Porc.Core.Common.LastEventKind>(BreedingLastInformationView.EventKindProperty, value);
            }
        }

        /// <summary>
        ///  Libellé de l'évènement
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, string> EventKindLabelProperty = new EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, string>("EventKindLabel");
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EventKindLabel
        {
            get
            {
                return this.GetValue<string>(BreedingLastInformationView.EventKindLabelProperty);
            }
            set
            {
                base.SetValue<string>(BreedingLastInformationView.EventKindLabelProperty, value);
            }
        }

        /// <summary>
        ///  Date de l'évènement
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, System.Nullable<System.DateTime>> EventDateProperty = new EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, System.Nullable<System.DateTime>>("EventDate");
        /// <summary>
        /// Nullable, so a row can carry an event that has no date.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EventDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(BreedingLastInformationView.EventDateProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(BreedingLastInformationView.EventDateProperty, value);
            }
        }

        /// <summary>
        ///  Code de la bande
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<BreedingLastInformation, BreedingLastInformationView, System.Nullable<System.Guid>>("BatchId");
        /// <summary>
        /// Nullable because a row need not belong to a batch. When it has no value, BatchName
        /// returns an empty string without loading anything.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(BreedingLastInformationView.BatchIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid>>(BreedingLastInformationView.BatchIdProperty, value);
            }
        }

        #endregion Propriétés de l'entité

        #region Propriétés de la vue

        /// <summary>
        /// Computed on every read, with no caching. Each access with a BatchId makes a fresh
        /// LoadBatch call through the module's provider, so a list bound to this column makes one
        /// load per row read.
        /// </summary>
        public string BatchName
        {
            get
            {
                // Stays empty in three cases: no BatchId, a failed load, or a successful load with
                // a null batch. Callers therefore never get null.
                string batchName = string.Empty;
                if (this.BatchId.HasValue)
                {
                    // The batch is looked up by the current user's specification id, this row's
                    // ProductionUnitId and the batch id. Module is cast to IObjectProvider to get
                    // the BatchDataProvider instance.
                    BusinessResult<Lanlavik.Porc.Core.Breeding.Batches.Batch> loadResult = ((IObjectProvider)this.Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, this.ProductionUnitId, this.BatchId.Value);
                    // Both checks are needed. For example, with BatchId set, a load that succeeds
                    // but returns no batch leaves the name as "".
                    if (loadResult.IsSuccess && loadResult.Value != null)
                    {
                        batchName = loadResult.Value.Name;
                    }
                }
                return batchName;
            }
        }
        #endregion
    }
}
