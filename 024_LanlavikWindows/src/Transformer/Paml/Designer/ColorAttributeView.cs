/*
 * Specializes the generic single-value attribute view for Color values, adding no members.
 */
using System.Windows.Media;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class ColorAttributeView : SingleValueAttributeView<ColorAttribute, Color>
    {
    }
}
