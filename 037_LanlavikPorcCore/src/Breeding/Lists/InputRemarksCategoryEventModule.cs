using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Définition du module des catégories de remarques
    /// </summary>
    public class InputRemarksCategoryEventModule : InputRemarksCategoryModule
    {
    }
}
