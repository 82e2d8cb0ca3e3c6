/*
 * Turns text typed into the boar lookup that matches no known boar into a new BoarAI. The text is
 * either created directly from an identification number accepted by BreederRule.CheckAdditionalNo,
 * or entered through the InputBoarAIForm dialog prefilled with it. Directly created boars get an
 * estimated birth date, are registered through IBoarService and added to the
 * BoarAILookupDataProvider cache. The outcome is converted to a BoarLookup, or null when nothing
 * was created.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Module de recherche des verrats
    /// </summary>
    public class LookupBoarCoveringBeforeEntryModule : LookupBoarModule<LookupBoarCoveringBeforeEntryModule>
    {
        /// <summary>
        /// Convertit une valeur de type string en type T.
        /// </summary>
        /// <param name="text">le string à convertir.</param>
        /// <returns>résultat de la convertion.</returns>
        protected override BoarLookup UnknownValueToNewEntity(string text)
        {
            BoarAI newBoarAI = null;
            BoarLookup newBoar = null;
            if (!string.IsNullOrEmpty(text))
            {
                // The country list feeds the number check below; if loading it fails,
                // CheckBusinessResult returns false and the method returns null without creating
                // anything.
                BusinessResult<List<Progiciel.Data.PostalAddress.Country>> LocationResult = InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);
                if (CheckBusinessResult(LocationResult))
                {
                    // The check uses the farm preference's identification kind and today's date;
                    // only text it accepts is created without a dialog, and any other non-empty
                    // text goes to the input form.
                    if (BreederRule.CheckAdditionalNo(text, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind, LocationResult.Value, DateTime.Today, true, null, null, null, null, true).IsSuccess)
                    {
                        // A birth date still null at the end of this branch means no boar is
                        // created and the method returns null.
                        DateTime? birthDate = null;
                        // Si correspond à un numéro (exhaustif) CIRCAD ou UELB : récupérer l'année (cf. BreederRule.CheckAdditionalNo)
                        if (UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.French && text.Length >= 2 && text.Substring(0, 2).Equals("FR", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Récupérer la date exacte si elle est définie
                            string breedingSiteNumber, breedingAnimalNo;
                            int breedingYear;
                            BreederRule.DecodeFrenchIdentificationAdditionalNo(text, out breedingSiteNumber, out breedingYear, out breedingAnimalNo);
                            // The decoded year must lie between 1 and the current year; a zero or
                            // future year leaves birthDate null, so the number passes the check
                            // yet no boar is created.
                            if (breedingYear > 0 && breedingYear <= DateTime.Today.Year)
                            {
                                birthDate = new DateTime(breedingYear, 1, 1);
                            }
                        }
                        else
                        {
                            // Without a French number starting with "FR", the birth date is
                            // estimated as 200 days before the covering date held in the module
                            // parameters.
                            birthDate = this.Params.Entity.CoveringDate.AddDays(-200);
                        }

                        if (birthDate != null)
                        {
                            // Le numéro d'identification peut être ajouté automatiquement
                            newBoarAI = new BoarAI
                            {
                                Id = Guid.NewGuid(),
                                AdditionalNo = text.ToUpper(System.Globalization.CultureInfo.CurrentCulture),
                                BirthDate = birthDate
                            };
                            IBoarService centralBreedingService = ServiceModel.ServiceProviderHelper<IBoarService>.Instance;
                            // The provider cache is only updated when the service call succeeds.
                            if (CheckBusinessResult(centralBreedingService.AddBoarAI(UserContext.Current.Specification.Id, base.CurrentNavigationContext.FarmId.Value, newBoarAI, DateTime.Today)))
                            {
                                // On l'ajoute à la liste des verrats
                                base.InstanceFor<BoarAILookupDataProvider>(BoarAILookupDataProvider.Description).AddToCache(BoarAIRule.ConvertToBoarAILookup(newBoarAI));
                            }
                        }
                    }
                    else
                    {
                        using (InputBoarAIForm form = new InputBoarAIForm(this))
                        {
                            // Initialisation de valeurs par défaut
                            form.Module.InitializeDefaultValue(text);

                            // Only an OK close takes the form's current entity; cancelling leaves
                            // newBoarAI null, so the method returns null.
                            if (form.ShowDialog(false) == DialogResult.OK)
                            {
                                newBoarAI = form.Module.CurrentItems.CurrentItem.Entity;
                            }
                        }
                    }
                }
            }

            // Both paths above end here, and a null newBoarAI skips the conversion.
            if (newBoarAI != null)
            {
                newBoar = BoarAIRule.ConvertTo(newBoarAI);
            }

            return newBoar;
        }
    }
}
