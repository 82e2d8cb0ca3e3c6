using System;
using System.Globalization;
using System.Runtime.Serialization;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// A rule broken by an operation: its kind (an id of <see cref="BusinessErrorKinds"/>), its level,
    /// its message (resource id and parameters) and, when it concerns one, the property path.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data")]
    [KnownType(typeof(SqlClient.SqlBusinessViolation))]
    public class BusinessViolation : IBusinessViolation
    {
        /// <summary>
        /// Initializes a new violation; the message is read from the resources at once.
        /// </summary>
        public BusinessViolation(int errorKind, BusinessViolationLevel level, ResourceTypes resourceType, string messageKey, params object[] parameters)
        {
            ErrorKind = errorKind;
            Level = level;
            ResourceType = resourceType;
            MessageKey = messageKey;
            Parameters = parameters ?? new object[0];
            Message = FormatMessage(resourceType, messageKey, parameters);
        }

        /// <summary>
        /// Gets the kind of the violation.
        /// </summary>
        [DataMember]
        public int ErrorKind { get; private set; }

        /// <summary>
        /// Gets the level of the violation.
        /// </summary>
        [DataMember]
        public BusinessViolationLevel Level { get; private set; }

        /// <summary>
        /// Gets the resources the message was read from.
        /// </summary>
        [DataMember]
        public ResourceTypes ResourceType { get; private set; }

        /// <summary>
        /// Gets the resource id of the message.
        /// </summary>
        [DataMember]
        public string MessageKey { get; private set; }

        /// <summary>
        /// Gets the parameters of the message.
        /// </summary>
        public object[] Parameters { get; private set; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the path of the property in violation, or null.
        /// </summary>
        [DataMember]
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets how the violation is shown (visually by default).
        /// </summary>
        [DataMember]
        public ShowTypes ShowType { get; private set; }

        void IBusinessViolation.SetUIViolationRender(ShowTypes showType)
        {
            ShowType = showType;
        }

        /// <summary>
        /// Returns the message.
        /// </summary>
        public override string ToString()
        {
            return Message;
        }

        private static string FormatMessage(ResourceTypes resourceType, string messageKey, object[] parameters)
        {
            if (messageKey == null)
            {
                return parameters != null && parameters.Length > 0
                    ? string.Join(" ", Array.ConvertAll(parameters, p => Convert.ToString(p, CultureInfo.CurrentCulture)))
                    : string.Empty;
            }
            Lanlavik.Resources.ResourceHelper resources = resourceType == ResourceTypes.Framework ? FrameworkResources.Instance : ApplicationResources.Instance;
            return resources.GetString(messageKey, parameters ?? new object[0]);
        }
    }
}
