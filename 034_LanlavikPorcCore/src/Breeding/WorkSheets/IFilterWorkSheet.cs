using Lanlavik.Porc.Core.Common.Modules;
namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    /// <summary>
    ///     Interface pour les éléments avec de la planification en groupe ou avec un filtre libre
    /// </summary>
    public interface IFilterWorkSheet : IProductionUnit
    {
        /// <summary>
        ///     Le numéro de ligne libre
        /// </summary>
        int FreeLineNumber { get; set; }
    }
}
