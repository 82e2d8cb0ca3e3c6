/*
 * Forwards specification lookups and the save of the current specification to InnerInterface. Each
 * call is bracketed by BeforeCall and AfterCall, with AfterCall in a finally block so it runs on
 * every path. Faults are reported and rethrown at once. Any other exception triggers a single
 * repeat only if OnExceptionCall returns true, and a second failure is reported to
 * OnExceptionSecondCall and rethrown.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;


namespace Lanlavik.Porc.Core.Common.Specifications
{
	public class ISpecificationService_Proxy : ServiceProxyBase<ISpecificationService>, ISpecificationService
	{
        public ISpecificationService_Proxy( string endpointConfigurationName , string wcfFileConfig , ClientContextBase context, ServiceProvider serviceProvider )
			: base( endpointConfigurationName , wcfFileConfig , context, serviceProvider )
		{
		}

		/// <summary>
		/// A null farmGroupId is forwarded unchanged, and the proxy adds no default.
		/// </summary>
		public virtual BusinessResult<Specification> LoadCurrentSpecification( System.Guid? farmGroupId )
		{
			this.BeforeCall( "LoadCurrentSpecification" );
			try
			{
				return this.InnerInterface.LoadCurrentSpecification( farmGroupId );
			}
			catch ( FaultException inner )
			{
				this.OnFaultException( inner );
				throw;
			}
			catch ( Exception inner )
			{
				// A FaultException never reaches this block, because the catch above handles it
				// first.
				if ( this.OnExceptionCall( inner ) )
				{
					try
					{
						return this.InnerInterface.LoadCurrentSpecification( farmGroupId );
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
				this.AfterCall( "LoadCurrentSpecification" );
			}
		}

		/// <summary>
		/// A retry here sends the save again with the same specificationId and farmGroupId.
		/// </summary>
		public virtual BusinessResult SaveCurrentSpecification( System.Int32 specificationId , System.Guid? farmGroupId )
		{
			this.BeforeCall( "SaveCurrentSpecification" );
			try
			{
				return this.InnerInterface.SaveCurrentSpecification( specificationId , farmGroupId );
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
						return this.InnerInterface.SaveCurrentSpecification( specificationId , farmGroupId );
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
				this.AfterCall( "SaveCurrentSpecification" );
			}
		}

		/// <summary>
		/// Looks up by integer id, with no range check in the proxy, so zero or negative values
		/// reach the service.
		/// </summary>
		public virtual BusinessResult<Specification> LoadSpecification( System.Int32 specificationId )
		{
			this.BeforeCall( "LoadSpecification" );
			try
			{
				return this.InnerInterface.LoadSpecification( specificationId );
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
						return this.InnerInterface.LoadSpecification( specificationId );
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
				// The name passed here matches BeforeCall so that the two hooks pair up.
				this.AfterCall( "LoadSpecification" );
			}
		}
	}
}
