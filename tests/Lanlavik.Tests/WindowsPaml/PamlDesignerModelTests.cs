/*
 * Tests the PAML designer's round trip. PAML text is opened into a tree of designer elements by a
 * PAML-to-model manager, and saved back to XML by a model-to-PAML manager. The static constructor
 * maps PAML names to element types, both for the element base and for the generic template. Open
 * calls ElementBase.Initialize before each transform. The tests check that attributes, references
 * and unknown elements survive, that designer names stay unique, and that one malformed
 * description does not stop the next.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Lanlavik.Transformer.Paml.Designer;
using Lanlavik.Transformer.Paml.Designer.Model;
using Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml;
using Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml.Templates;
using Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel;
using Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel.Templates;
using Xunit;

namespace Lanlavik.Tests.WindowsPaml
{
    /// <summary>
    /// The PAML designer opens a description into its element model and saves the model back as PAML, with the
    /// managers and templates its module registers.
    /// </summary>
    public class PamlDesignerModelTests
    {
        /// <summary>
        /// A static constructor runs once for the class before first use, so every test sees the
        /// same registrations.
        /// </summary>
        static PamlDesignerModelTests()
        {
            // As the designer module registers its items (PamlDesignerModule.RegisterPamlDesignerItem).
            var items = new Dictionary<string, System.Type>
            {
                { "Paml", typeof(PamlElement) }, { "Values", typeof(ValuesElement) }, { "Value", typeof(ValueElement) },
                { "InputSettings", typeof(InputSettingsElement) }, { "TextInputSetting", typeof(TextInputSettingElement) },
                { "TablePanel.TableColumnDefinitions", typeof(TablePanel_TableColumnDefinitionsElement) },
                { "TableColumnDefinition", typeof(TableColumnDefinitionElement) },
            };
            foreach (var item in items)
            {
                var descriptor = new PamlItemDescriptor { PamlName = item.Key, EntityType = item.Value };
                ElementBase.RegisterPamlItem(descriptor);
                PamlElementGenericTemplate.RegisterPamlItem(descriptor);
            }
        }

        /// <summary>
        /// Each string becomes its own UTF-8 stream, and all of them are transformed together into
        /// a single root element.
        /// </summary>
        private static PamlElement Open(params string[] pamls)
        {
            var manager = new PamlToModelManager();
            manager.RegisterTemplate(new PamlElementGenericTemplate());
            ElementBase.Initialize();
            return manager.Transform(pamls.Select(p => (Stream)new MemoryStream(Encoding.UTF8.GetBytes(p))).ToList());
        }

        private static XElement Save(PamlElement root)
        {
            var manager = new ModelToPamlManager();
            // The raw element template writes the model back as PAML into the stream.
            manager.RegisterTemplate(new ModelRawElementTemplate());
            using (var stream = new MemoryStream())
            {
                manager.Transform(root, stream);
                // Position is reset because writing leaves the stream at its end, and the load
                // must read from the start.
                stream.Position = 0;
                return XDocument.Load(stream).Root;
            }
        }

        // Under Mono only elements without a colour attribute (PresentationCore) can be built: the values and
        // input settings that head a description, and the column definitions of a table panel.
        [Fact]
        public void ADescriptionOpenedAndSavedKeepsItsElementsAttributesAndBindings()
        {
            // The Chart element has no registered type, yet it comes back with its Kind attribute
            // as written.
            var root = Open("<Paml><Values><Value Id='Sex' Path='Animal.Sex' MaxLength='1' DefaultLabel='Sex'/></Values>"
                + "<InputSettings><TextInputSetting Id='Code' TextAlignment='Right' Information='{Sex}'/><Chart Kind='Pie'/></InputSettings></Paml>");

            XElement paml = Save(root);

            Assert.Equal("Paml", paml.Name.LocalName);
            Assert.Equal(new[] { "Values", "InputSettings" }, paml.Elements().Select(e => e.Name.LocalName));
            XElement value = paml.Element("Values").Element("Value");
            // Each Value attribute comes back with the text it was given.
            Assert.Equal(new[] { "Sex", "Animal.Sex", "1", "Sex" }, new[] { "Id", "Path", "MaxLength", "DefaultLabel" }.Select(a => (string)value.Attribute(a)));
            XElement setting = paml.Element("InputSettings").Element("TextInputSetting");
            Assert.Equal("Code", (string)setting.Attribute("Id"));
            Assert.Equal("Right", (string)setting.Attribute("TextAlignment"));
            // A reference to a value stays a reference.
            Assert.Equal("{Sex}", (string)setting.Attribute("Information"));
            // Attributes left at their default are not written.
            Assert.Null(setting.Attribute("Description"));
            // An element the designer does not know is kept as it is.
            Assert.Equal("Pie", (string)paml.Element("InputSettings").Element("Chart").Attribute("Kind"));
        }

        [Fact]
        public void ANewElementNeverTakesTheDesignerNameOfAnElementAlreadyNamed()
        {
            // Two definitions already carry an IndexedName (PamlElement0 and PamlElement3), and
            // the other two receive names from the designer.
            var root = Open("<Paml><TablePanel.TableColumnDefinitions><TableColumnDefinition IndexedName='PamlElement0'/><TableColumnDefinition/>"
                + "<TableColumnDefinition IndexedName='PamlElement3'/><TableColumnDefinition/></TablePanel.TableColumnDefinitions></Paml>");

            // Each name is read as text from the IndexedName attribute of the opened elements.
            var names = root.Elements.OfType<TableColumnDefinitionElement>().Select(e => e.GetAttributeByName("IndexedName").GetStringFromValue()).ToList();

            Assert.Equal(4, names.Count);
            // A distinct count equal to the total means no generated name repeats one already
            // given.
            Assert.Equal(names.Count, names.Distinct().Count());
        }

        [Fact]
        public void AMalformedDescriptionIsSkippedAndTheNextOneStillRead()
        {
            // The first description leaves Value unclosed and cannot be read. The second still
            // yields the only ValueElement, with Id B.
            var root = Open("<Paml><Values><Value Id='A'></Values></Paml>", "<Paml><Values><Value Id='B'/></Values></Paml>");

            ValueElement value = Assert.Single(root.Elements.OfType<ValueElement>());
            Assert.Equal("B", value.GetAttributeByName("Id").GetStringFromValue());
        }
    }
}
