/*
 * Tests the format states that keep a form's layout: a MainFormatState holding the window, a grid
 * with its columns, sorts and groups, and a wizard with its steps' expanders. The layout must
 * survive a write and read with DataContractSerializer. A clone must be deep, and states compare
 * by value but never across kinds.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Lanlavik.Data.FormatState;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class FormatStateTests
    {
        /// <summary>
        /// Builds a new layout on each call, so comparing the results of two calls tests value
        /// equality rather than shared instances.
        /// </summary>
        private static MainFormatState Layout()
        {
            var grid = new ExtendedDataGridFormatState { Name = "Sows", GroupDescriptions = new List<string> { "Batch" } };
            grid.ColumnFormatStates.Add(new ExtendedDataGridColumnFormatState { Name = "Number", Order = 1, Width = 80, SortDirection = ListSortDirection.Descending, SortOrder = 0 });
            grid.ColumnFormatStates.Add(new ExtendedDataGridColumnFormatState { Name = "Parity", Order = 0, IsVisible = false });
            var wizard = new WizardFormatState { Name = "Wizard" };
            wizard.ChildrenFormatStates["Step1"] = new List<FormatStateElementBase> { new ExtendedExpanderFormatState { Name = "More", IsExpanded = true } };
            return new MainFormatState
            {
                IdForm = "SowList",
                TechnicalVersion = "1.0",
                FormatStates = new List<FormatStateElementBase>
                {
                    new UIFormFormatState { Name = "Form", Width = 800, Height = 600, WindowState = UIFormFormatState.WindowStateEnum.Maximized },
                    grid,
                    wizard,
                },
            };
        }

        [Fact]
        public void AFormLayoutWrittenAsXmlIsReadBackTheSame()
        {
            // As the form's format-state manager writes it (UTF-16 XML) and reads it back.
            var writeSerializer = new DataContractSerializer(typeof(MainFormatState), new[] { typeof(FormatStateElementBase), typeof(MainFormatState) });
            var xml = new StringBuilder();
            // An XmlWriter over a StringBuilder writes UTF-16, which is why the read side turns
            // the text into bytes with Encoding.Unicode.
            using (var writer = XmlWriter.Create(xml))
            {
                writeSerializer.WriteObject(writer, Layout());
            }
            var readSerializer = new DataContractSerializer(typeof(MainFormatState), new[] { typeof(FormatStateElementBase), typeof(MainFormatState) });
            var read = (MainFormatState)readSerializer.ReadObject(new MemoryStream(Encoding.Unicode.GetBytes(xml.ToString())));

            Assert.Equal("SowList", read.IdForm);
            // Comparing with a freshly built layout checks every element state by value, in order.
            Assert.Equal(Layout().FormatStates, read.FormatStates);
            var grid = Assert.IsType<ExtendedDataGridFormatState>(read.FormatStates[1]);
            Assert.Equal(ListSortDirection.Descending, grid.ColumnFormatStates[0].SortDirection);
            // Parity was given no Width, and it reads back as NaN.
            Assert.True(double.IsNaN(grid.ColumnFormatStates[1].Width));
        }

        [Fact]
        public void ACloneIsDeepSoItsChangesAreSeenAsDifferences()
        {
            MainFormatState layout = Layout();
            MainFormatState clone = layout.Clone();
            var clonedGrid = (ExtendedDataGridFormatState)clone.FormatStates[1];

            Assert.Equal(layout.FormatStates[1], clonedGrid);
            // Changing the clone's column width leaves the original at 80 and makes the two grids
            // unequal. So the clone shares no column state, and equality takes the width into
            // account.
            clonedGrid.ColumnFormatStates[0].Width = 120;
            Assert.Equal(80, ((ExtendedDataGridFormatState)layout.FormatStates[1]).ColumnFormatStates[0].Width);
            Assert.NotEqual(layout.FormatStates[1], clonedGrid);
        }

        [Fact]
        public void StatesOfAnotherKindAreNeverEqual()
        {
            // The names are the same but the state types differ, and the comparison still says
            // unequal.
            Assert.NotEqual<FormatStateElementBase>(new ExtendedDataGridFormatState { Name = "List" }, new DisplayDataItemsControlFormatState { Name = "List" });
        }
    }
}
