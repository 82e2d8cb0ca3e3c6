using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Description of a whole backup: the root container, whose identifier is also the identifier of the
    /// process generating or restoring it.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Lanlavik.Progiciel.Data.Backup.BackupDescription))]
    public class ContainerRootDescription : ContainerDescription
    {
        /// <summary>Identifier of the backup.</summary>
        [DataMember]
        public Guid? Id { get; set; }

        /// <summary>When the backup was generated.</summary>
        [DataMember]
        public DateTime? GeneratedDate { get; set; }

        /// <summary>Login of the user who made the backup.</summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Checks the backup can be generated: it has an identifier and a provider somewhere in its tree.
        /// </summary>
        public virtual void ControlToGenerate(BusinessResult br)
        {
            Control(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect, "Backup.ServerErrors.GenerateArgsError", br);
        }

        /// <summary>
        /// Checks the backup can be restored: it has an identifier and a provider somewhere in its tree.
        /// </summary>
        public virtual void ControlToRestore(BusinessResult br)
        {
            Control(BusinessErrorKinds.BackupServices.RestoreArgsIncorrect, "Backup.ServerErrors.RestoreArgsError", br);
        }

        /// <summary>Name of the backup file once generated (by default its id).</summary>
        internal virtual string FinalName
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}.svgx", Id); }
        }

        /// <summary>Full type name recorded for the deserialization of the description (by default the one given).</summary>
        protected virtual string GetFulltTypeNameValue(string defaultValue)
        {
            return defaultValue;
        }

        /// <summary>Types the serialization of the description must know (by default the ones given).</summary>
        protected virtual Collection<Type> GetTypesToKnown(Collection<Type> defaultCollection)
        {
            return defaultCollection;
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
