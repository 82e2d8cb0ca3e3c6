namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
  using System;
  using System.Linq;
  using Lanlavik.ComponentModel;
  using Lanlavik.Progiciel.Windows;
  using Lanlavik.Rights;
  using Lanlavik.ServiceModel;
  using Lanlavik.Windows;
  using Lanlavik.Windows.Controls;
  using Lanlavik.Windows.Data;
  using Lanlavik.Windows.Data.Internal;
  using Lanlavik.Windows.Data.PropertyDescription;
  using Lanlavik.Windows.Lookups;
  using Lanlavik.Windows.Rights;
  using Lanlavik.Porc.Core.Common.Localizations;
  using Lanlavik.Porc.Core.Administration;
  using Lanlavik.Porc.Core.Breeding.Preferences;
  using Lanlavik.Porc.Core.Common;
  using Lanlavik.Porc.Core.Company;
  using Lanlavik.Porc.Core.Common.Modules;
  using Lanlavik.Porc.Core.Company.Navigations;

  /// <summary>
  /// Logique d'interaction pour InputDefaultValueBreedingTransferForm.xaml
  /// </summary>
  public partial class InputDefaultValueBreedingTransferForm : UIForm
  {
    /// <summary>
    /// Overrides the UI Module to use.
    /// </summary>
    private void InitializeModule()
    {
      InternalModule = UIModuleFactory.CreateModule<InputDefaultValueBreedingTransferModule>();
    }

    /// <summary>
    /// Gets or sets the module of the form.
    /// </summary>
    public InputDefaultValueBreedingTransferModule Module
    {
      get
      {
        return (InputDefaultValueBreedingTransferModule)this.InternalModule;
      }
      set
      {
        this.InternalModule = value;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="InputDefaultValueBreedingTransferForm"/> class.
    /// </summary>
    public InputDefaultValueBreedingTransferForm()
      : this(null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="InputDefaultValueBreedingTransferForm"/> class.
    /// </summary>
    /// <param name="objectProvider">The object provider to use.</param>
    public InputDefaultValueBreedingTransferForm(IUIModule objectProvider)
    {
      // Required to initialize variables
      this.InitializeComponent();

      // Without a supplied module the form builds its own and leaves CurrentEntity unset; the
      // caller must then call Initialize or set it.
      if (objectProvider == null)
      {
        // The Module is not provided -> we have to create the module

        // We create the Module
        this.InitializeModule();
        return;
      }

      // The Module is provided -> we are supposed to use the object provider

      this.Module = objectProvider.InstanceFor<InputDefaultValueBreedingTransferModule>(InputDefaultValueBreedingTransferModule.InputDefaultValueBreedingTransferModuleDescription);
      // Only a parent transfer module carries the default values to edit; any other provider
      // leaves CurrentEntity as the factory set it.
      if (objectProvider is InputBreedingTransferModule)
      {
        this.Module.CurrentEntity = ((InputBreedingTransferModule)objectProvider).InputDefaultValue;
      }
    }
  }

  /// <summary>
  /// The module of the default value breeding transfer form.
  /// </summary>
  public class InputDefaultValueBreedingTransferModule : POInputItemModule<DefaultValueBreedingTransfer, InputDefaultValueBreedingTransfer.DefaultValueBreedingTransferView>
  {
    /// <summary>
    /// Transient scope, so each InstanceFor call yields a fresh module rather than one shared
    /// between forms.
    /// </summary>
    public static readonly ObjectDescription<InputDefaultValueBreedingTransferModule> InputDefaultValueBreedingTransferModuleDescription = new ObjectDescription<InputDefaultValueBreedingTransferModule>(ObjectScope.Transient);

    public static bool IsInputBreederWeight
    {
      get
      {
        // True as soon as any production unit preference asks for breeder weight, not only the
        // unit being transferred from.
        return BreedingPreferenceContext.DefaultContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreederWeight);
      }
    }

    public RightType ProductionUnitOutputRightType
    {
      get
      {
        // The output unit can be changed only when the navigation context holds several breeding
        // units; with one unit there is no other choice, so it is read-only.
        if (this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
        {
          return RightType.Update;
        }

        return RightType.Read;
      }
    }

    /// <summary>
    /// Attaches the output unit handler once for the type; it runs on the module of the view whose
    /// output unit changed.
    /// </summary>
    static InputDefaultValueBreedingTransferModule()
    {
      InputDefaultValueBreedingTransfer.DefaultValueBreedingTransferView.ProductionUnitOutputIdProperty.Changed += OnProductionUnitOutputIdProperty_Changed;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="InputDefaultValueBreedingTransferModule"/> class.
    /// </summary>
    public InputDefaultValueBreedingTransferModule()
      : base(new UIModuleOption[] { UIModuleBaseOptions.ReadOnly })
    {
    }

    /// <summary>
    /// Initializes the current Module from an entity.
    /// </summary>
    /// <param name="entity">The entity to use.</param>
    public void Initialize(DefaultValueBreedingTransfer entity)
    {
      this.CurrentEntity = entity;
    }

    /// <summary>
    /// Called when the module is initialized.
    /// </summary>
    public override void OnInitialized()
    {
      base.OnInitialized();
    }

    private static void OnProductionUnitOutputIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingTransfer, InputDefaultValueBreedingTransfer.DefaultValueBreedingTransferView, Guid?> e)
    {
      var module = e.EntityView.Module as InputDefaultValueBreedingTransferModule;
      if (module != null)
      {
        module.ProductionUnitOutputIdProperty_Changed(sender, e);
      }
    }

    private void ProductionUnitOutputIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingTransfer, InputDefaultValueBreedingTransfer.DefaultValueBreedingTransferView, Guid?> e)
    {
      // Clearing the output unit keeps the current entry unit and checkbox values untouched.
      if (e.CurrentValue != null)
      {
        // A transfer cannot go from a unit to itself, so an entry unit equal to the new output
        // unit is cleared.
        if (e.CurrentValue == e.EntityView.ProductionUnitEntryId)
        {
          e.EntityView.ProductionUnitEntryId = null;
        }

        // Defaults are read per output unit and per user, so two users may get different keep
        // flags for the same unit.
        var result = ServiceProviderHelper<IBreedingTransferService>.Instance.LoadDefaultValues(e.CurrentValue.Value, this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.UserId);
        // On a failed call or an empty result the checkboxes keep their previous values.
        if (this.CheckBusinessResult(result) && result.Value != null)
        {
          e.EntityView.KeepRegisterNo = result.Value.KeepRegisterNo;
          e.EntityView.KeepEarTagNo = result.Value.KeepEarTagNo;
        }
      }
    }
  }
}
