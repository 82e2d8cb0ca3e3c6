/*
 * Forwards each remark operation to the service channel exposed as InnerInterface, wrapping every
 * call in the same sequence inherited from ServiceProxyBase: BeforeCall with the operation name,
 * then the call, then AfterCall in a finally block. A FaultException is handed to OnFaultException
 * and rethrown without a second attempt. Any other exception goes to OnExceptionCall, and only
 * when that returns true is the identical call made once more. A failure of that second attempt
 * goes to OnExceptionSecondCall before being rethrown. The class declares no fields, so any state
 * shared between calls lives in the base class.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;


namespace Lanlavik.Porc.Core.Common.Remarks
{
	/// <summary>
	/// Implements IRemarkService so callers can use the proxy anywhere the service interface is
	/// expected, while every member adds the call bracketing and single-retry handling.
	/// </summary>
	public class IRemarkService_Proxy : ServiceProxyBase<IRemarkService>, IRemarkService
	{
        /// <summary>
        /// Passes all four arguments unchanged to the base constructor, and the proxy does no setup
        /// of its own.
        /// </summary>
        public IRemarkService_Proxy( string endpointConfigurationName , string wcfFileConfig , ClientContextBase context, ServiceProvider serviceProvider )
			: base( endpointConfigurationName , wcfFileConfig , context, serviceProvider )
		{
		}

		/// <summary>
		/// Farm-wide overload: the result comes straight from InnerInterface, and the proxy neither
		/// inspects nor alters it.
		/// </summary>
		public virtual BusinessResult<List<Remark>> LoadRemarks( System.Guid farmId )
		{
			// The name given here must match the one given to AfterCall below, so rename both
			// together.
			this.BeforeCall( "LoadRemarks" );
			try
			{
				return this.InnerInterface.LoadRemarks( farmId );
			}
			catch ( FaultException inner )
			{
				// This catch precedes the general one, so service faults are reported and rethrown
				// without a second attempt.
				this.OnFaultException( inner );
				// A bare throw rethrows the original exception with its stack trace intact.
				throw;
			}
			catch ( Exception inner )
			{
				// The boolean from OnExceptionCall alone decides whether the call is attempted
				// again.
				if ( this.OnExceptionCall( inner ) )
				{
					try
					{
						// There is no loop, so at most two attempts are made per public call.
						return this.InnerInterface.LoadRemarks( farmId );
					}
					catch ( Exception inner2 )
					{
						// A FaultException from this second attempt lands here rather than in
						// OnFaultException, because the fault catch above only guards the first
						// attempt.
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
				// The finally block runs once per public call, even after a retry, so BeforeCall
				// and AfterCall stay paired one to one.
				this.AfterCall( "LoadRemarks" );
			}
		}

		/// <summary>
		/// A null subConceptKind is forwarded as null, and the proxy does no filtering itself.
		/// </summary>
		public virtual BusinessResult<List<Remark>> LoadRemarks( System.Guid farmId , RemarkConceptKind conceptKind , RemarkSubConceptKind? subConceptKind )
		{
			this.BeforeCall( "LoadRemarks" );
			try
			{
				return this.InnerInterface.LoadRemarks( farmId , conceptKind , subConceptKind );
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
						return this.InnerInterface.LoadRemarks( farmId , conceptKind , subConceptKind );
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
				this.AfterCall( "LoadRemarks" );
			}
		}

		public virtual BusinessResult<List<Remark>> LoadBreedingEventRemarks( System.Guid farmId )
		{
			this.BeforeCall( "LoadBreedingEventRemarks" );
			try
			{
				return this.InnerInterface.LoadBreedingEventRemarks( farmId );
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
						return this.InnerInterface.LoadBreedingEventRemarks( farmId );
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
				this.AfterCall( "LoadBreedingEventRemarks" );
			}
		}

		/// <summary>
		/// The three identifiers are passed through unchecked, so an empty Guid reaches the service
		/// as is.
		/// </summary>
		public virtual BusinessResult<Remark> LoadRemark( System.Guid farmId , RemarkConceptKind conceptKind , System.Guid remarkId )
		{
			this.BeforeCall( "LoadRemark" );
			try
			{
				return this.InnerInterface.LoadRemark( farmId , conceptKind , remarkId );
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
						return this.InnerInterface.LoadRemark( farmId , conceptKind , remarkId );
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
				this.AfterCall( "LoadRemark" );
			}
		}

		/// <summary>
		/// On a retry the same remark object and flag are sent again, and nothing here checks
		/// whether the first attempt already took effect.
		/// </summary>
		public virtual BusinessResult<Remark> AddRemark( System.Guid? farmGroupId , System.Guid farmId , Remark remark , System.Boolean checkRepositoryRemark )
		{
			this.BeforeCall( "AddRemark" );
			try
			{
				return this.InnerInterface.AddRemark( farmGroupId , farmId , remark , checkRepositoryRemark );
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
						return this.InnerInterface.AddRemark( farmGroupId , farmId , remark , checkRepositoryRemark );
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
				this.AfterCall( "AddRemark" );
			}
		}

		/// <summary>
		/// The update follows the same path as AddRemark, including the resend of an unchanged
		/// remark on retry.
		/// </summary>
		public virtual BusinessResult<Remark> UpdateRemark( System.Guid? farmGroupId , System.Guid farmId , Remark remark , System.Boolean checkRepositoryRemark )
		{
			this.BeforeCall( "UpdateRemark" );
			try
			{
				return this.InnerInterface.UpdateRemark( farmGroupId , farmId , remark , checkRepositoryRemark );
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
						return this.InnerInterface.UpdateRemark( farmGroupId , farmId , remark , checkRepositoryRemark );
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
				this.AfterCall( "UpdateRemark" );
			}
		}

		/// <summary>
		/// The remarkIds list is passed by reference to InnerInterface, and the result type is a
		/// list of Guids rather than a plain status.
		/// </summary>
		public virtual BusinessResult<List<System.Guid>> DeleteRemarks( RemarkConceptKind conceptKind , List<System.Guid> remarkIds )
		{
			this.BeforeCall( "DeleteRemarks" );
			try
			{
				return this.InnerInterface.DeleteRemarks( conceptKind , remarkIds );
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
						return this.InnerInterface.DeleteRemarks( conceptKind , remarkIds );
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
				this.AfterCall( "DeleteRemarks" );
			}
		}

		public virtual BusinessResult<List<RepositoryRemark>> LoadRepositoryRemarks( System.Guid repositoryId )
		{
			this.BeforeCall( "LoadRepositoryRemarks" );
			try
			{
				return this.InnerInterface.LoadRepositoryRemarks( repositoryId );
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
						return this.InnerInterface.LoadRepositoryRemarks( repositoryId );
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
				this.AfterCall( "LoadRepositoryRemarks" );
			}
		}

		/// <summary>
		/// Both nullable Guids are forwarded as given, and the keys list is passed through without
		/// copying.
		/// </summary>
		public virtual BusinessResult<AddRemarksRepository> AddRepositoryRemarks( System.Guid? farmGroupId , System.Guid farmId , List<RepositoryConceptEntityKey> repositoryRemarkKeys , System.Guid? remarkId )
		{
			this.BeforeCall( "AddRepositoryRemarks" );
			try
			{
				return this.InnerInterface.AddRepositoryRemarks( farmGroupId , farmId , repositoryRemarkKeys , remarkId );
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
						return this.InnerInterface.AddRepositoryRemarks( farmGroupId , farmId , repositoryRemarkKeys , remarkId );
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
				this.AfterCall( "AddRepositoryRemarks" );
			}
		}

		/// <summary>
		/// Returns a non-generic BusinessResult, so callers get only the outcome and no payload.
		/// </summary>
		public virtual BusinessResult SaveLastRepository( System.Guid farmId , System.Guid repositoryId , RemarkConceptKind conceptKind )
		{
			this.BeforeCall( "SaveLastRepository" );
			try
			{
				return this.InnerInterface.SaveLastRepository( farmId , repositoryId , conceptKind );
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
						return this.InnerInterface.SaveLastRepository( farmId , repositoryId , conceptKind );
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
				this.AfterCall( "SaveLastRepository" );
			}
		}

		/// <summary>
		/// Returns the Guid wrapped in a BusinessResult exactly as the service produced it.
		/// </summary>
		public virtual BusinessResult<System.Guid> LoadLastRepository( System.Guid farmId , RemarkConceptKind conceptKind )
		{
			this.BeforeCall( "LoadLastRepository" );
			try
			{
				return this.InnerInterface.LoadLastRepository( farmId , conceptKind );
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
						return this.InnerInterface.LoadLastRepository( farmId , conceptKind );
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
				this.AfterCall( "LoadLastRepository" );
			}
		}
	}
}
