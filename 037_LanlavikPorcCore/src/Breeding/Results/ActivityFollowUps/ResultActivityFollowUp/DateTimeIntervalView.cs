using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp
{
    public class DateTimeIntervalView : EntityViewBase<DateTimeInterval>
    {

        #region Generated code, ne pas modifier manuellement

        /// <summary>
        /// Définition de la propriété d'écran DateTimeIntervalViewInstance, permettant de lier un objet DateTimeIntervalView au composant associé à cette version de l'écran.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DateTimeInterval, DateTimeIntervalView> DateTimeIntervalViewInstance
            = new EntityInstanceProperty<DateTimeInterval, DateTimeIntervalView>();
        #region StartDate

        /// <summary>
        /// Etat de l'entité DateTimeInterval à travers la vue DateTimeInterval.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? StartDate
        { get => GetValue<DateTime?>(StartDateProperty); set => SetValue<DateTime?>(StartDateProperty, value); }


        /// <summary>
        /// Définition de la propriété DateTimeInterval vers StartDate.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DateTimeInterval, DateTimeIntervalView, DateTime?> StartDateProperty
            = new EntityValueProperty<DateTimeInterval, DateTimeIntervalView, DateTime?>("StartDate");
        #endregion
        #region EndDate

        /// <summary>
        /// Etat de l'entité DateTimeInterval à travers la vue DateTimeInterval.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EndDate
        { get => GetValue<DateTime?>(EndDateProperty); set => SetValue<DateTime?>(EndDateProperty, value); }


        /// <summary>
        /// Définition de la propriété DateTimeInterval vers EndDate.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DateTimeInterval, DateTimeIntervalView, DateTime?> EndDateProperty
            = new EntityValueProperty<DateTimeInterval, DateTimeIntervalView, DateTime?>("EndDate");
        #endregion

        #endregion
    }
}
