using System.Windows;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Permet de définir une action commandable. 
    /// </summary>
    // Dans cette version, il faut utiliser le ButtonBase pour faire le binding
    // vers les commandes enregistrées dans le ActionManager.
    //
    // Pour des raisons de retour arrière, nous sommes obligés de faire l'enregistrement implicitement
    // en attendant que l'appelant appelle la propriété ActionId.
    public class Action : MenuActionBase
    {
        /// <summary>
        /// Identifiant de l'action.
        /// </summary>
        public string ActionId
        {
            get { return (string)GetValue(ActionIdProperty); }
            set { SetValue(ActionIdProperty, value); }
        }

        public static readonly DependencyProperty ActionIdProperty = DependencyProperty.Register("ActionId", typeof(string), typeof(Action), new UIPropertyMetadata(string.Empty, ActionIdPropertyChanged));

        #region Events management

        /// <summary>
        /// Fires when command ID changes
        /// </summary>
        /// <param name="sender">The instance object where this property has been changed.</param>
        /// <param name="e">Contains data about the changed value and the DP.</param>
        private static void ActionIdPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var action = sender as Action;
            // Setting ActionId to null or to an empty string never removes an action that is
            // already registered.
            if (action != null && !string.IsNullOrEmpty((string)e.NewValue))
            {
                // The action will be automatically registered.
                action.RegisterAction();
            }
        }

        #endregion

        /// <summary>
        /// Enregistre l'action sur l'<see cref="Input.ActionManager"/>
        /// </summary>
        protected virtual void RegisterAction()
        {
            ActionManager.Instance.RegisterAction(this);
        }
    }
}
