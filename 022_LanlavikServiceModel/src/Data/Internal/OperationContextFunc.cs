using System;
using System.Globalization;

namespace Lanlavik.Data.Internal.ServiceModel
{
    /// <summary>
    /// Accès au contexte d'opération courant (langue, valeurs du contexte), renseigné par l'application de services au démarrage.
    /// </summary>
    public static class OperationContextFunc
    {
        /// <summary>Langue du contexte de service courant.</summary>
        public static Func<CultureInfo> GetCurrentLanguage { get; set; }

        /// <summary>Valeur d'une propriété du contexte de service courant.</summary>
        public static Func<string, string> GetValueCurrentContext { get; set; }
    }
}
