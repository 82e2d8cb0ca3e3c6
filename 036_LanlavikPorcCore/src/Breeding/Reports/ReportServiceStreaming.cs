using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Reports
{
    /// <summary>
    /// Report streaming service
    /// </summary>
    public class ReportServiceStreaming : ServiceBase, IReportServiceStreaming
    {
        /// <summary>
        /// Load the report contents associated to the ids
        /// </summary>
        /// <param name="parameters">The ids of the report contents to load</param>
        /// <returns>The report contents</returns>
        public ReportContentStreamResponse LoadReportContents(ReportContentStreamParameter parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            // Registered before any work so the stream is closed once WCF has finished sending the
            // response, not when this method returns.
            OperationContext.Current.OperationCompleted += new EventHandler(Current_OperationCompleted);
            ReportContentStreamResponse serviceResponse = new ReportContentStreamResponse();

            serviceResponse.Br = new BusinessResult();

            // We get the report contents from the Id collection
            BusinessResult<List<ReportContent>> loadReportContentBr = ReportDal.LoadReportContents(parameters.ReportContentIds);
            serviceResponse.Br.Merge(loadReportContentBr);

            if (serviceResponse.Br.IsSuccess)
            {
                // We serialize the loaded report contents into the stream
                this._stream = new MemoryStream();
                // The writer is not disposed, since that would also close the stream still to be
                // sent.
                StreamWriter strwr = new StreamWriter(this._stream);
                strwr.Write(DataContractSerializerHelper.SerializeObject(loadReportContentBr.Value));
                strwr.Flush();
                // Rewinds after writing; without it the client would read from the end and get no
                // content.
                _stream.Seek(0, SeekOrigin.Begin);

                serviceResponse.Stream = this._stream;
            }

            return serviceResponse;
        }

        private Stream _stream;
        private void Current_OperationCompleted(object sender, EventArgs e)
        {
            // Runs once per stream; clearing the field and detaching the handler stop a second
            // close on the same instance.
            if (this._stream != null)
            {
                _stream.Close();
                _stream = null;
                OperationContext.Current.OperationCompleted -= new EventHandler(Current_OperationCompleted);
            }
        }
    }
}
