/*
 * Records dialog-box requests instead of showing them, so code that depends on IDialogBoxService
 * can run without a user. Each request builds a DialogBoxEvent holding the kind, the message or
 * resource id, the format arguments and an answer, then appends it to one list in call order.
 * Requests that expect an answer return whatever CurrentAnswer holds at the moment of the call.
 * Shorter overloads forward to a fuller one, and only the fullest form writes to the log, so each
 * call adds exactly one event. Tests read the log back through Events.
 */
using System.Collections.Generic;
using System.Windows;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Immutable snapshot of one dialog request. Args is null for overloads that take no format
    /// arguments. Result holds the answer given back to the caller, or None for the void Warning,
    /// ShowSaved and ShowCriticalError notifications, or OK for ShowInformation.
    /// </summary>
    public class DialogBoxEvent
    {
        private readonly MessageBoxResult _result;
        private readonly DialoxBoxEventType _eventType;
        private readonly string _message;
        private readonly object[] _args;

        public DialogBoxEvent(DialoxBoxEventType eventType, string message, object[] args, MessageBoxResult result)
        {
            _eventType = eventType;
            // The array reference is stored as given, so later changes the caller makes to its
            // elements show through Args.
            _args = args;
            _message = message;
            _result = result;
        }

        public MessageBoxResult Result
        {
            get
            {
                return _result;
            }
        }

        public DialoxBoxEventType EventType
        {
            get
            {
                return _eventType;
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
        }

        public object[] Args
        {
            get
            {
                return _args;
            }
        }
    }

    /// <summary>
    /// The constructor is internal, so only code in this assembly can create instances. One
    /// instance keeps a single log for its whole lifetime, so tests that share it see each other's
    /// events unless Events is cleared.
    /// </summary>
    public sealed class MockDialogBoxService : IDialogBoxService
    {
        /// <summary>
        /// Liste des journalisations
        /// </summary>
        private readonly List<DialogBoxEvent> _events = new List<DialogBoxEvent>();
        /// <summary>
        /// Réponse simulée par défaut
        /// </summary>
        private MessageBoxResult _currentAnswer = MessageBoxResult.OK;

        internal MockDialogBoxService()
        {
        }

        /// <summary>
        /// Journalisation d'un événement
        /// </summary>
        /// <param name="dialogBoxEvent">Evenement à journaliser</param>
        private void Journalise(DialogBoxEvent dialogBoxEvent)
        {
            this._events.Add(dialogBoxEvent);
        }

        /// <summary>
        /// Liste des événements journalisés
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<DialogBoxEvent> Events
        {
            get
            {
                // Returns the live list rather than a copy, so callers can inspect it, assert on
                // it or Clear it directly between scenarios.
                return this._events;
            }
        }

        /// <summary>
        /// Réponse simulée retournée par le service
        /// </summary>
        public MessageBoxResult CurrentAnswer
        {
            get
            {
                return this._currentAnswer;
            }
            // A new answer affects only later calls; events already logged keep the answer they
            // were created with.
            set
            {
                this._currentAnswer = value;
            }
        }

        #region IDialogBoxService Members

        MessageBoxResult IDialogBoxService.Confirm(string messageOrResourceId)
        {
            // Passing null as the params argument gives the event a null Args rather than an empty
            // array.
            return ((IDialogBoxService)this).Confirm(messageOrResourceId, null);
        }

        /// <summary>
        /// The logged Result always equals the returned value, because both read CurrentAnswer
        /// within the same call.
        /// </summary>
        MessageBoxResult IDialogBoxService.Confirm(string messageOrResourceId, params object[] args)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.Confirm, messageOrResourceId, args, this.CurrentAnswer));

            // Retourne la réponse simulée
            return this.CurrentAnswer;
        }

        MessageBoxResult IDialogBoxService.ShowApplyUpdates()
        {
            // The parameterless form logs string.Empty as the message, the same as the
            // parameterless deleting and canceling warnings.
            return ((IDialogBoxService)this).ShowApplyUpdates(string.Empty);
        }

        MessageBoxResult IDialogBoxService.ShowApplyUpdates(string messageOrResourceId)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowApplyUpdates, messageOrResourceId, null, this.CurrentAnswer));

            // Retourne la réponse simulée
            return this.CurrentAnswer;
        }

        MessageBoxResult IDialogBoxService.ShowDeletingWarning()
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowDeletingWarning, string.Empty, null, this.CurrentAnswer));

            // Retourne la réponse simulée
            return this.CurrentAnswer;
        }

        MessageBoxResult IDialogBoxService.ShowDeletingWarning(string messageOrResourceId)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowDeletingWarning, messageOrResourceId, null, this.CurrentAnswer));

            // Retourne la réponse simulée
            return this.CurrentAnswer;
        }

        MessageBoxResult IDialogBoxService.ShowCancelingWarning()
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowCancelingWarning, string.Empty, null, this.CurrentAnswer));

            // Retourne la réponse simulée
            return this.CurrentAnswer;
        }

        MessageBoxResult IDialogBoxService.ShowCancelingWarning(string messageOrResourceId)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowCancelingWarning, messageOrResourceId, null, this.CurrentAnswer));

            // Retourne la réponse simulée
            return this.CurrentAnswer;
        }

        /// <summary>
        /// Notification only: it is logged with None because nothing is returned to the caller,
        /// whatever CurrentAnswer holds.
        /// </summary>
        void IDialogBoxService.ShowSaved()
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowSaved, string.Empty, null, MessageBoxResult.None));
        }

        void IDialogBoxService.Warning(string messageOrResourceId)
        {
            ((IDialogBoxService)this).Warning(messageOrResourceId, null);
        }

        /// <summary>
        /// The interface's void Warning overloads record None, unlike the public Warning overloads
        /// below, which record CurrentAnswer.
        /// </summary>
        void IDialogBoxService.Warning(string messageOrResourceId, params object[] args)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.Warning, messageOrResourceId, args, MessageBoxResult.None));
        }

        /// <summary>
        /// Routes to the plain interface Warning, so the log shows an ordinary Warning event; a
        /// dispatched call cannot be told apart from a direct one.
        /// </summary>
        void IDialogBoxService.WarningDispatched(string messageOrResourceId)
        {
            ((IDialogBoxService)this).Warning(messageOrResourceId);
        }

        /// <summary>
        /// Forwards through the defaultButton overload to the four-argument form, which does the
        /// logging. The inner result is discarded and CurrentAnswer is read again, which yields the
        /// same value.
        /// </summary>
        MessageBoxResult IDialogBoxService.ShowMessage(string messageOrResourceId, MessageBoxButton button)
        {
            ((IDialogBoxService)this).ShowMessage(messageOrResourceId, button, MessageBoxResult.None);
            return this.CurrentAnswer;
        }
        MessageBoxResult IDialogBoxService.ShowMessage(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            ((IDialogBoxService)this).ShowMessage(messageOrResourceId, button, MessageBoxResult.None, args);
            return this.CurrentAnswer;
        }

        /// <summary>
        /// Passing null as the params argument leaves Args null in the logged event.
        /// </summary>
        MessageBoxResult IDialogBoxService.ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton)
        {
            ((IDialogBoxService)this).ShowMessage(messageOrResourceId, button, defaultButton, null);
            return this.CurrentAnswer;
        }

        /// <summary>
        /// The button set and defaultButton are not stored in the event, so tests can check only
        /// the kind, message, arguments and answer.
        /// </summary>
        MessageBoxResult IDialogBoxService.ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowMessage, messageOrResourceId, args, this.CurrentAnswer));

            // retourne la réponse simulée
            return this.CurrentAnswer;
        }

        /// <summary>
        /// Logs a Warning event whose Result is CurrentAnswer, not None, and returns that same
        /// answer.
        /// </summary>
        public MessageBoxResult Warning(string message, MessageBoxButton button)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.Warning, message, null, this.CurrentAnswer));

            // retourne la réponse simulée
            return this.CurrentAnswer;
        }

        /// <summary>
        /// defaultButton is dropped, so the event is identical to the one the two-argument form
        /// logs.
        /// </summary>
        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton)
        {
            return this.Warning(messageOrResourceId, button);
        }

        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.Warning, messageOrResourceId, args, this.CurrentAnswer));

            // retourne la réponse simulée
            return this.CurrentAnswer;
        }

        /// <summary>
        /// Forwards without defaultButton, so its event matches the three-argument params form.
        /// </summary>
        public MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args)
        {
            return this.Warning(messageOrResourceId, button, args);
        }

        /// <summary>
        /// Goes through the interface Error overload with an OK button, which logs an Error event
        /// carrying CurrentAnswer. The returned answer is discarded because this method is void.
        /// </summary>
        void IDialogBoxService.ErrorDispatched(string messageOrResourceId)
        {
            ((IDialogBoxService)this).Error(messageOrResourceId, MessageBoxButton.OK);
        }

        /// <summary>
        /// Forwards without defaultButton, so both Error forms log the same event.
        /// </summary>
        public MessageBoxResult Error(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args)
        {
            return Error(messageOrResourceId, button, args);
        }

        public MessageBoxResult Error(string messageOrResourceId, MessageBoxButton button, params object[] args)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.Error, messageOrResourceId, args, this.CurrentAnswer));

            // retourne la réponse simulée
            return this.CurrentAnswer;
        }

        /// <summary>
        /// The exception text becomes the event message, with None as the result.
        /// </summary>
        void IDialogBoxService.ShowCriticalError(string exceptionMessage)
        {
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowCriticalError, exceptionMessage, null, MessageBoxResult.None));
        }

        #endregion

        /// <summary>
        /// These DialogResult overloads ignore the supplied buttons and default and convert
        /// CurrentAnswer through GetResult. For example, with CurrentAnswer set to Yes the caller
        /// gets DialogResult.Yes, and the event records MessageBoxResult.Yes.
        /// </summary>
        public DialogResult ShowMessage(string messageOrResourceId, ICollection<Host.DialogButtonDescription> buttons)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowMessage, messageOrResourceId, null, this.CurrentAnswer));

            // retourne la réponse simulée
            return GetResult(this.CurrentAnswer);
        }

        public DialogResult ShowMessage(string messageOrResourceId, ICollection<Host.DialogButtonDescription> buttons, DialogResult defaultButton)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowMessage, messageOrResourceId, null, this.CurrentAnswer));

            // retourne la réponse simulée
            return GetResult(this.CurrentAnswer);
        }

        public DialogResult ShowMessage(string messageOrResourceId, ICollection<Host.DialogButtonDescription> buttons, DialogResult defaultButton, params object[] args)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowMessage, messageOrResourceId, args, this.CurrentAnswer));

            // retourne la réponse simulée
            return GetResult(this.CurrentAnswer);
        }

        /// <summary>
        /// Maps each listed MessageBoxResult to the DialogResult of the same name. Any other value,
        /// such as an out-of-range cast integer, becomes None.
        /// </summary>
        private static DialogResult GetResult(MessageBoxResult result)
        {
            switch (result)
            {
                case MessageBoxResult.Cancel:
                    return DialogResult.Cancel;
                case MessageBoxResult.No:
                    return DialogResult.No;
                case MessageBoxResult.None:
                    return DialogResult.None;
                case MessageBoxResult.OK:
                    return DialogResult.OK;
                case MessageBoxResult.Yes:
                    return DialogResult.Yes;
                default:
                    return DialogResult.None;
            }
        }

        public void ShowInformation(string messageOrResourceId)
        {
            // Information notices are logged with OK as the result, even though nothing is
            // returned to the caller.
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowInformation, messageOrResourceId, null, MessageBoxResult.OK));
        }

        /// <summary>
        /// Same event as the single-argument form, except that the format arguments are kept in
        /// Args.
        /// </summary>
        public void ShowInformation(string messageOrResourceId, params object[] args)
        {
            // Journalisation de l'événement
            this.Journalise(new DialogBoxEvent(DialoxBoxEventType.ShowInformation, messageOrResourceId, args, MessageBoxResult.OK));
        }
    }
}
