/*
 * WCF message contract reusing StreamResponse for an export load, adding nothing.
 */
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Common.ExportDatas
{
	[MessageContract]
	public class ExportDataLoadResponse : StreamResponse
	{ }
}
