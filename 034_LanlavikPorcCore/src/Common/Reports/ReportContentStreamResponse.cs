/*
 * Adds no members to StreamResponse and only gives report content responses their own message
 * contract type.
 */
using Lanlavik.ServiceModel.Streaming;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Reports
{
    [MessageContract]
    public class ReportContentStreamResponse : StreamResponse
    {
    }
}
