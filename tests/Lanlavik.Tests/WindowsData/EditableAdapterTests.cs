/*
 * Tests that an editable adapter edits a copy of its entity. Changes stay off the entity until
 * EndEdit writes them into the same instance, CancelEdit drops them, and either call ends the
 * edit.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class EditableAdapterTests
    {
        [DataContract]
        public class Sow
        {
            [DataMember]
            public string Name { get; set; }
        }

        private class SowAdapter : EditableAdapterBase<Sow>
        {
            public string Name
            {
                // Both accessors go through UpdatingEntity, so during an edit Name reads the
                // pending value, not the entity's.
                get { return UpdatingEntity.Name; }
                set { UpdatingEntity.Name = value; RaisePropertyChanged("Name"); }
            }
        }

        [Theory]
        [InlineData(true, "S2")]
        [InlineData(false, "S1")]
        public void TheEditWorksOnACopyThatOnlyEndEditWritesIntoTheSameEntity(bool end, string expected)
        {
            var sow = new Sow { Name = "S1" };
            var adapter = new SowAdapter();
            adapter.InitializeEntity(sow);

            adapter.BeginEdit();
            adapter.Name = "S2";
            // While the edit is open, the entity itself still reads S1.
            Assert.Equal("S1", sow.Name);
            if (end)
                adapter.EndEdit();
            else
                adapter.CancelEdit();

            Assert.Same(sow, adapter.Entity);
            Assert.Equal(expected, sow.Name);
            Assert.Equal(expected, adapter.Name);
            Assert.False(adapter.IsEditing);
        }
    }
}
