/*
 * Lays out a DisplayDataControl with the filter, master and slave panes stacked in grid rows, with
 * splitter rows between them and no expanders. AfterLoadTemplate finds the rows. With no expanders
 * there are no handlers, so InitVisual, FilterResized, SlaveResized and the load and unload hooks
 * other than AfterLoadTemplate do nothing. The visibility methods hide or show a row with its
 * splitter row and move star sizing between master and slave. The size properties map numbers to
 * pixel, Auto or star heights.
 */
namespace Lanlavik.Windows.Controls.Internal
{
	using System;
	using System.Windows;
	
	internal class DisplayDataLayoutVerticalWithoutExpanders : DisplayDataLayoutBase
	{
		#region Fields

		/// <summary>
		/// Row of the filter pane; FilterSize stores its height either in pixels or as Auto.
		/// </summary>
		private ExtendedRowDefinition _filterRow;
		/// <summary>
		/// Row of the slave pane; it switches between star and Auto when the master is hidden or
		/// shown.
		/// </summary>
		private ExtendedRowDefinition _slaveRow;
		/// <summary>
		/// Row of the master pane; MasterSize sizes it in star units.
		/// </summary>
		private ExtendedRowDefinition _masterRow;
		private ExtendedRowDefinition _filterGridSplitterRow;
		private ExtendedRowDefinition _slaveGridSplitterRow;

		#endregion

		#region Properties
		
		private ExtendedRowDefinition FilterRow
		{
			get
			{
				return _filterRow;
			}
			set
			{
				_filterRow = value;
			}
		}

		private ExtendedRowDefinition SlaveRow
		{
			get
			{
				return _slaveRow;
			}
			set
			{
				_slaveRow = value;
			}
		}

		private ExtendedRowDefinition MasterRow
		{
			get
			{
				return _masterRow;
			}
			set
			{
				_masterRow = value;
			}
		}
		
		private ExtendedRowDefinition FilterGridSplitterRow
		{
			get
			{
				return _filterGridSplitterRow;
			}
			set
			{
				_filterGridSplitterRow = value;
			}
		}

		private ExtendedRowDefinition SlaveGridSplitterRow
		{
			get
			{
				return _slaveGridSplitterRow;
			}
			set
			{
				_slaveGridSplitterRow = value;
			}
		}
		#endregion

		#region Constructors
		
		public DisplayDataLayoutVerticalWithoutExpanders()
		{
			// Picks the template whose rows AfterLoadTemplate looks up.
			XamlTemplate = "VerticalTemplateWithoutExpanders";
			//To avoid GridSplitter with no size
			MinHeaderSize = 0;
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Nothing to detach, because this layout never subscribes to any event.
		/// </summary>
		protected override void BeforeUnloadTemplate()
		{
		}

		protected override void AfterUnloadTemplate()
		{
		}

		protected override void BeforeLoadTemplate(DisplayDataControl displayControl)
		{
		}

		protected override void AfterLoadTemplate(DisplayDataControl displayControl)
		{
			// These rows back every visibility method and size property, so they have to be found
			// before either is used.
			FilterRow = DisplayDataControlUtils.FindFilterRow(displayControl);
			SlaveRow = DisplayDataControlUtils.FindSlaveRow(displayControl);
			MasterRow = DisplayDataControlUtils.FindMasterRow(displayControl);
		
			FilterGridSplitterRow = DisplayDataControlUtils.FindFilterSplitterRow(displayControl);
			SlaveGridSplitterRow = DisplayDataControlUtils.FindSlaveSplitterRow(displayControl);
		}

		// Dans cette implémentation on affiche slave dans sa division.
		#region ManageVisibility
		
		public override void OnSlaveVisibilityChanged(bool isHidden)
		{
			// Hiding the slave hides its splitter row and, if the master row was fixed or Auto,
			// makes it 1* so the master takes the freed height.
			if (isHidden)
			{
				SlaveRow.Visible = false;
				SlaveGridSplitterRow.Visible = false;

				if (!MasterRow.Height.IsStar)
				{
					MasterRow.Height = new GridLength(1, GridUnitType.Star);
				}
			}
			else
			{
				SlaveRow.Visible = true;
				SlaveGridSplitterRow.Visible = true;
			}
		}

		// Dans cette implémentation on affiche filter dans sa division.
		public override void OnFilterVisibilityChanged(bool isHidden)
		{
			// The filter row and its splitter row always share one visibility.
			if (isHidden)
			{
				FilterRow.Visible = false;
				FilterGridSplitterRow.Visible = false;
			}
			else
			{
				FilterRow.Visible = true;
				FilterGridSplitterRow.Visible = true;
			}
		}

		// Dans cette implémentation on affiche master dans sa division.
		public override void OnMasterVisibilityChanged(bool isHidden)
		{
			if (isHidden)
			{
				MasterRow.Visible = false;

				// The slave splitter is hidden only while the slave is visible; a hidden slave's
				// splitter is already hidden.
				if (SlaveContainer.Visibility == Visibility.Visible)
				{
					SlaveGridSplitterRow.Visible = false;
				}

				// The slave becomes 1* to fill the height the master left.
				if (!SlaveRow.Height.IsStar)
				{
					SlaveRow.Height = new GridLength(1, GridUnitType.Star);
				}
			}
			else
			{
				MasterRow.Visible = true;

				if (SlaveContainer.Visibility == Visibility.Visible)
				{
					SlaveGridSplitterRow.Visible = true;
				}

				// Reverses the star sizing set on hiding: a star slave row returns to Auto.
				if (SlaveRow.Height.IsStar)
				{
					SlaveRow.Height = GridLength.Auto;
				}
			}
		}
		
		#endregion

		/// <summary>
		/// There is no expander to keep in step, so a splitter resize needs no reaction.
		/// </summary>
		public override void FilterResized()
		{
		}

		public override void SlaveResized()
		{
		}

		public override void InitFromContent()
		{
			// Every pane is a plain container here, each configured with MinHeaderSize, which this
			// layout sets to 0.
			DisplayDataControlUtils.ConfigureMinHeightForContainer(
				FilterContainer,
				CurrentDisplayDataControl.FilterVisibility,
				FilterRow, MinHeaderSize
				);

			DisplayDataControlUtils.ConfigureMinHeightForContainer(
				MasterContainer,
				CurrentDisplayDataControl.MasterVisibility,
				MasterRow,
				MinHeaderSize
				);

			DisplayDataControlUtils.ConfigureMinHeightForContainer(
				SlaveContainer,
				CurrentDisplayDataControl.SlaveVisibility,
				SlaveRow,
				MinHeaderSize
				);
		}

		/// <summary>
		///     Configure l'affichage de DisplayDataControl.
		/// </summary>
		/// <param name="displayControl">Le DisplayDataControl à configurer.</param>
		protected override void InitVisual(DisplayDataControl displayControl)
		{
		}

		#region size access
		
		public override double FilterSize
		{
			get
			{
				if (FilterRow.Height.IsAuto || FilterRow.Height.IsStar)
				{
					return 0;
				}

				return FilterRow.Height.Value;
			}
			set
			{
				if (FilterContainer.Visibility != Visibility.Hidden)
				{

					// NaN or 0 makes the row Auto, which the getter reports as 0, so FilterSize =
					// 0 reads back 0; FilterSize = 150 stores and reads back 150 pixels.
					if (Double.IsNaN(value) || value == 0)
					{
						FilterRow.Height = GridLength.Auto;
					}
					else
					{
						FilterRow.Height = new GridLength(value, GridUnitType.Pixel);
					}
				}
			}
		}

		public override double MasterSize
		{
			get
			{
				if (MasterRow.Height.IsAuto || MasterRow.Height.IsStar)
				{
					return 0;
				}

				return MasterRow.Height.Value;
			}
			set
			{
				if (MasterContainer.Visibility != Visibility.Hidden)
				{
					// The master height is a star proportion: MasterSize = 2 stores 2*, NaN or 0
					// stores 1*, and the getter reports 0 for both.
					if (Double.IsNaN(value) || value == 0)
					{
						MasterRow.Height = new GridLength(1, GridUnitType.Star);
					}
					else
					{
						MasterRow.Height = new GridLength(value, GridUnitType.Star);
					}
				}
			}
		}

		public override double SlaveSize
		{
			get
			{
				if (SlaveRow.Height.IsAuto || SlaveRow.Height.IsStar)
				{
					return 0;
				}

				return SlaveRow.Height.Value;
			}
			set
			{
				if (SlaveContainer.Visibility != Visibility.Hidden)
				{
					// Same as FilterSize: NaN or 0 gives Auto, and any other value gives a pixel
					// height; a Hidden slave keeps its height.
					if (Double.IsNaN(value) || value == 0)
					{
						SlaveRow.Height = GridLength.Auto;
					}
					else
					{
						SlaveRow.Height = new GridLength(value, GridUnitType.Pixel);
					}
				}
			}
		}
		
		#endregion

		#endregion

	}
}
