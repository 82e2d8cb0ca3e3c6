using System.IO;
using System.Text;
using System.Xml;
using Lanlavik.Transformer.Base;
using Lanlavik.Windows.Transformer.Paml;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class PamlToXamlTests
    {
        private static string Transform(string paml, out PamlToXamlTransformer transformer)
        {
            var document = new XmlDocument();
            document.LoadXml(paml);
            transformer = new PamlToXamlTransformer();
            // The templates of the PAML header that write no WPF control, in the header's order.
            transformer.RootTemplate.RegisterSubTemplate(new ValueTemplate());
            transformer.RootTemplate.RegisterSubTemplate(new CommentTemplate());
            transformer.RootTemplate.RegisterSubTemplate(new PamlTemplate());
            transformer.RootTemplate.RegisterSubTemplate(new UnknownMarkupTemplate());
            var xaml = new StringBuilder();
            using (transformer.Result = XmlWriter.Create(new StringWriter(xaml), new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                Assert.True(transformer.Transform(document.DocumentElement));
            }
            return xaml.ToString();
        }

        [Fact]
        public void APamlDescriptionGivesItsXamlTextAndKeepsItsValues()
        {
            PamlToXamlTransformer transformer;
            string xaml = Transform("<Paml><Values><Value Id='Sex'>F</Value><!--kept--></Values><Form><Chart/></Form></Paml>", out transformer);

            // The value list is read, its comment copied, and the form (no template here) noted as unknown.
            Assert.Equal("<!--kept--><!--Noeud inconnu : Form-->", xaml);
            Assert.True(transformer.Values.ContainsKey("Sex"));
        }

        [Fact]
        public void AnUnexpectedRootChildStopsThePamlTemplate()
        {
            PamlToXamlTransformer transformer;
            // Only Form, Values, InputSettings and comments belong at the root: anything else is handed on, here as unknown.
            Assert.Equal("<!--Noeud inconnu : Paml-->", Transform("<Paml><Chart/></Paml>", out transformer));
        }

        // One template applied to the node at xpath, written as PamlToXamlManager writes it.
        private static string TransformNode(string paml, string xpath, ITemplate<XmlNode, PamlToXamlTransformer> template)
        {
            var document = new XmlDocument();
            document.LoadXml(paml);
            var transformer = new PamlToXamlTransformer();
            transformer.RootTemplate.RegisterSubTemplate(template);
            var xaml = new StringBuilder();
            using (transformer.Result = new XmlTextWriter(new StringWriter(xaml)))
            {
                Assert.True(transformer.Transform(document.SelectSingleNode(xpath)));
            }
            return xaml.ToString();
        }

        [Fact]
        public void ACommentAmongAGridsColumnsLeavesItsColumnGroupWhole()
        {
            string xaml = TransformNode("<DataGrid Name='Sows'><DataGrid.Columns><InputColumn/><!--parity--><InputColumn ColumnGroupId='G'/></DataGrid.Columns>"
                + "<DataGrid.ColumnGroups><ColumnGroup Id='G' Label='Litter'/></DataGrid.ColumnGroups></DataGrid>", "//ColumnGroup", new ColumnGroupTemplate());

            Assert.Equal("<i:ExtendedDataGridColumnGroup Header=\"Litter\" ColumnNames=\"SowsColumn2\" />", xaml);
        }
    }
}
