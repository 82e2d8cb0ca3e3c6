/*
 * Tests an owned editable object with a child. BeginEdit on the owner starts the child's edit,
 * CancelEdit restores both objects' values, and EndEdit keeps them. Refresh raises change notices
 * for the notifying properties unless notices are held back.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class OwnedEditableObjectTests
    {
        private class Item : OwnedEditableObjectBase
        {
            private string _name;
            private int _count;

            public string Name
            {
                get { return _name; }
                set { _name = value; RaisePropertyChanged("Name"); }
            }

            public int Count
            {
                get { return _count; }
                set { _count = value; RaisePropertyChanged("Count"); }
            }

            /// <summary>
            /// Marked so that Refresh leaves it out, as the last assertion checks.
            /// </summary>
            [NotifyPropertyChangedOptions(false)]
            public string Computed
            {
                get { return _name + _count; }
            }
        }

        [Fact]
        public void CancelPutsBackTheValuesOfTheObjectAndItsChildrenAndEndKeepsThem()
        {
            var sow = new Item { Name = "S1", Count = 1 };
            var litter = new Item { Count = 10 };
            // Attaching the child under the name Litter lets the owner return it by that name.
            litter.SetOwner(sow, "Litter");
            Assert.Same(litter, sow.GetChildren("Litter"));

            sow.BeginEdit();
            Assert.True(litter.IsEditing);
            // With nothing changed yet, the owner is not recordable. After the child's change in
            // the second edit, it is.
            Assert.False(sow.IsRecordable);
            sow.Name = "S2";
            litter.Count = 12;
            Assert.True(sow.IsModifying);
            sow.CancelEdit();
            Assert.Equal("S1", sow.Name);
            Assert.Equal(10, litter.Count);
            Assert.False(sow.IsEditing || litter.IsEditing);

            sow.BeginEdit();
            litter.Count = 11;
            Assert.True(sow.IsRecordable);
            sow.EndEdit();
            // A CancelEdit after EndEdit does not undo anything: the child keeps 11.
            sow.CancelEdit();
            Assert.Equal(11, litter.Count);
            Assert.False(litter.IsEditing);
        }

        [Fact]
        public void RefreshRaisesTheImpactedPropertiesUnlessHeldBack()
        {
            var item = new Item();
            var raised = new List<string>();
            item.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            item.DisableRaisePropertyChanged();
            item.Name = "x";
            // While notices are disabled, Refresh raises nothing, even after Name changed. Once
            // they are enabled, it raises Name and Count.
            item.Refresh();
            Assert.Empty(raised);
            item.EnableRaisePropertyChanged();
            item.Refresh();
            Assert.Contains("Name", raised);
            Assert.Contains("Count", raised);
            Assert.DoesNotContain("Computed", raised);
        }
    }
}
