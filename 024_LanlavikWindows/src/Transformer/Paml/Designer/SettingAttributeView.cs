/*
 * Supplies the authorized values for setting attributes from the designer's current element: the
 * first "InputSettings" element found from the root lists the settings, and each child's "Id"
 * value becomes a braced entry. A new collection is built on every read, and the non-generic class
 * fixes the entity type to SettingAttribute.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Services pour la vue de l'attribut setting
    /// </summary>
    /// <typeparam name="TEntity">Le type de setting</typeparam>
    public class SettingAttributeView<TEntity> : SingleValueAttributeView<TEntity, string>
        where TEntity : SettingAttribute
    {
        /// <summary>
        /// Retourne les valeurs autorisées
        /// </summary>
        public override Collection<string> AutorizedValues
        {
            get
            {
                // The direct cast throws if Module is not a PamlDesignerModule.
                var model = ((PamlDesignerModule)Module).CurrentElement;
                if (model != null)
                {
                    var inputSettings = (IElementBaseView)model.FindAll(ElementBase.ROOTELEMENTID, "InputSettings").FirstOrDefault();
                    if (inputSettings != null)
                    {
                        var result = new Collection<string>();
                        // Each child is read as an element view and its "Id" attribute as a string
                        // view; an Id of "Lang" yields "{Lang}".
                        foreach (var inputSetting in inputSettings.VisualChildren.Select(i => ((StringAttributeView)((IElementBaseView)i).GetAttributeByName("Id")).Value))
                            result.Add("{" + inputSetting + "}");

                        return result;
                    }
                }
                // Null when there is no current element or no InputSettings element.
                return null;
            }
        }
    }

    /// <summary>
    /// Services pour la vue de l'attribut setting
    /// </summary>
    public class SettingAttributeView : SettingAttributeView<SettingAttribute>
    {
    }
}
