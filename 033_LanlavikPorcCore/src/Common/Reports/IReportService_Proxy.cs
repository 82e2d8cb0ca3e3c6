/*
 * Forwards each IReportService operation to InnerInterface from ServiceProxyBase. The operations
 * cover report loading, saving report parameters, and per-user printer settings as a string. Every
 * method uses the same wrapper: BeforeCall and AfterCall bracket the call by name, a
 * FaultException goes to OnFaultException and is rethrown, and any other exception is retried once
 * only if OnExceptionCall returns true. Results and exceptions pass through unchanged, and the
 * class keeps no state.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Common.Reports
{
    #region partial
    public class IReportService_Proxy : ServiceProxyBase<IReportService>, IReportService
    {
        #region partial
        public IReportService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) :
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion partial

		#region public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Report>> LoadReports(Lanlavik.Porc.Core.Common.POContext poContext, ReportFunctionalityId reportFunctionalityId)
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Report>> LoadReports(Lanlavik.Porc.Core.Common.POContext poContext, ReportFunctionalityId reportFunctionalityId)
		{
			// The name passed to BeforeCall and AfterCall is a plain string literal that the
			// compiler does not tie to the method name. A renamed method keeps reporting the old
			// name until this string is changed too.
			BeforeCall("LoadReports");
			try
			{
				// poContext is passed on as the same reference. The proxy neither reads nor checks
				// it, so a null goes straight to InnerInterface.
				return InnerInterface.LoadReports(poContext, reportFunctionalityId);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				// Only non-fault exceptions get here, and the result of OnExceptionCall alone
				// chooses between one retry and an immediate rethrow of e.
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadReports(poContext, reportFunctionalityId);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("LoadReports");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult SaveReportParameter(ReportParameterDetail reportParameterDetail, System.Guid reportId, Lanlavik.Porc.Core.SaveLevel level, System.Nullable<System.Guid> levelId)
		public virtual Lanlavik.Data.BusinessResult SaveReportParameter(ReportParameterDetail reportParameterDetail, System.Guid reportId, Lanlavik.Porc.Core.SaveLevel level, System.Nullable<System.Guid> levelId)
		{
			BeforeCall("SaveReportParameter");
			try
			{
				// levelId is nullable and is forwarded as given whatever level is; the proxy
				// checks no pairing between the two.
				return InnerInterface.SaveReportParameter(reportParameterDetail, reportId, level, levelId);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						// A retried save sends the identical reportParameterDetail, reportId,
						// level and levelId a second time.
						return InnerInterface.SaveReportParameter(reportParameterDetail, reportId, level, levelId);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("SaveReportParameter");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult<string> LoadPrinterSettings(System.Guid userId)
		public virtual Lanlavik.Data.BusinessResult<string> LoadPrinterSettings(System.Guid userId)
		{
			BeforeCall("LoadPrinterSettings");
			try
			{
				// The printer settings come back as a string inside the BusinessResult and are
				// returned as received, without parsing.
				return InnerInterface.LoadPrinterSettings(userId);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadPrinterSettings(userId);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("LoadPrinterSettings");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult SavePrinterSettings(System.Guid userId, string printerSettings)
		public virtual Lanlavik.Data.BusinessResult SavePrinterSettings(System.Guid userId, string printerSettings)
		{
			BeforeCall("SavePrinterSettings");
			try
			{
				// printerSettings is not inspected here, so a null or empty string is passed on
				// untouched.
				return InnerInterface.SavePrinterSettings(userId, printerSettings);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.SavePrinterSettings(userId, printerSettings);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("SavePrinterSettings");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult DeletePrinterSettings(System.Guid userId)
		public virtual Lanlavik.Data.BusinessResult DeletePrinterSettings(System.Guid userId)
		{
			BeforeCall("DeletePrinterSettings");
			try
			{
				return InnerInterface.DeletePrinterSettings(userId);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.DeletePrinterSettings(userId);
					}
					catch(System.Exception ex)
					{
						// When the retry also fails, OnExceptionSecondCall sees only the second
						// exception; the e from the first attempt is dropped.
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				// Runs after the outcome is settled, including the case where OnExceptionCall
				// returned false and e is being rethrown.
				AfterCall("DeletePrinterSettings");
			}
		}
		#endregion
    }
    #endregion partial
}
