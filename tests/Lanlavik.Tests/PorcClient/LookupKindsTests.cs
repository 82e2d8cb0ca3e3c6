using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Lanlavik.Windows.Lookups.Internal.LookupKinds;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// The lookup kinds the code opens by id (LookupHelper.KindId, LookupKindsManager.GetKind): the dictionary the Porc
    /// client registers with its InitializerLookup attribute, where LookupKindsManagerInternal.GetKind finds them (WPF
    /// merges it at the start; here it is read as text).
    /// </summary>
    public class LookupKindsTests
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        // Each kind is found under the id the code opens, and names the lookup module whose events its callers
        // subscribe to (the breeding unit chosen at a breeding screen's opening, the sows picked for an input, the
        // batch's sows, a list's repository column); every module a kind names is a type of the library.
        [Fact]
        public void KindIdsTheCodeOpensResolveToTheirLookupModules()
        {
            var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            string client = Path.Combine(output.FullName, "..", "..", "..", "..", "..", "programs", "PorcClient");
            Assembly program = Assembly.LoadFrom(Path.Combine(client, "bin", output.Parent.Name, output.Name, "PorcClient.exe"));
            Assembly library = typeof(InitializerLookupAttribute).Assembly;
            var modules = new Dictionary<string, string>();
            foreach (CustomAttributeData registration in program.GetCustomAttributesData().Where(a => a.AttributeType.FullName == typeof(InitializerLookupAttribute).FullName))
            {
                foreach (XElement kind in XDocument.Load(Path.Combine(client, (string)registration.ConstructorArguments[0].Value)).Root.Elements())
                {
                    string id = (string)kind.Attribute("Id");
                    Assert.Equal(id, (string)kind.Attribute(Xaml + "Key"));
                    modules.Add(id, TypeName(kind, (string)kind.Attribute("ModuleType") ?? (string)kind.Attribute("EnumType")));
                }
            }

            Assert.Equal("Lanlavik.Porc.Core.Company.LookupProductionUnitModule", modules["ProductionUnitFormLookup"]);
            Assert.Equal("Lanlavik.Porc.Core.Breeding.Inputs.LookupSowsOtherSelectionModule", modules["SowOtherSelectionLookup"]);
            Assert.Equal("Lanlavik.Porc.Core.Breeding.Batches.LookupSowsBatchModule", modules["SowsBatchModalLookup"]);
            Assert.Equal("Lanlavik.Porc.Core.Common.Remarks.LookupRepositoryRemarkModule", modules["RepositoryRemarkLookupCombo"]);
            Assert.All(modules.Values, type => Assert.NotNull(library.GetType(type)));
        }

        /// <summary>The full name of the type of an {x:Type prefix:Name} value, through the prefix's clr-namespace.</summary>
        private static string TypeName(XElement element, string value)
        {
            string[] name = value.Substring("{x:Type ".Length).TrimEnd('}').Split(':');
            string clrNamespace = element.GetNamespaceOfPrefix(name[0]).NamespaceName.Substring("clr-namespace:".Length);
            return clrNamespace.Split(';')[0] + "." + name[1];
        }
    }
}
