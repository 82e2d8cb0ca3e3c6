using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Permet de prendre en main la gestion des preferences dans l'ecran.
    /// 
    /// </summary>
    public interface IViewManager
    {
        #region Properties
        /// <summary>
        /// Indentifiant du formulaire.
        /// </summary>
        string FormId { get; set; }
        /// <summary>
        /// Version de l'ecran
        /// </summary>
        Version FormVersion { get; set; }
        /// <summary>
        /// Delegue permettant de preformater les préférences avant de les appliquer. Voir la valeur retournee de la fonction delegue.
        /// </summary>
        Func<MainFormatState, MainFormatState> BeforeApplyFormatState { get; set; }
        /// <summary>
        /// Permet de savoir que ce type d'ecran doit etre sauvegarde (utilisé aussi pour les listes)
        /// </summary>
        bool AllowSave { get; set; }
        /// <summary>
        /// Delegue permettant de récuperer les valeurs du contenu de l'ecran.
        /// </summary>
        Func<Dictionary<string,string>> GetViewValues { get; set; }
        /// <summary>
        /// Delegue permettant d'initialiser les valeurs du contenu de l'ecran a partir des valeurs persistées.
        /// </summary>
        Action<Dictionary<string,string>> SetViewValues { get; set; }
        /// <summary>
        /// View currently applied to the screen; ChangedView is raised when it changes.
        /// </summary>
        View CurrentView { get; }
        #endregion
        #region Events
        /// <summary>
        /// Delegue sur le changement de vue.
        /// </summary>
        event EventHandler<View> ChangedView;
        #endregion
    }
}
