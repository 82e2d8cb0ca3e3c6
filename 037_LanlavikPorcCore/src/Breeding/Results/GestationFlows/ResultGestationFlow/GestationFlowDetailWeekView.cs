using System;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
    /// <summary>
    /// Représente la vue de la semaine du tableau des mouvements des truies en gestation
    /// </summary>
    public class GestationFlowDetailWeekView : global::Lanlavik.Windows.Data.EntityViewBase<GestationFlowDetailWeek>
    {
        /// <summary>
        /// Identifiant du groupe de la semaine
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> GroupId
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(GroupIdProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(GroupIdProperty, value);
            }
        }

        /// <summary>
        /// Ordre d'affichage de la semaine
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> WeekOrder
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(WeekOrderProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(WeekOrderProperty, value);
            }
        }

        /// <summary>
        /// Nombre de gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> PregnancyNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(PregnancyNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(PregnancyNumberProperty, value);
            }
        }

        /// <summary>
        /// Nombre prevu de gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> PregnancyExpectedNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(PregnancyExpectedNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(PregnancyExpectedNumberProperty, value);
            }
        }

        /// <summary>
        /// Nombre de montée de saillies
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> CoveringOnCoveringNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(CoveringOnCoveringNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(CoveringOnCoveringNumberProperty, value);
            }
        }

        /// <summary>
        /// Nombre de chaleurs
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> HeatNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(HeatNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(HeatNumberProperty, value);
            }
        }

        /// <summary>
        /// Nombre d'échographies vides
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> EmptyUltrasonographyNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(EmptyUltrasonographyNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(EmptyUltrasonographyNumberProperty, value);
            }
        }

        /// <summary>
        /// Nombre d'avortement entre 4 et 12 semaines
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> AbortionNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(AbortionNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(AbortionNumberProperty, value);
            }
        }

        /// <summary>
        /// Nombre de femelle reformées autres
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> ReformedOtherFemaleNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(ReformedOtherFemaleNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(ReformedOtherFemaleNumberProperty, value);
            }
        }

        /// <summary>
        /// Nombre de femelle mortes entre 4 et 12 semaines
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> DeadFemaleNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(DeadFemaleNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(DeadFemaleNumberProperty, value);
            }
        }

        /// <summary>
        /// Nombre de femelle euthanasiées entre 4 et 12 semaines
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> EuthanizedFemaleNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(EuthanizedFemaleNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(EuthanizedFemaleNumberProperty, value);
            }
        }

        /// <summary>
        /// Nombre de femelle reformées vides
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> EmptyReformedFemaleNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(EmptyReformedFemaleNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(EmptyReformedFemaleNumberProperty, value);
            }
        }

        /// <summary>
        /// Constructeur par défaut de la classe
        /// </summary>
        public GestationFlowDetailWeekView()
            : base()
        {
        }

        /// <summary>
        /// Instance du startItemsSource de la classe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView> GestationFlowDetailWeekViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView>();

        /// <summary>
        /// Identifiant du groupe de la semaine
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> GroupIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("GroupId");

        /// <summary>
        /// Ordre d'affichage de la semaine
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> WeekOrderProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("WeekOrder");

        /// <summary>
        /// Nombre de gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> PregnancyNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("PregnancyNumber");

        /// <summary>
        /// Nombre prevu de gestation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> PregnancyExpectedNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("PregnancyExpectedNumber");

        /// <summary>
        /// Nombre de montée de saillies
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> CoveringOnCoveringNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("CoveringOnCoveringNumber");

        /// <summary>
        /// Nombre de chaleurs
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> HeatNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("HeatNumber");

        /// <summary>
        /// Nombre d'échographies vides
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> EmptyUltrasonographyNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("EmptyUltrasonographyNumber");

        /// <summary>
        /// Nombre d'avortement entre 4 et 12 semaines
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> AbortionNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("AbortionNumber");

        /// <summary>
        /// Nombre de femelle reformées autres
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> ReformedOtherFemaleNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("ReformedOtherFemaleNumber");

        /// <summary>
        /// Nombre de femelle mortes entre 4 et 12 semaines
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> DeadFemaleNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("DeadFemaleNumber");

        /// <summary>
        /// Nombre de femelle euthanasiées entre 4 et 12 semaines
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> EuthanizedFemaleNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("EuthanizedFemaleNumber");

        /// <summary>
        /// Nombre de femelle reformées vides
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>> EmptyReformedFemaleNumberProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GestationFlowDetailWeek, GestationFlowDetailWeekView, global::System.Nullable<int>>("EmptyReformedFemaleNumber");
    }

}
