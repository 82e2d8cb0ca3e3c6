using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Health;
using System;
using System.Reflection;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment
{
   /// <summary>
   /// Class declaration for UITherapeuticClassGraph view
   /// </summary>
   public class UITherapeuticClassGraphView : EntityViewBase<UITherapeuticClassGraph>
   {
      #region Public attributes

      /// <summary>Uid de l'instance de view 'UITherapeuticClassGraph'</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityInstanceProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView> UITherapeuticClassGraphViewInstance = new EntityInstanceProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView>();

      /// <summary>Field reference for property 'TherapeuticClassId'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView, string> TherapeuticClassIdProperty = new EntityValueProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView, string>("TherapeuticClassId");

      /// <summary>Get and set the property value of the field 'TherapeuticClassId'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string TherapeuticClassId
      {
         get { return GetValue<string>(TherapeuticClassIdProperty); }
         set { SetValue<string>(TherapeuticClassIdProperty, value); }
      }

      /// <summary>Field reference for property 'XValue'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView, Nullable<int>> XValueProperty = new EntityValueProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView, Nullable<int>>("XValue");

      /// <summary>Get and set the property value of the field 'XValue'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> XValue
      {
         get { return GetValue<Nullable<int>>(XValueProperty); }
         set { SetValue<Nullable<int>>(XValueProperty, value); }
      }

      /// <summary>Field reference for property 'CurrentTreatmentsNumber'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView, Nullable<int>> CurrentTreatmentsNumberProperty = new EntityValueProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView, Nullable<int>>("CurrentTreatmentsNumber");

      /// <summary>Get and set the property value of the field 'CurrentTreatmentsNumber'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> CurrentTreatmentsNumber
      {
         get { return GetValue<Nullable<int>>(CurrentTreatmentsNumberProperty); }
         set { SetValue<Nullable<int>>(CurrentTreatmentsNumberProperty, value); }
      }

      /// <summary>Field reference for property 'PreviousTreatmentsNumber'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView, Nullable<int>> PreviousTreatmentsNumberProperty = new EntityValueProperty<UITherapeuticClassGraph, UITherapeuticClassGraphView, Nullable<int>>("PreviousTreatmentsNumber");

      /// <summary>Get and set the property value of the field 'PreviousTreatmentsNumber'.</summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public Nullable<int> PreviousTreatmentsNumber
      {
         get { return GetValue<Nullable<int>>(PreviousTreatmentsNumberProperty); }
         set { SetValue<Nullable<int>>(PreviousTreatmentsNumberProperty, value); }
      }
      #endregion

      #region Public methods

      public string TherapeuticClassName
      {
         get
         {
            string result = string.Empty;
            BusinessResult<TherapeuticClass> tcResult = ((TherapeuticClassDataProvider)Module.InstanceFor(TherapeuticClassDataProvider.Description)).GetTherapeuticClass(TherapeuticClassId);
            if (CheckBusinessResult(tcResult) && tcResult.Value != null)
            {
               result = tcResult.Value.Name;
            }
            return result;
         }
      }
      #endregion
   }
}
