/*
 * Serves a fixed, in-memory catalogue of breeding event kind and nature pairs, each with an
 * integer id, through an application-scoped data provider. Callers can get the whole catalogue,
 * look up one entry by id, find the id for a kind and nature pair, or build a display label from
 * the resource strings of a kind and a nature. Every lookup is a linear scan of the same static
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Controls
{
    public class BreedingEventKindNatureDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// The descriptor is static and uses ObjectScope.Application, so there is one for the
        /// provider type.
        /// </summary>
        public static readonly BusinessDataProviderDescription<BreedingEventKindNatureDataProvider> Description = new BusinessDataProviderDescription<BreedingEventKindNatureDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Ids do not follow list order: Birth is 11 while the rest run from 1 to 9. Only the
        /// Restock entries set Nature; the others keep Nature's default value, and GetEventId must
        /// be given that exact value to find them.
        /// </summary>
        private static List<BreedingEventKindNature> _events = new List<BreedingEventKindNature>
        {
            new BreedingEventKindNature { Id = 11, Kind = BreedingEventKind.Birth },
            new BreedingEventKindNature { Id = 1, Kind = BreedingEventKind.Weaning },
            new BreedingEventKindNature { Id = 2, Kind = BreedingEventKind.Mortality },
            new BreedingEventKindNature { Id = 3, Kind = BreedingEventKind.Move },
            new BreedingEventKindNature { Id = 4, Kind = BreedingEventKind.Restock, Nature = BreedingEventNature.Unweaned },
            new BreedingEventKindNature { Id = 5, Kind = BreedingEventKind.Restock, Nature = BreedingEventNature.Weaner },
            new BreedingEventKindNature { Id = 6, Kind = BreedingEventKind.Restock, Nature = BreedingEventNature.Finishing },
            new BreedingEventKindNature { Id = 7, Kind = BreedingEventKind.AllIn },
            new BreedingEventKindNature { Id = 8, Kind = BreedingEventKind.Sale },
            new BreedingEventKindNature { Id = 9, Kind = BreedingEventKind.LittersSynchronization }
        };

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Accès au DataProvider par InstanceFor")]
        public List<BreedingEventKindNature> LoadBreedingEventKindNatures()
        {
            // Returns the shared list itself, so a caller that adds or removes items changes what
            // every later call sees.
            return _events;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Accès au DataProvider par InstanceFor")]
        public BreedingEventKindNature LoadBreedingEventKindNature(int? key)
        {
            // An unknown or null key matches no entry and returns null.
            return _events.FirstOrDefault(item => item.Id == key);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Accès au DataProvider par InstanceFor")]
        public string BreedingEventKindNatureLabel(BreedingEventKind kind, BreedingEventNature nature)
        {
            string label;

            // For Unknown, the label is the kind's string alone. For any other nature, a space and
            // the nature's string are added, so Restock with Weaner gives the Restock string, a
            // space, then the Weaner string.
            switch (nature)
            {
                case BreedingEventNature.Unknown:
                    label = EnumHelper.GetResourceString<BreedingEventKind>(kind);
                    break;
                default:
                    label = EnumHelper.GetResourceString<BreedingEventKind>(kind) + " " + EnumHelper.GetResourceString<BreedingEventNature>(nature);
                    break;
            }

            return label;
        }

        /// <summary>
        /// Récupère la valeur de l'identifiant de l'événement de sortie associé à <paramref name="kind"/> et <paramref name="nature"/>
        /// </summary>
        public int? GetEventId(BreedingEventKind kind, BreedingEventNature nature)
        {
            // Both fields must match. Restock with Finishing returns 6, while a pair not in the
            // list, such as Birth with Weaner, returns null.
            BreedingEventKindNature result = _events.FirstOrDefault(item => item.Kind == kind && item.Nature == nature);
            if (result != null) return result.Id;
            return null;
        }
    }
}
