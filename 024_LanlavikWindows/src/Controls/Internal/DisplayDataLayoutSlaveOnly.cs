/*
 * Layout with only a slave area. It loads "SlaveOnlyTemplate", sets the minimum header size to 0
 * and leaves every hook empty except the step after template loading, which fetches the slave grid
 * row from the control. That row backs SlaveSize. FilterSize and MasterSize always read NaN and
 * ignore writes.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Controls.Internal
{
    internal class DisplayDataLayoutSlaveOnly : DisplayDataLayoutBase
    {
        private RowDefinition _SlaveRow;
        private RowDefinition SlaveRow { get { return _SlaveRow; } set { _SlaveRow = value; } }

        public DisplayDataLayoutSlaveOnly()
        {
            XamlTemplate = "SlaveOnlyTemplate";
            MinHeaderSize = 0;
        }

        protected override void BeforeUnloadTemplate()
        {
        }

        protected override void AfterUnloadTemplate()
        {
        }

        #region Slave resized

        #region GridSplitter resizing

        protected override void BeforeLoadTemplate(DisplayDataControl displayControl)
        {
        }

        protected override void AfterLoadTemplate(DisplayDataControl displayControl)
        {
            // Asks the control for the slave row once the template is applied. SlaveSize depends
            // on this row, so it needs LoadTemplate to have run first.
            SlaveRow = displayControl.FindSlaveRow();
        }

        #endregion

        #endregion

        #region Visibility

        public override void OnSlaveVisibilityChanged(bool isHidden)
        {
        }

        public override void OnFilterVisibilityChanged(bool isHidden)
        {
        }

        public override void OnMasterVisibilityChanged(bool isHidden)
        {
        }

        #endregion

        public override void FilterResized()
        {
        }

        public override void SlaveResized()
        {

        }

        public override void InitFromContent()
        {
        }

        protected override void InitVisual(DisplayDataControl displayControl)
        {
        }

        #region Properties

        public override double FilterSize
        {
            get
            {
                return double.NaN;
            }
            set
            {
            }
        }

        public override double MasterSize
        {
            get
            {
                return double.NaN;
            }
            set
            {
            }
        }

        /// <summary>
        /// An Auto or star row reads as 0; only a fixed-pixel row reports its value.
        /// </summary>
        public override double SlaveSize
        {
            get
            {
                // Because the setter always creates a star row, a size written through it reads
                // back as 0 here.
                if (SlaveRow.Height.IsAuto || SlaveRow.Height.IsStar)
                    return 0;

                return SlaveRow.Height.Value;
            }
            // Writes are ignored while the slave container is collapsed. Otherwise NaN or 0 gives
            // 1*, and a value such as 3 gives 3*, a proportional share rather than pixels.
            set
            {
                if (SlaveContainer.Visibility != Visibility.Collapsed)
                {
                    if (double.IsNaN(value) || value == 0)
                        SlaveRow.Height = new GridLength(1.0, GridUnitType.Star);
                    else
                        SlaveRow.Height = new GridLength(value, GridUnitType.Star);
                }
            }
        }

        #endregion
    }
}
