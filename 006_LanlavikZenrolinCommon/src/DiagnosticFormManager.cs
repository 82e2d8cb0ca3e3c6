using Lanlavik.Zenrolin.Common.Menus;
using Lanlavik.Progiciel.Windows.Host;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Gestionnaire du Diagnostic applicative
    /// </summary>
    public static class DiagnosticFormManager
    {
        /// <summary>
        /// Permet de creer et afficher l'écran de diagnostic au démarrage de l'application
        /// </summary>
        [SuppressMessage("Préconisations", "IN1005")]
        public static readonly RoutedCommand SupportActionCommand = new RoutedCommand("SupportActionCommand", typeof(DiagnosticFormManager));

        /// <summary>
        /// A single cached form; it is set back to null once the shown form is closed so the next
        /// call builds it again.
        /// </summary>
        private static TaskBarManagerForm _taskBarForm;

        /// <summary>
        /// Affichage du dialog de support
        /// </summary>
        /// <param name="modale">True pour affichage modale</param>
        public static void Show(bool modale)
        {
            if (_taskBarForm == null)
            {
                // One menu action is built per diagnostic entry, each carrying its DiagnosticInfo
                // as the command parameter.
                MenuAction menu = (MenuAction)Activator.CreateInstance(typeof(MenuAction));

                foreach (DiagnosticInfo editor in InfosApplication.DiagnosticList)
                {
                    Lanlavik.Windows.Input.Action action = new Lanlavik.Windows.Input.Action();
                    action.Command = SupportActionCommand;
                    action.CommandParameter = editor;
                    // The "//" prefix is passed to SetResourceString together with the title.
                    ResourceStringOperations.SetResourceString(action, Lanlavik.Windows.Input.Primitives.ActionBase.HeaderProperty, @"//" + editor.Title);
                    menu.AddRootAction(action);
                }

                _taskBarForm = new TaskBarManagerForm(menu);
                _taskBarForm.Title = ApplicationResources.Instance.GetString("Main.Diagnostic");
                _taskBarForm.CommandBindings.Add(new CommandBinding(SupportActionCommand, SupportAction_Executed, SupportAction_CanExecute));
            }

            if (modale)
            {
                // The Loaded handler is attached only for the modal case and removed in finally,
                // so it never builds up across calls.
                _taskBarForm.Loaded += _taskBarForm_Loaded;
                // NaN width and height let the form size itself to its content, within the minimum
                // size set for the modal case.
                _taskBarForm.Width = double.NaN;
                _taskBarForm.Height = double.NaN;
                _taskBarForm.MinHeight = 400;
                _taskBarForm.MinWidth = 600;
                try
                {
                    _taskBarForm.ShowDialog();
                }
                finally
                {
                    _taskBarForm.Loaded -= _taskBarForm_Loaded;
                    _taskBarForm.Dispose();
                    _taskBarForm = null;
                }
            }
            else
            {
                _taskBarForm.Width = double.NaN;
                _taskBarForm.Height = double.NaN;
                _taskBarForm.AfterClosed += _taskBarForm_AfterClosed;
                try
                {
                    _taskBarForm.Show();
                }
                catch
                {
                    // The modeless form is disposed and released when it is closed, or here if
                    // Show fails.
                    _taskBarForm.AfterClosed -= _taskBarForm_AfterClosed;
                    _taskBarForm.Dispose();
                    _taskBarForm = null;
                    throw;
                }
            }
        }

        private static void _taskBarForm_AfterClosed(object sender, EventArgs e)
        {
            TaskBarManagerForm form = (TaskBarManagerForm)sender;
            form.AfterClosed -= _taskBarForm_AfterClosed;
            form.Dispose();
            if (_taskBarForm == form)
            {
                _taskBarForm = null;
            }
        }

        private static void _taskBarForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Permet d'activé le ShowInTaskbar lorsque fenetre afficher de façon synchrone
            if (_taskBarForm.Parent != null)
            {
                // When there is a parent, it is expected to be a DialogHost; the cast throws for
                // any other parent type.
                DialogHost window = (DialogHost)_taskBarForm.Parent;
                if (window != null)
                {
                    window.ShowInTaskbar = true;
                }
            }
            else
            {
                Window hostWindow = Window.GetWindow(_taskBarForm);
                if (hostWindow != null)
                {
                    hostWindow.ShowInTaskbar = true;
                }
            }
        }

        private static void SupportAction_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private static void SupportAction_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DiagnosticInfo info = ((UIManagerContext)e.Parameter).Parameter as DiagnosticInfo;

            // If a form with the same type is already shown, don't recreate a new one
            UIFormBase forShow = ((UIManagerContext)e.Parameter).Presenter.CurrentForm;
            // The form is rebuilt only when the type of the current form differs from the
            // requested type name.
            if (forShow == null || !string.Equals(forShow.GetType().FullName, info.FormTypeName))
            {
                // Load assembly
                Assembly assembly = Assembly.Load(info.AssemblyName);
                // GetType returns null when the name is not found in the assembly, and
                // CreateInstance then throws.
                Type formType = assembly.GetType(info.FormTypeName);

                // Try to create an instance of the main diagnostic form for the project
                Lanlavik.Progiciel.Windows.UIForm formToShow = (Lanlavik.Progiciel.Windows.UIForm)Activator.CreateInstance(formType);
                if (formToShow != null)
                {
                    formToShow.Presenter = ((UIManagerContext)e.Parameter).Presenter;
                    ((UIManagerContext)e.Parameter).Presenter.Show(formToShow);
                }
            }
        }
    }
}
