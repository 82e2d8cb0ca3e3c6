using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment
{
   /// <summary>
   /// Class declaration for UITreatmentAnalysisGraph view
   /// </summary>
   public class UITreatmentAnalysisGraphView : EntityViewBase<UITreatmentAnalysisGraph>
   {
      #region Public attributes

      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityInstanceProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView> UITreatmentAnalysisGraphViewInstance = new EntityInstanceProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView>();
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView, string> TreatmentMonthProperty = new EntityValueProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView, string>("TreatmentMonth");
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string TreatmentMonth
      {
         get { return GetValue<string>(TreatmentMonthProperty); }
         set { SetValue<string>(TreatmentMonthProperty, value); }
      }
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView, Nullable<int>> XValueProperty = new EntityValueProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView, Nullable<int>>("XValue");
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> XValue
      {
         get { return GetValue<Nullable<int>>(XValueProperty); }
         set { SetValue<Nullable<int>>(XValueProperty, value); }
      }
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView, Nullable<int>> CurrentTreatmentsNumberProperty = new EntityValueProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView, Nullable<int>>("CurrentTreatmentsNumber");
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> CurrentTreatmentsNumber
      {
         get { return GetValue<Nullable<int>>(CurrentTreatmentsNumberProperty); }
         set { SetValue<Nullable<int>>(CurrentTreatmentsNumberProperty, value); }
      }
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView, Nullable<int>> PreviousTreatmentsNumberProperty = new EntityValueProperty<UITreatmentAnalysisGraph, UITreatmentAnalysisGraphView, Nullable<int>>("PreviousTreatmentsNumber");
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> PreviousTreatmentsNumber
      {
         get { return GetValue<Nullable<int>>(PreviousTreatmentsNumberProperty); }
         set { SetValue<Nullable<int>>(PreviousTreatmentsNumberProperty, value); }
      }
      #endregion

      #region Public methods

      /// <summary>
      /// TreatmentMonth's short name.
      /// </summary>
      public string TreatmentMonthShortName
      {
         get
         {
            return HealthAnalysisRule.TreatmentMonthShortName(TreatmentMonth);
         }
      }
      #endregion
   }
}
