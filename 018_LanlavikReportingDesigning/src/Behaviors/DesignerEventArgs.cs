using System.ComponentModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;


namespace Lanlavik.Reporting.Designing.Behaviors
{
    /// <summary>
    /// Arguments de l'évènement pour un élément de type designer (animaction, composant, ...)
    /// </summary>
    public class DesignerEventArgs : HandledEventArgs
    {
        #region Property

        /// <summary>
        /// Résultat de légitimité de l'action
        /// </summary>
        public BusinessResult BusinessResult { get; set; }

        /// <summary>
        /// Contexte de la vue lancherus de l'action
        /// </summary>
        public IObjectProviderOwner OwnerContext { get; internal set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialise
        /// </summary>
        /// <param name="objectProviderOwner">Contexte de la vue lancherus de l'action</param>
        public DesignerEventArgs(IObjectProviderOwner objectProviderOwner)
        {
            // OwnerContext may be null, for example when built from event arguments that had none.
            OwnerContext = objectProviderOwner;
            // Every instance starts with its own empty result, so handlers can add errors without
            // a null check.
            BusinessResult = new BusinessResult();
        }

        #endregion
    }


}
