using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Remarks.LookupRemark;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionRemarks
{
    public class UIPreferenceBodyConditionRemarkView 
        :EntityViewBase<UIPreferenceBodyConditionRemark>
    {
        public UIPreferenceBodyConditionRemarkView()
        {
            LookupRemarkModule.LookupEvents[BackFactThichnessRemarkIdProperty].Initialize += LookupRemarkModuleThichnessInitialize;
            LookupRemarkModule.LookupEvents[MuscleThichnessRemarkIdProperty].Initialize += LookupRemarkModuleThichnessInitialize;
            LookupRemarkModule.LookupEvents[NoteRemarkIdProperty].Initialize += LookupRemarkModuleNoteInitialize;
            LookupRemarkModule.LookupEvents[WeightRemarkIdProperty].Initialize += LookupRemarkModuleWeightInitialize;
        }

        public string StateLabel
        {
            get { return EnumHelper.GetResourceString(this.BodyConditionEvent); }
        }


        private void LookupRemarkModuleThichnessInitialize(object sender, InitializeLookupModuleEventArgs<RemarkParams> e)
        {
            e.Params.ConceptKind = RemarkConceptKind.Body;
            e.Params.RemarkKind = RemarkKind.Value;
            e.Params.RemarkFormatText = "#0.0";

            switch (this.BodyConditionEvent)
            {
                case BodyConditionEvent.Birth:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Birth;
                        break;
                    }
                case BodyConditionEvent.Wean:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Weaning;
                        break;
                    }
                case BodyConditionEvent.Insemination:
                case BodyConditionEvent.Conception:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Insemination;
                        break;
                    }
                case BodyConditionEvent.Depart:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Dispatch;
                        break;
                    }
                case BodyConditionEvent.Death:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Deceased;
                        break;
                    }
            }
        }

        private void LookupRemarkModuleNoteInitialize(object sender, InitializeLookupModuleEventArgs<RemarkParams> e)
        {
            e.Params.ConceptKind = RemarkConceptKind.Body;
            e.Params.RemarkKind = RemarkKind.Value;
            e.Params.RemarkFormatText = "#0";

            switch (this.BodyConditionEvent)
            {
                case BodyConditionEvent.Birth:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Birth;
                        break;
                    }
                case BodyConditionEvent.Wean:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Weaning;
                        break;
                    }
                case BodyConditionEvent.Insemination:
                case BodyConditionEvent.Conception:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Insemination;
                        break;
                    }
                case BodyConditionEvent.Depart:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Dispatch;
                        break;
                    }
                case BodyConditionEvent.Death:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Deceased;
                        break;
                    }
            }
        }

        private void LookupRemarkModuleWeightInitialize(object sender, InitializeLookupModuleEventArgs<RemarkParams> e)
        {
            e.Params.ConceptKind = RemarkConceptKind.Body;
            e.Params.RemarkKind = RemarkKind.Value;
            e.Params.RemarkFormatText = "##0";

            switch (this.BodyConditionEvent)
            {
                case BodyConditionEvent.Birth:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Birth;
                        break;
                    }
                case BodyConditionEvent.Wean:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Weaning;
                        break;
                    }
                case BodyConditionEvent.Insemination:
                case BodyConditionEvent.Conception:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Insemination;
                        break;
                    }
                case BodyConditionEvent.Depart:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Dispatch;
                        break;
                    }
                case BodyConditionEvent.Death:
                    {
                        e.Params.SubConceptKind = RemarkSubConceptKind.Deceased;
                        break;
                    }
            }
        }
        #region Static DescriptionProperty
        /// <summary>
        /// Helper giving access to generic description object.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView> UIPreferenceBodyConditionRemarkViewInstance
            = new EntityInstanceProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView>();
        #endregion
        #region BodyConditionEvent
        /// <summary>
        /// Accessor giving access to the value property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, BodyConditionEvent> BodyConditionEventProperty
            = new EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, BodyConditionEvent>("BodyConditionEvent");

        /// <summary>
        /// Gets or sets the value of BodyConditionEvent field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BodyConditionEvent BodyConditionEvent
        {
            get { return GetValue(BodyConditionEventProperty); }
            set { SetValue(BodyConditionEventProperty, value); }
        }
        #endregion

        #region BackFactThichnessRemarkId
        /// <summary>
        /// Accessor giving access to the value property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, Guid?> BackFactThichnessRemarkIdProperty
            = new EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, Guid?>("BackFactThichnessRemarkId");

        /// <summary>
        /// Gets or sets the value of BackFactThichnessRemarkId field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BackFactThichnessRemarkId
        {
            get { return GetValue(BackFactThichnessRemarkIdProperty); }
            set { SetValue(BackFactThichnessRemarkIdProperty, value); }
        }
        #endregion

        #region MuscleThichnessRemarkId
        /// <summary>
        /// Accessor giving access to the value property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, Guid?> MuscleThichnessRemarkIdProperty
            = new EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, Guid?>("MuscleThichnessRemarkId");

        /// <summary>
        /// Gets or sets the value of MuscleThichnessRemarkId field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? MuscleThichnessRemarkId
        {
            get { return GetValue(MuscleThichnessRemarkIdProperty); }
            set { SetValue(MuscleThichnessRemarkIdProperty, value); }
        }
        #endregion

        #region WeightRemarkId
        /// <summary>
        /// Accessor giving access to the value property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, Guid?> WeightRemarkIdProperty
            = new EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, Guid?>("WeightRemarkId");

        /// <summary>
        /// Gets or sets the value of WeightRemarkId field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? WeightRemarkId
        {
            get { return GetValue(WeightRemarkIdProperty); }
            set { SetValue(WeightRemarkIdProperty, value); }
        }
        #endregion

        #region NoteRemarkId
        /// <summary>
        /// Accessor giving access to the value property description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, Guid?> NoteRemarkIdProperty
            = new EntityValueProperty<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView, Guid?>("NoteRemarkId");

        /// <summary>
        /// Gets or sets the value of NoteRemarkId field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? NoteRemarkId
        {
            get { return GetValue(NoteRemarkIdProperty); }
            set { SetValue(NoteRemarkIdProperty, value); }
        }
        #endregion
    }
}
