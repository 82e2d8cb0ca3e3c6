/*
 * Turns each named, non-abstract schema element declaration into a tree action grouped under a
 * parent name. The action inserts a PAML snippet into the focused ExtendedTextBox. Transform takes
 * the parent from substitutionGroup, else from the nearest enclosing element declaration, else
 * uses "Sans Parent", and passes the action to SchemaHelper. When the action runs, its command
 * finds an insertion point beside the angle bracket nearest the caret and derives an indentation
 * from the enclosing tag's column. It then gets the indented snippet from GetPamlString and
 * AlterWithOffset, inserts it, and places the caret where attributes or content go.
 */
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using System.Xml;
using System.Linq;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    /// <summary>
    ///  Template des élements du schema
    /// </summary>
    public class ElementTemplate : ElementTemplateBase<SchemaToActionTransformer>
    {
        /// <summary>
        /// Builds an Action headed with the element name. Its command reads the focused text box
        /// and caret when invoked, not when the action is created.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public Action GetActionForElement(string name)
        {
            Action action = new Action() { Header = name };

            action.Command = new DelegateCommand((o) =>
            {
                // Récupération du champ où il a le focus
                Controls.ExtendedTextBox toModify = BindingHelper.GetFocusComponent() as Controls.ExtendedTextBox;
                // Nothing happens when focus is not on an ExtendedTextBox.
                if (toModify == null)
                    return;

                int offsetCaretInserted = 0;

                // Récupérer la string à insérer
                string toInsert = toModify.Text;
                int caretIndex = toModify.CaretIndex;

                // Calcul de l'offset pour aligner avec le début d'une balise
                int offsetFirstWrittenChar = 0;
                // First pass walks forward from the caret to the first angle bracket. If '>' comes
                // first, insertion goes just after it. If '<' comes first, insertion goes after
                // the last '>' before that '<', or at 0 when none is found above index 0. With
                // neither bracket, the caret position is kept. Example: in "<A>\n<B/>" with the
                // caret at 3, the scan meets '<' at 4, finds '>' at 2 and inserts at 3.
                int firstWrittenChar = caretIndex;
                int i = 0;
                for (i = caretIndex; i < toInsert.Length; i++)
                {
                    // Balise ouverte d'abord 
                    // Ou entrée d'abord
                    if (toInsert[i] == '<')
                    {
                        // Recherche de la dernière entrée avant pour savoir si on ne doit pas palcer devant dans le cas d'une ancienne balise non terminée
                        for (int j = i; j >= 0; j--)
                        {
                            // Index 0 is tested before the '>' check, so a bracket in the very
                            // first character sends insertion to the start.
                            if (j == 0)
                            {
                                // on est en train de positionner, dans tous les cas, on se met à la fin de la première balise.
                                firstWrittenChar = 0;
                            }
                            else if (toInsert[j] == '>')
                            {
                                // On est entre Entre une fin de balise / début de balise ou une nouvelle ligne
                                if (j < toInsert.Length)
                                {
                                    firstWrittenChar = j + 1;
                                }
                                else
                                {
                                    firstWrittenChar = j;
                                }
                                break;
                            }
                        }
                        break;
                    }
                    // Entrée d'abord
                    else if (toInsert[i] == '>')
                    {
                        if (i < toInsert.Length)
                        {
                            firstWrittenChar = i + 1;
                        }
                        else
                        {
                            firstWrittenChar = i;
                        }
                        break;
                    }
                }

                // Second pass searches backwards from the insertion point, inclusive, for the
                // nearest '<'. Index 0 is excluded by the i > 0 bound, so a tag starting the text
                // never sets isInside and gets no indentation.
                int lastWrittenChar = firstWrittenChar;
                bool isInside = false;
                // Calcul des offsets pour aligner avec le bloc contenant
                for (i = firstWrittenChar; i > 0; i--)
                {
                    // Balise ouverte d'abord 
                    // Ou entrée d'abord
                    if (toInsert.Length > i && toInsert[i] == '<')
                    {
                        lastWrittenChar = i;
                        isInside = true;
                        break;
                    }
                }
                if (isInside)
                {
                    // Decides whether the enclosing tag is already closed: either it is a '</'
                    // tag, or the first '>' at or before the insertion point is preceded by '/',
                    // as in "<B/>". A closed tag keeps the same indent, as for a sibling; an open
                    // one adds two spaces, as for a child.
                    bool foundEndOpenRacket = false;
                    if (lastWrittenChar + 1 < toInsert.Length)
                    {
                        if (toInsert[lastWrittenChar + 1] == '/')
                        {
                            foundEndOpenRacket = true;
                        }
                        else
                        {
                            // Avant la fin, vérifier s'il n'y a pas une fin avant le premier <
                            for (int j = firstWrittenChar; j > 0; j--)
                            {
                                if (toInsert.Length > j && toInsert[j] == '>')
                                {
                                    // Si avan, ;n'a plus à s'ocupper
                                    if (toInsert[j - 1] == '/')
                                    {
                                        foundEndOpenRacket = true;
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    // Retour à la première balise ouverte
                    int currentOffset = 0;

                    // Counts characters back from just before that '<' to the previous newline or
                    // '>' to get the tag's column. Index 0 is never counted.
                    for (i = lastWrittenChar - 1; i > 0; i--)
                    {
                        if (toInsert[i] == '\n' || toInsert[i] == '>')
                        {
                            break;
                        }
                        else
                        {
                            currentOffset++;
                        }
                    }

                    // Example: text "<P>\n  <F>" with the caret at the end (9). Insertion stays at
                    // 9 and the nearest '<' is at 6. "<F>" is open, its column counts 2, and
                    // adding 2 gives an offset of 4, so "Input" yields "    <Input />".
                    if (!foundEndOpenRacket)
                        currentOffset += 2;

                    offsetFirstWrittenChar = currentOffset;
                }

                // offsetCaretInserted receives the length of the snippet's opening part, so the
                // caret lands where attributes or content are typed.
                string toAdd = GetPamlString(name, offsetFirstWrittenChar, out offsetCaretInserted);

                // A snippet not inserted at the very start goes on its own line, and the added
                // newline shifts the caret target by one.
                if (firstWrittenChar != 0)
                {
                    toAdd = "\n" + toAdd;
                    offsetCaretInserted++;
                }

                toModify.Text = toModify.Text.Insert(firstWrittenChar, toAdd);
                // Continuing the example, insertion at 9 with a caret offset of 12 puts the caret
                // at 21, right after "<Input " and before "/>".
                toModify.CaretIndex = firstWrittenChar + offsetCaretInserted;
            });

            return action;
        }

        
        /// <summary>
        /// Returns the snippet for a PAML element name. The listed names produce a self-closing tag
        /// or a fixed skeleton, and any other name produces an opening tag plus a closing tag on
        /// the next line. Each snippet is split at the caret point into start and end, both
        /// indented through AlterWithOffset. caretIndexOffset is the start's length, for example 7
        /// for "&lt;Input " at offset 0.
        /// </summary>
        public string GetPamlString(string name, int offset, out int caretIndexOffset)
        {
            string toAdd = "";
            string start = "";
            string end = "";
            switch (name)
            {
                case "Input":
                    start = AlterWithOffset("<Input ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "Button":
                    start = AlterWithOffset("<Button ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "Navigator":
                    start = AlterWithOffset("<Navigator ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "DataGrid":
                    // The skeleton's inner lines carry their own two- and four-space indents, and
                    // the offset is added in front of them after each newline.
                    start = AlterWithOffset("<DataGrid>\n  <DataGrid.Columns>\n    <InputColumn ", offset, true);
                    end = AlterWithOffset("/>\n  </DataGrid.Columns>\n</DataGrid>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "TablePanel":
                    start = AlterWithOffset("<TablePanel>\n  <TablePanel.TableColumnDefinitions>\n    <TableColumnDefinition Width=\"", offset, true);
                    end = AlterWithOffset("\"/>\n  </TablePanel.TableColumnDefinitions>\n  <TablePanel.TableRows>\n    <TableRow>\n    </TableRow>\n  </TablePanel.TableRows>\n</TablePanel>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "TabControl":
                    start = AlterWithOffset("<TabControl>\n  <TabControl.Items>\n    <TabItem>", offset, true);
                    end = AlterWithOffset("\n    </TabItem>\n  </TabControl.Items>\n</TabControl>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "Paml":
                    start = AlterWithOffset("<Paml>\n  <Values>\n  </Values>\n  <InputSettings>\n  </InputSettings>\n  <Form>", offset, true);
                    end = AlterWithOffset("\n  </Form>\n</Paml>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "TextInputSetting":
                    start = AlterWithOffset("<TextInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "DecimalInputSetting":
                    start = AlterWithOffset("<DecimalInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "DoubleInputSetting":
                    start = AlterWithOffset("<DoubleInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "IntInputSetting":
                    start = AlterWithOffset("<IntInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "CurrencyInputSetting":
                    start = AlterWithOffset("<CurrencyInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "DateInputSetting":
                    start = AlterWithOffset("<DateInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "ListSingleInputSetting":
                    start = AlterWithOffset("<ListSingleInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "ListMultiInputSetting":
                    start = AlterWithOffset("<ListMultiInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "BoolInputSetting":
                    start = AlterWithOffset("<BoolInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "RadioInputSetting":
                    start = AlterWithOffset("<RadioInputSetting ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                case "SearchControl":
                    start = AlterWithOffset("<SearchControl ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                // temporaire
                case "Value":
                    start = AlterWithOffset("<Value ", offset, true);
                    end = AlterWithOffset("/>", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
                default:
                    // Example: "Form" at offset 0 gives "<Form>\n</Form>" with caretIndexOffset 6.
                    start = AlterWithOffset("<" + name + ">", offset, true);
                    end = AlterWithOffset("\n</" + name + ">", offset, false);
                    toAdd = start + end;
                    caretIndexOffset = start.Length;
                    break;
            }

            return toAdd;
        }

        /// <summary>
        /// Adds offset spaces after every newline, and before the first line only when startOffset
        /// is true, because the end part continues on the start part's line. Example:
        /// "/&gt;\n&lt;/X&gt;" with offset 4 and startOffset false becomes "/&gt;\n    &lt;/X&gt;".
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private string AlterWithOffset(string stringToWrite, int offset, bool startOffset)
        {

            if (offset == 0)
                return stringToWrite;

            string offsetStr = "";
            for (int i = 0; i < offset; i++)
            {
                offsetStr += " ";
            }

            if (startOffset)
                return offsetStr + stringToWrite.Replace("\n", "\n" + offsetStr);

            return stringToWrite.Replace("\n", "\n" + offsetStr);
        }

        /// <summary>
        /// Claims nodes whose name contains "element" and records an action for them; it does not
        /// itself visit the node's children. Declines any other node, declarations marked
        /// abstract="true", and nodes without a name attribute.
        /// </summary>
        public override bool Transform(XmlNode node)
        {
            if (!node.Name.Contains("element"))
                return false;

            // Ne pas ajouter les classes abstraites
            if (node.Attributes["abstract"] != null && node.Attributes["abstract"].Value == "true")
                return false;

            if (node.Attributes["name"] == null)
                return false;

            // The parent name is the substitutionGroup value as written, including any prefix.
            // Without it, the name comes from the nearest ancestor whose name contains "element",
            // or "Sans Parent" when no such ancestor exists or it has no name.
            string parentName = "";
            if (node.Attributes["substitutionGroup"] != null)
            {
                parentName = node.Attributes["substitutionGroup"].Value;
            }
            if (string.IsNullOrEmpty(parentName))
            { 
                XmlNode firstParent = null;
                XmlNode parent = node;
                while (firstParent == null && parent.ParentNode != null)
                {
                    if (parent.ParentNode.Name.Contains("element"))
                    {
                        firstParent = parent.ParentNode;
                    }
                    else
                    {
                        parent = parent.ParentNode;
                    }
                }
                if (firstParent != null && firstParent.Attributes["name"] != null)
                    parentName = firstParent.Attributes["name"].Value;
                else
                    parentName = "Sans Parent";
            }

            SchemaHelper.AddTo(Transformer, parentName, GetActionForElement(node.Attributes["name"].Value));

            return true;
        }
    }
}
