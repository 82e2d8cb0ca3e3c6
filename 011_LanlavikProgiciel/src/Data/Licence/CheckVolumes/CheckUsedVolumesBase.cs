/*
 * Base class for application-specific volume checks. A subclass fills a UsedVolumeCollection in
 * CollectUsedVolumes, and CheckUsedVolumes then marks each entry as exhausted or not through the
 * overridable comparison. AtLeastOneVolumeExhausted sums up the outcome. SetCheckUsedVolumeClass
 * records which subclass type CheckUsedVolumesCore should use.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Licence.CheckVolumes
{
    /// <summary>
    /// Classe de base permettant de collecter les volumes utilisés par le customer
    /// </summary>
    public abstract class CheckUsedVolumesBase
    {
        /// <summary>
        /// Méthode à redéfinir afin de collecter les volumes pour une application spécifique
        /// </summary>
        /// <param name="usedVolumes">Collection des volumes utilisés à alimenter</param>
        /// <returns>Retourne un <see cref="BusinessResult"/>, null ou vide si pas de problèmes</returns>
        public abstract BusinessResult CollectUsedVolumes(UsedVolumeCollection usedVolumes);

        /// <summary>
        /// Méthode à redéfinir si l'on souhaite préparer une classe de vérification de volume.
        /// Doit contenir le code utile à l'initialisation de la classe, elle sera appelée à chaque reprise
        /// du volume de licence.
        /// </summary>
        public abstract void Prepare();

        /// <summary>
        /// Compare la valeur utilisée avec la valeur de licence, vous pouvez surcharger cette méthode pour appliquer une régle
        /// spécifique à votre volume.
        /// </summary>
        /// <param name="usedVolume">instance d'un <see cref="UsedVolume"/> à vérifier</param>
        /// <returns>Retourne Vrai ou Faux si le volume de licence est dépassé pour ce volume</returns>
        public virtual bool CheckInstalledVolumeExhausted(UsedVolume usedVolume)
        {
            // Strictly greater: a used value equal to the installed one is not exhausted, so 10 of
            // 10 gives false and 11 of 10 gives true.
            return usedVolume.Value > usedVolume.InstalledValue;
        }

        /// <summary>
        /// Appelle la methode CollectVolumes à redéfinir et effectue la vérification du volume retourné avec celui de licence
        /// </summary>
        /// <param name="usedVolumes">Collection des volumes utilisés</param>
        internal void CheckUsedVolumes(UsedVolumeCollection usedVolumes)
        {
            // The BusinessResult returned by the override is not examined here; only the entries
            // it added to the collection are checked.
            CollectUsedVolumes(usedVolumes);
            foreach (UsedVolume usedVolume in usedVolumes)
            {
                usedVolume.Exhausted = CheckInstalledVolumeExhausted(usedVolume);
                // This method only ORs into the flag, so once true it stays true on later calls on
                // the same instance unless a caller sets it back.
                AtLeastOneVolumeExhausted = AtLeastOneVolumeExhausted || usedVolume.Exhausted;
            }
        }

        /// <summary>
        /// Renvoi vrai si au moins 1 volume a été dépassé
        /// </summary>
        public bool AtLeastOneVolumeExhausted { get; set; }

        /// <summary>
        /// Vous permet de set votre propre classe de check volume, celle ci doit hériter de cette classe
        /// </summary>
        /// <param name="type">Type de la classe de vérification</param>
        public static void SetCheckUsedVolumeClass(Type type)
        {
            // The type is stored as given; nothing here checks that it derives from this class.
            CheckUsedVolumesCore.CheckUsedVolumeClass = type;
        }
    }
}
