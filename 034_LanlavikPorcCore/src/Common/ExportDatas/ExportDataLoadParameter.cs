/*
 * WCF message contract for loading an export; ExportId travels as a SOAP message header, not in
 * the body.
 */
using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Common.ExportDatas
{
	[MessageContract]
	public class ExportDataLoadParameter : ParametersBase
	{
		#region Propriétés
		[MessageHeader()]
		public Guid ExportId { get; set; }
		#endregion
	}
}
