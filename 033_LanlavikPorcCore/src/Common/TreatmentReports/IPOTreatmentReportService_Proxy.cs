/*
 * Forwards treatment-report creation and completion to InnerInterface. Each call is wrapped in
 * BeforeCall and a finally-block AfterCall. A FaultException is reported and rethrown. Other
 * exceptions may be retried once when OnExceptionCall returns true, and a failure on that retry
 * goes to OnExceptionSecondCall.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Progiciel.Data.Treatment;


namespace Lanlavik.Porc.Core.Common.TreatmentReports
{
	public class IPOTreatmentReportService_Proxy : ServiceProxyBase<IPOTreatmentReportService>, IPOTreatmentReportService
	{
        public IPOTreatmentReportService_Proxy( string endpointConfigurationName , string wcfFileConfig , ClientContextBase context, ServiceProvider serviceProvider )
			: base( endpointConfigurationName , wcfFileConfig , context, serviceProvider )
		{
		}

		/// <summary>
		/// Returns the Guid produced by the service, which callers can later pass as
		/// treatmentReportId to EndTreatmentReport.
		/// </summary>
		public virtual BusinessResult<System.Guid> CreateTreatmentReport( System.String userName , System.String computerName , System.String treatmentReportTitle , POTreatmentType treatmentType )
		{
			this.BeforeCall( "CreateTreatmentReport" );
			try
			{
				return this.InnerInterface.CreateTreatmentReport( userName , computerName , treatmentReportTitle , treatmentType );
			}
			catch ( FaultException inner )
			{
				this.OnFaultException( inner );
				throw;
			}
			catch ( Exception inner )
			{
				if ( this.OnExceptionCall( inner ) )
				{
					try
					{
						// A repeated create sends the same title and names again, and nothing here
						// checks whether the first attempt already created a report.
						return this.InnerInterface.CreateTreatmentReport( userName , computerName , treatmentReportTitle , treatmentType );
					}
					catch ( Exception inner2 )
					{
						this.OnExceptionSecondCall( inner2 );
						throw;
					}
				}
				else
				{
					throw;
				}
			}
			finally
			{
				this.AfterCall( "CreateTreatmentReport" );
			}
		}

		/// <summary>
		/// The report id, type and state are forwarded unchanged, and the proxy keeps no record of
		/// which reports were created.
		/// </summary>
		public virtual BusinessResult EndTreatmentReport( System.Guid treatmentReportId , POTreatmentType treatmentType , TreatmentState treatmentState )
		{
			this.BeforeCall( "EndTreatmentReport" );
			try
			{
				return this.InnerInterface.EndTreatmentReport( treatmentReportId , treatmentType , treatmentState );
			}
			catch ( FaultException inner )
			{
				this.OnFaultException( inner );
				throw;
			}
			catch ( Exception inner )
			{
				if ( this.OnExceptionCall( inner ) )
				{
					try
					{
						return this.InnerInterface.EndTreatmentReport( treatmentReportId , treatmentType , treatmentState );
					}
					catch ( Exception inner2 )
					{
						// A fault on this second attempt is reported here, not through
						// OnFaultException.
						this.OnExceptionSecondCall( inner2 );
						throw;
					}
				}
				else
				{
					throw;
				}
			}
			finally
			{
				this.AfterCall( "EndTreatmentReport" );
			}
		}
	}
}
