using System.Runtime.Serialization;
using Lanlavik.Data.Deployment;

namespace Lanlavik.Progiciel.Windows.Deployment
{
    /// <summary>
    /// Enregistrement permettant de paramétrer l'affichage et l'utilisation de la boîte de dialogue choix de téléchargement/Consultation de paquetage.
    /// </summary>
    [DataContract]
    public class SetupChoiceParameter
    {
        #region fields

        /// <summary>
        /// Left null by default; the dialog then falls back to its own default texts.
        /// </summary>
        private SetupDescription _setupDescription;
        private bool _notificationEnabled;
        private LaunchTiming _timing;
        private SetupAction _resultAction;
        /// <summary>
        /// Starts as true, so a new parameter shows the check box unless a caller turns it off.
        /// </summary>
        private bool _mustComplyWithCheckBox = true;
        #endregion

        #region properties

        /// <summary>
        /// Obtient ou définit les informations descriptives sur le paquetage à proposer en téléchargement ou consultation à l'utilisateur.
        /// </summary>
        /// <remarks>
        /// Il est possible de laisser les valeurs de <see cref="SetupDescription"/> à null. C'est le comportement par défaut, la boîte de dialogue prend alors des textes par défaut pour les messages.
        /// </remarks>
        /// <seealso cref="Lanlavik.Data.Deployment.SetupDescription"/>
        [DataMember]
        public SetupDescription SetupDescription
        {
            get { return this._setupDescription; }
            set { this._setupDescription = value; }
        }

        /// <summary>
        /// Obtient ou définit l'autorisation de mise à jour de l'application à l'utilisateur.
        /// Défini si l'utilisateur peut accéder à la page de notification de mise à jour pour gérer ses souscriptions.
        /// </summary>
        [DataMember]
        public bool NotificationEnabled
        {
            get { return this._notificationEnabled; }
            set { this._notificationEnabled = value; }
        }

        /// <summary>
        /// Obtient ou définit le moment de l'installation en cordélé ou en différé.
        /// </summary>
        [DataMember]
        public LaunchTiming Timing
        {
            get { return this._timing; }
            set { this._timing = value; }
        }

        /// <summary>
        /// Obtient ou définit l'action à réaliser si le fichier est téléchargé. Normalement Afficher ou Télécharger + exécuter.
        /// </summary>
        [DataMember]
        public SetupAction ResultAction
        {
            get { return this._resultAction; }
            set { this._resultAction = value; }
        }

        /// <summary>
        /// Obtient ou définit si une case à cocher est affichée ou non.
        /// </summary>
        [DataMember]
        public bool MustComplyByCheckBox
        {
            get { return this._mustComplyWithCheckBox; }
            set { this._mustComplyWithCheckBox = value; }
        }

        #endregion
    }
}
