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
        /// Initializes a violation of the entity <paramref name="entityRefKey"/> (or null) on the property
        /// <paramref name="propertyName"/> (or null).
        /// </summary>
        public BusinessViolation(int errorKind, string messageKey, EntityKey entityRefKey, string propertyName, BusinessViolationLevel level, ResourceTypes resourceType, params object[] parameters)
            : this(errorKind, level, resourceType, messageKey, parameters)
        {
            EntityRefKey = entityRefKey;
            PropertyName = propertyName;
        }

        /// <summary>
        /// Initializes a violation whose message is the messages of <paramref name="messageKeys"/>, one per line.
        /// </summary>
        public BusinessViolation(int errorKind, string[] messageKeys, EntityKey entityRefKey, string propertyName, BusinessViolationLevel level, ResourceTypes resourceType, params object[] parameters)
            : this(errorKind, messageKeys.Length > 0 ? messageKeys[0] : null, entityRefKey, propertyName, level, resourceType, parameters)
        {
            Message = string.Join(Environment.NewLine, Array.ConvertAll(messageKeys, key => FormatMessage(resourceType, key, Parameters)));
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
        /// Gets the key of the entity in violation, or null.
        /// </summary>
        [DataMember]
        public EntityKey EntityRefKey { get; private set; }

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
