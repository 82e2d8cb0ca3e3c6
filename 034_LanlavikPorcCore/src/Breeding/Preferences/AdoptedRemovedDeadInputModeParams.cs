/*
 * Holds one display setting, IsInputAllVisible, which a new instance sets to true.
 */
namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    public class AdoptedRemovedDeadInputModeParams
    {
        public bool IsInputAllVisible { get; set; }

        public AdoptedRemovedDeadInputModeParams()
        {
            IsInputAllVisible = true;
        }
    }
}
