/*
 * Builds the boar picker, merging farm boars and AI boars into one list, filtering it by the
 * lookup parameters or by typed text, and labelling each entry with the covering date.
 * LoadEntities and KeyToEntity read through the data providers for the current production unit.
 * InitializeFilterParam prepares a BoarLookupParams from a boar origin and covering date, which
 * decides which of the two boar kinds LoadEntities shows. When typed text matches no boar, the
 * concrete LookupBoarModule asks IBoarService whether a farm or AI boar already exists. Depending
 * on the user's rights and the origin, it then opens an entry or AI boar form to create one, and
 * AddBoarFarm puts a new farm boar into its provider cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using System.Collections;
using Lanlavik.Porc.Core.Breeding.Lists;
using System.Windows;
using Lanlavik.Progiciel.Data.PostalAddress;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
	/// <summary>
	/// Module de recherche des verrats.
	/// </summary>
    /// <typeparam name="TSelf">Le module concret.</typeparam>
	public class LookupBoarModule<TSelf> : POCustomLookupModule<TSelf, BoarLookup, BoarLookupView, Guid, BoarLookupParams, BoarLookupParamsView>
		where TSelf : POCustomLookupModule<TSelf, BoarLookup, BoarLookupView, Guid, BoarLookupParams, BoarLookupParamsView>, new()
	{
        /// <summary>
        /// Contexte de navigation courant.
        /// </summary>
        public NavigationContext CurrentNavigationContext => InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

        /// <summary>
        ///  Initialise une nouvelle instance de la classe LookupBoarModule.
        /// </summary>
        public LookupBoarModule()
            : base()
        {            
            // Both events are reached through their types rather than through an instance, so each
            // module instance that is constructed adds its own handlers to them.
            LookupThirdModule.LookupEvents[BoarLookupParamsView.CenterAIThirdIdProperty].Initialize += CenterAILookup_Initialize;
            BoarLookupView.BoarLookupViewInstance.Initialized += BoarLookupViewInstance_Initialized;
        }

        void BoarLookupViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<BoarLookup, BoarLookupView> e)
        {
            BoarLookupView view = e.EntityView;
            // Each boar view that is initialized takes InProductionAt from the current parameters,
            // or null when Params is not yet set.
            view.InProductionAt = this.Params != null ? this.Params.InProductionAt : (DateTime?)null;
        }

        #region Implementation of UICustomLookupModule

        /// <summary>
        /// Clé vers l'entité.
        /// </summary>
        /// <param name="key">La clé.</param>
        /// <returns>L'entité associée.</returns>
        protected override BoarLookup KeyToEntity(Guid key)
        {
            // ProductionUnitId must be set, since reading Value of an empty nullable throws
            // InvalidOperationException.
            BusinessResult<BoarLookup> result = InstanceFor<BoarLookupDataProvider>(BoarLookupDataProvider.Description).LoadBoar(this.CurrentNavigationContext.ProductionUnitId.Value, key);
            CheckBusinessResult(result);
            return result.Value;
        }

        /// <summary>
        /// Récupère la liste des entités dans l'ordre de création de la liste.
        /// </summary>
        /// <returns>La liste d'entités.</returns>
        protected override IEnumerable<BoarLookup> LoadEntities()
        {
            // One BusinessResult collects both loads so that a failure in either one empties the
            // returned list at the end.
            BusinessResult businessResult = new BusinessResult();
            List<BoarLookup> resultsBoars = new List<BoarLookup>();
            // Keyed by boar Id so that a boar known both as a farm boar and as an AI boar becomes
            // a single entry.
            Dictionary<Guid, BoarLookup> boarLookups = new Dictionary<Guid, BoarLookup>();

            BusinessResult<List<BoarFarmLookup>> businessResultLoadFarm = InstanceFor<BoarFarmLookupDataProvider>(BoarFarmLookupDataProvider.Description).LoadBoars(this.CurrentNavigationContext.ProductionUnitId.Value);
            businessResult.Merge(businessResultLoadFarm);
            if (businessResult.IsSuccess)
            {
                foreach (BoarFarmLookup boarFarmLookup in businessResultLoadFarm.Value)
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, so the farm load
                    // must not return the same Id twice.
                    boarLookups.Add(boarFarmLookup.Id, BoarAIRule.ConvertBoarFarmLookupToBoarLookup(boarFarmLookup));
                }

                // AI boars are loaded only when the farm load succeeded.
                BusinessResult<IEnumerable<BoarAILookup>> businessResultLoadAI = InstanceFor<BoarAILookupDataProvider>(BoarAILookupDataProvider.Description).LoadBoars();
                businessResult.Merge(businessResultLoadAI);
                if (businessResult.IsSuccess)
                {
                    foreach (BoarAILookup boarAILookup in businessResultLoadAI.Value)
                    {
                        if (boarLookups.ContainsKey(boarAILookup.Id))
                        {
                            // An AI boar whose Id already belongs to a farm boar completes that
                            // entry instead of adding a second one.
                            BoarAIRule.CompleteBoarLookup(boarLookups[boarAILookup.Id], boarAILookup);
                        }
                        else
                        {
                            boarLookups.Add(boarAILookup.Id, BoarAIRule.ConvertBoarAILookupToBoarLookup(boarAILookup));
                        }
                    }
                }
            }

            // An unset minimum first-covering age becomes 0 through GetValueOrDefault.
            int boarFirstCoveringAgeMin = UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.BoarFirstCoveringAgeMin.GetValueOrDefault();

            // Without filter parameters, the list comes from the ShowFarmBoar and ShowBoarAI flags
            // with the dates, breeds and use flags of Params. With a non-empty criteria, it comes
            // from the boar origin and covering date plus a text match. Filter parameters with an
            // empty criteria leave the list empty.
            if (FilterParams == null)
            {
                if (Params.ShowFarmBoar == true)
                {
                    resultsBoars = boarLookups.Values.Where(item => BoarRule.IsFilterBoarFarm(item, Params.InProductionAt, Params.BornSinceFarm, Params.BreedIdFarm, Params.IsUseFarm, boarFirstCoveringAgeMin, DateTime.Today)).ToList();
                }
                if (Params.ShowBoarAI == true)
                {
                    // The Any test skips boars already taken by the farm filter, so a merged boar
                    // passing both filters appears once; with ShowFarmBoar off, resultsBoars is
                    // still the empty list created above.
                    resultsBoars.AddRange(boarLookups.Values.Where(item => (!resultsBoars.Any(boar => GuidHelper.IsEqual(boar.Id, item.Id))) && BoarRule.IsFilterBoarAI(item, Params.AvailableAt, Params.BornSinceAI, Params.BreedIdAI, Params.IsUseAI, null, boarFirstCoveringAgeMin, Params.CenterAIThirdId, Params.FarmAIId, DateTime.Today)));
                }
            }
            else if (!string.IsNullOrEmpty(FilterParams.Criteria))
            {
                // The two origin tests are independent; when both hold, AI matches are appended
                // after the farm matches.
                if (BreederRule.IsFarmBoarOrigin(Params.BoarOrigin))
                {
                    resultsBoars = boarLookups.Values.Where(item => BoarRule.IsFilterBoarFarm(item, this.Params.CoveringDate, null, null, null, boarFirstCoveringAgeMin, DateTime.Today) && CheckBoarText(item, FilterParams.Criteria)).ToList();
                }
                if (BreederRule.IsCenterAIBoarOrigin(Params.BoarOrigin))
                {
                    resultsBoars.AddRange(boarLookups.Values.Where(item => (!resultsBoars.Any(boar => GuidHelper.IsEqual(boar.Id, item.Id))) && BoarRule.IsFilterBoarAI(item, this.Params.CoveringDate, null, null, null, Params.BoarOrigin, boarFirstCoveringAgeMin, null, null, DateTime.Today) && CheckBoarText(item, FilterParams.Criteria)));
                }
            }

            // A failure in either load discards whatever was filtered and returns an empty list,
            // after CheckBusinessResult has handled the result.
            if (!CheckBusinessResult(businessResult))
            {
                resultsBoars = new List<BoarLookup>();
            }
            return resultsBoars;
        }

        private static bool CheckBoarText(BoarLookup boar, string text)
        {
            // An empty search text matches every boar; otherwise a match on any one of the
            // additional number, name or register number is enough.
            return string.IsNullOrEmpty(text) || POStringHelper.Contains(boar.AdditionalNo, text) || POStringHelper.Contains(boar.Name, text) || POStringHelper.Contains(boar.RegisterNo, text);
        }

        /// <summary>
        /// Convertit la vue en texte.
        /// </summary>
        /// <param name="view">La vue.</param>
        /// <returns>Le string de la vue.</returns>
        protected override string ViewToText(BoarLookupView view)
        {
            if (view == null)
            {
                // The label combines the boar's numbers, name, entry and output dates with the
                // covering date from Params, so Params must be set.
                throw new ArgumentNullException("view");
            }
            return BoarRule.GetBoarLabel(view.Entity.RegisterNo, view.Entity.AdditionalNo, view.Entity.Name, view.Entity.EntryDate, view.Entity.OutputDate, this.Params.CoveringDate, view.Entity.IsBoarAI);
        }

        #endregion //Implementation of UICustomLookupModule

        #region Evènements des lookups

        /// <summary>
        /// Evenement qui gère la valeur d'initialisation par défaut du lookup CenterAILookup.
        /// </summary>
        /// <param name="sender">L'écouteur de l'évènement.</param>
        /// <param name="e">Les paramètres de l'évènement pour la recherche d'un tiers.</param>
        void CenterAILookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Restricts the third-party lookup to visible organisations of the current farm with
            // the BoarAI function; ThirdTypes is appended to, while ThirdFunctions is replaced.
            e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
            e.Params.OnlyVisible = true;
            e.Params.ThirdTypes.Add(ThirdType.Organization);
            e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.BoarAI };
        }

        #endregion Evènements des lookups
    }

    /// <summary>
	/// Module de recherche des verrats
	/// </summary>
    public class LookupBoarModule : LookupBoarModule<LookupBoarModule>
    {
        /// <summary>
        /// Fills a parameter object from a boar origin. No origin, AllBoar or None shows both
        /// kinds; FarmBought or FarmProducer shows only farm boars; CenterAI or OwnerAI shows only
        /// AI boars; any other origin shows neither. For example, origin CenterAI with no covering
        /// date gives CoveringDate today, ShowFarmBoar false, ShowBoarAI true and AvailableAt
        /// today, leaving InProductionAt unchanged.
        /// </summary>
        public static void InitializeFilterParam(Guid productionUnitId, BoarLookupParams filterParam, CoveringTypeBoarOrigin? boarOrigin, DateTime? coveringDate)
        {
            if (filterParam == null)
            {
                throw new ArgumentNullException("filterParam");
            }
            filterParam.ProductionUnitId = productionUnitId;
            filterParam.BoarOrigin = boarOrigin;
            filterParam.CoveringDate = coveringDate.HasValue ? coveringDate.Value : DateTime.Today;
            filterParam.ShowFarmBoar = !boarOrigin.HasValue || (boarOrigin.HasValue && (boarOrigin.Value == CoveringTypeBoarOrigin.FarmBought || boarOrigin.Value == CoveringTypeBoarOrigin.FarmProducer || boarOrigin.Value == CoveringTypeBoarOrigin.AllBoar || boarOrigin.Value == CoveringTypeBoarOrigin.None));
            filterParam.ShowBoarAI = !boarOrigin.HasValue || (boarOrigin.HasValue && (boarOrigin.Value == CoveringTypeBoarOrigin.CenterAI || boarOrigin.Value == CoveringTypeBoarOrigin.OwnerAI || boarOrigin.Value == CoveringTypeBoarOrigin.AllBoar || boarOrigin.Value == CoveringTypeBoarOrigin.None));

            // The covering date becomes the reference date of whichever kind is shown:
            // InProductionAt for farm boars and AvailableAt for AI boars.
            if (filterParam.ShowFarmBoar == true)
            {
                filterParam.InProductionAt = filterParam.CoveringDate;
            }
            if (filterParam.ShowBoarAI == true)
            {
                filterParam.AvailableAt = filterParam.CoveringDate;
            }
        }

        /// <summary>
        /// Convertit une valeur de type string en type T.
        /// </summary>
        /// <param name="text">le string à convertir.</param>
        /// <returns>résultat de la convertion.</returns>
        protected override BoarLookup UnknownValueToNewEntity(string text)
        {
            // Returns null for empty text, for text already known as a boar, when the user lacks
            // the rights, when a dialog or form is cancelled, or when the origin is none of the
            // handled values.
            BoarLookup newBoar = null;
            if (!string.IsNullOrEmpty(text))
            {
                // Recherche sur le type de verrat en tenant compte de l'origine
                if (!this.Params.Entity.BoarOrigin.HasValue || (this.Params.Entity.BoarOrigin.Value == CoveringTypeBoarOrigin.AllBoar || this.Params.Entity.BoarOrigin.Value == CoveringTypeBoarOrigin.None))
                {
                    // Recherche à la fois verrat de l'élevage et verrat de centre de monte
                    // On vérifie d'abord qu'il n'est pas connu comme un numéro d'élevage
                    // Si ce n'est pas le cas :
                    // - On vérifie qu'il n'est pas connu comme un numéro de verrat de centre de monte
                    // - Si non connu :
                    //    - Si droit sur verrat de centre de monte et sur l'entrée :
                    //       - Proposer deux choix de création de verrat de centre de monte ou de verrat de l'élevage
                    //    - Si on a le droit sur le concept VERRAT uniquement, alors on propose un verrat de centre de monte.
                    //    - Si on a le droit d'écran ENREGISTRER ENTREE, on propose un verrat d'élevage
                    Lanlavik.Data.BusinessResult<bool> existResult = ServiceModel.ServiceProviderHelper<IBoarService>.Instance.ExistBoarFarm(this.CurrentNavigationContext.FarmId.Value, this.Params.ProductionUnitId, text);
                    // The AI service is asked only when the farm check succeeded and found no farm
                    // boar with this text; a failed check or an existing boar ends with null.
                    if (CheckBusinessResult(existResult) && !existResult.Value)
                    {
                        existResult = ServiceModel.ServiceProviderHelper<IBoarService>.Instance.ExistBoarAI(this.CurrentNavigationContext.FarmId.Value, text);
                        if (CheckBusinessResult(existResult) && !existResult.Value)
                        {
                            // Both right checks compare for equality with RightType.Read; with
                            // both rights, the user picks the kind to create in a three-button
                            // dialog.
                            if (FunctionManager.Instance.GetFunction("Concept_BoarAI").RightType == RightType.Read &&
                                FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_InputBreedingEntry").RightType == RightType.Read)
                            {
                                List<DialogButtonDescription> buttons = new List<DialogButtonDescription>();
                                buttons.Add(new DialogButtonDescription { Content = ApplicationResources.Instance.GetString("Core.Breeding.Boars.Lookup.BoarFarmKind"), Button = DialogHostFlags.Button1, WindowDialogResult = true });
                                buttons.Add(new DialogButtonDescription { Content = ApplicationResources.Instance.GetString("Core.Breeding.Boars.Lookup.BoarAIKind"), Button = DialogHostFlags.Button2, WindowDialogResult = true });
                                buttons.Add(new DialogButtonDescription { Button = DialogHostFlags.Button4, IsCancel = true });
                                DialogResult dialogResult = DialogBox.ShowMessage("Core.Breeding.Boars.Lookup.ChooseBoarKindForCreation", buttons);
                                // Custom1 and Custom2 follow the first and second buttons; the
                                // cancel button or any other result leaves newBoar null.
                                if (dialogResult == DialogResult.Custom1)
                                {
                                    newBoar = AddBoarFarm(text);
                                }
                                else if (dialogResult == DialogResult.Custom2)
                                {
                                    newBoar = AddBoarAI(text);
                                }
                            }
                            else
                            {
                                // With only one of the two rights, the matching kind is created
                                // without the choice dialog; with neither right, nothing is
                                // created.
                                if (FunctionManager.Instance.GetFunction("Concept_BoarAI").RightType == RightType.Read)
                                {
                                    newBoar = AddBoarAI(text);
                                }
                                else
                                {
                                    if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_InputBreedingEntry").RightType == RightType.Read)
                                    {
                                        newBoar = AddBoarFarm(text);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Recherche sur un type de verrat : élevage
                    if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_InputBreedingEntry").RightType == RightType.Read)
                    {
                        // The farm branch and the AI branch test disjoint origin values, so at
                        // most one of them can create a boar for a given origin.
                        if (this.Params.Entity.BoarOrigin.Value == CoveringTypeBoarOrigin.FarmProducer || this.Params.Entity.BoarOrigin.Value == CoveringTypeBoarOrigin.FarmBought)
                        {
                            Lanlavik.Data.BusinessResult<bool> existResult = ServiceModel.ServiceProviderHelper<IBoarService>.Instance.ExistBoarFarm(this.CurrentNavigationContext.FarmId.Value, this.Params.ProductionUnitId, text);
                            if (CheckBusinessResult(existResult))
                            {
                                if (!existResult.Value)
                                {
                                    // Creation needs the user's OK; Cancel leaves newBoar null.
                                    if (DialogBox.ShowMessage("Core.Breeding.Boars.Lookup.AskBoarFarmCreation", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                                    {
                                        newBoar = this.AddBoarFarm(text);
                                    }
                                }
                            }
                        }
                    }
                    // Verrat de centre de monte
                    if (FunctionManager.Instance.GetFunction("Concept_BoarAI").RightType == RightType.Read)
                    {
                        if (this.Params.Entity.BoarOrigin.Value == CoveringTypeBoarOrigin.CenterAI || this.Params.Entity.BoarOrigin.Value == CoveringTypeBoarOrigin.OwnerAI)
                        {
                            Lanlavik.Data.BusinessResult<bool> existResult = ServiceModel.ServiceProviderHelper<IBoarService>.Instance.ExistBoarAI(this.CurrentNavigationContext.FarmId.Value, text);
                            if (CheckBusinessResult(existResult))
                            {
                                if (!existResult.Value)
                                {
                                    // As in the farm branch, only OK leads to the AI boar form.
                                    if (DialogBox.ShowMessage("Core.Breeding.Boars.Lookup.AskBoarAICreation", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                                    {
                                        newBoar = this.AddBoarAI(text);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return newBoar;

        }

        /// <summary>
        /// Ajoute un verrat élevage
        /// </summary>
        /// <param name="text">Numéro ou Nom.</param>
        /// <returns>Retourne l'entité BoarLookup</returns>
        private BoarLookup AddBoarFarm(string text)
        {
            BoarFarmLookup newBoarFarm = null;
            // The entry form opens for a male animal; text accepted by CheckRegisterNo prefills
            // the register number, and any other text prefills the name.
            EntrySingleAddModeDefaultValue defaultValue = new EntrySingleAddModeDefaultValue { Sex = global::Lanlavik.Porc.Core.Breeding.Sex.Male };
            if (BreederRule.CheckRegisterNo(text).IsSuccess) { defaultValue.RegisterNo = text; } else { defaultValue.Name = text; }
            using (InputBreedingEntryForm form = new InputBreedingEntryForm(this, defaultValue))
            {
                if (form.ShowDialog(false) == DialogResult.OK)
                {
                    global::Lanlavik.Porc.Core.Breeding.Inputs.Entries.BreedingEntry entry = form.Module.CurrentItems.CurrentItem.Entity;
                    if (entry != null)
                    {
                        // The lookup entry is built from the saved breeder and the entry date,
                        // with IsUse false.
                        newBoarFarm = new BoarFarmLookup
                        {
                            Id = entry.Breeder.Id,
                            AdditionalNo = entry.Breeder.AdditionalNo,
                            BirthDate = entry.Breeder.BirthDate,
                            BreedId = entry.Breeder.BreedId,
                            EntryDate = entry.EntryDate,
                            IsUse = false,
                            Name = entry.Breeder.Name,
                            RegisterNo = entry.Breeder.RegisterNo
                        };
                    }
                    // Only a boar built from a saved entry is added to the farm boar provider's
                    // cache.
                    if (newBoarFarm != null)
                    {
                        // On l'ajoute à la liste des verrats
                        base.InstanceFor<BoarFarmLookupDataProvider>(BoarFarmLookupDataProvider.Description).AddToCache(newBoarFarm);
                    }
                }
            }
            // Converted to the BoarLookup shape shared with AI boars; null when the form was
            // cancelled or returned no entry.
            return newBoarFarm == null ? null : BoarAIRule.ConvertBoarFarmLookupToBoarLookup(newBoarFarm);
        }

        /// <summary>
        /// Ajoute un verrat de centre de monte.
        /// </summary>
        /// <param name="name">Le nom.</param>
        /// <returns>Retourne l'entité BoarLookup</returns>
        private BoarLookup AddBoarAI(string name)
        {
            BoarLookup newBoar = null;
            // The AI form is prefilled with the typed text; unlike AddBoarFarm, nothing is added
            // to a provider cache here, and a cancelled form or a missing entity yields null.
            using (InputBoarAIForm form = new InputBoarAIForm(this))
            {
                // Initialisation de valeurs par défaut
                form.Module.InitializeDefaultValue(name);

                if (form.ShowDialog(false) == DialogResult.OK)
                {
                    BoarAI newBoarAI = form.Module.CurrentItems.CurrentItem.Entity;
                    if (newBoarAI != null)
                    {
                        newBoar = BoarAIRule.ConvertTo(newBoarAI);
                    }
                }
            }
            return newBoar;
        }
    }
}
