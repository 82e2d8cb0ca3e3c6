/*
 * Three tabs, Farm, Batch and Career, each tagged with an EnumValueDescription pair, while the
 * enum's own text is keyed under a resource path.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.DataExchange;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>Onglets de la fenêtre modale d'indicateur de suivi</summary>
    [EnumDescription("Core.Breeding.Preferences.InputPreferenceTargetAlertTabItem")]
    public enum InputPreferenceTargetAlertTabItem
    {
        [EnumValueDescription("Farm", "xFarm")]
        Farm,
        [EnumValueDescription("Batch", "xBatch")]
        Batch,
        [EnumValueDescription("Career", "xCareer")]
        Career
    }
}
