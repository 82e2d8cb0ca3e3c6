using System;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Description of a whole backup: the root container, whose identifier is also the identifier of the
    /// process generating or restoring it.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ContainerRootDescription : ContainerDescription
    {
        /// <summary>Identifier of the backup.</summary>
        [DataMember]
        public Guid? Id { get; set; }

        /// <summary>
        /// Checks the backup can be generated: it has an identifier and a provider somewhere in its tree.
        /// </summary>
        public void ControlToGenerate(BusinessResult br)
        {
            Control(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect, "Backup.ServerErrors.GenerateArgsError", br);
        }

        /// <summary>
        /// Checks the backup can be restored: it has an identifier and a provider somewhere in its tree.
        /// </summary>
        public void ControlToRestore(BusinessResult br)
        {
            Control(BusinessErrorKinds.BackupServices.RestoreArgsIncorrect, "Backup.ServerErrors.RestoreArgsError", br);
        }

        private void Control(int errorKind, string messageKey, BusinessResult br)
        {
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }
            if (Id == null)
            {
                br.Violations.Add(errorKind, BusinessViolationLevel.Error, ResourceTypes.Global1, messageKey, "'Id' == null");
            }
            else if (!HasProvider(this))
            {
                br.Violations.Add(errorKind, BusinessViolationLevel.Error, ResourceTypes.Global1, messageKey, "no container provider");
            }
        }

        private static bool HasProvider(ContainerDescription description)
        {
            return description.IdProvider != null || description.ContainerDescriptions.Any(HasProvider);
        }
    }
}
