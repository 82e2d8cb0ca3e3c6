using System.ComponentModel;

using Lanlavik.Data;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Paramétrage de l'interface du designer.
    /// </summary>
    public class DefineDesignerInterfaceEventArgs : HandledEventArgs
    {
        #region properties

        /// <summary>
        /// Résultat métier de l'opération (erreurs..).
        /// </summary>
        public BusinessResult BusinessResult {get; set;}

        /// <summary>
        /// Paramètrage de l'interface.
        /// </summary> 
        public DesignerInterfaceSettings DesignerInterfaceSettings { get; private set; }

        #endregion

        #region Construtor

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public DefineDesignerInterfaceEventArgs() {
            // Settings are created here and exposed read-only, so handlers change them in place
            // rather than replace them.
            this.DesignerInterfaceSettings = new DesignerInterfaceSettings();
            // Created up front so a handler can report errors without a null check.
            this.BusinessResult = new BusinessResult();
        }

        #endregion

    }
}
