using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Définition du module de remarques.
    /// </summary>
    public class InputRemarkEventModule : InputRemarkModule
    {
    }
}
