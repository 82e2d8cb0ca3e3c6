using System.Linq;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.UIContracts.Menus
{
    /// <summary>
    /// The rights on the concepts (users, farms, sites, localisations, thirds ...) that a profile grants apart from the
    /// menu and the ribbon: one item per concept function of <see cref="POFunctionHelper"/> (its id starts with
    /// "Concept_"), headed by that id and bound to that function, as the profile rights editor lists them.
    /// </summary>
    public class ConceptRights : Action
    {
        public ConceptRights()
        {
            foreach (POFunction function in POFunctionHelper.AllFunctions.Where(item => item.Id.StartsWith("Concept_", System.StringComparison.Ordinal)))
            {
                Action concept = new Action { Header = function.Id };
                FunctionManager.SetFunction(concept, function.Id);
                Items.Add(concept);
            }
        }
    }
}
