/*
 * Audit form whose constructor hooks its own Closed event, loads its markup and then installs a
 * ServiceAuditModule. Closing calls the module's BeforeClosed, and a routed handler hands a
 * documentation address to the system to open.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Diagnostics;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class ServiceAuditForm : UIForm
    {
        void InitializeModule()
        {
            Module = new ServiceAuditModule();
        }

        new public ServiceAuditModule Module
        {
            // The cast throws if something other than a ServiceAuditModule was stored in
            // InternalModule through the base class.
            get { return (ServiceAuditModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        public ServiceAuditForm()
        {
            this.Closed += new EventHandler(ServiceAuditForm_Closed);
            InitializeComponent();
            InitializeModule();
        }

        void ServiceAuditForm_Closed(object sender, EventArgs e)
        {
            Module.BeforeClosed();
        }

        private void OuvrirDocUtilisateur(object sender, RoutedEventArgs e)
        {
            var doc = new Uri("http://docs.example/sites/Coordination/SystemeDocumentaire/_layouts/DocIdRedir.aspx?ID=R6RHQAPNUWS3-23-98");
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(doc.AbsoluteUri));
            // Marks the routed event handled so it stops travelling further up the element tree.
            e.Handled = true;
        }
    }
}
