namespace Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup
{
    using System;

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Vue pour l'affichage d'une truie d'un lot de truies 
    /// </summary>
    public partial class SowsGroupBreederView : EntityViewBase<SowsGroupBreeder>
    {
        #region Properties

        /// <summary>
        /// Retourne le type du dernier événement sur le format :
        /// - L’entrée 01 juin 2014 si l’événement est une entrée sans sortie ;
        /// - L’entrée 01 juin 2014 puis la sortie 13 juin 2014 si l’événement est une entrée avec sortie ;
        /// - Le vêlage 05 juin 2014 si l’événement est un vêlage.
        /// </summary>
        public string LastEventKindDisplay
        {
            get
            {
                // EntryDate.Value throws when the entry date is null, so every row shown here
                // needs an entry date.
                return BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.LastEventDate, this.LastEventKind, this.LastEventNature, this.OutputDate, this.OutputNature);
            }
        }

        /// <summary>
        /// Retourne le type de la dernière parité sur le format :
        /// - xx : l’événement est une entrée sans saillie ;
        /// - xx : l’événement est une entrée avec saillie ;
        /// - xx+y : l’événement est une entrée suivie d’un vêlage avec une parité supérieure à celle d’entrée.
        /// </summary>
        public string LastEventParityDisplay
        {
            get
            {
                // A missing entry parity is passed as 0 and a missing covering flag as false,
                // while the sort key below gets the raw nullable values.
                return SowRule.GetParityLabel(this.EntryParity.GetValueOrDefault(), this.LastEventParity, this.HasCovering.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Parité à utiliser pour le tri.
        /// </summary>
        public int? ParityForSort => SowRule.GetParityForSort(this.EntryParity, this.LastEventParity, this.HasCovering);

        /// <summary>
        /// No permanent de la truie à utiliser pour le tri (traitement des chaines numériques contenant un préfixe).
        /// </summary>
        public string RegisterNoForSort => BreederRule.RegisterNoForSort(this.RegisterNo);

        /// <summary>
        /// Retourne la date du dernier événement :
        /// - Date d’entrée si l’événement est une entrée sans sortie ;
        /// - Date de sortie si l’événement est une entrée avec sortie ;
        /// - Date de vêlage si l’événement est un vêlage.
        /// </summary>
        public DateTime LastEventDateDisplay
        {
            get
            {
                return BreederRule.GetLastEventDate(this.EntryDate.Value, this.LastEventDate, this.OutputDate);
            }
        }

        /// <summary>
        /// Retourne l'age de la truie calculé entre la date de sortie (ou la date du jour) et la date de naissance
        /// </summary>
        [DependOn(nameof(BirthDate))]
        public int Age
        {
            // Only BirthDate is listed in DependOn, so a change to OutputDate does not by itself
            // announce a new Age value.
            get
            {
                // Age is whole days between birth and the exit date while the sow has left, else
                // between birth and today, so it keeps growing until an exit date is set.
                if (this.OutputDate != null)
                {
                    // BirthDate is cast without a null check, so a sow with no birth date throws
                    // here; the same holds on the branch below.
                    return ((DateTime)this.OutputDate).Subtract((DateTime)this.BirthDate).Days;
                }
                else
                {
                    return DateTime.Today.Subtract((DateTime)this.BirthDate).Days;
                }
            }
        }

        #endregion
    }
}
