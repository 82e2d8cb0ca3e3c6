using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Health
{
    /// <summary>
    /// Classe métier pour les traitements réalisés sur la santé.
    /// </summary>
    public static class HealthRule
    {
        /// <summary>
        /// Calcule de la date d'abattage minimum de l'animal en effectuant le calcul suivant :
        /// 
        /// date d'abattage minimum = date du traitement + délai d'attente + durée du traitement
        /// 
        /// Si la période d'attente n'est pas précisée alors on retourne null
        /// </summary>
        /// <param name="withdrawalPeriod"></param>
        /// <param name="treatmentFromDate"></param>
        /// <param name="treatmentDuration"></param>
        /// <returns></returns>
        public static DateTime? CalculateSlaughterDateMin(int? withdrawalPeriod, DateTime treatmentFromDate, int treatmentDuration)
        {
            DateTime? slaughterDateMin = null;

            // A missing or zero withdrawal period means no slaughter restriction, so null is
            // returned rather than the treatment date plus duration.
            if (withdrawalPeriod != null && withdrawalPeriod != 0)
            {
                // Treatment duration and withdrawal period are added as days, so treating on 1
                // March for 5 days with a 10 day wait gives 16 March; a negative total moves the
                // date earlier.
                slaughterDateMin = treatmentFromDate.AddDays(treatmentDuration + withdrawalPeriod.Value);
            }

            return slaughterDateMin;
        }

        /// <summary>
        /// Calcule l'effectif (de porcelets) à la date demandée.
        /// </summary>
        /// <param name="treatmentDate">Date du traitement</param>
        /// <param name="pigletMortalityValues">Valeurs liées à la mortalité des porcelets</param>
        /// <param name="liveBornNumber">Nombre de porcelets nés vivants</param>
        /// <param name="adoptedNumber">Nombre de porcelets adoptés</param>
        /// <param name="partialWeaningDate">Date de sevrage partiel</param>
        /// <param name="partialWeanedNumber">Nombre de porcelets sevrés à la date de sevrage partiel</param>
        /// <returns></returns>
        public static int GetPigletBalanceAtTreatmentDate(DateTime treatmentDate, List<PigletMortalityValue> pigletMortalityValues, int? liveBornNumber, int adoptedNumber, DateTime? partialWeaningDate, int? partialWeanedNumber)
        {
            if (pigletMortalityValues == null)
            {
                throw new ArgumentNullException("pigletMortalityValues");
            }

            // Entries without a date or a number are dropped, and sorting by date lets the loop
            // below stop at the first death after the treatment date.
            List<PigletMortalityValue> pigletMortalityValuesSorted =
                pigletMortalityValues
                    .Where(item => item.Date.HasValue && item.Number.HasValue)
                    .OrderBy(item => item.Date)
                    .ToList();

            // Effectif à la mise-bas
            int pigletNumber = liveBornNumber.GetValueOrDefault() + adoptedNumber;

            // Effectif à la date donnée
            if (treatmentDate.IsGreaterThanOrEqualTo(partialWeaningDate, DateComparisonType.DateOnly))
            {
                // The partial weaning is subtracted only when the treatment falls on or after its
                // day; a missing weaned count subtracts nothing.
                pigletNumber -= partialWeanedNumber.GetValueOrDefault();
            }

            foreach (var pigletMortalityValue in pigletMortalityValuesSorted)
            {
                // Comparison is by day, so deaths recorded on the treatment day itself are already
                // removed from the balance.
                if (!treatmentDate.IsGreaterThanOrEqualTo(pigletMortalityValue.Date, DateComparisonType.DateOnly))
                {
                    break;
                }

                // The result is not floored at zero, so more deaths and weanings than born plus
                // adopted piglets give a negative balance.
                pigletNumber -= pigletMortalityValue.Number.Value;
            }

            return pigletNumber;
        }
    }
}
