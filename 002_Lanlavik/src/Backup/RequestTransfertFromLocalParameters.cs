/*
 * WCF message contract for sending a stream to the backup service: headers carry the process id,
 * file name, total length and connection context beside what StreamParameters provides.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data.Backup;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Backup
{
	[MessageContract]
	public class RequestTransfertFromLocalParameters : StreamParameters
	{
		#region Propriétés
		/// <summary>
		/// MustUnderstand=false on every header here lets a receiver ignore a header it does not
		/// process instead of faulting.
		/// </summary>
		[MessageHeader(MustUnderstand=false)]
		public Guid IdProcess { get; set; }

		[MessageHeader(MustUnderstand=false)]
		public string FileName { get; set; }

		[MessageHeader(MustUnderstand=false)]
		public long CompleteLength { get; set; }

		[MessageHeader(MustUnderstand=false)]
		public ContextConnection ContextConnection { get; set; }


		#endregion

		#region Constructeurs
		public RequestTransfertFromLocalParameters()
		{
			// A new instance starts with Guid.Empty and a non-null context, so the headers have
			// values before any are set.
			IdProcess = Guid.Empty;
			ContextConnection = new ContextConnection();
		}

		#endregion
	}
}
