namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    using System;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;

    /// <summary>
    /// Gestion des paramètres d'ouverture de l'écran de sevrages d'une page de production.
    /// </summary>
    public class BreedingOutputWeaningParameter
    {
        /// <summary>
        /// Obtient ou définit la fabrique associée...
        /// </summary>
        public IObjectProvider Context { get; set; }

        /// <summary>
        /// Obtient ou définit le gestionnaire sur l'action de validation.
        /// </summary>
        public Func<BreedingWeaning, BusinessResult> SaveHandler { get; set; }

        /// <summary>
        /// Obtient ou définit le sevrage.
        /// </summary>
        public BreedingWeaning Weaning { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro d'identification de la truie.
        /// </summary>
        public string SowRegisterNo { get; set; }
    }
}
