using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups.Internal;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    /// <summary>
    /// The default filters of a lookup, as its form container keeps and brings them back
    /// (SaveCurrentParamsAsDefault / ResetDefaultParams): the params entity is kept whole and put back in place.
    /// </summary>
    public class LookupParamsBackupTests
    {
        [DataContract]
        public class SowParams
        {
            [DataMember]
            public string Breed { get; set; }

            [DataMember]
            public int MinParity { get; set; }

            [DataMember]
            public List<string> Sites { get; set; }
        }

        // The params view as an adapter of its entity (a lookup's EntityViewBase cannot be described without WPF).
        private class SowParamsView : EditableAdapterBase<SowParams>
        {
            public string Breed
            {
                get { return UpdatingEntity.Breed; }
                set { UpdatingEntity.Breed = value; RaisePropertyChanged("Breed"); }
            }

            public int MinParity
            {
                get { return UpdatingEntity.MinParity; }
                set { UpdatingEntity.MinParity = value; RaisePropertyChanged("MinParity"); }
            }
        }

        [Fact]
        public void TheKeptFiltersComeBackIntoTheSameParamsEachTimeTheyAreReset()
        {
            var entity = new SowParams { Breed = "LW", MinParity = 2, Sites = new List<string> { "A" } };
            var view = new SowParamsView();
            view.InitializeEntity(entity);
            try
            {
                LookupParamsHelper.BackUp(view);

                for (int reset = 0; reset < 2; reset++)
                {
                    view.Breed = "PI";
                    view.MinParity = 5;
                    entity.Sites.Add("B");

                    LookupParamsHelper.Restore(view);

                    Assert.Same(entity, view.Entity);
                    Assert.Equal("LW", entity.Breed);
                    Assert.Equal(2, entity.MinParity);
                    Assert.Equal(new[] { "A" }, entity.Sites);
                    Assert.Equal("LW", view.Breed);
                }
            }
            finally
            {
                LookupParamsHelper.ClearBackup(view);
            }
        }
    }
}
