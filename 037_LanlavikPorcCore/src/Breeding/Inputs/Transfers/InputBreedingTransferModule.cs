/*
 * Drives a grid for entering breeding transfers, each row linking a breeder to an output and an
 * entry production unit with a date, weight and entry register and ear tag numbers. Rows come from
 * Load, which calls the transfer service only when a period or batch filter is set, or from the
 * sows-list lookup and the add path, which both seed new rows with fresh event ids and the
 * defaults held in InputDefaultValue. Property Changing handlers check each edit against the other
 * rows and the entry service, and Save re-checks added and updated rows against reloaded breeders
 * before sending the three change lists to the service. TransferBreederDataProvider acts as a
 * breeder cache that Load and Save fill and that default copying, sorting and delete messages
 * read. OnInitialized must run first: it wires every handler, loads the defaults and opens the
 * default-value dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Breeding.Inputs.Transfers.InputBreedingTransfer;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
  /// <summary>
  /// <para xml:lang="fr">Module de saisie des mouvements.</para>
  /// <para xml:lang="en">Module to manages breeding transfers.</para>
  /// </summary>
  public class InputBreedingTransferModule : POInputListModule<BreedingTransfer, BreedingTransferView>
  {
    #region  Static fields

    /// <summary>
    /// Included in the module states only while the default-value dialog is showing;
    /// OpenDefaultValue removes it in a finally block, so it never outlives the dialog even if
    /// ShowDialog throws.
    /// </summary>
    private static readonly State _isOpenDefaultValueForm = new State("IsOpenDefaultValueForm");
    /// <summary>
    /// <para xml:lang="fr">Identifie la commande de valeurs par défaut.</para>
    /// <para xml:lang="en">Identifies the DefaultValue command.</para>
    /// </summary>
    public static readonly ViewCommandProperty<InputBreedingTransferModule> DefaultValueCommandProperty = new ViewCommandProperty<InputBreedingTransferModule>("DefaultValueCommand", DefaultValueCommandProperty_Execute);

    /// <summary>
    /// <para xml:lang="fr">Identifie la commande de visualisation des tiges de carrières.</para>
    /// <para xml:lang="en">Identifies the ShowSowCareerSheetPreview command.</para>
    /// </summary>
    public static readonly ViewCommandProperty<InputBreedingTransferModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<InputBreedingTransferModule>("ShowSowCareerSheetPreviewCommand",
      ShowSowCareerSheetPreviewCommandProperty_Execute);

    /// <summary>
    /// <para xml:lang="fr">Identifie la commande de chargement de la liste des truies.</para>
    /// <para xml:lang="en">Identifies the SowsList command.</para>
    /// </summary>
    public static readonly ViewCommandProperty<InputBreedingTransferModule> SowsListCommandProperty = new ViewCommandProperty<InputBreedingTransferModule>("SowsListCommand", SowsListCommandProperty_Execute);

    /// <summary>
    /// <para xml:lang="fr">Identifie l'état de pré-chargement.</para>
    /// <para xml:lang="en">Identifies the PreLoad State.</para>
    /// </summary>
    public static readonly State PreLoadState = new State("PreLoad");
    /// <summary>
    /// <para xml:lang="fr">Identifie la dernière modifications du paramétrage de saisie.</para>
    /// <para xml:lang="en">Identifies the last input values context changes.</para>
    /// </summary>
    public static readonly ViewValueProperty<InputBreedingTransferModule, bool> BreedingPreferenceContextChangedProperty = new ViewValueProperty<InputBreedingTransferModule, bool>("BreedingPreferenceContextChanged");

    /// <summary>
    /// Context-bound value holding the preference context; its getter and setter are wrapped by
    /// BreedingPreferenceContext, and the static constructor attaches a Changed handler to it.
    /// </summary>
    private static readonly UIContextValueProperty<ListOfEntities<BreedingTransfer>, InputBreedingTransferModule, BreedingPreferenceContext> _breedingPreferenceContextProperty =
      new UIContextValueProperty<ListOfEntities<BreedingTransfer>, InputBreedingTransferModule, BreedingPreferenceContext>("BreedingPreferenceContext");
    #endregion

    #region Constructors

    /// <summary>
    /// <para xml:lang="fr">Constructeur par défaut.</para>
    /// <para xml:lang="en">Default constructor.</para>
    /// </summary>
    public InputBreedingTransferModule()
      : base(POModuleOptions.EnableNavigation, POModuleOptions.CannotAdd)
    { }

    /// <summary>
    /// Runs once per type, so the Changed handler below is attached a single time and then applies
    /// to every module instance.
    /// </summary>
    static InputBreedingTransferModule()
    {
      // Whenever the preference context property changes, the handler assigns
      // BreedingPreferenceContext.DefaultContext through the instance setter, which also flips
      // BreedingPreferenceContextChanged so dependent properties recompute.
      _breedingPreferenceContextProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingTransfer>, InputBreedingTransferModule, BreedingPreferenceContext>>
        (_breedingPreferenceContextProperty_Changed);
    }
    #endregion

    #region Properties

    /// <summary>
    /// <para xml:lang="fr">Obtient ou définit les valeurs par défaut.</para>
    /// <para xml:lang="en">Gets or sets default value.</para>
    /// </summary>
    public DefaultValueBreedingTransfer InputDefaultValue { get; set; }

    /// <summary>
    /// Effectue la copie des valeurs par défaut pour la saisie des sorties.
    /// </summary>
    /// <param name="transfer">Breeding transfer to add</param>
    private void CopyDefaultValue(BreedingTransfer transfer)
    {
      // Each default is applied only when it has a value, so an empty default leaves what the
      // transfer already holds; for example a null Weight keeps the row's current weight rather
      // than clearing it.
      if (InputDefaultValue.TransferDate.HasValue)
      {
        transfer.TransferDate = InputDefaultValue.TransferDate.Value;
      }

      if (InputDefaultValue.ProductionUnitOutputId.HasValue)
      {
        transfer.ProductionUnitOutputId = InputDefaultValue.ProductionUnitOutputId.Value;
      }

      if (InputDefaultValue.ProductionUnitEntryId.HasValue)
      {
        transfer.ProductionUnitEntryId = InputDefaultValue.ProductionUnitEntryId.Value;
      }

      if (InputDefaultValue.Weight.HasValue)
      {
        transfer.Weight = InputDefaultValue.Weight.Value;
      }

      // The Keep options need both an output event id and a breeder; rows created by
      // SetDefaultValues before a breeder is chosen skip this block, and UpdateEntryData applies
      // the same options later when BreederId changes.
      if (!transfer.BreedingEventOutputId.IsNullOrEmpty() && !transfer.BreederId.IsNullOrEmpty())
      {
        if (InputDefaultValue.KeepRegisterNo || InputDefaultValue.KeepEarTagNo)
        {
          // Reads the breeder through the provider for the current production unit, whose cache
          // Load and Save fill; ProductionUnitId.Value throws InvalidOperationException when no
          // production unit is in the navigation context.
          var transferBreeder = InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeder(CurrentNavigationContext.ProductionUnitId.Value, transfer.BreederId);

          if (InputDefaultValue.KeepRegisterNo)
          {
            // The breeder's output register number is copied into the entry field, so the breeder
            // keeps its number at the destination.
            transfer.RegisterNoEntry = transferBreeder.RegisterNoOutput;
          }

          if (InputDefaultValue.KeepEarTagNo)
          {
            transfer.EarTagNoEntry = transferBreeder.EarTagNoOutput;
          }
        }
      }
    }

    #endregion

    #region Commands

    /// <summary>
    /// <para xml:lang="fr">Commande de valeurs par défaut.</para>
    /// <para xml:lang="en">Command DefaultValues.</para>
    /// </summary>
    public ViewCommand DefaultValueCommand
    {
      // Exposes the command registered by DefaultValueCommandProperty, whose execute handler is
      // DefaultValueCommandProperty_Execute.
      get
      {
        return GetValue(DefaultValueCommandProperty);
      }
    }
    private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingTransferModule> e)
    {
      // The dialog opens only when SaveExecutedDefault returns true for the sender, so any pending
      // grid edits are handled before the defaults can change.
      if (e.EntityView.Manager.SaveExecutedDefault(sender))
      {
        e.EntityView.CheckBusinessResult(OpenDefaultValue(e.EntityView));
      }
    }

    /// <summary>
    /// Shows the default-value form modally and, on OK with an output production unit chosen,
    /// persists the defaults for that unit and user and switches navigation to it. Called both from
    /// the command and from OnInitialized, so the dialog also appears when the module starts.
    /// </summary>
    private static BusinessResult OpenDefaultValue(InputBreedingTransferModule module)
    {
      BusinessResult brOpen = new BusinessResult();
      DialogResult dialogResult = DialogResult.None;
      using (InputDefaultValueBreedingTransferForm form = new InputDefaultValueBreedingTransferForm(module))
      {
        // The state is included before the dialog and excluded in finally, bracketing exactly the
        // time the form is open.
        module.States.Include(_isOpenDefaultValueForm);
        try
        {
          dialogResult = form.ShowDialog(Lanlavik.Windows.Host.DialogHostButton.OkCancel);
        }
        finally
        {
          module.States.Exclude(_isOpenDefaultValueForm);
        }
      }

      // Cancel, or OK with no output production unit, saves nothing and returns an empty result,
      // leaving navigation unchanged.
      if (dialogResult == DialogResult.OK && !module.InputDefaultValue.ProductionUnitOutputId.IsNullOrEmpty())
      {
        DefaultValueBreedingTransfer previousDefaultValue = new DefaultValueBreedingTransfer();
        // The confirmed values are copied before the save and the navigation change; they are
        // reassigned afterwards so that, if changing the production unit runs
        // OnNavigationContextChanged and LoadDefaultValues replaces InputDefaultValue, the module
        // still ends up with the values just confirmed.
        CloneableManager.DeepCopy(module.InputDefaultValue, previousDefaultValue);

        brOpen.Merge(Lanlavik.ServiceModel.ServiceProviderHelper<IBreedingTransferService>.Instance.SaveDefaultValue(module.InputDefaultValue.ProductionUnitOutputId.Value, module.CurrentNavigationContext.POContext.UserId, module.InputDefaultValue));

        // The navigation production unit follows the chosen output production unit.
        module.NavigationManager.ProductionUnitId = module.InputDefaultValue.ProductionUnitOutputId.Value;
        module.InputDefaultValue = previousDefaultValue;
      }

      return brOpen;
    }

    /// <summary>
    /// <para xml:lang="fr">Commande de visualisation des tiges de carrières.</para>
    /// <para xml:lang="en">Command ShowSowCareerSheetPreview.</para>
    /// </summary>
    public ViewCommand ShowSowCareerSheetPreviewCommand { get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); } }
    private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingTransferModule> e)
    {
      // Nothing happens when no items are current or when every selected row lacks a breeder.
      if (!e.EntityView.CurrentItems.IsNullOrEmpty())
      {
        if (e.EntityView.CurrentItems.SelectedItems.Any(item => !item.BreederId.IsNullOrEmpty()))
        {
          // Only breeder ids of selected rows that have one are passed to the sow career sheet
          // preview; with rows A (breeder X), B (no breeder) and C (breeder Y) selected, the list
          // is [X, Y].
          e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowCareerSheet, (from transfer in e.EntityView.CurrentItems.SelectedItems
                                                                                                                   where !transfer.BreederId.IsNullOrEmpty()
                                                                                                                   select transfer.BreederId).ToList(), null, true, false, null));
        }
      }
    }

    /// <summary>
    /// <para xml:lang="fr">Commande de chargement de la liste des truies.</para>
    /// <para xml:lang="en">Command SowsList.</para>
    /// </summary>
    public ViewCommand SowsListCommand
    {
      get
      {
        return GetValue(SowsListCommandProperty);
      }
    }
    private static void SowsListCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingTransferModule> e)
    {
      // Shows the wait status before the save and lookup, which can both take time.
      Wait.ShowWaitStatus();
      if (e.EntityView.Manager.SaveExecutedDefault(sender))
      {
        // Configures a multi-selection sow lookup; the Initialize handler restricts its filter to
        // the current production unit before the lookup loads.
        LookupHelper lookup = LookupHelper.CreateHelper(e.EntityView);
        lookup.KindId = "TransferSowSelectionLookup";
        LookupTransferSowSelectionModule.LookupEvents[lookup].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<SowFilter>>(e.EntityView.InputBreedingTransferModule_Initialize);
        lookup.SelectedKeys = new List<Guid>();
        lookup.IsMultiSelection = true;
        // Only OK with at least one selected sow creates rows; cancel or an empty selection leaves
        // the grid as it was.
        if (lookup.ShowDialog() == DialogResult.OK && lookup.SelectedKeys.Count > 0)
        {
          BusinessResult brResult = new BusinessResult();
          BreedingTransfer breedingTransfer;
          List<BreedingTransfer> breedingTransfers = new List<BreedingTransfer>();

          // The selected keys are read back as a List<Guid>; they were seeded with a new
          // List<Guid> before the dialog.
          List<Guid> sowIds = (List<Guid>)lookup.SelectedKeys;
          // All selected breeders are loaded in one call; if that call fails, CheckBusinessResult
          // reports it and no rows are created.
          BusinessResult<List<TransferBreeder>> brTransferBreeders = e.EntityView.InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeders(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, sowIds);
          if (e.EntityView.CheckBusinessResult(brTransferBreeders))
          {
            // Looks for an active sort on RegisterNoForSort; SortDescription is a struct, so when
            // none exists FirstOrDefault returns a default value whose PropertyName is null, which
            // the check below treats as unsorted.
            System.ComponentModel.SortDescription sortDescription = e.EntityView.CurrentItems.SortDescriptions.FirstOrDefault(item => item.PropertyName == "RegisterNoForSort");
            foreach (Guid sowId in sowIds)
            {
              // Each selected sow becomes a new transfer with fresh output and entry event ids, so
              // CopyDefaultValue sees a non-empty output event id and breeder and can apply the
              // Keep options.
              breedingTransfer = new BreedingTransfer
              {
                BreedingEventOutputId = Guid.NewGuid(),
                BreedingEventEntryId = Guid.NewGuid(),
                BreederId = sowId
              };

              // The breeder loaded for this sow supplies the register number compared during the
              // sorted insert.
              TransferBreeder transferBreeder = brTransferBreeders.Value.Find(entity => sowId.IsEqual(entity.Id));
              
              e.EntityView.CopyDefaultValue(breedingTransfer);
              if (!string.IsNullOrEmpty(sortDescription.PropertyName))
              {
                // Insertion sort into the new list: the new row goes before the first existing row
                // that belongs after it, or at the end when none does. With ascending order and
                // existing numbers [A1, A3], a new A2 compares A1 (not greater) then A3 (greater),
                // so countAdded is 1 and the list becomes [A1, A2, A3].
                int countAdded = breedingTransfers.Count;
                for (int i = 0; i < breedingTransfers.Count; i++ )
                {
                  // The register number of each already placed row is reloaded from the provider
                  // for the comparison, both sides going through BreederRule.RegisterNoForSort
                  // before a case-insensitive current-culture compare.
                  string registerNo = BreederRule.RegisterNoForSort(e.EntityView.InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeder(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, breedingTransfers[i].BreederId).RegisterNoOutput);
                  string currentRegisterNo = BreederRule.RegisterNoForSort(transferBreeder.RegisterNoOutput);

                  // Ascending stops at the first larger number, descending at the first smaller
                  // one, so ties keep selection order after equal rows.
                  if ((sortDescription.Direction == System.ComponentModel.ListSortDirection.Ascending && String.Compare(registerNo, currentRegisterNo, StringComparison.CurrentCultureIgnoreCase) > 0) ||
                    (sortDescription.Direction == System.ComponentModel.ListSortDirection.Descending && String.Compare(registerNo, currentRegisterNo, StringComparison.CurrentCultureIgnoreCase) < 0))
                  {
                    countAdded = i;
                    break;
                  }
                }
                breedingTransfers.Insert(countAdded, breedingTransfer);
              }
              else
              {
                breedingTransfers.Add(breedingTransfer);
              }
            }
          }

          if (breedingTransfers.Any())
          {
            // PreLoadState makes the Validating handler skip its rule check while the rows are
            // added in bulk; the finally block removes the state even if adding throws.
            e.EntityView.States.Include(PreLoadState);
            try
            {
              // Adds the prepared rows to the grid in one call, keeping their sorted order.
              e.EntityView.CurrentItems.AddRangeEntityWithoutMove(breedingTransfers);
            }
            finally
            {
              e.EntityView.States.Exclude(PreLoadState);
            }
          }

          e.EntityView.CheckBusinessResult(brResult);
        }
      }
    }

    /// <summary>
    /// Lookup Initialize handler: restricts the sow filter to the current production unit.
    /// </summary>
    private void InputBreedingTransferModule_Initialize(object sender, InitializeLookupModuleEventArgs<SowFilter> e)
    {
      e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
    }

    #endregion

    #region FilterModule

    /// <summary>
    /// <para xml:lang="fr">Module de filtre pour les mouvements.</para>
    /// <para xml:lang="en">Filter module for breeding transfers.</para>
    /// </summary>
    public FilterPeriodModule FilterModule
    {
      get
      {
        // Resolves the period filter module, whose apply and clear events OnInitialized wires to
        // the two handlers below.
        return InstanceFor<FilterPeriodModule>(FilterPeriodModule.Description);
      }
    }

    private void FilterModule_ApplyFilters(object sender, EventArgs e)
    {
      // Applying filters first saves pending edits and reloads only if that succeeds; Load then
      // queries the service with the new filter.
      if (Manager.SaveExecutedDefault(this))
      {
        Manager.LoadExecutedDefault(this);
      }
    }

    private void FilterModule_ClearFilters(object sender, EventArgs e)
    {
      if (Manager.SaveExecutedDefault(this))
      {
        // Clearing filters empties the grid with an empty list rather than reloading, which
        // matches Load returning no rows when no filter criterion is set.
        List<BreedingTransfer> returnBreedingTransfers = new List<BreedingTransfer>();
        CurrentEntities.LoadFrom(returnBreedingTransfers);
      }
    }

    /// <summary>
    /// Method called when the navigation context has changed.
    /// </summary>
    protected override void OnNavigationContextChanged()
    {
      // On a production unit change the filters are cleared, which empties the grid, and the
      // defaults are reloaded for the new unit.
      FilterModule.ClearFiltersCommand.Execute(null);
      LoadDefaultValues();
    }

    private void LoadDefaultValues()
    {
      // A fresh instance is assigned first, so InputDefaultValue is never null afterwards even
      // when the service fails or returns no saved defaults.
      InputDefaultValue = new DefaultValueBreedingTransfer();
      var brDefaultValues = ServiceProviderHelper<IBreedingTransferService>.Instance.LoadDefaultValues(CurrentNavigationContext.ProductionUnitId.Value, CurrentNavigationContext.POContext.UserId);
      if (CheckBusinessResult(brDefaultValues) && brDefaultValues.Value != null)
      {
        InputDefaultValue = brDefaultValues.Value;
      }
    }
    #endregion

    #region Preference

    /// <summary>
    /// <para xml:lang="fr">Obtient ou définit le dernier changement du paramétrage de saisie.</para>
    /// <para xml:lang="en">Gets or sets date time of last context changes.</para>
    /// </summary>
    public bool BreedingPreferenceContextChanged { get { return GetValue(BreedingPreferenceContextChangedProperty); } set { SetValue(BreedingPreferenceContextChangedProperty, value); } }

    /// <summary>
    /// <para xml:lang="fr">Obtient ou définit le paramétrage de truie,bande,verrat de la sélection en cours.</para>
    /// <para xml:lang="en">Gets or sets the current context on storages.</para>
    /// </summary>
    public BreedingPreferenceContext BreedingPreferenceContext
    {
      get { return GetValue(_breedingPreferenceContextProperty); }
      // Every assignment flips BreedingPreferenceContextChanged; the flag's value carries no
      // meaning, only the change, which makes properties marked DependOn it refresh.
      set { SetValue(_breedingPreferenceContextProperty, value); BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged; }
    }

    private static void _breedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingTransfer>, InputBreedingTransferModule, BreedingPreferenceContext> e)
    {
      // Whatever value triggered the change, the module's preference context is set to
      // BreedingPreferenceContext.DefaultContext.
      e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
    }

    /// <summary>
    /// <para xml:lang="en">Gets the current rights for breeding productionUnit column.</para>
    /// </summary>
    public RightType ProductionUnitColumnRightType
    {
      get
      {
        // The production unit column is shown only when the navigation context reports more than
        // one breeding production unit.
        if (!InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
        {
          return RightType.Invisible;
        }
        return RightType.Visible;
      }
    }

    /// <summary>
    /// <para xml:lang="fr">Obtient la valeur de saisie du poids truie.</para>
    /// <para xml:lang="en">Gets value changed.</para>
    /// </summary>
    [DependOn("BreedingPreferenceContextChanged")]
    public bool IsInputBreederWeight
    {
      get
      {
        // True when at least one production unit preference asks for breeder weight input; an
        // empty preference list yields false.
        return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreederWeight);
      }
    }

    /// <summary>
    /// <para xml:lang="fr">Obtient la valeur de saisie du no d'entré supplémentaire.</para>
    /// <para xml:lang="en">Gets value changed.</para>
    /// </summary>
    [DependOn("BreedingPreferenceContextChanged")]
    public bool IsInputAdditionalNo
    {
      get
      {
        // Taken from the farm-level preference rather than per production unit.
        return BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// <para xml:lang="fr">Appelée lorsque l’initialisation est terminée.</para>
    /// <para xml:lang="en">Method called when initialization has completed.</para> 
    /// </summary>
    public override void OnInitialized()
    {
      // Base initialization runs before the handlers are attached and before FilterModule is used.
      base.OnInitialized();

      // New rows get fresh event ids and the default values; Validating runs the full rule check
      // outside bulk loading.
      BreedingTransferView.BreedingTransferViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<BreedingTransfer, BreedingTransferView>>(BreedingTransferViewInstance_SetDefaultValues);
      BreedingTransferView.BreedingTransferViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<BreedingTransfer, BreedingTransferView>>(BreedingTransferViewInstance_Validating);

      // BreederId has both a Changing check for duplicates and a Changed follow-up that mirrors
      // the value and resets the entry data.
      BreedingTransferView.BreederIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, Guid>>(BreederIdProperty_Changing);
      BreedingTransferView.BreederIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BreedingTransfer, BreedingTransferView, Guid>>(BreederIdProperty_Changed);

      BreedingTransferView.BreederIdAdditionalNoProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, Guid>>(BreederIdAdditionalNoProperty_Changing);

      BreedingTransferView.ProductionUnitEntryIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BreedingTransfer, BreedingTransferView, Guid>>(ProductionUnitEntryIdProperty_Changed);

      // Register number, ear tag number and weight are each checked while changing, before the new
      // value is accepted.
      BreedingTransferView.RegisterNoEntryProperty.Changing +=
        new EventHandler<UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, string>>(RegisterNoEntryProperty_Changing);
      BreedingTransferView.EarTagNoEntryProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, string>>(EarTagNoEntryProperty_Changing);

      BreedingTransferView.WeightProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, decimal?>>(WeightProperty_Changing);

      // Filter clear and apply both pass through SaveExecutedDefault before touching the grid.
      FilterModule.ClearFilters += new EventHandler<ClearFiltersEventArgs<FilterPeriod>>(FilterModule_ClearFilters);
      FilterModule.ApplyFilters += new EventHandler<ApplyFiltersEventArgs<FilterPeriod>>(FilterModule_ApplyFilters);

      // Defaults are loaded before the dialog opens, so the dialog and later CopyDefaultValue
      // calls always read a non-null InputDefaultValue.
      LoadDefaultValues();
      CheckBusinessResult(OpenDefaultValue(this));
    }

    /// <summary>
    /// <para xml:lang="fr">Méthode appelée si l'on souhaite remplacer le chargement des entités.</para>
    /// <para xml:lang="en">Method called when entities need to be loaded.</para>
    /// </summary>
    /// <returns>
    ///  <para xml:lang="fr">Liste de toutes les entités chargées.</para>
    ///  <para xml:lang="en">List of all loaded entities.</para>
    /// </returns>
    protected override BusinessResult<IList<BreedingTransfer>> Load()
    {
      Wait.ShowWaitStatus();
      BusinessResult<IList<BreedingTransfer>> brResult = new BusinessResult<IList<BreedingTransfer>>();

      // The service is queried only when a start date, end date or batch is set; with no criterion
      // the grid gets an empty list instead of every transfer of the production unit.
      if (FilterModule.CurrentItem.DateFrom.HasValue || FilterModule.CurrentItem.DateTo.HasValue || !FilterModule.CurrentItem.BatchId.IsNullOrEmpty())
      {
        BusinessResult<BreedingTransferLoaded> brTransfers = ServiceProviderHelper<IBreedingTransferService>.Instance.LoadBreedingTransfers(CurrentNavigationContext.ProductionUnitId.Value, FilterModule.CurrentEntity);
        brResult.Merge(brTransfers);
        // On failure, or when the service returns no value, brResult keeps its errors and Value
        // stays unset.
        if (brResult.IsSuccess && (brTransfers.Value != null))
        {
          brResult.Value = brTransfers.Value.Transfers;
          if (!brTransfers.Value.Breeders.IsNullOrEmpty())
          {
            foreach (TransferBreeder transferBreeder in brTransfers.Value.Breeders)
            {
              // Each returned breeder is cached for the current production unit so later
              // LoadBreeder calls for these rows can use it.
              InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).AddToCache(CurrentNavigationContext.ProductionUnitId.Value, transferBreeder);
            }
          }
        }
      }
      else
      {
        brResult.Value = new List<BreedingTransfer>();
      }

      return brResult;
    }

    private void BreedingTransferViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingTransfer, BreedingTransferView> e)
    {
      // Output and entry event ids are created here because the output id identifies the row in
      // the duplicate, ear tag and register checks.
      e.NewEntity.BreedingEventOutputId = Guid.NewGuid();
      e.NewEntity.BreedingEventEntryId = Guid.NewGuid();
      CopyDefaultValue(e.NewEntity);
    }

    private void BreedingTransferViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BreedingTransfer, BreedingTransferView> e)
    {
      // Skipped while PreLoadState is active, that is while SowsListCommand adds rows in bulk.
      if (!States.IsActive(PreLoadState))
      {
        // The limits always come from the default preference context: minimum gilt and boar entry
        // weights and maximum cull sow and boar weights.
        e.EntityView.CheckBusinessResult(BreedingTransferRule.CheckBreedingTransfer(e.EntityView.UpdatingEntity,
                       e.EntityView.Breeder,
                       BreedingPreferenceContext.DefaultContext.PreferenceLimit.GiltEntryWeightMin,
                       BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullSowWeightMax,
                       BreedingPreferenceContext.DefaultContext.PreferenceLimit.BoarEntryWeightMin,
                       BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullBoarWeightMax,
                       e.EntityView.UpdatingEntity.FirstHealthTreatmentEntry));
      }
    }

    /// <summary>
    /// Runs the transfer rule for each transfer against the given breeders and merges every error,
    /// so one call reports the problems of all rows. Used by Save with breeders freshly loaded for
    /// the saved ids.
    /// </summary>
    private BusinessResult CheckBreedingTransfer(IList<BreedingTransfer> transfers, List<TransferBreeder> breeders)
    {
      BusinessResult brResult = new BusinessResult();

      BusinessResult<Lanlavik.Porc.Core.Common.Preferences.PreferenceSpecification> brPreference = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
      brResult.Merge(brPreference);
      // If the preference specification fails to load, no transfer is checked and only that
      // failure is returned.
      if (brResult.IsSuccess)
      {
        TransferBreeder currentBreeder = new TransferBreeder();
        foreach (BreedingTransfer transfer in transfers)
        {
          // A row without a breeder is checked against a blank TransferBreeder, so only a
          // non-empty breeder id missing from the list can produce the not-present error.
          currentBreeder = new TransferBreeder();
          if (!transfer.BreederId.IsNullOrEmpty())
          {
            currentBreeder = breeders.FirstOrDefault(item => item.Id.IsEqual(transfer.BreederId));
          }

          if (currentBreeder != null)
          {
            brResult.Merge(BreedingTransferRule.CheckBreedingTransfer(transfer,
                currentBreeder,
                BreedingPreferenceContext.DefaultContext.PreferenceLimit.GiltEntryWeightMin,
                BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullSowWeightMax,
                BreedingPreferenceContext.DefaultContext.PreferenceLimit.BoarEntryWeightMin,
                BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullBoarWeightMax,
                transfer.FirstHealthTreatmentEntry));
          }
          else
          {
            // The error names the BreederId member and carries the transfer date for the message;
            // for example a row whose breeder was removed since it was cached lands here.
            brResult.AddError(() => transfer.BreederId, BusinessErrorKindsCore.BreederNotPresent, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.BreederUnknown", transfer.TransferDate);
          }
        }
      }

      return brResult;
    }

    private void BreederIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, Guid> e)
    {
      //Check if BreederId is not already used
      BusinessResult brResult = new BusinessResult();

      // A breeder counts as already used only in another row (different output event id) that is
      // being or has been added or modified; for instance choosing breeder X fails when another
      // newly added row already holds X, but not when X appears only in an unchanged loaded row.
      if (!e.ProposedValue.IsNullOrEmpty() && CurrentItems.Any(entityView => ((entityView.IsAdding || entityView.IsAdded || entityView.IsModifying || entityView.IsModified)
        && !e.EntityView.BreedingEventOutputId.IsEqual(entityView.BreedingEventOutputId) && e.ProposedValue.IsEqual(entityView.BreederId))))
      {
        brResult.AddError(() => e.EntityView.BreederId, BusinessErrorKindsCore.BreederAllreadyUsed, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.BreederAllreadyUsed");

        e.EntityView.CheckBusinessResult(brResult);
      }
    }

    private void BreederIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingTransfer, BreedingTransferView, Guid> e)
    {
      // Mirrors the new breeder into BreederIdAdditionalNo, which runs that property's own
      // Changing check, then rebuilds the entry data.
      e.EntityView.BreederIdAdditionalNo = e.CurrentValue;
      UpdateEntryData(e.EntityView);
    }

    private void BreederIdAdditionalNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, Guid> e)
    {
      //Check if BreederIdAdditionalNo is not already used
      BusinessResult brResult = new BusinessResult();

      // Same test as BreederIdProperty_Changing: the proposed value is compared with the BreederId
      // of other added or modified rows.
      if (!e.ProposedValue.IsNullOrEmpty() && CurrentItems.Any(entityView => ((entityView.IsAdding || entityView.IsAdded || entityView.IsModifying || entityView.IsModified)
        && !e.EntityView.BreedingEventOutputId.IsEqual(entityView.BreedingEventOutputId) && e.ProposedValue.IsEqual(entityView.BreederId))))
      {
        brResult.AddError(() => e.EntityView.BreederIdAdditionalNo, BusinessErrorKindsCore.BreederAllreadyUsed, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.BreederAdditionalNoAllreadyUsed");

        e.EntityView.CheckBusinessResult(brResult);
      }
    }

    private void ProductionUnitEntryIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingTransfer, BreedingTransferView, Guid> e)
    {
      UpdateEntryData(e.EntityView);
    }

    /// <summary>
    /// Called when the breeder or the entry production unit changes: issues a new entry event id,
    /// clears both renumber and delete flags and the entry numbers, then refills the numbers from
    /// the breeder's output values only when the matching Keep option is set.
    /// </summary>
    private void UpdateEntryData(BreedingTransferView transferView)
    {
      transferView.BreedingEventEntryId = Guid.NewGuid();

      transferView.IsRegisterNoToRenumber = false;
      transferView.IsEarTagNoToDelete = false;
      // Clearing to empty passes through the Changing handlers, which skip empty values, so no
      // check or confirmation is raised here.
      transferView.RegisterNoEntry = string.Empty;
      transferView.EarTagNoEntry = string.Empty;

      //retrieval of data from the original location
      //go simple and assume column contains nothing yet ...
      if (!transferView.BreederId.IsNullOrEmpty())
      {
        if (InputDefaultValue.KeepRegisterNo)
        {
          transferView.RegisterNoEntry = transferView.Breeder.RegisterNoOutput;
        }

        if (InputDefaultValue.KeepEarTagNo)
        {
          transferView.EarTagNoEntry = transferView.Breeder.EarTagNoOutput;
        }
      }
    }

    private void EarTagNoEntryProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, string> e)
    {
      // The entry production unit and, later, the breeder are read from CurrentItems.CurrentItem
      // rather than from e.EntityView.
      e.EntityView.CheckBusinessResult(EarTagNoEntryChanging(CurrentItems.CurrentItem.ProductionUnitEntryId, e.ProposedValue));
    }

    private BusinessResult EarTagNoEntryChanging(Guid productionUnitEntryId, string earTagNo)
    {
      BusinessResult brResult = new BusinessResult();

      // Empty ear tag numbers and a missing entry production unit are accepted without any check.
      if (!earTagNo.IsNullOrEmpty() && !productionUnitEntryId.IsNullOrEmpty())
      {
        // The grid check covers every loaded entity except the current row, matched by output
        // event id.
        List<BreedingTransfer> breedingTransfers = (from transfer in CurrentEntities
                                                    where !transfer.BreedingEventOutputId.IsEqual(CurrentItems.CurrentItem.BreedingEventOutputId)
                                                    select transfer).ToList();

        if (BreedingTransferRule.IsUsedEarTagNo(productionUnitEntryId, earTagNo, breedingTransfers))
        {
          brResult.AddError(BusinessErrorKindsCore.EarTagNoExistGrid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.EarTagNoExistGrid");
        }

        // The service is asked only when the grid check passed, so a duplicate inside the grid
        // never reaches the service.
        if (brResult.IsSuccess)
        {
          List<EntryBreeder> entryBreeders = new List<EntryBreeder>();
          EntryBreeder entryBreeder = new EntryBreeder
          {
            Id = CurrentItems.CurrentItem.Breeder.Id,
            EarTagNo = earTagNo
          };
          entryBreeders.Add(entryBreeder);

          // Exactly one breeder is sent, so only the first element of the reply is inspected.
          BusinessResult<List<EarTagNoUse>> brExistEarTagNos = ServiceProviderHelper<IBreedingEntryService>.Instance.ExistEarTagNos(productionUnitEntryId, entryBreeders);
          brResult.Merge(brExistEarTagNos);
          if (brResult.IsSuccess && brExistEarTagNos.Value.Count > 0 && brExistEarTagNos.Value[0].IsEarTagNoUse)
          {
            // When the ear tag has an output date, the user may confirm freeing it: OK sets
            // IsEarTagNoToDelete on the current row, any other answer adds the error and rejects
            // the value.
            if (brExistEarTagNos.Value[0].EarTagNoOutputDate.HasValue)
            {
              System.Windows.MessageBoxResult retDialogBox = DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.DeleteEarTagNo", earTagNo, brExistEarTagNos.Value[0].EarTagNoOutputDate.Value.ToString("d")));
              if (retDialogBox == System.Windows.MessageBoxResult.OK)
              {
                CurrentItems.CurrentItem.IsEarTagNoToDelete = true;
              }
              else
              {
                brResult.AddError(BusinessErrorKindsCore.EarTagNoExistWithNo, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.EarTagNoExistWithNo", earTagNo);
              }
            }
            else
            {
              // An ear tag in use without an output date is rejected with no prompt.
              brResult.AddError(BusinessErrorKindsCore.EarTagNoExistWithNo, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.EarTagNoExistWithNo", earTagNo);
            }
          }
        }
      }

      return brResult;
    }

    private void RegisterNoEntryProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, string> e)
    {
      e.EntityView.CheckBusinessResult(RegisterNoEntryChanging(CurrentItems.CurrentItem.ProductionUnitEntryId, e.ProposedValue));
    }

    private BusinessResult RegisterNoEntryChanging(Guid productionUnitEntryId, string registerNo)
    {
      BusinessResult brResult = new BusinessResult();

      // Mirrors EarTagNoEntryChanging: empty register numbers or no entry production unit skip
      // every check.
      if (!registerNo.IsNullOrEmpty() && !productionUnitEntryId.IsNullOrEmpty())
      {
        List<BreedingTransfer> breedingTransfers = (from transfer in CurrentEntities
                                                    where !transfer.BreedingEventOutputId.IsEqual(CurrentItems.CurrentItem.BreedingEventOutputId)
                                                    select transfer).ToList();

        if (BreedingTransferRule.IsUsedRegisterNo(productionUnitEntryId, registerNo, breedingTransfers))
        {
          brResult.AddError(BusinessErrorKindsCore.RegisterNoExistGrid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.RegisterNoExistGrid");
        }

        // Only a register number unused in the other rows is sent to the service.
        if (brResult.IsSuccess)

        {
          List<string> registerNos = new List<string>();
          registerNos.Add(registerNo);

          BusinessResult<List<RegisterNoUse>> brExistRegisterNos = ServiceProviderHelper<IBreedingEntryService>.Instance.ExistRegisterNos(productionUnitEntryId, registerNos);
          brResult.Merge(brExistRegisterNos);
          // One register number is sent, so only the first result is examined.
          if (brResult.IsSuccess && brExistRegisterNos.Value.Count > 0 && brExistRegisterNos.Value[0].IsRegisterNoUse)
          {
            if (brExistRegisterNos.Value[0].RegisterNoOutputDate.HasValue)
            {
              // If the number has an output date the user may confirm renumbering: OK sets
              // IsRegisterNoToRenumber on the current row, any other answer adds the error.
              System.Windows.MessageBoxResult retDialogBox = DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.RenumberRegisterNo", registerNo, brExistRegisterNos.Value[0].RegisterNoOutputDate.Value.ToString("d")));
              if (retDialogBox == System.Windows.MessageBoxResult.OK)
              {
                CurrentItems.CurrentItem.IsRegisterNoToRenumber = true;
              }
              else
              {
                brResult.AddError(BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.RegisterNoExistWithNo", registerNo);
              }
            }
            else
            {
              // In use with no output date, the number is rejected with no prompt.
              brResult.AddError(BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.Inputs.Entries.Errors.RegisterNoExistWithNo", registerNo);
            }
          }
        }
      }
      return brResult;
    }

    private void WeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, decimal?> e)
    {
      // The proposed weight, possibly null, is checked against the default context's limits, and
      // the breeder's sex is passed along with all four limits.
      e.EntityView.CheckBusinessResult(BreedingTransferRule.CheckTransferWeight(e.ProposedValue,
          e.EntityView.Breeder.Sex,
          BreedingPreferenceContext.DefaultContext.PreferenceLimit.GiltEntryWeightMin,
          BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullSowWeightMax,
          BreedingPreferenceContext.DefaultContext.PreferenceLimit.BoarEntryWeightMin,
          BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullBoarWeightMax));
    }

    /// <summary>
    /// <para xml:lang="fr">Méthode appelée si l'on souhaite remplacer l'enregistrement des entités.</para>
    /// <para xml:lang="en">Method called when entities need to be saved.</para>
    /// </summary>
    /// <param name="addedEntities">
    /// <para xml:lang="fr">Liste des entités ajoutées.</para>
    /// <para xml:lang="en">List of added entities.</para>
    /// </param>
    /// <param name="updatedEntities">
    /// <para xml:lang="fr">Liste des entités modifiées.</para>
    /// <para xml:lang="en">List of updated entities.</para>
    /// </param>
    /// <param name="deletedEntities">
    /// <para xml:lang="fr">Liste des entités supprimées.</para>
    /// <para xml:lang="en">List of deleted entities.</para>
    /// </param>
    /// <returns>
    /// <para xml:lang="fr">Résultat de la mise à jour.</para>
    /// <para xml:lang="en">The saving result.</para>
    /// </returns>
    /// <remarks>
    /// <para xml:lang="fr">La liste retournée remplacera la liste existante dans DeletedEntities.</para>
    /// </remarks>
    protected override BusinessResult<IList<BreedingTransfer>> Save(IList<BreedingTransfer> addedEntities, IList<BreedingTransfer> updatedEntities, IList<BreedingTransfer> deletedEntities)
    {
      //recheck the check of sow already input in context information with the current database saved informations
      BusinessResult<IList<BreedingTransfer>> brResult = new BusinessResult<IList<BreedingTransfer>>();
      // Distinct non-empty breeder ids across added, updated and deleted rows; deleted rows are
      // included so their breeders are reloaded too, though only added and updated rows are
      // checked below.
      List<Guid> breederIds = (from item in addedEntities.Union(updatedEntities).Where(item => !item.BreederId.IsNullOrEmpty()).Union(deletedEntities.Where(item => !item.BreederId.IsNullOrEmpty())) select item.BreederId).Distinct().ToList();
      // With no breeder on any changed row, the pre-save check is skipped entirely.
      if (breederIds.Count > 0)
      {
        //load transferBreeders with new data from data saved from database (not from cache !)
        BusinessResult<List<TransferBreeder>> brTransferBreeders = InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeders(CurrentNavigationContext.ProductionUnitId.Value, breederIds);
        brResult.Merge(brTransferBreeders);
        if (brResult.IsSuccess)
        {
          // Both added and updated rows are checked against the reloaded breeders and all errors
          // merge into one result.
          brResult.Merge(CheckBreedingTransfer(addedEntities, brTransferBreeders.Value));
          brResult.Merge(CheckBreedingTransfer(updatedEntities, brTransferBreeders.Value));
        }
      }
      
      // Pre-initialized with an empty BreedingTransferSaved so the lines after the service call
      // can read brSave.Value.
      BusinessResult<BreedingTransferSaved> brSave = new BusinessResult<BreedingTransferSaved> { Value = new BreedingTransferSaved() };
      // The service is called only when every check passed, so a single invalid row prevents the
      // whole save.
      if (brResult.IsSuccess)
      {
        brSave = ServiceProviderHelper<IBreedingTransferService>.Instance.SaveBreedingTransfers(
          UserContext.Current.Specification.Id,
          CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(),
          addedEntities.ToList(),
          updatedEntities.ToList(),
          deletedEntities.ToList());
        brResult.Merge(brSave);
        if (brResult.IsSuccess && brSave.Value != null && brSave.Value.NotDeletedIds.Any())
        {
          // Transfers the server refused to delete are matched by output event id against
          // DeletedEntities and returned, and per the remarks this list replaces DeletedEntities,
          // so those rows stay pending deletion.
          brResult.Value = (from entity in DeletedEntities
                            where brSave.Value.NotDeletedIds.Contains(entity.BreedingEventOutputId)
                            select entity).ToList();
        }
      }

      //Add breeder into Cache
      if (brResult.IsSuccess)
      {
        // Breeders returned by the save are cached for the current production unit, replacing data
        // the checks relied on.
        foreach (TransferBreeder transferBreeder in brSave.Value.TransferBreeders)
        {
          InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).AddToCache(CurrentNavigationContext.ProductionUnitId.Value, transferBreeder);
        }
      }
      // Every row view is refreshed whether or not the save succeeded.
      foreach (BreedingTransferView transferView in CurrentItems)
      {
        transferView.Refresh();
      }

      if (brResult.IsSuccess)
      {
        //update all batch because entries and outputs deleting, can update count on multiple batches in time on server side (for example when changing entry batch...)
        foreach (Guid breedingEventEntryId in (from item in addedEntities.Union(updatedEntities).Where(item => !item.BreederId.IsNullOrEmpty()).Union(deletedEntities.Where(item => !item.BreederId.IsNullOrEmpty())) select item.ProductionUnitEntryId).Distinct().ToList())
        {
          // Statistics are refreshed asynchronously once per distinct ProductionUnitEntryId of the
          // changed rows that have a breeder.
          InstanceFor<BatchDataProvider>(BatchDataProvider.Description).UpdateStatisticsAsync(breedingEventEntryId);
        }
      }

      return brResult;
    }

    /// <summary>
    /// <para xml:lang="fr">Convertit une entité en message de suppression.</para>
    /// <para xml:lang="en">Convert an entity as delete message .</para>
    /// </summary>
    /// <param name="entity">
    /// <para xml:lang="fr">La saisie du module.</para>
    /// <para xml:lang="en">The entry to convert.</para>
    /// </param>
    /// <returns>
    /// <para xml:lang="fr">Message de suppression.</para>
    /// <para xml:lang="en">The delete message.</para>
    /// </returns>
    protected override string EntityToText(BreedingTransfer entity)
    {
      // Null entities are rejected with ArgumentNullException instead of producing a message.
      if (entity == null)
      {
        throw new ArgumentNullException("entity");
      }
      // The breeder lookup here passes the entity's BreedingEventOutputId as the first argument,
      // where the other LoadBreeder calls pass the production unit id.
      var entityBreeder = InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeder(entity.BreedingEventOutputId, entity.BreederId);
      if (entityBreeder != null)
      {
        // The message shows the breeder's output register number and the transfer date in short
        // date format.
        return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferNotDeleted", entityBreeder.RegisterNoOutput, entity.TransferDate.Value.ToString("d"));
      }
      else
      {
        // Without a breeder the entity yields an empty string.
        return string.Empty;
      }
    }
    
    /// <summary>
    /// <para xml:lang="fr">Obtient la valeur pour la suppression.</para>
    /// <para xml:lang="en">Get resource keys for delete.</para>
    /// </summary>
    protected override string GetNotDeleteOneMessageResourceId
    {
      // Returns the text resolved through ApplicationResources, not the key itself; the three
      // getters below follow the same pattern.
      get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferNotDeletedOne"); }
    }

    /// <summary>
    /// <para xml:lang="fr">Obtient la valeur pour la suppression.</para>
    /// <para xml:lang="en">Get resource keys for delete.</para>
    /// </summary>
    protected override string GetNotDeleteLimited1MessageResourceId
    {
      get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferNotDeletedLimited1"); }
    }

    /// <summary>
    /// <para xml:lang="fr">Obtient la valeur pour la suppression.</para>
    /// <para xml:lang="en">Get resource keys for delete.</para>
    /// </summary>
    protected override string GetNotDeleteLimited2MessageResourceId
    {
      get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferNotDeletedLimited2"); }
    }

    /// <summary>
    /// <para xml:lang="fr">Obtient la valeur pour la suppression.</para>
    /// <para xml:lang="en">Get resource keys for delete.</para>
    /// </summary>
    protected override string GetNotDeleteMoreMessageResourceId
    {
      get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferNotDeletedMore"); }
    }
    #endregion
  }
}
