using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Classe qui permet de manipuler les caractéristiques du print.
    /// </summary>
    public partial class Print
    {
        /// <summary>
        /// INTERNAL USE ONLY!
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        // ReSharper disable once InconsistentNaming
        private readonly NativeReporting _nativeReporting;

        /// <summary>
        /// INTERNAL USE ONLY!
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        // ReSharper disable once InconsistentNaming
        private readonly string _nativeObjectHandle;

        /// <summary>
        /// INTERNAL USE ONLY!
        /// </summary>
        internal string NativeObjectHandle
        {
            // The handle is the key the native side uses to find this print job; it is passed back
            // as a string on every call, never parsed here.
            get { return _nativeObjectHandle; }
        }

        /// <summary>
        /// Both values come from the native side; the handle is kept unchanged so later getters and
        /// setters address the same native print object.
        /// </summary>
        internal Print(NativeReporting nativeReporting, string nativeObjectHandle)
        {
            _nativeObjectHandle = nativeObjectHandle;
            _nativeReporting = nativeReporting;
        }

        /// <summary>
        /// Retourne True si l'impression a été annulée par l'utilisateur, false dans le cas contraire.
        /// Renseigner cette valeur à true permet d'annuler l'impression de manière contrôlée.
        /// Il est conseillé de l'utiliser uniquement avec les évènements du cycle de vie de la session de génération du moteur, afin de ne pas risquer des comportements inattendus.
        /// </summary>
        public bool IsCanceled
        {
            // Each read goes to the native side, so the value can change between two reads while a
            // job is running.
            get { return GetIsCanceled(); }
            // Setting true asks the native side to stop the job; doing it outside the generation
            // session's life-cycle events may give unexpected results.
            set { SetIsCanceled(value); }
        }

        /// <summary>
        /// Retourne le format d'affichage des devises définit pour l'impression en cours.
        /// </summary>
        public string CurrencyDisplayFormat
        {
            get { return GetCurrencyDisplayFormat(); }
            set { SetCurrencyDisplayFormat(value); }
        }

        /// <summary>
        /// Retourne une énumération indiquant la destination de la session de génération ('Printer' ou 'Export').
        /// </summary>
        public GenerateDestination Destination
        {
            // Read-only: the destination is fixed by the native session and cannot be changed from
            // here.
            get { return GetDestination(); }
        }

        /// <summary>
        /// Retourne le numéro de page à imprimer ou à exporter.
        /// </summary>
        public int PageNumber
        {
            // Reads and writes go straight to the native job, so a value set here is the page
            // number the native side then uses.
            get { return GetPageNumber(); }
            set { SetPageNumber(value); }
        }

        /// <summary>
        /// Retourne True si l'impression courante est éditée sur support prêt-à-l'emploi, False dans le cas contraire.
        /// </summary>
        public bool IsPrePrinted
        {
            get { return GetIsPrePrinted(); }
        }
    }
}
