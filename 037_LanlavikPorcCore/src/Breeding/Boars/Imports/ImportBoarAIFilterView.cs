using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports {
  /// <summary>
  /// Définition de la vue associée à l'entité ImportBoarAIFilter
  /// </summary>
  public class ImportBoarAIFilterView : EntityViewBase<ImportBoarAIFilter> {

    #region Metadata

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityInstanceProperty<ImportBoarAIFilter, ImportBoarAIFilterView> ImportBoarAIFilterViewInstance;
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, Nullable<DateTime>> AvailableAtProperty;
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, String> BreedCodeProperty;
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, String> CenterAICodeProperty;
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, String> FarmAISiteNumberProperty;
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, Nullable<Int32>> InProductionSinceProperty;
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, Nullable<Int32>> BornSinceProperty;

    static ImportBoarAIFilterView() {
      ImportBoarAIFilterViewInstance = new EntityInstanceProperty<ImportBoarAIFilter, ImportBoarAIFilterView>();
      AvailableAtProperty = new EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, Nullable<DateTime>>("AvailableAt");
      BreedCodeProperty = new EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, String>("BreedCode");
      CenterAICodeProperty = new EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, String>("CenterAICode");
      FarmAISiteNumberProperty = new EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, String>("FarmAISiteNumber");
      InProductionSinceProperty = new EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, Nullable<Int32>>("InProductionSince");
      BornSinceProperty = new EntityValueProperty<ImportBoarAIFilter, ImportBoarAIFilterView, Nullable<Int32>>("BornSince");
      POValuePropertyDescriptorHelper.SetInputProperty(BornSinceProperty, Common.POPropertyType.PositiveTwoDigitsIntegerValue);
      POValuePropertyDescriptorHelper.SetInputProperty(InProductionSinceProperty, Common.POPropertyType.PositiveTwoDigitsIntegerValue);
      POValuePropertyDescriptorHelper.SetInputProperty(BreedCodeProperty, Common.POPropertyType.Code);
      BornSinceProperty.MinValue = 1; // Ne pas mettre zero car il s'afficherest (alors que null ne s'affiche pas)
      InProductionSinceProperty.MinValue = 1; // Ne pas mettre zero car il s'afficherest (alors que null ne s'affiche pas)
    }
    #endregion

    #region Property wrappers

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<DateTime> AvailableAt {
      get { return this.GetValue<Nullable<DateTime>>(AvailableAtProperty); }
      set { this.SetValue<Nullable<DateTime>>(AvailableAtProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public String BreedCode {
      get { return this.GetValue<String>(BreedCodeProperty); }
      set { this.SetValue<String>(BreedCodeProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public String CenterAICode {
      get { return this.GetValue<String>(CenterAICodeProperty); }
      set { this.SetValue<String>(CenterAICodeProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public String FarmAISiteNumber {
      get { return this.GetValue<String>(FarmAISiteNumberProperty); }
      set { this.SetValue<String>(FarmAISiteNumberProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<Int32> InProductionSince {
      get { return this.GetValue<Nullable<Int32>>(InProductionSinceProperty); }
      set { this.SetValue<Nullable<Int32>>(InProductionSinceProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<Int32> BornSince {
      get { return this.GetValue<Nullable<Int32>>(BornSinceProperty); }
      set { this.SetValue<Nullable<Int32>>(BornSinceProperty, value); }
    }

    #endregion
  }
}
