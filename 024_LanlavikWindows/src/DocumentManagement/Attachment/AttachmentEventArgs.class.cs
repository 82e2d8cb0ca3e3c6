using System;

namespace Lanlavik.Windows.DocumentManagement.Attachment
{
    /// <summary>
    /// Arguments d'évènement d'attachement.
    /// </summary>
    public class AttachmentEventArgs : EventArgs
    {
        /// <summary>
        /// Internal constructor: only this assembly raises these arguments.
        /// </summary>
        internal AttachmentEventArgs(AttachmentResult result)
        {
            AttachmentResult = result;
        }

	    /// <summary>
	    /// Résultat de l'attachement.
	    /// </summary>
	    public AttachmentResult AttachmentResult { get;private set; }
    }
}
