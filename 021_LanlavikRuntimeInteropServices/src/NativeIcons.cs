/*
 * Translates native bitmap names into keys of WPF icon resources held in
 * Application.Current.Resources. A static table is loaded when the class is first used, and Add
 * can extend or override it at run time. BitmapToImageSource combines the lookup with the resource
 * fetch and falls back to a help icon for unknown names.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Runtime.InteropServices
{
    public static class NativeIcons
    {
        /// <summary>
        /// Overwrites any existing mapping for bitmapName instead of throwing on a duplicate key; a
        /// null name makes the dictionary throw.
        /// </summary>
        public static void Add(string bitmapName, string vectorialName)
        {
            if (_innerDictionary.ContainsKey(bitmapName))
                _innerDictionary.Remove(bitmapName);
            _innerDictionary.Add(bitmapName, vectorialName);
        }

        /// <summary>
        /// Returns the mapped key, or null when the name is unknown, because TryGetValue resets the
        /// out variable to its default.
        /// </summary>
        public static string BitmapToVectorial(string bitmapName)
        {
            var vname = "";
            if (_innerDictionary.TryGetValue(bitmapName, out vname))
            {
                return vname;
            }

            return vname;
        }

        /// <summary>
        /// Has three outcomes: null for a null or empty name; the resource mapped to a known name,
        /// or null if that resource is missing or is not an ImageSource; and the "IconeAide"
        /// resource for any name absent from the table. For example, "I_PREC" yields the
        /// "IconePrecedent" resource and "I_XYZ" yields "IconeAide".
        /// </summary>
        public static ImageSource BitmapToImageSource(string bitmapName)
        {
            if (!string.IsNullOrEmpty(bitmapName))
            {   
                var vname = BitmapToVectorial(bitmapName);
                if (!string.IsNullOrEmpty(vname))
                {
                    return Application.Current.Resources[vname] as ImageSource;
                }
                return Application.Current.Resources["IconeAide"] as ImageSource;
            }
            return null;
        }

        /// <summary>
        /// Filled by LoadIcons in the static field initializer, before any member runs.
        /// </summary>
        private static Dictionary<string, string> _innerDictionary = LoadIcons();

        private static Dictionary<string, string> LoadIcons()
        {
            // Several native names share one resource: "I_PREC" and "I_PRECEDENT" both map to
            // "IconePrecedent", and "I_CONFIMPR" and "I_CONFIGURER_IMPRIMANTE" both map to
            // "IconeConfigurerImprimante". Keys must stay distinct, or the collection initializer
            // throws on the duplicate Add.
            return new Dictionary<string, string>
                {
                    {"I_SAISIE_CHARGES", "IconeSaisieCharges"},
                    {"I_TAMPON", "IconeTampon"},
                    {"I_SAISIE_CLIENT", "IconeSaisieClients"},
                    {"I_HISTORIQUE_CLIENTS", "IconeHistoriqueClients"},
                    {"I_TRAVAUX_CLIENTS", "IconeTravauxClients"},
                    {"I_TRAVAUX_MISSIONS", "IconeTravauxMissions"},
                    {"I_SAISIE_FACTURES", "IconeSaisieFactures"},
                    {"I_TRAVAUX_FACTURES", "IconeTravauxFactures"},
                    {"I_SAISIE_REGLEMENT", "IconeSaisieReglement"},
                    {"I_TRAVAUX_REGLEMENTS", "IconeTravauxReglements"},
                    {"I_GRAPHE_HISTO", "IconeGrapheHisto"},
                    {"I_INTERROGATION_BASE", "IconeInterrogationBase"},
                    {"I_LIVRE_FERME_VERT", "IconeLivreFermeVert"},
                    {"I_1_A_7", "Icone1A7"},
                    {"I_CONFIGURER_IMPRIMANTE", "IconeConfigurerImprimante"},
                    {"IL_CO_16", "IconeLancementIsacompta"},
                    {"I_REQUETEUR", "IconeRequeteur"},
                    {"I_COMPTEUR_ROUGE", "IconeCompteurRouge"},
                    {"I_CALENDRIER", "IconeCalendrier"},
                    {"I_CALCULATRICE", "IconeCalculatrice"},
                    {"I_MISSIONS_AUTO", "IconeMissionsAuto"},
                    {"I_FACTURES_AUTO", "IconeFacturesAuto"},
                    {"I_PRECEDENT", "IconePrecedent"},
                    {"I_SUIVANT", "IconeSuivant"},
                    {"I_ENREGISTRER", "IconeEnregistrer"},
                    {"????? (pas trouvé dans le référentiel, comme I_HISTORIQUE mais en rouge)", "IconeRetourOrigine"},
                    {"I_VALIDE", "IconeValide"},
                    {"I_CURSEUR", "IconeDerouler"},
                    {"????? (pas trouvé dans le référentiel, comme I_DANGER mais en jaune avec un point d'exclamation noir)", "IconeAvertissement"},
                    {"????? (pas trouvé dans le référentiel)", "IconeConfirmationInformation"},
                    {"I_AJOUTER_LIGNE", "IconeAjoutElement"},
                    {"I_SUPPRIMER_LIGNE", "IconeSuppressionElements"},
                    {"I_APPLIQUE", "IconeAppliquer"},
                    {"I_CONFIMPR", "IconeConfigurerImprimante"},
                    {"I_FERMER", "IconeFermer" },
                    {"I_CALCULAT", "IconeCalculatrice" },
                    {"I_DEBUT" , "IconeDebut" },
                    {"I_PREC", "IconePrecedent" },
                    {"I_SUIV", "IconeSuivant" },
                    {"I_FIN" , "IconeFin" },
                    {"I_ENREG" , "IconeEnregistrer" },
                    {"I_ANNULER" , "IconeAnnuler" },
                    {"I_AJOUTLIG" , "IconeAjoutElement" },
                    {"I_SUPPRLIG" , "IconeSuppressionElement" },
                    {"I_IMPRIMER", "IconeImprimer" },
                    {"I_APERCU", "IconeApercu" },
                    {"I_COPIER", "IconeCopier" }
                };
        }
    }
}
