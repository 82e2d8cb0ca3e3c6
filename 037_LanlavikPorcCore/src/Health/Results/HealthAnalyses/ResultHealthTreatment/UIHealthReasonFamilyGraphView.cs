using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using System;
using System.Reflection;
using System.Text;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment
{
   /// <summary>
   /// Class declaration for UIHealthReasonFamilyGraph view
   /// </summary>
   public class UIHealthReasonFamilyGraphView : EntityViewBase<UIHealthReasonFamilyGraph>
   {
      #region Public attributes

      /// <summary>Field reference for property 'Selected'.</summary>
      public static readonly ViewValueProperty<UIHealthReasonFamilyGraphView, bool> SelectedProperty = new ViewValueProperty<UIHealthReasonFamilyGraphView, bool>("Selected");

      #endregion

      #region Public properties

      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityInstanceProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView> UIHealthReasonFamilyGraphViewInstance = new EntityInstanceProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView>();
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView, string> HealthReasonFamilyIdProperty = new EntityValueProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView, string>("HealthReasonFamilyId");
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string HealthReasonFamilyId
      {
         get { return GetValue<string>(HealthReasonFamilyIdProperty); }
         set { SetValue<string>(HealthReasonFamilyIdProperty, value); }
      }
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView, Nullable<int>> XValueProperty = new EntityValueProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView, Nullable<int>>("XValue");
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> XValue
      {
         get { return GetValue<Nullable<int>>(XValueProperty); }
         set { SetValue<Nullable<int>>(XValueProperty, value); }
      }
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView, Nullable<int>> CurrentTreatmentsNumberProperty = new EntityValueProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView, Nullable<int>>("CurrentTreatmentsNumber");
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> CurrentTreatmentsNumber
      {
         get { return GetValue<Nullable<int>>(CurrentTreatmentsNumberProperty); }
         set { SetValue<Nullable<int>>(CurrentTreatmentsNumberProperty, value); }
      }
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView, Nullable<int>> PreviousTreatmentsNumberProperty = new EntityValueProperty<UIHealthReasonFamilyGraph, UIHealthReasonFamilyGraphView, Nullable<int>>("PreviousTreatmentsNumber");
      
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> PreviousTreatmentsNumber
      {
         get { return GetValue<Nullable<int>>(PreviousTreatmentsNumberProperty); }
         set { SetValue<Nullable<int>>(PreviousTreatmentsNumberProperty, value); }
      }
      #endregion

      #region Public methods

      /// <summary>Get the property value of the field 'Selected'.</summary>
      public bool Selected
      {
         get { return GetValue<bool>(SelectedProperty); }
         set { SetValue<bool>(SelectedProperty, value); }
      }

      [DependOn("Selected")]
      public double Opacity
      {
         get
         {
            return string.IsNullOrEmpty(((ResultHealthAnalysisModule)Module).CurrentHealthReasonFamilyId) || ((ResultHealthAnalysisModule)Module).CurrentHealthReasonFamilyId == HealthReasonFamilyId ? 1d : .3d;
         }
      }

      public string Name
      {
         get
         {
            if (HealthReasonFamilyId == Constants.NullHealthReasonFamilyId)
            {
               return ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.NullHealthReasonFamily");
            }
            else
            {
               BusinessResult<HealthReasonFamily> result = ((HealthReasonFamilyDataProvider)Module.InstanceFor(HealthReasonFamilyDataProvider.Description)).GetHealthReasonFamily(HealthReasonFamilyId);
               if (CheckBusinessResult(result))
               {
                  return result.Value.Name;
               }
            }
            return String.Empty;
         }
      }
      #endregion
   }
}
