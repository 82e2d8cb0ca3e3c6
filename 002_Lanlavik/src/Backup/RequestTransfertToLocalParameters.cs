/*
 * Message contract asking for a stream back; only IdProcess travels as a header on top of
 * ParametersBase, defaulting to Guid.Empty.
 */
using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Backup
{
	[MessageContract]
	public class RequestTransfertToLocalParameters : ParametersBase
	{
		#region Propriétés
		[MessageHeader(MustUnderstand = false)]
		public Guid IdProcess { get; set; }

		#endregion

		#region Constructeurs
		public RequestTransfertToLocalParameters()
		{
			IdProcess = Guid.Empty;
		}

		#endregion
	}
}
