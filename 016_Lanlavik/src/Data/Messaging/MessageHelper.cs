using Lanlavik.Data.Internal;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Règles d'un message avant son envoi par le service de publipostage.
    /// </summary>
    public static class MessageHelper
    {
        /// <summary>
        /// Un message a un objet et au moins un destinataire.
        /// </summary>
        public static BusinessResult Validate(Message message)
        {
            var result = new BusinessResult();
            if (message == null)
            {
                result.AddError(BusinessErrorKinds.Message.MessageVoid, ResourceTypes.Framework, "Messaging.Common.NoSendWithoutMessage");
                return result;
            }

            if (string.IsNullOrEmpty(message.Title))
            {
                result.AddError(BusinessErrorKinds.Message.ObjectVoid, ResourceTypes.Framework, "Messaging.Common.NoSendWithoutObject");
            }

            if (message.To.Count == 0 && message.CarbonCopy.Count == 0 && message.BlindCarbonCopy.Count == 0)
            {
                result.AddError(BusinessErrorKinds.Message.ReceiverRequired, ResourceTypes.Framework, "Messaging.MessageEditForm.ReceiverRequired");
            }

            return result;
        }
    }
}
