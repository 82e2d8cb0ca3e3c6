/*
 * Reply carrying a downloaded stream, with CompleteLength as a header beside the stream so the
 * receiver gets the total size.
 */
using System.ServiceModel;
using Lanlavik.Data.Backup;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Backup
{
	[MessageContract]
	public class ResponseTransfertToLocalParameters : StreamResponse
	{
		#region Propriétés
		[MessageHeader(MustUnderstand=false)]
		public long CompleteLength { get; set; }

		#endregion

		#region Constructeurs
		public ResponseTransfertToLocalParameters()
		{
			this.Br = null;
			Stream = null;
		}

		#endregion
	}
}
