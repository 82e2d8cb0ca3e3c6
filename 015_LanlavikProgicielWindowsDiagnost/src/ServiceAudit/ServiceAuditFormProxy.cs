/*
 * Names ServiceAuditForm by a pair of strings, the second being its full type name, and hands them
 * to the UIFormProxy base constructor.
 */
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit
{
    public class ServiceAuditFormProxy : UIFormProxy<ServiceAuditFormProxy>
    {
        public ServiceAuditFormProxy()
            : base("IP.Windows.Diagnostics", "Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit.ServiceAuditForm")
        { }
    }
}
