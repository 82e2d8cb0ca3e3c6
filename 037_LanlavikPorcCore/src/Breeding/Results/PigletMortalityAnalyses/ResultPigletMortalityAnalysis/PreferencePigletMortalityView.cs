using System;
using System.Text;
using System.Windows.Controls;
using System.ComponentModel;
using System.Xml.Schema;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
    /// <summary>
    /// Modèle d'interaction de ResultPigletMortalityAnalysis
    /// </summary>
    public class PreferencePigletMortalityView : EntityViewBase<PreferencePigletMortality>
    {
        /// <summary>
        /// Static PigletMortalityAgeGroupNumber Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int> PigletMortalityAgeGroupNumberProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int>("PigletMortalityAgeGroupNumber");

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroupNumber property value
        /// </summary>
        public int PigletMortalityAgeGroupNumber
        {
            get { return GetValue<int>(PigletMortalityAgeGroupNumberProperty); }
            set { SetValue(PigletMortalityAgeGroupNumberProperty, value); }
        }

        /// <summary>
        /// Get RightType to display col3
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup3RightType
        {
            get { return PigletMortalityAgeGroupNumber > 2 ? RightType.Consult : RightType.Hidden; }
        }

        /// <summary>
        /// Get RightType to display col4
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup4RightType
        {
            get { return PigletMortalityAgeGroupNumber > 3 ? RightType.Consult : RightType.Hidden; }
        }

        /// <summary>
        /// Get RightType to display col5
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup5RightType
        {
            get { return PigletMortalityAgeGroupNumber > 4 ? RightType.Consult : RightType.Hidden; }
        }

        /// <summary>
        /// Get RightType to display col6
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup6RightType
        {
            get { return PigletMortalityAgeGroupNumber > 5 ? RightType.Consult : RightType.Hidden; }
        }

        /// <summary>
        /// Get RightType to display col7
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup7RightType
        {
            get { return PigletMortalityAgeGroupNumber > 6 ? RightType.Consult : RightType.Hidden; }
        }
        /// <summary>
        /// Get RightType to display col8
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup8RightType
        {
            get { return PigletMortalityAgeGroupNumber > 7 ? RightType.Consult : RightType.Hidden; }
        }
        /// <summary>
        /// Get RightType to display col9
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup9RightType
        {
            get { return PigletMortalityAgeGroupNumber > 8 ? RightType.Consult : RightType.Hidden; }
        }
        /// <summary>
        /// Get RightType to display col10
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup10RightType
        {
            get { return PigletMortalityAgeGroupNumber > 9 ? RightType.Consult : RightType.Hidden; }
        }

        /// <summary>
        /// Get RightType to display col2
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup2ReadRightType
        {
            get { return PigletMortalityAgeGroupNumber > 2 ? RightType.Consult : RightType.ReadOnly; }
        }

        /// <summary>
        /// Get RightType to display col3
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup3ReadRightType
        {
            get { return PigletMortalityAgeGroupNumber > 3 ? RightType.Consult : RightType.ReadOnly; }
        }

        /// <summary>
        /// Get RightType to display col4
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup4ReadRightType
        {
            get { return PigletMortalityAgeGroupNumber > 4 ? RightType.Consult : RightType.ReadOnly; }
        }

        /// <summary>
        /// Get RightType to display col5
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup5ReadRightType
        {
            get { return PigletMortalityAgeGroupNumber > 5 ? RightType.Consult : RightType.ReadOnly; }
        }

        /// <summary>
        /// Get RightType to display col6
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup6ReadRightType
        {
            get { return PigletMortalityAgeGroupNumber > 6 ? RightType.Consult : RightType.ReadOnly; }
        }

        /// <summary>
        /// Get RightType to display col7
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup7ReadRightType
        {
            get { return PigletMortalityAgeGroupNumber > 7 ? RightType.Consult : RightType.ReadOnly; }
        }
        /// <summary>
        /// Get RightType to display col8
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup8ReadRightType
        {
            get { return PigletMortalityAgeGroupNumber > 8 ? RightType.Consult : RightType.ReadOnly; }
        }
        /// <summary>
        /// Get RightType to display col9
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public RightType AgeGroup9ReadRightType
        {
            get { return PigletMortalityAgeGroupNumber > 9 ? RightType.Consult : RightType.ReadOnly; }
        }

        /// <summary>
        /// Get ApplicationResource first day of Column 1 (unbind)
        /// </summary>
        public static string PigletMortalityAgeGroup1First
        {
            get { return ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLabel", 0); }
        }

        /// <summary>
        /// Get ApplicationResource first day of Column 2
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroup1Last))]
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public string PigletMortalityAgeGroup2First
        {
            get
            {
                string value = string.Empty;
                if(PigletMortalityAgeGroupNumber == 2)
                {
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLastLabel");
                }
                else if (PigletMortalityAgeGroupNumber > 2)
                {
                    value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLabel", PigletMortalityAgeGroup1Last + 1);
                }
                return value;
            }
        }

        /// <summary>
        /// Get ApplicationResource first day of Column 3
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroup2Last))]
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public string PigletMortalityAgeGroup3First
        {
            get
            {
                string value = string.Empty;
                if (PigletMortalityAgeGroupNumber == 3)
                {
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLastLabel");
                }
                else if (PigletMortalityAgeGroupNumber > 3)
                {
                    value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLabel", PigletMortalityAgeGroup2Last + 1);
                }
                return value;

            }
        }

        /// <summary>
        /// Get ApplicationResource first day of Column 4
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroup3Last))]
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public string PigletMortalityAgeGroup4First
        {
            get
            {
                string value = string.Empty;
                if (PigletMortalityAgeGroupNumber == 4)
                {
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLastLabel");
                }
                else if (PigletMortalityAgeGroupNumber > 4)
                {
                    value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLabel", PigletMortalityAgeGroup3Last + 1);
                }
                return value;
            }
        }

        /// <summary>
        /// Get ApplicationResource first day of Column 5
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroup4Last))]
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public string PigletMortalityAgeGroup5First
        {
            get
            {
                string value = string.Empty;
                if (PigletMortalityAgeGroupNumber == 5)
                {
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLastLabel");
                }
                else if (PigletMortalityAgeGroupNumber > 5)
                {
                    value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLabel", PigletMortalityAgeGroup4Last + 1);
                }
                return value;
            }
        }

        /// <summary>
        /// Get ApplicationResource first day of Column 6
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroup5Last))]
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public string PigletMortalityAgeGroup6First
        {
            get
            {
                string value = string.Empty;
                if (PigletMortalityAgeGroupNumber == 6)
                {
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLastLabel");
                }
                else if (PigletMortalityAgeGroupNumber > 6)
                {
                    value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLabel", PigletMortalityAgeGroup5Last + 1);
                }
                return value;
            }
        }

        /// <summary>
        /// Get ApplicationResource first day of Column 7
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroup6Last))]
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public string PigletMortalityAgeGroup7First
        {
            get
            {
                string value = string.Empty;
                if (PigletMortalityAgeGroupNumber == 7)
                {
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLastLabel");
                }
                else if (PigletMortalityAgeGroupNumber > 7)
                {
                    value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLabel", PigletMortalityAgeGroup6Last + 1);
                }
                return value;
            }
        }

        /// <summary>
        /// Get ApplicationResource first day of Column 8
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroup7Last))]
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public string PigletMortalityAgeGroup8First
        {
            get
            {
                string value = string.Empty;
                if (PigletMortalityAgeGroupNumber == 8)
                {
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLastLabel");
                }
                else if (PigletMortalityAgeGroupNumber > 8)
                {
                    value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLabel", PigletMortalityAgeGroup7Last + 1);
                }
                return value;
            }
        }

        /// <summary>
		/// Get ApplicationResource first day of Column 9
		/// </summary>
		[DependOn(nameof(PigletMortalityAgeGroup8Last))]
		[DependOn(nameof(PigletMortalityAgeGroupNumber))]
		public string PigletMortalityAgeGroup9First
		{
			get
			{
				string value = string.Empty;
				if (PigletMortalityAgeGroupNumber == 9)
				{
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLastLabel");
				}
				else if (PigletMortalityAgeGroupNumber > 9)
				{
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLabel", PigletMortalityAgeGroup8Last + 1);
				}
				return value;
			}
		}

        /// <summary>
		/// Get ApplicationResource first day of Column 10
		/// </summary>
		[DependOn(nameof(PigletMortalityAgeGroup9Last))]
		[DependOn(nameof(PigletMortalityAgeGroupNumber))]
		public string PigletMortalityAgeGroup10First
		{
			get
			{
				string value = string.Empty;
				if (PigletMortalityAgeGroupNumber == 10)
				{
					value = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupLastLabel");
				}
				return value;
            }
        }
        /// <summary>
        /// Static PigletMortalityAgeGroup1Last Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int> PigletMortalityAgeGroup1LastProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int>("PigletMortalityAgeGroup1Last", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroup1Last property value
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public int PigletMortalityAgeGroup1Last
        {
            get { return GetValue<int>(PigletMortalityAgeGroup1LastProperty); }
            set { SetValue(PigletMortalityAgeGroup1LastProperty, value); }
        }

        /// <summary>
        /// Static PigletMortalityAgeGroup2Last Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int?> PigletMortalityAgeGroup2LastProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int?>("PigletMortalityAgeGroup2Last", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroup2Last property value
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public int? PigletMortalityAgeGroup2Last
        {
            get { return GetValue<int?>(PigletMortalityAgeGroup2LastProperty); }
            set { SetValue(PigletMortalityAgeGroup2LastProperty, value); }
        }

        /// <summary>
        /// Static PigletMortalityAgeGroup3Last Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int?> PigletMortalityAgeGroup3LastProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int?>("PigletMortalityAgeGroup3Last", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroup3Last property value
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public int? PigletMortalityAgeGroup3Last
        {
            get { return GetValue<int?>(PigletMortalityAgeGroup3LastProperty); }
            set { SetValue(PigletMortalityAgeGroup3LastProperty, value); }
        }

        /// <summary>
        /// Static PigletMortalityAgeGroup4Last Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int?> PigletMortalityAgeGroup4LastProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int?>("PigletMortalityAgeGroup4Last", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroup4Last property value
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public int? PigletMortalityAgeGroup4Last
        {
            get { return GetValue<int?>(PigletMortalityAgeGroup4LastProperty); }
            set { SetValue(PigletMortalityAgeGroup4LastProperty, value); }
        }

        /// <summary>
        /// Static PigletMortalityAgeGroup5Last Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int?> PigletMortalityAgeGroup5LastProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int?>("PigletMortalityAgeGroup5Last", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroup5Last property value
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public int? PigletMortalityAgeGroup5Last
        {
            get { return GetValue<int?>(PigletMortalityAgeGroup5LastProperty); }
            set { SetValue(PigletMortalityAgeGroup5LastProperty, value); }
        }

        /// <summary>
        /// Static PigletMortalityAgeGroup6Last Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int?> PigletMortalityAgeGroup6LastProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int?>("PigletMortalityAgeGroup6Last", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroup6Last property value
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public int? PigletMortalityAgeGroup6Last
        {
            get { return GetValue<int?>(PigletMortalityAgeGroup6LastProperty); }
            set { SetValue(PigletMortalityAgeGroup6LastProperty, value); }
        }

        /// <summary>
        /// Static PigletMortalityAgeGroup7Last Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int?> PigletMortalityAgeGroup7LastProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int?>("PigletMortalityAgeGroup7Last", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroup7Last property value
        /// </summary>
        [DependOn(nameof(MaxAgeGroup6))]
        public int? PigletMortalityAgeGroup7Last
        {
            get { return GetValue<int?>(PigletMortalityAgeGroup7LastProperty); }
            set { SetValue(PigletMortalityAgeGroup7LastProperty, value); }
        }

        /// <summary>
        /// Static PigletMortalityAgeGroup8Last Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int?> PigletMortalityAgeGroup8LastProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int?>("PigletMortalityAgeGroup8Last", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroup8Last property value
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public int? PigletMortalityAgeGroup8Last
        {
            get { return GetValue<int?>(PigletMortalityAgeGroup8LastProperty); }
            set { SetValue(PigletMortalityAgeGroup8LastProperty, value); }
        }

        /// <summary>
        /// Static PigletMortalityAgeGroup9Last Property
        /// </summary>
        public static readonly ViewValueProperty<PreferencePigletMortalityView, int?> PigletMortalityAgeGroup9LastProperty =
            new ViewValueProperty<PreferencePigletMortalityView, int?>("PigletMortalityAgeGroup9Last", ViewPropertyOptions.ReadOnly);

        /// <summary>
        /// Get or set the value of PigletMortalityAgeGroup9Last property value
        /// </summary>
        [DependOn(nameof(PigletMortalityAgeGroupNumber))]
        public int? PigletMortalityAgeGroup9Last
        {
            get { return GetValue<int?>(PigletMortalityAgeGroup9LastProperty); }
            set { SetValue(PigletMortalityAgeGroup9LastProperty, value); }
        }

        /// <summary>
		/// Static PigletMortalityAgeGroup10Last Property
		/// </summary>
		public static readonly ViewValueProperty<PreferencePigletMortalityView, int?> PigletMortalityAgeGroup10LastProperty =
			new ViewValueProperty<PreferencePigletMortalityView, int?>("PigletMortalityAgeGroup10Last", ViewPropertyOptions.ReadOnly);

		/// <summary>
		/// Get or set the value of PigletMortalityAgeGroup10Last property value
		/// </summary>
		[DependOn(nameof(PigletMortalityAgeGroupNumber))]
		public int? PigletMortalityAgeGroup10Last
		{
			get { return GetValue<int?>(PigletMortalityAgeGroup10LastProperty); }
			set { SetValue(PigletMortalityAgeGroup10LastProperty, value); }
		}
		
        /// <summary>
        /// Constructeur statique : les handlers sont attachés une fois et s'exécutent sur la vue qui lève l'événement
        /// </summary>
        static PreferencePigletMortalityView()
        {
            PigletMortalityAgeGroupNumberProperty.Changing += OnPigletMortalityAgeGroupNumberProperty_Changing;
            PigletMortalityAgeGroupNumberProperty.Changed += OnPigletMortalityAgeGroupNumberProperty_Changed;
            PigletMortalityAgeGroup1LastProperty.Changed += OnPigletMortalityAgeGroup1LastProperty_Changed;
            PigletMortalityAgeGroup2LastProperty.Changed += OnPigletMortalityAgeGroup2LastProperty_Changed;
            PigletMortalityAgeGroup3LastProperty.Changed += OnPigletMortalityAgeGroup3LastProperty_Changed;
            PigletMortalityAgeGroup4LastProperty.Changed += OnPigletMortalityAgeGroup4LastProperty_Changed;
            PigletMortalityAgeGroup5LastProperty.Changed += OnPigletMortalityAgeGroup5LastProperty_Changed;
            PigletMortalityAgeGroup6LastProperty.Changed += OnPigletMortalityAgeGroup6LastProperty_Changed;
            PigletMortalityAgeGroup7LastProperty.Changed += OnPigletMortalityAgeGroup7LastProperty_Changed;
            PigletMortalityAgeGroup8LastProperty.Changed += OnPigletMortalityAgeGroup8LastProperty_Changed;
            PigletMortalityAgeGroup9LastProperty.Changed += OnPigletMortalityAgeGroup9LastProperty_Changed;
            PreferencePigletMortalityViewInstance.Validating += OnPreferencePigletMortalityViewInstance_Validating;
        }

        // The descriptor events take no lambda, so each handler goes through a static method that
        // calls it on the view that raised the event.
        private static void OnPigletMortalityAgeGroupNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int> e)
        {
            e.EntityView.PigletMortalityAgeGroupNumberProperty_Changing(sender, e);
        }

        private static void OnPigletMortalityAgeGroupNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int> e)
        {
            e.EntityView.PigletMortalityAgeGroupNumberProperty_Changed(sender, e);
        }

        private static void OnPigletMortalityAgeGroup1LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int> e)
        {
            e.EntityView.PigletMortalityAgeGroup1LastProperty_Changed(sender, e);
        }

        private static void OnPigletMortalityAgeGroup2LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            e.EntityView.PigletMortalityAgeGroup2LastProperty_Changed(sender, e);
        }

        private static void OnPigletMortalityAgeGroup3LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            e.EntityView.PigletMortalityAgeGroup3LastProperty_Changed(sender, e);
        }

        private static void OnPigletMortalityAgeGroup4LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            e.EntityView.PigletMortalityAgeGroup4LastProperty_Changed(sender, e);
        }

        private static void OnPigletMortalityAgeGroup5LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            e.EntityView.PigletMortalityAgeGroup5LastProperty_Changed(sender, e);
        }

        private static void OnPigletMortalityAgeGroup6LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            e.EntityView.PigletMortalityAgeGroup6LastProperty_Changed(sender, e);
        }

        private static void OnPigletMortalityAgeGroup7LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            e.EntityView.PigletMortalityAgeGroup7LastProperty_Changed(sender, e);
        }

        private static void OnPigletMortalityAgeGroup8LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            e.EntityView.PigletMortalityAgeGroup8LastProperty_Changed(sender, e);
        }

        private static void OnPigletMortalityAgeGroup9LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            e.EntityView.PigletMortalityAgeGroup9LastProperty_Changed(sender, e);
        }

        private static void OnPreferencePigletMortalityViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferencePigletMortality, PreferencePigletMortalityView> e)
        {
            e.EntityView.PreferencePigletMortalityViewInstance_Validating(sender, e);
        }

        #region Private Methods

        /// <summary>
        /// PigletMortalityAgeGroup1LastProperty changed
        /// </summary>
        private void PigletMortalityAgeGroup1LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int> e)
        {
            if (PigletMortalityAgeGroupNumber == 2)
                PigletMortalityAgeGroup2Last = e.CurrentValue;
        }

        /// <summary>
        /// PigletMortalityAgeGroup2LastProperty changed
        /// </summary>
        private void PigletMortalityAgeGroup2LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            if (PigletMortalityAgeGroupNumber == 3)
                PigletMortalityAgeGroup3Last = e.CurrentValue;
        }

        /// <summary>
        /// PigletMortalityAgeGroup3LastProperty changed
        /// </summary>
        private void PigletMortalityAgeGroup3LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            if (PigletMortalityAgeGroupNumber == 4)
                PigletMortalityAgeGroup4Last = e.CurrentValue;
        }

        /// <summary>
        /// PigletMortalityAgeGroup4LastProperty changed
        /// </summary>
        private void PigletMortalityAgeGroup4LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            if (PigletMortalityAgeGroupNumber == 5)
                PigletMortalityAgeGroup5Last = e.CurrentValue;
        }

        /// <summary>
        /// PigletMortalityAgeGroup5LastProperty changed
        /// </summary>
        private void PigletMortalityAgeGroup5LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            if (PigletMortalityAgeGroupNumber == 6)
                PigletMortalityAgeGroup6Last = e.CurrentValue;
        }

        /// <summary>
        /// PigletMortalityAgeGroup6LastProperty changed
        /// </summary>
        private void PigletMortalityAgeGroup6LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            if (PigletMortalityAgeGroupNumber == 7)
                PigletMortalityAgeGroup7Last = e.CurrentValue;
        }

        /// <summary>
        /// PigletMortalityAgeGroup7LastProperty changed
        /// </summary>
        private void PigletMortalityAgeGroup7LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            if (PigletMortalityAgeGroupNumber == 8)
                PigletMortalityAgeGroup8Last = e.CurrentValue;
        }

        /// <summary>
        /// PigletMortalityAgeGroup8LastProperty changed
        /// </summary>
        private void PigletMortalityAgeGroup8LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            if (PigletMortalityAgeGroupNumber == 9)
				PigletMortalityAgeGroup9Last = e.CurrentValue;
        }

        /// <summary>
        /// PigletMortalityAgeGroup9LastProperty changed
        /// </summary>
        private void PigletMortalityAgeGroup9LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int?> e)
        {
            if (PigletMortalityAgeGroupNumber == 10)
				PigletMortalityAgeGroup10Last = e.CurrentValue;
        }

        /// <summary>
        /// PigletMortalityAgeGroupNumberProperty changing
        /// </summary>
        private void PigletMortalityAgeGroupNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int> e)
        {
            if (e.ProposedValue < 2)
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.PigletMortalityAnalysis.PigletMortalityAgeGroupNumberError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupNumberErrorMin");
            if (e.ProposedValue > 10)
				e.EntityView.CheckBusinessError(BusinessErrorKindsCore.PigletMortalityAnalysis.PigletMortalityAgeGroupNumberError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PigletMortalityAgeGroupNumberErrorMax");
        }
        
        /// <summary>
        /// PigletMortalityAgeGroupNumberProperty changed
        /// </summary>
        private void PigletMortalityAgeGroupNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferencePigletMortality, PreferencePigletMortalityView, int> e)
        {
            if (e.CurrentValue > e.OldValue)
            {
                if (e.OldValue == 2)
                    PigletMortalityAgeGroup2Last = null;
                if (e.OldValue == 3)
                    PigletMortalityAgeGroup3Last = null;
                if (e.OldValue == 4)
                    PigletMortalityAgeGroup4Last = null;
                if (e.OldValue == 5)
                    PigletMortalityAgeGroup5Last = null;
                if (e.OldValue == 6)
                    PigletMortalityAgeGroup6Last = null;
                if (e.OldValue == 7)
                    PigletMortalityAgeGroup7Last = null;
                if (e.OldValue == 8)
                    PigletMortalityAgeGroup8Last = null;
                if (e.OldValue == 9)
					PigletMortalityAgeGroup9Last = null;
            }
            else
            {
                if (e.CurrentValue < 10)
                {
					PigletMortalityAgeGroup10Last = null;
                    PigletMortalityAgeGroup9Last = MaxAgeGroup8;
                }
                if (e.CurrentValue < 9)
                {
                    PigletMortalityAgeGroup9Last = null;
                    PigletMortalityAgeGroup8Last = MaxAgeGroup7;
                }
                if (e.CurrentValue < 8)
                {
                    PigletMortalityAgeGroup8Last = null;
                    PigletMortalityAgeGroup7Last = MaxAgeGroup6;
                }
                if (e.CurrentValue < 7)
                {
                    PigletMortalityAgeGroup7Last = null;
                    PigletMortalityAgeGroup6Last = MaxAgeGroup5;
                }
                if (e.CurrentValue < 6)
                {
                    PigletMortalityAgeGroup6Last = null;
                    PigletMortalityAgeGroup5Last = MaxAgeGroup4;
                }
                if (e.CurrentValue < 5)
                {
                    PigletMortalityAgeGroup5Last = null; 
                    PigletMortalityAgeGroup4Last = MaxAgeGroup3;
                }
                if (e.CurrentValue < 4)
                {
                    PigletMortalityAgeGroup4Last = null;
                    PigletMortalityAgeGroup3Last = MaxAgeGroup2;
                }
                if (e.CurrentValue < 3)
                {
                    PigletMortalityAgeGroup3Last = null;
                    PigletMortalityAgeGroup2Last = MaxAgeGroup1;
                }
            }                
        }

        /// <summary>
        /// Entity PreferencePigletMortality validating
        /// </summary>
        private void PreferencePigletMortalityViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferencePigletMortality, PreferencePigletMortalityView> e)
        {
            BusinessResult br = CheckPreferencePigletMortalityMandatory();
            e.EntityView.CheckBusinessResult(br);
            if (br.IsSuccess)
            {
                br = CheckPreferencePigletMortalityOrder();
                e.EntityView.CheckBusinessResult(br);
            }
            if (br.IsSuccess)
            {
                e.EntityView.MaxAgeGroup1 = PigletMortalityAgeGroup1Last;
                e.EntityView.MaxAgeGroup2 = (PigletMortalityAgeGroupNumber <= 2) ? null : PigletMortalityAgeGroup2Last;
                e.EntityView.MaxAgeGroup3 = (PigletMortalityAgeGroupNumber <= 3) ? null : PigletMortalityAgeGroup3Last;
                e.EntityView.MaxAgeGroup4 = (PigletMortalityAgeGroupNumber <= 4) ? null : PigletMortalityAgeGroup4Last;
                e.EntityView.MaxAgeGroup5 = (PigletMortalityAgeGroupNumber <= 5) ? null : PigletMortalityAgeGroup5Last;
                e.EntityView.MaxAgeGroup6 = (PigletMortalityAgeGroupNumber <= 6) ? null : PigletMortalityAgeGroup6Last;
                e.EntityView.MaxAgeGroup7 = (PigletMortalityAgeGroupNumber <= 7) ? null : PigletMortalityAgeGroup7Last;
                e.EntityView.MaxAgeGroup8 = (PigletMortalityAgeGroupNumber <= 8) ? null : PigletMortalityAgeGroup8Last;
                e.EntityView.MaxAgeGroup9 = (PigletMortalityAgeGroupNumber <= 9) ? null : PigletMortalityAgeGroup9Last;
            }
        }

        /// <summary>
        /// Vérifie qu'il n'y a pas de trou dans les valeurs à saisir
        /// </summary>
        private BusinessResult CheckPreferencePigletMortalityMandatory()
        {
            BusinessResult result = new BusinessResult();
            // Last values should be not empty
            if (PigletMortalityAgeGroup1Last == 0)
            {
                result.AddError(() => PigletMortalityAgeGroup1Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderMandatory", 1);
            }

            if (PigletMortalityAgeGroupNumber > 2)
            {
                if (PigletMortalityAgeGroup2Last == null)
                    result.AddError(() => PigletMortalityAgeGroup2Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderMandatory", 2);
            }

            if (PigletMortalityAgeGroupNumber > 3)
            {
                if (PigletMortalityAgeGroup3Last == null)
                    result.AddError(() => PigletMortalityAgeGroup3Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderMandatory", 3);
            }

            if (PigletMortalityAgeGroupNumber > 4)
            {
                if (PigletMortalityAgeGroup4Last == null)
                    result.AddError(() => PigletMortalityAgeGroup4Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderMandatory", 4);
            }

            if (PigletMortalityAgeGroupNumber > 5)
            {
                if (PigletMortalityAgeGroup5Last == null)
                    result.AddError(() => PigletMortalityAgeGroup5Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderMandatory", 5);
            }

            if (PigletMortalityAgeGroupNumber > 6)
            {
                if (PigletMortalityAgeGroup6Last == null)
                    result.AddError(() => PigletMortalityAgeGroup6Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderMandatory", 6);
            }

            if (PigletMortalityAgeGroupNumber > 7)
            {
                if (PigletMortalityAgeGroup7Last == null)
                    result.AddError(() => PigletMortalityAgeGroup7Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderMandatory", 7);
            }

            if (PigletMortalityAgeGroupNumber > 8)
            {
                if (PigletMortalityAgeGroup8Last == null)
                    result.AddError(() => PigletMortalityAgeGroup8Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderMandatory", 8);
            }

            if (PigletMortalityAgeGroupNumber > 9)
            {
                if (PigletMortalityAgeGroup9Last == null)
                    result.AddError(() => PigletMortalityAgeGroup9Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderMandatory", 9);
            }

            return result;
        }

        /// <summary>
        /// Vérifie que les valeurs saisies sont croissantes
        /// </summary>
        private BusinessResult CheckPreferencePigletMortalityOrder()
        {
            BusinessResult result = new BusinessResult();

            if ((PigletMortalityAgeGroup2Last <= PigletMortalityAgeGroup1Last) && PigletMortalityAgeGroupNumber > 2)
                result.AddError(() => PigletMortalityAgeGroup2Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderError", 2, 1);

            if ((PigletMortalityAgeGroup3Last <= PigletMortalityAgeGroup2Last) && PigletMortalityAgeGroupNumber > 3)
                result.AddError(() => PigletMortalityAgeGroup3Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderError", 3, 2);
            
            if (PigletMortalityAgeGroup4Last <= PigletMortalityAgeGroup3Last && PigletMortalityAgeGroupNumber > 4)
                result.AddError(() => PigletMortalityAgeGroup4Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderError", 4, 3);
            
            if (PigletMortalityAgeGroup5Last <= PigletMortalityAgeGroup4Last && PigletMortalityAgeGroupNumber > 5)
                result.AddError(() => PigletMortalityAgeGroup5Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderError", 5, 4);

            if ((PigletMortalityAgeGroup6Last <= PigletMortalityAgeGroup5Last) && PigletMortalityAgeGroupNumber > 6)
                result.AddError(() => PigletMortalityAgeGroup6Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderError", 6, 5);
            
            if ((PigletMortalityAgeGroup7Last <= PigletMortalityAgeGroup6Last) && PigletMortalityAgeGroupNumber > 7)
                result.AddError(() => PigletMortalityAgeGroup7Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderError", 7, 6);
            
            if ((PigletMortalityAgeGroup8Last <= PigletMortalityAgeGroup7Last) && PigletMortalityAgeGroupNumber > 8)
                result.AddError(() => PigletMortalityAgeGroup8Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderError", 8, 7);

            if ((PigletMortalityAgeGroup9Last <= PigletMortalityAgeGroup8Last) && PigletMortalityAgeGroupNumber > 9)
				result.AddError(() => PigletMortalityAgeGroup9Last, BusinessErrorKindsCore.PigletMortalityAnalysis.PreferenceOrderError, "Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm.PreferenceOrderError", 9, 8);

            return result;
        }
        #endregion

        #region Entity Properties

        /// <summary>
        /// Static instance property of the entity
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PreferencePigletMortality, PreferencePigletMortalityView> PreferencePigletMortalityViewInstance =
            new EntityInstanceProperty<PreferencePigletMortality, PreferencePigletMortalityView>();

        /// <summary>
        /// Static DummyKey Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> DummyKeyProperty =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("DummyKey");

        /// <summary>
        /// Get or set the value of DummyKey property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? DummyKey
        {
            get { return GetValue<int?>(DummyKeyProperty); }
            set { SetValue(DummyKeyProperty, value); }
        }

        /// <summary>
        /// Static MaxAgeGroup1 Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> MaxAgeGroup1Property =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("MaxAgeGroup1");

        /// <summary>
        /// Get or set the value of MaxAgeGroup1 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaxAgeGroup1
        {
            get { return GetValue<int?>(MaxAgeGroup1Property); }
            set { SetValue(MaxAgeGroup1Property, value); }
        }

        /// <summary>
        /// Static MaxAgeGroup2 Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> MaxAgeGroup2Property =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("MaxAgeGroup2");

        /// <summary>
        /// Get or set the value of MaxAgeGroup2 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaxAgeGroup2
        {
            get { return GetValue<int?>(MaxAgeGroup2Property); }
            set { SetValue(MaxAgeGroup2Property, value); }
        }

        /// <summary>
        /// Static MaxAgeGroup3 Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> MaxAgeGroup3Property =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("MaxAgeGroup3");

        /// <summary>
        /// Get or set the value of MaxAgeGroup3 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaxAgeGroup3
        {
            get { return GetValue<int?>(MaxAgeGroup3Property); }
            set { SetValue(MaxAgeGroup3Property, value); }
        }

        /// <summary>
        /// Static MaxAgeGroup4 Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> MaxAgeGroup4Property =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("MaxAgeGroup4");

        /// <summary>
        /// Get or set the value of MaxAgeGroup4 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaxAgeGroup4
        {
            get { return GetValue<int?>(MaxAgeGroup4Property); }
            set { SetValue(MaxAgeGroup4Property, value); }
        }

        /// <summary>
        /// Static MaxAgeGroup5 Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> MaxAgeGroup5Property =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("MaxAgeGroup5");

        /// <summary>
        /// Get or set the value of MaxAgeGroup5 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaxAgeGroup5
        {
            get { return GetValue<int?>(MaxAgeGroup5Property); }
            set { SetValue(MaxAgeGroup5Property, value); }
        }

        /// <summary>
        /// Static MaxAgeGroup6 Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> MaxAgeGroup6Property =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("MaxAgeGroup6");

        /// <summary>
        /// Get or set the value of MaxAgeGroup6 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaxAgeGroup6
        {
            get { return GetValue<int?>(MaxAgeGroup6Property); }
            set { SetValue(MaxAgeGroup6Property, value); }
        }

        /// <summary>
        /// Static MaxAgeGroup7 Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> MaxAgeGroup7Property =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("MaxAgeGroup7");

        /// <summary>
        /// Get or set the value of MaxAgeGroup7 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaxAgeGroup7
        {
            get { return GetValue<int?>(MaxAgeGroup7Property); }
            set { SetValue(MaxAgeGroup7Property, value); }
        }

        /// <summary>
        /// Static MaxAgeGroup8 Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> MaxAgeGroup8Property =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("MaxAgeGroup8");

        /// <summary>
        /// Get or set the value of MaxAgeGroup8 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaxAgeGroup8
        {
            get { return GetValue<int?>(MaxAgeGroup8Property); }
            set { SetValue(MaxAgeGroup8Property, value); }
        }

        /// <summary>
        /// Static MaxAgeGroup9 Property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?> MaxAgeGroup9Property =
            new EntityValueProperty<PreferencePigletMortality, PreferencePigletMortalityView, int?>("MaxAgeGroup9");

        /// <summary>
        /// Get or set the value of MaxAgeGroup9 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MaxAgeGroup9
        {
            get { return GetValue<int?>(MaxAgeGroup9Property); }
            set { SetValue(MaxAgeGroup9Property, value); }
        }

        #endregion
    }
}
