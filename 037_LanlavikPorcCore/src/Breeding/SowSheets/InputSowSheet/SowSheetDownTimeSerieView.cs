using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	public class SowSheetDownTimeSerieView : EntityViewBase<SowSheetDownTimeSerie>
	{
		#region Constructors

		#region Default
		public SowSheetDownTimeSerieView()
		{
		}
		#endregion
		#endregion

		#region Public properties
		#region SowSheetDownTimeSerieViewInstance
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityInstanceProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView> SowSheetDownTimeSerieViewInstance = new EntityInstanceProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView>();
		#endregion
		#region Parity
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="Parity"  Type="System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>Parity</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>> ParityProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>>("Parity");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> Parity
		{
			get
			{
				return GetValue(ParityProperty);
			}

			set
			{
				SetValue(ParityProperty, value);
			}
		}
		#endregion

		#region Order
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="Order"  Type="System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>Order</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>> OrderProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>>("Order");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> Order
		{
			get
			{
				return GetValue(OrderProperty);
			}

			set
			{
				SetValue(OrderProperty, value);
			}
		}
		#endregion

		#region ParityLabel
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="ParityLabel"  Type="System.String" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>ParityLabel</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string> ParityLabelProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string>("ParityLabel");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ParityLabel
		{
			get
			{
				return GetValue(ParityLabelProperty);
			}

			set
			{
				SetValue(ParityLabelProperty, value);
			}
		}
		#endregion

		#region EntryCoveringDownTimeNumber
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="EntryCoveringDownTimeNumber"  Type="System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>EntryCoveringDownTimeNumber</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>> EntryCoveringDownTimeNumberProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>>("EntryCoveringDownTimeNumber");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> EntryCoveringDownTimeNumber
		{
			get
			{
				return GetValue(EntryCoveringDownTimeNumberProperty);
			}

			set
			{
				SetValue(EntryCoveringDownTimeNumberProperty, value);
			}
		}
		#endregion

		#region EntryCoveringDownTimeToolTipText
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="EntryCoveringDownTimeToolTipText"  Type="System.String" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>EntryCoveringDownTimeToolTipText</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string> EntryCoveringDownTimeToolTipTextProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string>("EntryCoveringDownTimeToolTipText");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EntryCoveringDownTimeToolTipText
		{
			get
			{
				return GetValue(EntryCoveringDownTimeToolTipTextProperty);
			}

			set
			{
				SetValue(EntryCoveringDownTimeToolTipTextProperty, value);
			}
		}
		#endregion

		#region WFSIDownTimeNumber
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="WFSIDownTimeNumber"  Type="System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>WFSIDownTimeNumber</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>> WFSIDownTimeNumberProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>>("WFSIDownTimeNumber");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> WFSIDownTimeNumber
		{
			get
			{
				return GetValue(WFSIDownTimeNumberProperty);
			}

			set
			{
				SetValue(WFSIDownTimeNumberProperty, value);
			}
		}
		#endregion

		#region WFSIDownTimeToolTipText
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="WFSIDownTimeToolTipText"  Type="System.String" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>WFSIDownTimeToolTipText</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string> WFSIDownTimeToolTipTextProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string>("WFSIDownTimeToolTipText");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string WFSIDownTimeToolTipText
		{
			get
			{
				return GetValue(WFSIDownTimeToolTipTextProperty);
			}

			set
			{
				SetValue(WFSIDownTimeToolTipTextProperty, value);
			}
		}
		#endregion

		#region HeatReturnDownTimeNumber
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="HeatReturnDownTimeNumber"  Type="System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>HeatReturnDownTimeNumber</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>> HeatReturnDownTimeNumberProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>>("HeatReturnDownTimeNumber");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> HeatReturnDownTimeNumber
		{
			get
			{
				return GetValue(HeatReturnDownTimeNumberProperty);
			}

			set
			{
				SetValue(HeatReturnDownTimeNumberProperty, value);
			}
		}
		#endregion

		#region HeatReturnDownTimeToolTipText
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="HeatReturnDownTimeToolTipText"  Type="System.String" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>HeatReturnDownTimeToolTipText</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string> HeatReturnDownTimeToolTipTextProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string>("HeatReturnDownTimeToolTipText");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string HeatReturnDownTimeToolTipText
		{
			get
			{
				return GetValue(HeatReturnDownTimeToolTipTextProperty);
			}

			set
			{
				SetValue(HeatReturnDownTimeToolTipTextProperty, value);
			}
		}
		#endregion

		#region CullingDownTimeNumber
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="CullingDownTimeNumber"  Type="System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>CullingDownTimeNumber</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>> CullingDownTimeNumberProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>>("CullingDownTimeNumber");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> CullingDownTimeNumber
		{
			get
			{
				return GetValue(CullingDownTimeNumberProperty);
			}

			set
			{
				SetValue(CullingDownTimeNumberProperty, value);
			}
		}
		#endregion

		#region CullingDownTimeToolTipText
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="CullingDownTimeToolTipText"  Type="System.String" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>CullingDownTimeToolTipText</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string> CullingDownTimeToolTipTextProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string>("CullingDownTimeToolTipText");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string CullingDownTimeToolTipText
		{
			get
			{
				return GetValue(CullingDownTimeToolTipTextProperty);
			}

			set
			{
				SetValue(CullingDownTimeToolTipTextProperty, value);
			}
		}
		#endregion

		#region PregnancyDayNumber
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="PregnancyDayNumber"  Type="System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>PregnancyDayNumber</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>> PregnancyDayNumberProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>>("PregnancyDayNumber");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> PregnancyDayNumber
		{
			get
			{
				return GetValue(PregnancyDayNumberProperty);
			}

			set
			{
				SetValue(PregnancyDayNumberProperty, value);
			}
		}
		#endregion

		#region PregnancyDayToolTipText
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="PregnancyDayToolTipText"  Type="System.String" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>PregnancyDayToolTipText</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string> PregnancyDayToolTipTextProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string>("PregnancyDayToolTipText");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string PregnancyDayToolTipText
		{
			get
			{
				return GetValue(PregnancyDayToolTipTextProperty);
			}

			set
			{
				SetValue(PregnancyDayToolTipTextProperty, value);
			}
		}
		#endregion

		#region NursingDayNumber
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="NursingDayNumber"  Type="System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>NursingDayNumber</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>> NursingDayNumberProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>>("NursingDayNumber");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> NursingDayNumber
		{
			get
			{
				return GetValue(NursingDayNumberProperty);
			}

			set
			{
				SetValue(NursingDayNumberProperty, value);
			}
		}
		#endregion

		#region NursingDayToolTipText
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="NursingDayToolTipText"  Type="System.String" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>NursingDayToolTipText</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string> NursingDayToolTipTextProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string>("NursingDayToolTipText");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string NursingDayToolTipText
		{
			get
			{
				return GetValue(NursingDayToolTipTextProperty);
			}

			set
			{
				SetValue(NursingDayToolTipTextProperty, value);
			}
		}
		#endregion

		#region AbortionDownTimeNumber
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="AbortionDownTimeNumber"  Type="System.Nullable`1[[System.Int32, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>AbortionDownTimeNumber</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>> AbortionDownTimeNumberProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, System.Nullable<int>>("AbortionDownTimeNumber");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> AbortionDownTimeNumber
		{
			get
			{
				return GetValue(AbortionDownTimeNumberProperty);
			}

			set
			{
				SetValue(AbortionDownTimeNumberProperty, value);
			}
		}
		#endregion

		#region AbortionDownTimeToolTipText
		/// <Property Entity="SowSheetDownTimeSerieView" PropertyName="AbortionDownTimeToolTipText"  Type="System.String" ReadOnly="true"/>
		///<Binding>
		///<Entity>SowSheetDownTimeSerieView</Entity>
		///<Property>AbortionDownTimeToolTipText</Property>
		///</Binding>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string> AbortionDownTimeToolTipTextProperty = new EntityValueProperty<SowSheetDownTimeSerie, SowSheetDownTimeSerieView, string>("AbortionDownTimeToolTipText");
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AbortionDownTimeToolTipText
		{
			get
			{
				return GetValue(AbortionDownTimeToolTipTextProperty);
			}

			set
			{
				SetValue(AbortionDownTimeToolTipTextProperty, value);
			}
		}
		#endregion
		#endregion
	}
}
