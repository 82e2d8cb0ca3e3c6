namespace Lanlavik.Porc.Core.Breeding.WorkSheets
{
    using System;

    /// <summary>
    /// Interface pour les éléments avec de la planification en groupe ou avec un filtre libre.
    /// </summary>
    public interface IWorkSheet 
    {
        /// <summary>
        /// L'identifiant de la truie.
        /// </summary>
        Guid SowId { get; set; }

        /// <summary>
        /// Le numéro de ligne libre.
        /// </summary>
        int SortFreeLine { get; set; }
    }
}
