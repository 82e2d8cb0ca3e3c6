/*
 * Forwards three parameterless result-lookup operations to InnerInterface with the call handling
 * shared by the other proxies. Each call is bracketed by BeforeCall and AfterCall. A
 * FaultException is reported through OnFaultException and rethrown. Other exceptions allow one
 * repeat when OnExceptionCall returns true, and a second failure goes to OnExceptionSecondCall
 * before being rethrown.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;


namespace Lanlavik.Porc.Core.Common.Results
{
	public class IResultCriterionService_Proxy : ServiceProxyBase<IResultCriterionService>, IResultCriterionService
	{
        /// <summary>
        /// Hands its arguments to ServiceProxyBase, which supplies InnerInterface and the hook
        /// methods.
        /// </summary>
        public IResultCriterionService_Proxy( string endpointConfigurationName , string wcfFileConfig , ClientContextBase context, ServiceProvider serviceProvider )
			: base( endpointConfigurationName , wcfFileConfig , context, serviceProvider )
		{
		}

		/// <summary>
		/// Takes no arguments, so a retry repeats exactly the same request.
		/// </summary>
		public virtual BusinessResult<List<ResultCriterion>> LoadResultCriterions()
		{
			this.BeforeCall( "LoadResultCriterions" );
			try
			{
				return this.InnerInterface.LoadResultCriterions();
			}
			catch ( FaultException inner )
			{
				this.OnFaultException( inner );
				throw;
			}
			catch ( Exception inner )
			{
				// When OnExceptionCall returns false, the original exception is rethrown after
				// AfterCall runs.
				if ( this.OnExceptionCall( inner ) )
				{
					try
					{
						return this.InnerInterface.LoadResultCriterions();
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
				// Runs on success, on a fault, and after a retry alike.
				this.AfterCall( "LoadResultCriterions" );
			}
		}

		public virtual BusinessResult<List<ResultTitle>> LoadResultTitles()
		{
			this.BeforeCall( "LoadResultTitles" );
			try
			{
				return this.InnerInterface.LoadResultTitles();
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
						return this.InnerInterface.LoadResultTitles();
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
				this.AfterCall( "LoadResultTitles" );
			}
		}

		/// <summary>
		/// This method is identical in shape to the two above, and only the operation name and
		/// return type differ.
		/// </summary>
		public virtual BusinessResult<List<ResultModel>> LoadResultModels()
		{
			this.BeforeCall( "LoadResultModels" );
			try
			{
				return this.InnerInterface.LoadResultModels();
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
						return this.InnerInterface.LoadResultModels();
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
				this.AfterCall( "LoadResultModels" );
			}
		}
	}
}
