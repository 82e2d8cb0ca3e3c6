/*
 * Keeps one audit window hosting one ServiceAuditForm, both held in static fields and built on
 * first access. Reading Instance creates, shows and hooks the window, and its constructor pulls
 * the form in through AuditForm. On close, the handler notifies the form's module, clears both
 * fields so the next access builds fresh ones, and writes the window's Topmost choice back to the
 * parameter that the next constructor reads.
 */
using Lanlavik.Windows.Controls;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit
{
    public partial class AuditFormWindow : Window
    {
        static AuditFormWindow _instance;
        static Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit.ServiceAuditForm _auditForm;

        public static AuditFormWindow Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AuditFormWindow();
                    _instance.Show();
                    _instance.Closed += new EventHandler(_instance_Closed);
                }
                return _instance;
            }
        }

        public static ServiceAuditForm AuditForm
        {
            get
            {
                if (_auditForm == null)
                {
                    _auditForm = new ServiceAuditForm();
                }
                return _auditForm;
            }
        }

        private AuditFormWindow()
        {
            InitializeComponent();
            // InitializeComponent must run first because it creates MonContentPresenter; reading
            // AuditForm here also creates the form when none exists yet.
            MonContentPresenter.Content = AuditForm;
            // On paramètre le Topmost en mémoire pour qu'il soit correct au moment du markup (la window a pris le focus avant)
            this.Topmost = Lanlavik.Progiciel.Windows.Parameters.Default.ServiceAudit.KeepWindowOnTop.Value;
        }
        static void _instance_Closed(object sender, EventArgs e)
        {
            // Runs before _auditForm is cleared, so the module notified is the one that was shown
            // in this window.
            AuditForm.Module.BeforeClosed();
            _auditForm = null;
            _instance = null;
            if (sender is Window)
            {
                Lanlavik.Progiciel.Windows.Parameters.Default.ServiceAudit.KeepWindowOnTop = (sender as Window).Topmost;
            }
        }
    }
}
