/*
 * Tests the editable adapters and the list view that wrap entities. An adapter tracks its edit
 * state and pending updates, and raises the properties that depend on a changed one. A list built
 * through an adapter factory wraps each entity in an owned adapter and keeps the entity list in
 * step. An item's edit starts the list's edit, and validation asks every child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class ViewCoreTests
    {
        [DataContract]
        public class Sow
        {
            [DataMember]
            public string Name { get; set; }
        }

        private class SowAdapter : EditableAdapterBase<Sow>
        {
            /// <summary>
            /// Lets a test make this adapter's validation fail without touching its data.
            /// </summary>
            public bool Refuse { get; set; }

            public string Name
            {
                get { return UpdatingEntity.Name; }
                set { UpdatingEntity.Name = value; RaisePropertyChanged("Name"); }
            }

            /// <summary>
            /// DependOn makes a change notice for Name be followed by one for Title, as the last
            /// test asserts.
            /// </summary>
            [DependOn("Name")]
            public string Title
            {
                get { return "Sow " + Name; }
            }

            protected override bool ValidateInternal(CultureInfo cultureInfo)
            {
                return base.ValidateInternal(cultureInfo) && !Refuse;
            }
        }

        private class Factory : EditableAdapterFactory
        {
            /// <summary>
            /// The factory answers SowAdapter for any entity type, so every list item is one.
            /// </summary>
            protected override Type GetDefaultAdapterType(Type wrappedObjectType)
            {
                return typeof(SowAdapter);
            }
        }

        private class SowList : ListViewBase<SowAdapter>
        {
            public readonly List<string> Trace = new List<string>();

            public bool RefuseAdd { get; set; }

            /// <summary>
            /// Returning false vetoes the add. The list then answers -1 and leaves both lists
            /// unchanged.
            /// </summary>
            protected override bool BeforeAdd(object value, int index)
            {
                return !RefuseAdd;
            }

            protected override void BeginEdit(OwnedEditableObjectBase triggerObject)
            {
                Trace.Add("begin by " + ((SowAdapter)triggerObject).Name);
                base.BeginEdit(triggerObject);
            }

            /// <summary>
            /// Overridden without calling the base, only to record which item ended its edit.
            /// </summary>
            protected override void EndEditIsExecutedOn(OwnedEditableObjectBase children)
            {
                Trace.Add("ended " + ((SowAdapter)children).Name);
            }
        }

        private static SowList MakeList(params string[] names)
        {
            var entities = new List<Sow>();
            foreach (string name in names)
                entities.Add(new Sow { Name = name });
            var list = new SowList();
            list.InitializeAdapterFactory(new Factory());
            // The list keeps this very List<Sow> as its Entity, so later adds and removes show up
            // in it.
            list.InitializeEntity(entities);
            return list;
        }

        [Theory]
        [InlineData(true, UpdatesPendingState.Added)]
        [InlineData(false, UpdatesPendingState.None)]
        public void AnAddedEntityIsAddedOnlyOnceItsEditEnds(bool end, UpdatesPendingState expected)
        {
            var adapter = new SowAdapter();
            adapter.InitializeEntity(new Sow { Name = "S1" });

            // BeginEditNew puts the adapter in the Adding state. EndEdit then leaves it Added and
            // modified, while CancelEdit leaves no pending update and restores the old name.
            adapter.BeginEditNew();
            Assert.Equal(EditState.Adding, adapter.EditState);
            adapter.Name = "S2";
            if (end)
                adapter.EndEdit();
            else
                adapter.CancelEdit();

            Assert.Equal(expected, adapter.UpdatesPendingState);
            Assert.Equal(end, adapter.IsModified);
            Assert.Equal(end ? "S2" : "S1", ((Sow)adapter.KeyOfEntity).Name);
        }

        [Fact]
        public void TheListShowsItsEntitiesThroughOwnedViewsAndChangesBothListsTogether()
        {
            SowList list = MakeList("S1", "S2");
            var entities = (List<Sow>)list.Entity;
            Assert.Equal(new[] { "S1", "S2" }, new[] { list[0].Name, list[1].Name });
            Assert.Same(list, list[0].Owner);

            var added = new Sow { Name = "S3" };
            // Add returns the new item's index, which is 2 after two items. The same Sow instance
            // lands at index 2 of the entity list.
            Assert.Equal(2, list.Add(added));
            Assert.Same(added, list[2].Entity);
            Assert.Same(added, entities[2]);

            SowAdapter first = list[0];
            list.Remove(first);
            Assert.Equal(new[] { "S2", "S3" }, entities.ConvertAll(sow => sow.Name));
            Assert.Equal(2, list.Count);
            // The removed adapter loses its owner, and the entity list drops S1 along with it.
            Assert.Null(first.Owner);

            list.RefuseAdd = true;
            Assert.Equal(-1, list.Add(new Sow { Name = "S4" }));
            Assert.Equal(2, entities.Count);
            Assert.Equal(2, list.Count);
        }

        [Fact]
        public void AnItemEditStartsTheEditOfItsListWhichLearnsWhenTheItemEnds()
        {
            SowList list = MakeList("S1", "S2");
            SowAdapter item = list[0];

            item.BeginEdit();
            // Only the list joins the edit; the other item stays out of it.
            Assert.True(list.IsEditing);
            Assert.False(list[1].IsEditing);
            item.Name = "S1b";
            item.EndEdit();

            // Trace shows the item's name at each end of the edit: S1 when it began and S1b when
            // it ended. The change also reached the entity.
            Assert.Equal(new[] { "begin by S1", "ended S1b" }, list.Trace);
            Assert.Equal("S1b", ((List<Sow>)list.Entity)[0].Name);
        }

        [Fact]
        public void ValidationAsksEveryChildAndFailsIfOneRefuses()
        {
            SowList list = MakeList("S1", "S2");
            list[0].Refuse = true;
            // One refusing child is enough to fail the list, and clearing the flag lets the same
            // list pass.
            Assert.False(list.Validate(CultureInfo.InvariantCulture));

            list[0].Refuse = false;
            Assert.True(list.Validate(CultureInfo.InvariantCulture));
        }

        [Fact]
        public void AChangeRaisesThePropertiesThatDependOnIt()
        {
            var adapter = new SowAdapter();
            adapter.InitializeEntity(new Sow { Name = "S1" });
            var raised = new List<string>();
            adapter.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            adapter.Name = "S2";

            Assert.Equal(new[] { "Name", "Title" }, raised);
        }
    }
}
