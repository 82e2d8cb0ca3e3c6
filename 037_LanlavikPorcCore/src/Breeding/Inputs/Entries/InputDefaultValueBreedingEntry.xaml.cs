/*
 * Edits the default values used when entering breeding inputs. The form gets its module, and the
 * module holds a DefaultValueBreedingEntry and keeps it in step with lookups and notifications.
 * Without a provider, the form builds a fresh module. With a provider, it fetches the module from
 * that provider and, when the provider is an InputBreedingEntryModule, hands it that module's
 * InputDefaultValue. The module's constructor hooks lookup and view initialization, so third
 * lookups are narrowed to visible breeder companies of the current farm. Initialize must run
 * before breeds or breeders added elsewhere can be written into the current item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputDefaultValueBreedingEntry;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    public partial class InputDefaultValueBreedingEntryForm : UIForm
    {
        private void InitializeModule()
        {
            // Called only when no provider is given, so a module built this way has no entity
            // until Initialize is called on it.
            this.InternalModule = UIModuleFactory.CreateModule<InputDefaultValueBreedingEntryModule>();
        }

        public InputDefaultValueBreedingEntryModule Module
        {
            get { return (InputDefaultValueBreedingEntryModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        public InputDefaultValueBreedingEntryForm()
            : this(null)
        {
        }

        /// <summary>
        /// A null provider leads to a factory-built module; otherwise the provider supplies the
        /// instance for the module's description. Only an InputBreedingEntryModule provider seeds
        /// the entity, and a null InputDefaultValue makes Initialize throw ArgumentNullException
        /// out of this constructor.
        /// </summary>
        public InputDefaultValueBreedingEntryForm(Lanlavik.Windows.Data.Internal.IUIModule objectProvider)
        {
            this.InitializeComponent();
            if (objectProvider == null)
            {
                this.InitializeModule();
            }
            else
            {
                this.Module = objectProvider.InstanceFor<InputDefaultValueBreedingEntryModule>(InputDefaultValueBreedingEntryModule.InputDefaultValueBreedingEntryModuleDescription);

                if (objectProvider is InputBreedingEntryModule)
                {
                    this.Module.Initialize(((InputBreedingEntryModule)objectProvider).InputDefaultValue);
                }
            }
        }
    }

    public class InputDefaultValueBreedingEntryModule : POInputItemModule<DefaultValueBreedingEntry, DefaultValueBreedingEntryView>
    {
        #region Constructeur

        public InputDefaultValueBreedingEntryModule()
            : base(new UIModuleOption[] { UIModuleBaseOptions.ReadOnly })
        {
            // Lookup events are keyed by the view property, so the birth and origin third lookups
            // each get their own handler, and each view instance gets this module's navigation
            // context when it initializes.
            LookupThirdModule.LookupEvents[DefaultValueBreedingEntryView.BirthThirdIdProperty].Initialize += this.BirthThirdLookup_Initialize;
            LookupThirdModule.LookupEvents[DefaultValueBreedingEntryView.OriginThirdIdProperty].Initialize += this.OriginThirdLookup_Initialize;
            DefaultValueBreedingEntryView.DefaultValueBreedingEntryViewInstance.Initialized += this.DefaultValueBreedingEntryViewInstance_Initialized;
        }
        #endregion

        #region Proprietes

        /// <summary>
        /// Key the form passes to a provider to get this module, with per-context scope.
        /// </summary>
        public static readonly ObjectDescription<InputDefaultValueBreedingEntryModule> InputDefaultValueBreedingEntryModuleDescription = new ObjectDescription<InputDefaultValueBreedingEntryModule>(Lanlavik.ComponentModel.ObjectScope.PerContext);

        public PreferenceInputProductionUnit PreferenceProductionUnit
        {
            // Reads the input preference of the current production unit; a navigation context with
            // no production unit makes .Value throw InvalidOperationException.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value); }
        }

        public static Lanlavik.Rights.RightType InputAdditionalNoRightType
        {
            // Visibility of the additional number fields follows the farm's IsInputAdditionalNo
            // preference, converted into a right type.
            get { return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo); }
        }

        public static Lanlavik.Rights.RightType FrenchIdentificationRightType
        {
            get
            {
                // French and Free identification are tested against the same kind, so at most one
                // of them gets true; for example, kind French passes true here and false in
                // FreeIdentificationRightType.
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.French);
            }
        }

        public static Lanlavik.Rights.RightType FreeIdentificationRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.Free);
            }
        }
        #endregion

        #region Techniques

        void AddBreed_Notified(object sender, UINotifierAddedEventArgs<Breed> e)
        {
            // The item enters edit mode before the id of the newly added breed is assigned, so the
            // change happens inside an edit.
            this.CurrentItem.BeginEdit();
            this.CurrentItem.BreedId = e.Value.Id;
        }

        void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            // Only thirds with the breeder function are taken, and the caller property picks the
            // target field; when it matches neither birth nor origin, the item is put in edit mode
            // but nothing is assigned.
            if (e.Value.ThirdFunctions.Contains(ThirdFunction.Breeder) && e.PropertyCaller != null)
            {
                this.CurrentItem.BeginEdit();
                if (e.PropertyCaller == DefaultValueBreedingEntryView.BirthThirdIdProperty)
                {
                    this.CurrentItem.BirthThirdId = e.Value.Id;
                }
                else if (e.PropertyCaller == DefaultValueBreedingEntryView.OriginThirdIdProperty)
                {
                    this.CurrentItem.OriginThirdId = e.Value.Id;
                }
            }
        }
        
        void DefaultValueBreedingEntryViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DefaultValueBreedingEntry, DefaultValueBreedingEntryView> e)
        {
            e.EntityView.CurrentNavigationContext = this.CurrentNavigationContext;
        }
        #endregion

        #region Methodes

        #region Lookup

        void BirthThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Both third lookups apply the same filter: current farm, company thirds, visible ones
            // and the breeder function; FarmId.Value throws if the context has no farm.
            e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Company);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.Breeder };//Seul les éleveurs nous interressent.
        }

        void OriginThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Company);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction>() { ThirdFunction.Breeder };//Seul les éleveurs nous interressent.
        }
        #endregion

        #region Actions

        public void Initialize(DefaultValueBreedingEntry entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            //Si la préférence est à NON, alors on suprime les valeurs !!!!!!!!!!!!!
            if (!BreedingPreferenceContext.DefaultContext.BreedingPreference.PreferenceInputFarm.IsInputAdditionalNo)
            {
                // The passed entity is changed in place, so with an InputBreedingEntryModule
                // provider its InputDefaultValue itself loses these values, before it becomes
                // CurrentEntity.
                entity.AdditionalNoCountryCode = null;
                entity.AdditionalNoFirstField = null;
                entity.AdditionalNoSecondField = null;
                entity.IsRegisterNoInAdditionalNo = false;
            }

            this.CurrentEntity = entity;

            //Gestion de l'ajout d'une race depuis l'entrée bétail.
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Breed>>>(UINotifierDescriptions.BreedAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Breed>>(AddBreed_Notified);
            // Both notifier handlers write into CurrentItem, so they are subscribed only after
            // CurrentEntity is set.
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Third>>(AddThird_Notified);
        }


        #endregion
        #endregion
    }
}
