namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSow
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    public class UIGestationFlowSowView : EntityViewBase<UIGestationFlowSow>
    {
        #region Static public class fields
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityInstanceProperty<UIGestationFlowSow, UIGestationFlowSowView> UIGestationFlowSowViewInstance = new EntityInstanceProperty<UIGestationFlowSow, UIGestationFlowSowView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,System.Guid> ProductionUnitIdProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,System.Guid>("ProductionUnitId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Boolean>> IsInputAdditionalNoProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Boolean>>("IsInputAdditionalNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Boolean>> IsInputBreedProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Boolean>>("IsInputBreed");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Boolean>> IsInputSowGroupProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Boolean>>("IsInputSowGroup");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.DateTime>> CoveringStartDateProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.DateTime>>("CoveringStartDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.DateTime>> CoveringEndDateProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.DateTime>>("CoveringEndDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,System.String> BatchNameProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,System.String>("BatchName");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Int32>> WeekOrderProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Int32>>("WeekOrder");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityListPrimitiveProperty<UIGestationFlowSow, UIGestationFlowSowView,BatchExitKind> BatchExitKindsProperty = new EntityListPrimitiveProperty<UIGestationFlowSow, UIGestationFlowSowView,BatchExitKind>("BatchExitKinds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<GestationFlowKind>> GestationFlowKindProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<GestationFlowKind>>("GestationFlowKind");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Boolean>> ShowPregnancySowsProperty = new EntityValueProperty<UIGestationFlowSow, UIGestationFlowSowView,Nullable<System.Boolean>>("ShowPregnancySows");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityListProperty<UIGestationFlowSow, UIGestationFlowSowView,GestationFlowSow,GestationFlowSowView> PregnancySowsProperty = new EntityListProperty<UIGestationFlowSow, UIGestationFlowSowView,GestationFlowSow,GestationFlowSowView>("PregnancySows");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public static readonly EntityListProperty<UIGestationFlowSow, UIGestationFlowSowView,GestationFlowSow,GestationFlowSowView> GestationExitSowsProperty = new EntityListProperty<UIGestationFlowSow, UIGestationFlowSowView,GestationFlowSow,GestationFlowSowView>("GestationExitSows");
        #endregion
        #region Public class attributes
        public string CoveredSowsList
        {
            get
            {
                string label = string.Empty;
                if (this.ShowPregnancySows == true && this.BatchName.IsNullOrEmpty())
                {
                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsList", this.CoveringStartDate, this.CoveringEndDate);
                }
                else if (this.ShowPregnancySows == true && !this.BatchName.IsNullOrEmpty())
                {
                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListBatch", this.BatchName);
                }
                else if (this.ShowPregnancySows != true && this.GestationFlowKind.HasValue && this.BatchName.IsNullOrEmpty() && this.CoveringStartDate.HasValue && this.WeekOrder.HasValue == false)
                {
                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitCauses", this.CoveringStartDate, this.CoveringEndDate, this.GestationFlowKind.GetResourceString());
                }
                else if (this.ShowPregnancySows != true && this.GestationFlowKind.HasValue && !this.BatchName.IsNullOrEmpty() && this.CoveringStartDate.HasValue == false && this.WeekOrder.HasValue == false)
                {
                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitBatchCauses", this.BatchName, this.GestationFlowKind.GetResourceString());
                }
                else if (this.ShowPregnancySows != true && this.BatchExitKinds.IsNullOrEmpty() && !this.GestationFlowKind.HasValue && this.BatchName.IsNullOrEmpty() && this.WeekOrder.HasValue == false)
                {
                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExit", this.CoveringStartDate, this.CoveringEndDate);
                }
                else if (this.ShowPregnancySows != true && !this.BatchExitKinds.IsNullOrEmpty() && !this.GestationFlowKind.HasValue && this.BatchName.IsNullOrEmpty() && this.CoveringStartDate.HasValue && this.WeekOrder.HasValue == false)
                {
                    string causes = string.Empty;
                    foreach (BatchExitKind kind in this.BatchExitKinds)
                    {
                        causes += causes.IsNullOrEmpty() ? string.Empty : ",";
                        causes += kind.GetResourceString();
                    }

                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitCauses", this.CoveringStartDate, this.CoveringEndDate, causes);
                }
                else if (this.ShowPregnancySows != true && this.BatchExitKinds.IsNullOrEmpty() && !this.GestationFlowKind.HasValue && !this.BatchName.IsNullOrEmpty() && this.WeekOrder.HasValue == false)
                {
                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitBatch", this.BatchName);
                }
                else if (this.ShowPregnancySows != true && !this.BatchExitKinds.IsNullOrEmpty() && !this.BatchName.IsNullOrEmpty() && this.CoveringStartDate.HasValue == false && this.WeekOrder.HasValue == false)
                {
                    string causes = string.Empty;
                    foreach (BatchExitKind kind in this.BatchExitKinds)
                    {
                        causes += causes.IsNullOrEmpty() ? string.Empty : ",";
                        causes += kind.GetResourceString();
                    }

                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitBatchCauses", this.BatchName, causes);
                }
                else if (this.ShowPregnancySows != true && !this.BatchExitKinds.IsNullOrEmpty() && this.BatchName.IsNullOrEmpty() && this.CoveringStartDate.HasValue == false && this.WeekOrder.HasValue == false)
                {
                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitCause", this.BatchExitKinds[0].GetResourceString());
                }
                else if (this.ShowPregnancySows != true && this.BatchExitKinds.IsNullOrEmpty() && !this.GestationFlowKind.HasValue && this.WeekOrder.HasValue)
                {
                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitWeek", this.WeekOrder);
                }
                else if (this.ShowPregnancySows != true && !this.BatchExitKinds.IsNullOrEmpty() && this.WeekOrder.HasValue)
                {
                    string causes = string.Empty;
                    foreach (BatchExitKind kind in this.BatchExitKinds)
                    {
                        causes += causes.IsNullOrEmpty() ? string.Empty : ",";
                        causes += kind.GetResourceString();
                    }

                    label = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitWeekCauses", this.WeekOrder, causes);
                }

                return label;
            }
        }

        [DependOn("PregnancySows.Count")]
        public string GestationFlowSowsNumber
        {
            get { return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.GestationFlowSowsNumber", this.PregnancySows.Count); }
        }

        [DependOn("GestationExitSows.Count")]
        public string GestationFlowExitSowsNumber
        {
            get { return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.GestationFlowExitSowsNumber", this.GestationExitSows.Count); }
        }
        #endregion
        #region Static Instance Accessor
        #endregion
        #region Static Enumerated Property Accessors
        #endregion
        #region Public Instance Property Accessors
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public System.Guid ProductionUnitId { get { return this.GetValue<System.Guid>(ProductionUnitIdProperty); } set { this.SetValue<System.Guid>(ProductionUnitIdProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public Nullable<System.Boolean> IsInputAdditionalNo { get { return this.GetValue<Nullable<System.Boolean>>(IsInputAdditionalNoProperty); } set { this.SetValue<Nullable<System.Boolean>>(IsInputAdditionalNoProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public Nullable<System.Boolean> IsInputBreed { get { return this.GetValue<Nullable<System.Boolean>>(IsInputBreedProperty); } set { this.SetValue<Nullable<System.Boolean>>(IsInputBreedProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public Nullable<System.Boolean> IsInputSowGroup { get { return this.GetValue<Nullable<System.Boolean>>(IsInputSowGroupProperty); } set { this.SetValue<Nullable<System.Boolean>>(IsInputSowGroupProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public Nullable<System.DateTime> CoveringStartDate { get { return this.GetValue<Nullable<System.DateTime>>(CoveringStartDateProperty); } set { this.SetValue<Nullable<System.DateTime>>(CoveringStartDateProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public Nullable<System.DateTime> CoveringEndDate { get { return this.GetValue<Nullable<System.DateTime>>(CoveringEndDateProperty); } set { this.SetValue<Nullable<System.DateTime>>(CoveringEndDateProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public System.String BatchName { get { return this.GetValue<System.String>(BatchNameProperty); } set { this.SetValue<System.String>(BatchNameProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public Nullable<System.Int32> WeekOrder { get { return this.GetValue<Nullable<System.Int32>>(WeekOrderProperty); } set { this.SetValue<Nullable<System.Int32>>(WeekOrderProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public System.Collections.Generic.IList<BatchExitKind> BatchExitKinds { get { return this.GetValue<System.Collections.Generic.IList<BatchExitKind>>(BatchExitKindsProperty); } set { this.SetValue<System.Collections.Generic.IList<BatchExitKind>>(BatchExitKindsProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public Nullable<GestationFlowKind> GestationFlowKind { get { return this.GetValue<Nullable<GestationFlowKind>>(GestationFlowKindProperty); } set { this.SetValue<Nullable<GestationFlowKind>>(GestationFlowKindProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public Nullable<System.Boolean> ShowPregnancySows { get { return this.GetValue<Nullable<System.Boolean>>(ShowPregnancySowsProperty); } set { this.SetValue<Nullable<System.Boolean>>(ShowPregnancySowsProperty, value); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public ListView<GestationFlowSowView> PregnancySows { get { return this.GetValue<ListView<GestationFlowSowView>>(PregnancySowsProperty); } }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] 
        public ListView<GestationFlowSowView> GestationExitSows { get { return this.GetValue<ListView<GestationFlowSowView>>(GestationExitSowsProperty); } }
        #endregion
    }

}
