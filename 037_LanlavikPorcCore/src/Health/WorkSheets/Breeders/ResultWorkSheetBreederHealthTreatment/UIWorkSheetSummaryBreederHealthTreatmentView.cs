namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment
{
  
  using Lanlavik.Windows.Data;
  
  using Lanlavik.Windows.Data.PropertyDescription;
  
  using System;
  
  using System.Collections.Generic;
  
  
  
  
  using System.CodeDom.Compiler;
  
  /// <summary>
  /// Composant d'accès aux données de l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
  /// </summary>
  public class UIWorkSheetSummaryBreederHealthTreatmentView : EntityViewBase<UIWorkSheetSummaryBreederHealthTreatment>
  {
    /// <summary>
    /// Descripteur de la valeur liée à l'instance de l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/> liée à votre composant d'accès aux données.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityInstanceProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView> UIWorkSheetSummaryBreederHealthTreatmentViewInstance = new EntityInstanceProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView>();
    
    #region Entity properties

    /// <summary>
    /// <para>
    /// Obtient ou définit de Batch Name.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Batch Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string BatchName
    {
      get
      {
        return this.GetValue(BatchNameProperty);
      }
      set
      {
        this.SetValue(BatchNameProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Batch Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> BatchNameProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"BatchName");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit de Veterinary Product Name.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Veterinary Product Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string VeterinaryProductName
    {
      get
      {
        return this.GetValue(VeterinaryProductNameProperty);
      }
      set
      {
        this.SetValue(VeterinaryProductNameProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Veterinary Product Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> VeterinaryProductNameProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"VeterinaryProductName");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit le nom court du produit vétérinaire.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Veterinary Product Short Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string VeterinaryProductShortName
    {
      get
      {
        return this.GetValue(VeterinaryProductShortNameProperty);
      }
      set
      {
        this.SetValue(VeterinaryProductShortNameProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Veterinary Product Short Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> VeterinaryProductShortNameProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"VeterinaryProductShortName");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit de Scheduled Date.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Scheduled Date pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<DateTime> ScheduledDate
    {
      get
      {
        return this.GetValue(ScheduledDateProperty);
      }
      set
      {
        this.SetValue(ScheduledDateProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Scheduled Date pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<DateTime>> ScheduledDateProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<DateTime>>(@"ScheduledDate");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit de Scheduled Week Number.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Scheduled Week Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string ScheduledWeekNumber
    {
      get
      {
        return this.GetValue(ScheduledWeekNumberProperty);
      }
      set
      {
        this.SetValue(ScheduledWeekNumberProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Scheduled Week Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> ScheduledWeekNumberProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"ScheduledWeekNumber");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit de Scheduled Day.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Scheduled Day pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string ScheduledDay
    {
      get
      {
        return this.GetValue(ScheduledDayProperty);
      }
      set
      {
        this.SetValue(ScheduledDayProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Scheduled Day pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> ScheduledDayProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"ScheduledDay");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit le nombre de truies.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Females Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> FemalesNumber
    {
      get
      {
        return this.GetValue(FemalesNumberProperty);
      }
      set
      {
        this.SetValue(FemalesNumberProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Females Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>> FemalesNumberProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>>(@"FemalesNumber");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit le nombre de verrats.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Boars Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> BoarsNumber
    {
      get
      {
        return this.GetValue(BoarsNumberProperty);
      }
      set
      {
        this.SetValue(BoarsNumberProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Boars Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>> BoarsNumberProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>>(@"BoarsNumber");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit le nombre de cochettes.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Gilts Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> GiltsNumber
    {
      get
      {
        return this.GetValue(GiltsNumberProperty);
      }
      set
      {
        this.SetValue(GiltsNumberProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Gilts Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>> GiltsNumberProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>>(@"GiltsNumber");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit le nombre de truies primipares.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété First Parity Sows Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> FirstParitySowsNumber
    {
      get
      {
        return this.GetValue(FirstParitySowsNumberProperty);
      }
      set
      {
        this.SetValue(FirstParitySowsNumberProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété First Parity Sows Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>> FirstParitySowsNumberProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>>(@"FirstParitySowsNumber");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit le nombre de truies de parité 2.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Parity Two Sows Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> ParityTwoSowsNumber
    {
      get
      {
        return this.GetValue(ParityTwoSowsNumberProperty);
      }
      set
      {
        this.SetValue(ParityTwoSowsNumberProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Parity Two Sows Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>> ParityTwoSowsNumberProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>>(@"ParityTwoSowsNumber");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit le nombre d'animaux.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Breeders Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Nullable<int> BreedersNumber
    {
      get
      {
        return this.GetValue(BreedersNumberProperty);
      }
      set
      {
        this.SetValue(BreedersNumberProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Breeders Number pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>> BreedersNumberProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, System.Nullable<int>>(@"BreedersNumber");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit la liste des animaux.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Breeders List pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string BreedersList
    {
      get
      {
        return this.GetValue(BreedersListProperty);
      }
      set
      {
        this.SetValue(BreedersListProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Breeders List pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> BreedersListProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"BreedersList");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit le code de la classe thérapeutique.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Therapeutic Class Code pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string TherapeuticClassCode
    {
      get
      {
        return this.GetValue(TherapeuticClassCodeProperty);
      }
      set
      {
        this.SetValue(TherapeuticClassCodeProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Therapeutic Class Code pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> TherapeuticClassCodeProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"TherapeuticClassCode");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit de Therapeutic Class Name.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Therapeutic Class Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string TherapeuticClassName
    {
      get
      {
        return this.GetValue(TherapeuticClassNameProperty);
      }
      set
      {
        this.SetValue(TherapeuticClassNameProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Therapeutic Class Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> TherapeuticClassNameProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"TherapeuticClassName");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit de Health Protocol Name.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Health Protocol Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string HealthProtocolName
    {
      get
      {
        return this.GetValue(HealthProtocolNameProperty);
      }
      set
      {
        this.SetValue(HealthProtocolNameProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Health Protocol Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> HealthProtocolNameProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"HealthProtocolName");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit le nom court du protocole sanitaire.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Health Protocol Short Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string HealthProtocolShortName
    {
      get
      {
        return this.GetValue(HealthProtocolShortNameProperty);
      }
      set
      {
        this.SetValue(HealthProtocolShortNameProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Health Protocol Short Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> HealthProtocolShortNameProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"HealthProtocolShortName");
    
    /// <summary>
    /// <para>
    /// Obtient ou définit de Health Reason Name.
    /// </para>
    /// </summary>
    /// <value>
    /// Valeur de la propriété Health Reason Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </value>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string HealthReasonName
    {
      get
      {
        return this.GetValue(HealthReasonNameProperty);
      }
      set
      {
        this.SetValue(HealthReasonNameProperty, value);
      }
    }
    /// <summary>
    /// Descripteur de la propriété Health Reason Name pour l'entité <see cref="UIWorkSheetSummaryBreederHealthTreatment"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string> HealthReasonNameProperty = new EntityValueProperty<UIWorkSheetSummaryBreederHealthTreatment, UIWorkSheetSummaryBreederHealthTreatmentView, string>(@"HealthReasonName");
    #endregion
  }
}
