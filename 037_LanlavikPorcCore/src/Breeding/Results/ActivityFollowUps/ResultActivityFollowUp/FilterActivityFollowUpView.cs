using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp
{
    public class FilterActivityFollowUpView : EntityViewBase<FilterActivityFollowUp>
    {
        #region Propriétés existantes, calculées à partir des propriétés générées

        [DependOn(nameof(LastActivityDate))]
        public string LastActivityDay
        {
            get
            {
                if (!LastActivityDate.HasValue)
                {
                    return string.Empty;
                }

                return LastActivityDate.Value.ToString("dddd", DateTimeFormatInfo.CurrentInfo);
            }
        }

        [DependOn(nameof(PeriodDuration))]
        public RightType CustomRightType
        {
            get
            {
                return this.PeriodDuration == ActivityFollowUpPeriodDuration.Other
                    ? RightType.Edit
                    : RightType.Call;
            }
        }
        #endregion

        public FilterActivityFollowUpView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(PeriodNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(DaysNumberProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            ProductionUnitIdProperty.Changed += ProductionUnitIdProperty_Changed;
            PeriodDurationProperty.Changed += PeriodDurationProperty_Changed;
        }

        private void PeriodDurationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterActivityFollowUp, FilterActivityFollowUpView, ActivityFollowUpPeriodDuration> e)
        {
            e.EntityView.DaysNumber = null;
            if(e.CurrentValue == ActivityFollowUpPeriodDuration.Other)
            {
                e.EntityView.DaysNumber = 7;
            }
        }

        private void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterActivityFollowUp, FilterActivityFollowUpView, Guid> e)
        {
            BusinessResult<List<BreedingLastInformation>> result
                = ServiceProviderHelper<IBreedingResultService>.Instance.LoadBreedingLastInformation(UserContext.Current.Specification.Id, e.CurrentValue);

            if (result.IsSuccess && result.Value != null)
            {
                LastActivityDate = ActivityFollowUpRule.InitLastActivityDate(result.Value, e.EntityView.PeriodDuration, ClientContext.Current.InstalledLicence.Country, DateTime.Today);
            }           
        }

        #region Generated code, ne pas modifier manuellement

        /// <summary>
        /// Définition de la propriété d'écran FilterActivityFollowUpViewInstance, permettant de lier un objet FilterActivityFollowUpView au composant associé à cette version de l'écran.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterActivityFollowUp, FilterActivityFollowUpView> FilterActivityFollowUpViewInstance
            = new EntityInstanceProperty<FilterActivityFollowUp, FilterActivityFollowUpView>();
        #region ProductionUnitId

        /// <summary>
        /// Etat de l'entité FilterActivityFollowUp à travers la vue FilterActivityFollowUp.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        { get => GetValue<Guid>(ProductionUnitIdProperty); set => SetValue<Guid>(ProductionUnitIdProperty, value); }


        /// <summary>
        /// Définition de la propriété FilterActivityFollowUp vers ProductionUnitId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, Guid> ProductionUnitIdProperty
            = new EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, Guid>("ProductionUnitId");
        #endregion
        #region LastActivityDate

        /// <summary>
        /// Etat de l'entité FilterActivityFollowUp à travers la vue FilterActivityFollowUp.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? LastActivityDate
        { get => GetValue<DateTime?>(LastActivityDateProperty); set => SetValue<DateTime?>(LastActivityDateProperty, value); }


        /// <summary>
        /// Définition de la propriété FilterActivityFollowUp vers LastActivityDate.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, DateTime?> LastActivityDateProperty
            = new EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, DateTime?>("LastActivityDate");
        #endregion
        #region PeriodNumber

        /// <summary>
        /// Etat de l'entité FilterActivityFollowUp à travers la vue FilterActivityFollowUp.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PeriodNumber
        { get => GetValue<int?>(PeriodNumberProperty); set => SetValue<int?>(PeriodNumberProperty, value); }


        /// <summary>
        /// Définition de la propriété FilterActivityFollowUp vers PeriodNumber.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, int?> PeriodNumberProperty
            = new EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, int?>("PeriodNumber");
        #endregion
        #region PeriodDuration

        /// <summary>
        /// Etat de l'entité FilterActivityFollowUp à travers la vue FilterActivityFollowUp.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ActivityFollowUpPeriodDuration PeriodDuration
        { get => GetValue<ActivityFollowUpPeriodDuration>(PeriodDurationProperty); set => SetValue<ActivityFollowUpPeriodDuration>(PeriodDurationProperty, value); }


        /// <summary>
        /// Définition de la propriété FilterActivityFollowUp vers PeriodDuration.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, ActivityFollowUpPeriodDuration> PeriodDurationProperty
            = new EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, ActivityFollowUpPeriodDuration>("PeriodDuration");
        #endregion
        #region DaysNumber

        /// <summary>
        /// Etat de l'entité FilterActivityFollowUp à travers la vue FilterActivityFollowUp.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? DaysNumber
        { get => GetValue<int?>(DaysNumberProperty); set => SetValue<int?>(DaysNumberProperty, value); }


        /// <summary>
        /// Définition de la propriété FilterActivityFollowUp vers DaysNumber.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, int?> DaysNumberProperty
            = new EntityValueProperty<FilterActivityFollowUp, FilterActivityFollowUpView, int?>("DaysNumber");
        #endregion

        #endregion
    }
}
