using Lanlavik.Porc.Core.Common;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysis
{
	/// <summary>
	/// Preference scoring page
	/// menu: Results / Return on costs/input costs analysis
	/// </summary>
	public class PreferenceReturnAnalysisView : EntityViewBase<PreferenceReturnAnalysis>
	{

		/// <summary>
		/// .Net property that use the view property descriptor for "GroupNumber"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Int32> GroupNumberProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Int32>("GroupNumber");

		/// <summary>
		/// View property descriptor for "Group1Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Int32> Group1LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Int32>("Group1Last", ViewPropertyOptions.Validate);

		/// <summary>
		/// View property descriptor for "Group2Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>> Group2LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>>("Group2Last", ViewPropertyOptions.Validate);

		/// <summary>
		/// View property descriptor for "Group3Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>> Group3LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>>("Group3Last", ViewPropertyOptions.Validate);

		/// <summary>
		/// View property descriptor for "Group4Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>> Group4LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>>("Group4Last", ViewPropertyOptions.Validate);

		/// <summary>
		/// View property descriptor for "Group5Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>> Group5LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>>("Group5Last", ViewPropertyOptions.Validate);

		/// <summary>
		/// View property descriptor for "Group6Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>> Group6LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>>("Group6Last", ViewPropertyOptions.Validate);

		/// <summary>
		/// View property descriptor for "Group7Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>> Group7LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>>("Group7Last", ViewPropertyOptions.Validate);

		/// <summary>
		/// View property descriptor for "Group8Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>> Group8LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>>("Group8Last", ViewPropertyOptions.Validate);

		/// <summary>
		/// View property descriptor for "Group9Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>> Group9LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>>("Group9Last", ViewPropertyOptions.Validate);

		/// <summary>
		/// View property descriptor for "Group10Last"
		/// </summary>
		public static readonly
		ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>> Group10LastProperty =
			new ViewValueProperty<PreferenceReturnAnalysisView, Nullable<Int32>>("Group10Last", ViewPropertyOptions.Validate);
        
		/// <summary>
		/// Instance Entity view
		/// </summary>
		/// <remarks>class identity</remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
			EntityInstanceProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView> PreferenceReturnAnalysisViewInstance =
				new EntityInstanceProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView>();

		/// <summary>
		/// Entity property descriptor on property Class
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
			EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, ClassPreferenceReturnAnalysis> ClassProperty =
				new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, ClassPreferenceReturnAnalysis>("Class");

		/// <summary>
		/// Gets or sets the value of property Class
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty ClassProperty</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ClassPreferenceReturnAnalysis Class
		{
			get { return GetValue(ClassProperty); }
			set { SetValue(ClassProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "GroupNumber"
		/// </summary>
		public Int32 GroupNumber 
		{
			get { return GetValue(GroupNumberProperty); }
			set { SetValue(GroupNumberProperty, value); }
		}

		/// <summary>
		/// Entity property descriptor that allow us to retrieve the max value for the Group 1
		/// </summary>
		/// <remarks>
		/// We cant store value in the Group1Last ViewPropertyDescriptor because this value is an input for our Algorithm
		/// for this reason we store the MaxGroup1 in this technical property descriptor
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
		EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?> MaxGroup1Property =
			new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?>("MaxGroup1");

		/// <summary>
		/// Gets or sets the value of property MaxGroup1
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty MaxGroup1Property</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Int32? MaxGroup1
		{
			get { return GetValue(MaxGroup1Property); }
			set { SetValue(MaxGroup1Property, value); }
		}

		/// <summary>
		/// Entity property descriptor that allow us to retrieve the max value for the Group 2
		/// </summary>
		/// <remarks>
		/// We cant store value in the Group2Last ViewPropertyDescriptor because this value is an input for our Algorithm
		/// for this reason we store the MaxGroup2 in this technical property descriptor
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
		EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?> MaxGroup2Property =
			new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?>("MaxGroup2");

		/// <summary>
		/// Gets or sets the value of property MaxGroup2
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty MaxGroup2Property</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Int32? MaxGroup2
		{
			get { return GetValue(MaxGroup2Property); }
			set { SetValue(MaxGroup2Property, value); }
		}

		/// <summary>
		/// Entity property descriptor that allow us to retrieve the max value for the Group 3
		/// </summary>
		/// <remarks>
		/// We cant store value in the Group3Last ViewPropertyDescriptor because this value is an input for our Algorithm
		/// for this reason we store the MaxGroup3 in this technical property descriptor
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
		EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?> MaxGroup3Property =
			new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?>("MaxGroup3");

		/// <summary>
		/// Gets or sets the value of property MaxGroup3
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty MaxGroup3Property</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Int32? MaxGroup3
		{
			get { return GetValue(MaxGroup3Property); }
			set { SetValue(MaxGroup3Property, value); }
		}

		/// <summary>
		/// Entity property descriptor that allow us to retrieve the max value for the Group 4
		/// </summary>
		/// <remarks>
		/// We cant store value in the Group14ast ViewPropertyDescriptor because this value is an input for our Algorithm
		/// for this reason we store the MaxGroup4 in this technical property descriptor
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
		EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?> MaxGroup4Property =
			new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?>("MaxGroup4");

		/// <summary>
		/// Gets or sets the value of property MaxGroup4
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty MaxGroup4Property</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Int32? MaxGroup4
		{
			get { return GetValue(MaxGroup4Property); }
			set { SetValue(MaxGroup4Property, value); }
		}

		/// <summary>
		/// Entity property descriptor that allow us to retrieve the max value for the Group 5
		/// </summary>
		/// <remarks>
		/// We cant store value in the Group5Last ViewPropertyDescriptor because this value is an input for our Algorithm
		/// for this reason we store the MaxGroup5 in this technical property descriptor
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
		EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?> MaxGroup5Property =
			new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?>("MaxGroup5");

		/// <summary>
		/// Gets or sets the value of property MaxGroup5
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty MaxGroup5Property</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Int32? MaxGroup5
		{
			get { return GetValue(MaxGroup5Property); }
			set { SetValue(MaxGroup5Property, value); }
		}

		/// <summary>
		/// Entity property descriptor that allow us to retrieve the max value for the Group 6
		/// </summary>
		/// <remarks>
		/// We cant store value in the Group6Last ViewPropertyDescriptor because this value is an input for our Algorithm
		/// for this reason we store the MaxGroup6 in this technical property descriptor
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
		EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?> MaxGroup6Property =
			new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?>("MaxGroup6");

		/// <summary>
		/// Gets or sets the value of property MaxGroup6
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty MaxGroup6Property</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Int32? MaxGroup6
		{
			get { return GetValue(MaxGroup6Property); }
			set { SetValue(MaxGroup6Property, value); }
		}

		/// <summary>
		/// Entity property descriptor that allow us to retrieve the max value for the Group 7
		/// </summary>
		/// <remarks>
		/// We cant store value in the Group7Last ViewPropertyDescriptor because this value is an input for our Algorithm
		/// for this reason we store the MaxGroup7 in this technical property descriptor
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
		EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?> MaxGroup7Property =
			new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?>("MaxGroup7");

		/// <summary>
		/// Gets or sets the value of property MaxGroup7
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty MaxGroup7Property</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Int32? MaxGroup7
		{
			get { return GetValue(MaxGroup7Property); }
			set { SetValue(MaxGroup7Property, value); }
		}

		/// <summary>
		/// Entity property descriptor that allow us to retrieve the max value for the Group 8
		/// </summary>
		/// <remarks>
		/// We cant store value in the Group8Last ViewPropertyDescriptor because this value is an input for our Algorithm
		/// for this reason we store the MaxGroup8 in this technical property descriptor
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
		EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?> MaxGroup8Property =
			new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?>("MaxGroup8");

		/// <summary>
		/// Gets or sets the value of property MaxGroup8
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty MaxGroup8Property</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Int32? MaxGroup8
		{
			get { return GetValue(MaxGroup8Property); }
			set { SetValue(MaxGroup8Property, value); }
		}

		/// <summary>
		/// Entity property descriptor that allow us to retrieve the max value for the Group 9
		/// </summary>
		/// <remarks>
		/// We cant store value in the Group9Last ViewPropertyDescriptor because this value is an input for our Algorithm
		/// for this reason we store the MaxGroup9 in this technical property descriptor
		/// </remarks>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly
		EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?> MaxGroup9Property =
			new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, System.Int32?>("MaxGroup9");

		/// <summary>
		/// Gets or sets the value of property MaxGroup9
		/// </summary>
		/// <value>Corresponds to the value of the ViewProperty MaxGroup9Property</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Int32? MaxGroup9
		{
			get { return GetValue(MaxGroup9Property); }
			set { SetValue(MaxGroup9Property, value); }
		}
		
		/// <summary>
		/// .Net property that correspond to the access right to the Group3Last UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup3RightType
		{
			get
			{
				if (GroupNumber > 2)
				{
					return RightType.ReadWrite;
				}
				return RightType.Inherit;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group4Last UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup4RightType
		{
			get
			{
				if (GroupNumber > 3)
				{
					return RightType.ReadWrite;
				}
				return RightType.Inherit;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group5Last UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup5RightType
		{
			get
			{
				if (GroupNumber > 4)
				{
					return RightType.ReadWrite;
				}
				return RightType.Inherit;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group6Last UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup6RightType
		{
			get
			{
				if (GroupNumber > 5)
				{
					return RightType.ReadWrite;
				}
				return RightType.Inherit;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group7Last UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup7RightType
		{
			get
			{
				if (GroupNumber > 6)
				{
					return RightType.ReadWrite;
				}
				return RightType.Inherit;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group8Last UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup8RightType
		{
			get
			{
				if (GroupNumber > 7)
				{
					return RightType.ReadWrite;
				}
				return RightType.Inherit;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group9Last UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup9RightType
		{
			get
			{
				if (GroupNumber > 8)
				{
					return RightType.ReadWrite;
				}
				return RightType.Inherit;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group10Last UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup10RightType
		{
			get
			{
				if (GroupNumber > 9)
				{
					return RightType.ReadWrite;
				}
				return RightType.Inherit;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group2Last UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup2ReadRightType
		{
			get
			{
				if (GroupNumber > 2)
				{
					return RightType.ReadWrite;
				}
				return RightType.Read;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group3LastRead UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup3ReadRightType
		{
			get
			{
				if (GroupNumber > 3)
				{
					return RightType.ReadWrite;
				}
				return RightType.Read;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group4LastRead UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup4ReadRightType
		{
			get
			{
				if (GroupNumber > 4)
				{
					return RightType.ReadWrite;
				}
				return RightType.Read;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group5LastRead UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup5ReadRightType
		{
			get
			{
				if (GroupNumber > 5)
				{
					return RightType.ReadWrite;
				}
				return RightType.Read;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group6LastRead UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup6ReadRightType
		{
			get
			{
				if (GroupNumber > 6)
				{
					return RightType.ReadWrite;
				}
				return RightType.Read;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group7LastRead UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup7ReadRightType
		{
			get
			{
				if (GroupNumber > 7)
				{
					return RightType.ReadWrite;
				}
				return RightType.Read;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group8LastRead UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup8ReadRightType
		{
			get
			{
				if (GroupNumber > 8)
				{
					return RightType.ReadWrite;
				}
				return RightType.Read;
			}
		}

		/// <summary>
		/// .Net property that correspond to the access right to the Group9LastRead UI 
		/// </summary>
		[DependOn("GroupNumber")]
		public RightType AgeGroup9ReadRightType
		{
			get
			{
				if (GroupNumber > 9)
				{
					return RightType.ReadWrite;
				}
				return RightType.Read;
			}
		}

		/// <summary>
		/// .Net property that correspond to the label of the UI Group1First
		/// </summary>
		static public String Group1First
		{
			get
			{
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.MinGroupLabel", 0);
			}
		}

		/// <summary>
		/// .Net property that correspond to the label of the UI Group2First
		/// </summary>
		[DependOn("GroupNumber")]
		[DependOn("Group1Last")]
		public String Group2First
		{
			get
			{
				if (GroupNumber > 2)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.MinGroupLabel", new object[] { Group1Last + 1 });
				}
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.UpperThan");
			}
		}

		/// <summary>
		/// .Net property that correspond to the label of the UI Group3First
		/// </summary>
		[DependOn("GroupNumber")]
		[DependOn("Group2Last")]
		public String Group3First
		{
			get
			{
				if (Group2Last == null)
				{
					return null;
				}
				if (GroupNumber > 3)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.MinGroupLabel", new object[] { Group2Last + 1 });
				}
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.UpperThan");
			}
		}

		/// <summary>
		/// .Net property that correspond to the label of the UI Group4First
		/// </summary>
		[DependOn("GroupNumber")]
		[DependOn("Group3Last")]
		public String Group4First
		{
			get
			{
				if (Group3Last == null)
				{
					return null;
				}
				if (GroupNumber > 4)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.MinGroupLabel", new object[] { Group3Last + 1 });
				}
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.UpperThan");
			}
		}

		/// <summary>
		/// .Net property that correspond to the label of the UI Group5First
		/// </summary>
		[DependOn("GroupNumber")]
		[DependOn("Group4Last")]
		public String Group5First
		{
			get
			{
				if (Group4Last == null)
				{
					return null;
				}
				if (GroupNumber > 5)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.MinGroupLabel", new object[] { Group4Last + 1 });
				}
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.UpperThan");
			}
		}

		/// <summary>
		/// .Net property that correspond to the label of the UI Group6First
		/// </summary>
		[DependOn("GroupNumber")]
		[DependOn("Group5Last")]
		public String Group6First
		{
			get
			{
				if (Group5Last == null)
				{
					return null;
				}
				if (GroupNumber > 6)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.MinGroupLabel", new object[] { Group5Last + 1 });
				}
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.UpperThan");
			}
		}

		/// <summary>
		/// .Net property that correspond to the label of the UI Group7First
		/// </summary>
		[DependOn("GroupNumber")]
		[DependOn("Group6Last")]
		public String Group7First
		{
			get
			{
				if (Group6Last == null)
				{
					return null;
				}
				if (GroupNumber > 7)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.MinGroupLabel", new object[] { Group6Last + 1 });
				}
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.UpperThan");
			}
		}

		/// <summary>
		/// .Net property that correspond to the label of the UI Group8First
		/// </summary>
		[DependOn("GroupNumber")]
		[DependOn("Group7Last")]
		public String Group8First
		{
			get
			{
				if (Group7Last == null)
				{
					return null;
				}
				if (GroupNumber > 8)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.MinGroupLabel", new object[] { Group7Last + 1 });
				}
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.UpperThan");
			}
		}

		/// <summary>
		/// .Net property that correspond to the label of the UI Group9First
		/// </summary>
		[DependOn("GroupNumber")]
		[DependOn("Group8Last")]
		public String Group9First
		{
			get
			{
				if (Group8Last == null)
				{
					return null;
				}
				if (GroupNumber > 9)
				{
					return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.MinGroupLabel", new object[] { Group8Last + 1 });
				}
				return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.UpperThan");
			}
		}
		
		/// <summary>
		/// .Net property that use the view property descriptor for "Group1Last"
		/// </summary>
		public Int32 Group1Last 
		{
			get { return GetValue(Group1LastProperty); }
			set { SetValue(Group1LastProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "Group2Last"
		/// </summary>
		public Nullable<Int32> Group2Last
		{
			get { return GetValue(Group2LastProperty); }
			set { SetValue(Group2LastProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "Group3Last"
		/// </summary>
		public Nullable<Int32> Group3Last
		{
			get { return GetValue(Group3LastProperty); }
			set { SetValue(Group3LastProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "Group4Last"
		/// </summary>
		public Nullable<Int32> Group4Last
		{
			get { return GetValue(Group4LastProperty); }
			set { SetValue(Group4LastProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "Group5Last"
		/// </summary>
		public Nullable<Int32> Group5Last
		{
			get { return GetValue(Group5LastProperty); }
			set { SetValue(Group5LastProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "Group6Last"
		/// </summary>
		public Nullable<Int32> Group6Last
		{
			get { return GetValue(Group6LastProperty); }
			set { SetValue(Group6LastProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "Group7Last"
		/// </summary>
		public Nullable<Int32> Group7Last
		{
			get { return GetValue(Group7LastProperty); }
			set { SetValue(Group7LastProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "Group8Last"
		/// </summary>
		public Nullable<Int32> Group8Last
		{
			get { return GetValue(Group8LastProperty); }
			set { SetValue(Group8LastProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "Group9Last"
		/// </summary>
		public Nullable<Int32> Group9Last
		{
			get { return GetValue(Group9LastProperty); }
			set { SetValue(Group9LastProperty, value); }
		}

		/// <summary>
		/// .Net property that use the view property descriptor for "Group10Last"
		/// </summary>
		public Nullable<Int32> Group10Last
		{
			get { return GetValue(Group10LastProperty); }
			set { SetValue(Group10LastProperty, value); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PreferenceReturnAnalysisView"/> class.
		/// </summary>
		public PreferenceReturnAnalysisView()
		{
			POValuePropertyDescriptorHelper.SetInputProperty(GroupNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(Group1LastProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(Group2LastProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(Group3LastProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(Group4LastProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(Group5LastProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(Group6LastProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(Group7LastProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(Group8LastProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
			POValuePropertyDescriptorHelper.SetInputProperty(Group9LastProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
		}

		/// <summary>
		/// Registers the descriptor handlers once; each handler runs on the view that raised the event.
		/// </summary>
		static PreferenceReturnAnalysisView()
		{
			PreferenceReturnAnalysisViewInstance.Initialized += OnPreferenceReturnAnalysisViewInstance_Initialized;
			GroupNumberProperty.Changing += OnGroupNumberProperty_Changing;
			GroupNumberProperty.Changed += OnGroupNumberProperty_Changed;
			Group1LastProperty.Changed += OnGroup1LastProperty_Changed;
			Group2LastProperty.Changed += OnGroup2LastProperty_Changed;
			Group3LastProperty.Changed += OnGroup3LastProperty_Changed;
			Group4LastProperty.Changed += OnGroup4LastProperty_Changed;
			Group5LastProperty.Changed += OnGroup5LastProperty_Changed;
			Group6LastProperty.Changed += OnGroup6LastProperty_Changed;
			Group7LastProperty.Changed += OnGroup7LastProperty_Changed;
			Group8LastProperty.Changed += OnGroup8LastProperty_Changed;
			Group9LastProperty.Changed += OnGroup9LastProperty_Changed;
			PreferenceReturnAnalysisViewInstance.Validating += OnPreferenceReturnAnalysisViewInstance_Validating;
		}

		// The descriptor events take no lambda, so each handler goes through a static method that
		// calls it on the view that raised the event.
		private static void OnPreferenceReturnAnalysisViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView> e)
		{
			e.EntityView.PreferenceReturnAnalysisViewInstance_Initialized(sender, e);
		}

		private static void OnGroupNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32> e)
		{
			e.EntityView.GroupNumberProperty_Changing(sender, e);
		}

		private static void OnGroupNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32> e)
		{
			e.EntityView.GroupNumberProperty_Changed(sender, e);
		}

		private static void OnGroup1LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32> e)
		{
			e.EntityView.Group1LastProperty_Changed(sender, e);
		}

		private static void OnGroup2LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			e.EntityView.Group2LastProperty_Changed(sender, e);
		}

		private static void OnGroup3LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			e.EntityView.Group3LastProperty_Changed(sender, e);
		}

		private static void OnGroup4LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			e.EntityView.Group4LastProperty_Changed(sender, e);
		}

		private static void OnGroup5LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			e.EntityView.Group5LastProperty_Changed(sender, e);
		}

		private static void OnGroup6LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			e.EntityView.Group6LastProperty_Changed(sender, e);
		}

		private static void OnGroup7LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			e.EntityView.Group7LastProperty_Changed(sender, e);
		}

		private static void OnGroup8LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			e.EntityView.Group8LastProperty_Changed(sender, e);
		}

		private static void OnGroup9LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			e.EntityView.Group9LastProperty_Changed(sender, e);
		}

		private static void OnPreferenceReturnAnalysisViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView> e)
		{
			e.EntityView.PreferenceReturnAnalysisViewInstance_Validating(sender, e);
		}

		/// <summary>
		/// Method call on Group2Last changing
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group2LastProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			// if is for cow only
			if (e.EntityView.Class == ClassPreferenceReturnAnalysis.IntervalCoveringOnCovering)
			{
				int minValueInclusiveForTwentyOneDays = 21;
				if ((e.EntityView.Group1Last >= minValueInclusiveForTwentyOneDays)
					|| (e.ProposedValue.GetValueOrDefault() < minValueInclusiveForTwentyOneDays))
				{
					// check for amibiguous situations
					e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ReturnAnalysis.IntervalCoveringOnCoveringError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.IntervalCoveringOnCoveringError", minValueInclusiveForTwentyOneDays);
				}
			}
		}
		
		/// <summary>
		/// Method call on Group4Last changing
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group4LastProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			// if is for cow only
			if (e.EntityView.Class == ClassPreferenceReturnAnalysis.IntervalCoveringOnCovering)
			{
				int minValueInclusiveForFortyTwoDays = 42;
				// si non renseigné pour le max 3eme periode
				if ((e.EntityView.Group3Last >= minValueInclusiveForFortyTwoDays)
					|| (e.ProposedValue.GetValueOrDefault() < minValueInclusiveForFortyTwoDays))
				{
					// check for amibiguous situations
					e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ReturnAnalysis.IntervalCoveringOnCoveringError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.IntervalCoveringOnCoveringError", minValueInclusiveForFortyTwoDays);
				}
			}
		}
		/// <summary>
		/// Called when instance [initialized].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView&gt;"/> instance containing the event data.</param>
		void PreferenceReturnAnalysisViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView> e)
		{
			// Get the max age group for initialization
			if (e.EntityView.MaxGroup9 != null)
			{
				// means we have ten groups complete
				e.EntityView.GroupNumber = 10;
			}
			else if (e.EntityView.MaxGroup8 != null)
			{
				// means we have Nine groups complete
				e.EntityView.GroupNumber = 9;
			}
			else if (e.EntityView.MaxGroup7 != null)
			{
				// means we have Eight groups complete
				e.EntityView.GroupNumber = 8;
			}
			else if (e.EntityView.MaxGroup6 != null)
			{
				// means we have Seven groups complete
				e.EntityView.GroupNumber = 7;
			}
			else if (e.EntityView.MaxGroup5 != null)
			{
				// means we have six groups complete
				e.EntityView.GroupNumber = 6;
			}
			else if (e.EntityView.MaxGroup4 != null)
			{
				// means we have five groups complete
				e.EntityView.GroupNumber = 5;
			}
			else if (e.EntityView.MaxGroup3 != null)
			{
				// means we have four groups complete
				e.EntityView.GroupNumber = 4;
			}
			else if (e.EntityView.MaxGroup2 != null)
			{
				// means we have three groups complete
				e.EntityView.GroupNumber = 3;
			}
			else
			{
				// minimum groups
				e.EntityView.GroupNumber = 2;
			}
			// Initialisation of the first group is always done because
			// we use for the second threshold this value
			if (e.EntityView.GroupNumber >= 2)
			{
				e.EntityView.Group1Last = (e.EntityView.MaxGroup1) != null ? (Int32)e.EntityView.MaxGroup1 : default(Int32);
				e.EntityView.Group2Last = e.EntityView.MaxGroup1;
			}
			if (e.EntityView.GroupNumber >= 3)
			{
				e.EntityView.Group2Last = e.EntityView.MaxGroup2;
				e.EntityView.Group3Last = e.EntityView.MaxGroup2;
			}
			if (e.EntityView.GroupNumber >= 4)
			{
				e.EntityView.Group3Last = e.EntityView.MaxGroup3;
				e.EntityView.Group4Last = e.EntityView.MaxGroup3;
			}
			if (e.EntityView.GroupNumber >= 5)
			{
				e.EntityView.Group4Last = e.EntityView.MaxGroup4;
				e.EntityView.Group5Last = e.EntityView.MaxGroup4;
			}
			if (e.EntityView.GroupNumber >= 6)
			{
				e.EntityView.Group5Last = e.EntityView.MaxGroup5;
				e.EntityView.Group6Last = e.EntityView.MaxGroup5;
			}
			if (e.EntityView.GroupNumber >= 7)
			{
				e.EntityView.Group6Last = e.EntityView.MaxGroup6;
				e.EntityView.Group7Last = e.EntityView.MaxGroup6;
			}
			if (e.EntityView.GroupNumber >= 8)
			{
				e.EntityView.Group7Last = e.EntityView.MaxGroup7;
				e.EntityView.Group8Last = e.EntityView.MaxGroup7;
			}
			if (e.EntityView.GroupNumber >= 9)
			{
				e.EntityView.Group8Last = e.EntityView.MaxGroup8;
				e.EntityView.Group9Last = e.EntityView.MaxGroup8;
			}
			if (e.EntityView.GroupNumber >= 10)
			{
				e.EntityView.Group9Last = e.EntityView.MaxGroup9;
			}
			e.EntityView.Group10Last = e.EntityView.MaxGroup9;
		}

		/// <summary>
		/// Method call on Group1Last change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Int32&gt;"/> instance containing the event data.</param>
		void Group1LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32> e)
		{
			// Use to initialise the second group which may be default value => bkind of reinitialise
			if (e.EntityView.GroupNumber == 2)
			{
				e.EntityView.BeginEdit();
				e.EntityView.Group2Last = e.CurrentValue;
			}
		}

		/// <summary>
		/// Method call on Group2Last change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group2LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			// Use to initialise the third group which may be default value => bkind of reinitialise
			if (GroupNumber == 3)
			{
				BeginEdit();
				Group3Last = (Nullable<Int32>)e.CurrentValue;
			}
		}												

		/// <summary>
		/// Method call on Group3Last change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group3LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			// Use to initialise the forth group which may be default value => bkind of reinitialise
			if (GroupNumber == 4)
			{
				BeginEdit();
				Group4Last = (Nullable<Int32>)e.CurrentValue;
			}
		}

		/// <summary>
		/// Method call on Group4Last change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group4LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			// Use to initialise the fifth group which may be default value => bkind of reinitialise
			if (GroupNumber == 5)
			{
				BeginEdit();
				Group5Last = (Nullable<Int32>)e.CurrentValue;
			}
		}

		/// <summary>
		/// Method call on Group5Last change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group5LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
            // Use to initialise the sixth group which may be default value => bkind of reinitialise
			if (GroupNumber == 6)
			{
				BeginEdit();
				Group6Last = (Nullable<Int32>)e.CurrentValue;
			}
		}

		/// <summary>
		/// Method call on Group6Last change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group6LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			// Use to initialise the seventh group which may be default value => bkind of reinitialise
			if (GroupNumber == 7)
			{
				BeginEdit();
				Group7Last = (Nullable<Int32>)e.CurrentValue;
			}
		}

		/// <summary>
		/// Method call on Group7Last change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group7LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			// Use to initialise the eighth group which may be default value => bkind of reinitialise
			if (GroupNumber == 8)
			{
				BeginEdit();
				Group8Last = (Nullable<Int32>)e.CurrentValue;
			}
		}

		/// <summary>
		/// Method call on Group8Last change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group8LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			// Use to initialise the ninth group which may be default value => bkind of reinitialise
			if (GroupNumber == 9)
			{
				BeginEdit();
				Group9Last = (Nullable<Int32>)e.CurrentValue;
			}
		}
		/// <summary>
		/// Method call on Group9Last change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Nullable&lt;Int32&gt;&gt;"/> instance containing the event data.</param>
		void Group9LastProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Nullable<Int32>> e)
		{
			// Use to initialise the tenth group which may be default value => bkind of reinitialise
			if (GroupNumber == 10)
			{
				BeginEdit();
				Group10Last = (Nullable<Int32>)e.CurrentValue;
			}
		}
		/// <summary>
		/// Method call on GroupNumber changing
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Int32&gt;"/> instance containing the event data.</param>
		void GroupNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32> e)
		{
			// check for the number of groups validaty
			if (e.ProposedValue < 2)
			{
				e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ReturnAnalysis.PreferenceGroupNumberError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.GroupNumberErrorMin");
			}
			else if (e.ProposedValue > 10)
			{
				e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ReturnAnalysis.PreferenceGroupNumberError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.GroupNumberErrorMax");
			}
		}

		/// <summary>
		/// Method call on GroupNumber change
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView, Int32&gt;"/> instance containing the event data.</param>
		void GroupNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32> e)
		{
			BeginEdit();

			// Depend se de la situation
			// dans le cas d'une augmentation du nb de valeurs dans le tableau de préférence, on vide l' attribut correspondant à ce nouveau seuil
			if (e.CurrentValue > e.OldValue)
			{
				// restitution of the the maxGroup if reinitialize is problematic
				switch (e.OldValue)
				{
					case 2 :
						Group2Last = null;
						break;
					case 3 :
						Group3Last = null;
						break;
					case 4 :
						Group4Last = null;
						break;
					case 5 :
						Group5Last = null;
						break;
					case 6 :
						Group6Last = null;
						break;
					case 7 :
						Group7Last = null;
						break;
					case 8 :
						Group8Last = null;
						break;
					case 9 :
						Group9Last = null;
						break;
				}
			}
			// dans le cas d'une diminution du nombre de valeurs dans le tableau de préférence, fixe les valeurs correspondant aux seuils sous-jacent (inutiles) selon une valeur "par défaut"
			else
			{
				// Il semble plus pertinent d'appliquer la dernière valeur du jeu qui reste pour le
				// seuil le plus élevé plutôt que de perdre l'info
				if (e.CurrentValue < 10)
				{
					Group10Last = null;
					Group9Last = MaxGroup8;
				}
				if (e.CurrentValue < 9)
				{
					Group9Last = null;
					Group8Last = MaxGroup7;
				}
				if (e.CurrentValue < 8)
				{
					Group8Last = null;
					Group7Last = MaxGroup6;
				}
				if (e.CurrentValue < 7)
				{
					Group7Last = null;
					Group6Last = MaxGroup5;
				}
				if (e.CurrentValue < 6)
				{
					Group6Last = null;
					Group5Last = MaxGroup4;
				}
				if (e.CurrentValue < 5)
				{
					Group5Last = null;
					Group4Last = MaxGroup3;
				}
				if (e.CurrentValue < 4)
				{
					Group4Last = null;
					Group3Last = MaxGroup2;
				}
				if (e.CurrentValue < 3)
				{
					Group3Last = null;
					Group2Last = MaxGroup1;
				}
		}
		}

		/// <summary>
		/// Called when instance [validating].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs&lt;PreferenceReturnAnalysis,PreferenceReturnAnalysisView&gt;"/> instance containing the event data.</param>
		void PreferenceReturnAnalysisViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceReturnAnalysis, PreferenceReturnAnalysisView> e)
		{
			BusinessResult result = CheckPreferenceMandatory();
			e.EntityView.CheckBusinessResult(result);

			if (result.IsSuccess)
			{
				result = CheckPreferenceOrder();
				e.EntityView.CheckBusinessResult(result);
			}

			if (e.EntityView.Class == ClassPreferenceReturnAnalysis.IntervalCoveringOnCovering)
			{
				if (e.EntityView.Group1Last >= 21)
				{
					result.AddError(() => e.EntityView.Group2Last, BusinessErrorKindsCore.ReturnAnalysis.IntervalCoveringOnCoveringError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.IntervalCoveringOnCovering21Error");
				}
				if (e.EntityView.Group2Last.GetValueOrDefault() < 21)
				{
					result.AddError(() => e.EntityView.Group2Last, BusinessErrorKindsCore.ReturnAnalysis.IntervalCoveringOnCoveringError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.IntervalCoveringOnCovering21Error");
				}

				if (e.EntityView.Group3Last.GetValueOrDefault() >= 42)
				{
					result.AddError(() => e.EntityView.Group4Last, BusinessErrorKindsCore.ReturnAnalysis.IntervalCoveringOnCoveringError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.IntervalCoveringOnCovering42Error");
				}
				if (e.EntityView.Group4Last.GetValueOrDefault() < 42)
				{
					result.AddError(() => e.EntityView.Group4Last, BusinessErrorKindsCore.ReturnAnalysis.IntervalCoveringOnCoveringError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.IntervalCoveringOnCovering42Error");
				}
				e.EntityView.CheckBusinessResult(result);
			}
			if (result.IsSuccess)// Initialisation des limites de seuil pour le OnCompare dans les properties descriptor
			{
				// Group 1
				e.EntityView.MaxGroup1 = Group1Last;
				// Group 2
				e.EntityView.MaxGroup2 = GroupNumber <= 2 ? (int?)null : Group2Last;
				// Group 3
				e.EntityView.MaxGroup3 = GroupNumber <= 3 ? (int?)null : Group3Last;
				// Group 4
				e.EntityView.MaxGroup4 = GroupNumber <= 4 ? (int?)null : Group4Last;
				// Group 5
				e.EntityView.MaxGroup5 = GroupNumber <= 5 ? (int?)null : Group5Last;
				// Group 6
				e.EntityView.MaxGroup6 = GroupNumber <= 6 ? (int?)null : Group6Last;
				// Group 7
				e.EntityView.MaxGroup7 = GroupNumber <= 7 ? (int?)null : Group7Last;
				// Group 8
				e.EntityView.MaxGroup8 = GroupNumber <= 8 ? (int?)null : Group8Last;
				// Group 9
				e.EntityView.MaxGroup9 = GroupNumber <= 9 ? (int?)null : Group9Last;
			}
		}

		/// <summary>
		/// Checks the preference mandatory.
		/// </summary>
		/// <returns>business result</returns>
		BusinessResult CheckPreferenceMandatory()
		{
			BusinessResult result = new BusinessResult();
			if (Group1Last == 0)
			{
				result.AddError(() => Group1Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderMandatory", 1);
			}
			if (GroupNumber > 2)
			{
				if ((Group2Last == null))
				{
					result.AddError(() => Group2Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderMandatory", 2);
				}
			}
			if (GroupNumber > 3)
			{
				if ((Group3Last == null))
				{
					result.AddError(() => Group3Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderMandatory", 3);
				}
			}
			if (GroupNumber > 4)
			{
				if ((Group4Last == null))
				{
					result.AddError(() => Group4Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderMandatory", 4);
				}
			}
			if (GroupNumber > 5)
			{
				if ((Group5Last == null))
				{
					result.AddError(() => Group5Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderMandatory", 5);
				}
			}
			if (GroupNumber > 6)
			{
				if ((Group6Last == null))
				{
					result.AddError(() => Group6Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderMandatory", 6);
				}
			}
			if (GroupNumber > 7)
			{
				if ((Group7Last == null))
				{
					result.AddError(() => Group7Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderMandatory", 7);
				}
			}
			if (GroupNumber > 8)
			{
				if ((Group8Last == null))
				{
					result.AddError(() => Group8Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderMandatory", 8);
				}
			}
			if (GroupNumber > 9)
			{
				if ((Group9Last == null))
				{
					result.AddError(() => Group9Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderMandatory, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderMandatory", 9);
				}
			}
			return result;
		}

		/// <summary>
		/// CheckPreferenceOrder.
		/// </summary>
		/// <returns>business result</returns>
		BusinessResult CheckPreferenceOrder()
		{
			BusinessResult result = new BusinessResult();
			if ((Group2Last <= Group1Last) && (GroupNumber > 2))
			{
				result.AddError(() => Group2Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderError", 2, 1);
			}
			if ((Group3Last != null) && (Group3Last <= Group2Last) && (GroupNumber > 3))
			{
				result.AddError(() => Group3Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderError", 3, 2);
			}
			if (Group4Last != null && Group4Last <= Group3Last && GroupNumber > 4)
			{
				result.AddError(() => Group4Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderError", 4, 3);
			}
			if ((Group5Last != null) && (Group5Last <= Group4Last) && (GroupNumber > 5))
			{
				result.AddError(() => Group5Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderError", 5, 4);
			}
			if ((Group6Last != null) && (Group6Last <= Group5Last) && (GroupNumber > 6))
			{
				result.AddError(() => Group6Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderError", 6, 5);
			}
			if ((Group7Last != null) && (Group7Last <= Group6Last) && (GroupNumber > 7))
			{
				result.AddError(() => Group7Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderError", 7, 6);
			}
			if ((Group8Last != null) && (Group8Last <= Group7Last) && (GroupNumber > 8))
			{
				result.AddError(() => Group8Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderError", 8, 7);
			}
			if ((Group9Last != null) && (Group9Last <= Group8Last) && (GroupNumber > 9))
			{
				result.AddError(() => Group9Last, BusinessErrorKindsCore.ReturnAnalysis.PreferenceOrderError, "Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm.PreferenceOrderError", 9, 8);
			}
			return result;
		}
	}
}
