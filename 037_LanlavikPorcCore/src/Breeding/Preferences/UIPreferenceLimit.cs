using System;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    /// Une ligne de l'écran des limites : un libellé et son unité, les identifiants des préférences
    /// (minimum et maximum, bloquants et d'alerte) et leurs valeurs.
    /// </summary>
    public class UIPreferenceLimit
    {
        /// <summary>Bloc de la ligne.</summary>
        public PreferenceLimitKind Kind { get; set; }

        /// <summary>Ordre de la ligne.</summary>
        public int? SortNumber { get; set; }

        /// <summary>Libellé de la ligne.</summary>
        public string PreferenceName { get; set; }

        /// <summary>Préférence du minimum bloquant (null : cellule inactive).</summary>
        public Preference? PreferenceMinBlockingId { get; set; }

        /// <summary>Préférence du maximum bloquant (null : cellule inactive).</summary>
        public Preference? PreferenceMaxBlockingId { get; set; }

        /// <summary>Préférence du minimum d'alerte (null : cellule inactive).</summary>
        public Preference? PreferenceMinWarningId { get; set; }

        /// <summary>Préférence du maximum d'alerte (null : cellule inactive).</summary>
        public Preference? PreferenceMaxWarningId { get; set; }

        /// <summary>Unité de la ligne.</summary>
        public string Unit { get; set; }

        /// <summary>Minimum bloquant.</summary>
        public decimal? MinBlockingValue { get; set; }

        /// <summary>Maximum bloquant.</summary>
        public decimal? MaxBlockingValue { get; set; }

        /// <summary>Minimum d'alerte.</summary>
        public decimal? MinWarningValue { get; set; }

        /// <summary>Maximum d'alerte.</summary>
        public decimal? MaxWarningValue { get; set; }
    }
}
