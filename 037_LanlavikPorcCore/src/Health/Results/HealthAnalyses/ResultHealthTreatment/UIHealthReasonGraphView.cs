using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Health;
using System;
using System.Reflection;
using System.Text;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment
{
   /// <summary>
   /// Class declaration for UIHealthReasonGraph view
   /// </summary>
   public class UIHealthReasonGraphView : EntityViewBase<UIHealthReasonGraph>
   {
      #region Public attributes

      /// <summary>
      /// Field reference for property 'Selected'.
      /// </summary>
      public static readonly ViewValueProperty<UIHealthReasonGraphView, bool> SelectedProperty = new ViewValueProperty<UIHealthReasonGraphView, bool>("Selected");
      #endregion

      #region Public properties

      /// <summary>Uid de l'instance de view 'UIHealthReasonGraph'</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityInstanceProperty<UIHealthReasonGraph, UIHealthReasonGraphView> UIHealthReasonGraphViewInstance = new EntityInstanceProperty<UIHealthReasonGraph, UIHealthReasonGraphView>();

      /// <summary>Field reference for property 'HealthReasonId'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UIHealthReasonGraph, UIHealthReasonGraphView, Guid> HealthReasonIdProperty = new EntityValueProperty<UIHealthReasonGraph, UIHealthReasonGraphView, Guid>("HealthReasonId");

      /// <summary>Get and set the property value of the field 'HealthReasonId'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Guid HealthReasonId
      {
         get { return GetValue<Guid>(HealthReasonIdProperty); }
         set { SetValue<Guid>(HealthReasonIdProperty, value); }
      }

      /// <summary>Field reference for property 'XValue'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UIHealthReasonGraph, UIHealthReasonGraphView, Nullable<int>> XValueProperty = new EntityValueProperty<UIHealthReasonGraph, UIHealthReasonGraphView, Nullable<int>>("XValue");

      /// <summary>Get and set the property value of the field 'XValue'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> XValue
      {
         get { return GetValue<Nullable<int>>(XValueProperty); }
         set { SetValue<Nullable<int>>(XValueProperty, value); }
      }

      /// <summary>Field reference for property 'CurrentTreatmentsNumber'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UIHealthReasonGraph, UIHealthReasonGraphView, Nullable<int>> CurrentTreatmentsNumberProperty = new EntityValueProperty<UIHealthReasonGraph, UIHealthReasonGraphView, Nullable<int>>("CurrentTreatmentsNumber");

      /// <summary>Get and set the property value of the field 'CurrentTreatmentsNumber'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> CurrentTreatmentsNumber
      {
         get { return GetValue<Nullable<int>>(CurrentTreatmentsNumberProperty); }
         set { SetValue<Nullable<int>>(CurrentTreatmentsNumberProperty, value); }
      }

      /// <summary>Field reference for property 'PreviousTreatmentsNumber'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UIHealthReasonGraph, UIHealthReasonGraphView, Nullable<int>> PreviousTreatmentsNumberProperty = new EntityValueProperty<UIHealthReasonGraph, UIHealthReasonGraphView, Nullable<int>>("PreviousTreatmentsNumber");

      /// <summary>Get and set the property value of the field 'PreviousTreatmentsNumber'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> PreviousTreatmentsNumber
      {
         get { return GetValue<Nullable<int>>(PreviousTreatmentsNumberProperty); }
         set { SetValue<Nullable<int>>(PreviousTreatmentsNumberProperty, value); }
      }
      #endregion

      #region Public methods

      public string HealthReasonName
      {
         get
         {
            string result = string.Empty;
            if (HealthReasonId.IsNullOrEmpty())
            {
               result = ApplicationResources.Instance.GetString("Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.EmptyHealthReason");
            }
            else
            {
               BusinessResult<HealthReason> hrResult = ((HealthReasonDataProvider)Module.InstanceFor(HealthReasonDataProvider.Description)).LoadHealthReason(HealthReasonId);
               CheckBusinessResult(hrResult);
               if (hrResult.IsSuccess)
               {
                  result = hrResult.Value.Name;
               }
            }
            return result;
         }
      }

      /// <summary>
      /// Get the property value of the field 'Selected'.
      /// </summary>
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
            return !((ResultHealthAnalysisModule)Module).CurrentHealthReasonId.HasValue || ((ResultHealthAnalysisModule)Module).CurrentHealthReasonId.IsEqual(HealthReasonId) ? 1d : .3d;
         }
      }
      #endregion
   }
}
