/*
 * Stands in for the last-information result form, naming it only by "PO.Core.UI" and its full type
 * name, never by type.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LastInformations
{
    public class ResultBreedingLastInformationFormProxy : UIFormProxy<ResultBreedingLastInformationFormProxy>
    {
        public ResultBreedingLastInformationFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.LastInformations.ResultBreedingLastInformationForm") { }
    }
}
