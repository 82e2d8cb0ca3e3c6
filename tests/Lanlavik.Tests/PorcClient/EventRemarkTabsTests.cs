using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.SqlServer;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The tabs of the event remarks form and of the event remark categories form (037 Breeding/Lists): each tab's form
    /// shows the remarks of the concept and sub-concept its markup gives it, served in-process by the 036 remark
    /// service on a PO database of this machine's PostgreSQL (SQL Server stand-in).
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class EventRemarkTabsTests
    {
        private static List<Tuple<string, RemarkConceptKind, RemarkSubConceptKind>> Tabs(string form, string tabForm)
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..");
            XDocument markup = XDocument.Load(Path.Combine(root, "037_LanlavikPorcCore", "src", "Breeding", "Lists", form));
            return markup.Descendants().Where(element => element.Name.LocalName == tabForm)
                .Select(element => Tuple.Create(
                    (string)element.Attribute(XNamespace.Get("http://schemas.microsoft.com/winfx/2006/xaml") + "Name"),
                    (RemarkConceptKind)Enum.Parse(typeof(RemarkConceptKind), (string)element.Attribute("ConceptKind") ?? "None"),
                    (RemarkSubConceptKind)Enum.Parse(typeof(RemarkSubConceptKind), (string)element.Attribute("SubConceptKind") ?? "None")))
                .ToList();
        }

        // A remark entered on a tab takes the tab's kinds (the module's new rows do; no repository here), and each tab loads the remarks
        // of its own kinds only; the categories' tabs are those of the remarks, tab for tab.
        [Fact]
        public void EachTabLoadsTheRemarksOfItsOwnKinds()
        {
            var tabs = Tabs("InputRemarkEventsForm.xaml", "InputRemarkEventForm");
            Assert.Equal(9, tabs.Count);
            Assert.Equal(tabs.Select(tab => Tuple.Create(tab.Item2, tab.Item3)),
                Tabs("InputRemarksCategoryEventsForm.xaml", "InputRemarksCategoryEventForm").Select(tab => Tuple.Create(tab.Item2, tab.Item3)));

            using (var database = new PODatabase())
            using (new PorcServices(typeof(RemarkService)))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                ServiceContextBase.SetCurrentContext("net.pipe", new ClientContext { ClientId = "C1", DomainId = 7 });
                try
                {
                    IRemarkService remarks = ServiceProviderHelper<IRemarkService>.Instance;
                    Guid farm = Guid.NewGuid();
                    for (int i = 0; i < tabs.Count; i++)
                    {
                        var remark = new Remark { Id = Guid.NewGuid(), Code = "R" + i, Name = tabs[i].Item1, Kind = RemarkKind.Text, ConceptKind = tabs[i].Item2, SubConceptKind = tabs[i].Item3, Visible = true, RepositoryConceptLinks = new RepositoryConceptLinks() };
                        BusinessResult added = remarks.AddRemark(null, farm, remark, false);
                        Assert.True(added.IsSuccess, tabs[i].Item1 + ": " + added.GetAllViolationMessages());
                    }

                    foreach (var tab in tabs)
                    {
                        Assert.NotEqual(RemarkConceptKind.None, tab.Item2);
                        BusinessResult<List<Remark>> loaded = remarks.LoadRemarks(farm, tab.Item2, tab.Item3);
                        Assert.True(loaded.IsSuccess, tab.Item1 + ": " + loaded.GetAllViolationMessages());
                        Assert.Equal(new[] { tab.Item1 }, loaded.Value.Select(remark => remark.Name));
                    }
                }
                finally
                {
                    ServiceContextBase.NonWcfContext = null;
                }
            }
        }

        // A category added on the piglets tab as the categories module makes it (text, no sum, no operator) is among the
        // tab's categories on reload: its null operator goes into the integer column as SQL Server takes an untyped null.
        [Fact]
        public void ACategoryAddedOnThePigletsTabIsLoadedBack()
        {
            using (var database = new PODatabase())
            using (new PorcServices(typeof(RemarksCategoryService)))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                ServiceContextBase.SetCurrentContext("net.pipe", new ClientContext { ClientId = "C1", DomainId = 7 });
                try
                {
                    IRemarksCategoryService categories = ServiceProviderHelper<IRemarksCategoryService>.Instance;
                    Guid farm = Guid.NewGuid();
                    var category = new RemarksCategory { Id = Guid.NewGuid(), Code = "P1", Name = "Piglets", Kind = RemarkKind.Text, ConceptKind = RemarkConceptKind.Piglets, SubConceptKind = RemarkSubConceptKind.None, FormatText = string.Empty, Visible = true, RepositoryConceptLinks = new RepositoryConceptLinks() };
                    BusinessResult added = categories.AddRemarksCategory(farm, category);
                    Assert.True(added.IsSuccess, added.GetAllViolationMessages());

                    BusinessResult<List<RemarksCategory>> loaded = categories.LoadRemarksCategories(farm, RemarkConceptKind.Piglets, RemarkSubConceptKind.None);
                    Assert.True(loaded.IsSuccess, loaded.GetAllViolationMessages());
                    Assert.Equal(new[] { category.Id }, loaded.Value.Select(item => item.Id));
                    Assert.Null(loaded.Value[0].Operator);
                }
                finally
                {
                    ServiceContextBase.NonWcfContext = null;
                }
            }
        }
    }
}
