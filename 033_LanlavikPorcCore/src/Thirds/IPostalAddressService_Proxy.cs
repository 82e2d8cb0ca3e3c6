/*
 * Forwards six postal-address lookups, from LoadCountries to LoadCity, to the inner interface
 * supplied by ServiceProxyBase. Each method calls BeforeCall with its own name and then makes the
 * inner call. AfterCall runs in a finally block, so the hooks frame the call whether it succeeds
 * or fails. A FaultException is reported through OnFaultException and rethrown unchanged. Any
 * other exception is retried once with identical arguments when OnExceptionCall returns true.
 * Results are returned as the inner interface produced them, and the class holds no fields.
 */
namespace Lanlavik.Porc.Core.Thirds
{
	using System;
	
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Common.Repositories;
	using Lanlavik.Progiciel.Data.PostalAddress;
	using Lanlavik.ServiceModel;
	using Lanlavik.ServiceModel.Runtime.Proxies;
	
	
	public class IPostalAddressService_Proxy : ServiceProxyBase<IPostalAddressService>, IPostalAddressService
	{
		
		/// <summary>
		/// The four arguments go straight to the base constructor; this class adds nothing to
		/// construction.
		/// </summary>
		public IPostalAddressService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
				base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		
		public virtual BusinessResult<System.Collections.Generic.List<Lanlavik.Progiciel.Data.PostalAddress.Country>> LoadCountries()
		{
            this.BeforeCall("LoadCountries");
            try
            {
                // LoadCountries takes no arguments, so a retry repeats exactly the same request.
                return this.InnerInterface.LoadCountries();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadCountries();
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("LoadCountries");
            }
		}
		
		public virtual BusinessResult<Country> LoadCountry(string countryCodeIso)
		{
            this.BeforeCall("LoadCountry");
            try
            {
                // countryCodeIso is forwarded without any check, so a null value reaches the inner
                // interface as is, and any exception it causes follows the same fault and retry
                // rules.
                return this.InnerInterface.LoadCountry(countryCodeIso);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // This catch comes first, so FaultException and its subclasses end here and the
                // general catch below never sees them.
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadCountry(countryCodeIso);
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("LoadCountry");
            }
		}
		
		public virtual BusinessResult<System.Collections.Generic.List<RegionLevel2>> LoadRegionsLevel2(string countryCodeISO)
		{
            this.BeforeCall("LoadRegionsLevel2");
            try
            {
                return this.InnerInterface.LoadRegionsLevel2(countryCodeISO);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // If OnExceptionCall returns false, the bare throw below rethrows the original
                // exception with its stack trace.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadRegionsLevel2(countryCodeISO);
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("LoadRegionsLevel2");
            }
		}
		
		public virtual BusinessResult<RegionLevel2> LoadRegionLevel2(string countryId, string regionLevel2Code)
		{
            this.BeforeCall("LoadRegionLevel2");
            try
            {
                // countryId and regionLevel2Code go to both attempts in the same order, with no
                // validation in the proxy.
                return this.InnerInterface.LoadRegionLevel2(countryId, regionLevel2Code);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadRegionLevel2(countryId, regionLevel2Code);
                    }
                    catch (System.Exception ex1)
                    {
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("LoadRegionLevel2");
            }
		}
		
		public virtual BusinessResult<System.Collections.Generic.List<City>> LoadCitiesPaginated(string country, string firstCityId, out string nextCityId)
		{
            this.BeforeCall("LoadCitiesPaginated");
            try
            {
                // nextCityId is assigned by whichever inner call completes; if the first call
                // throws and the retry succeeds, the caller sees the value from the retry.
                return this.InnerInterface.LoadCitiesPaginated(country, firstCityId, out nextCityId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadCitiesPaginated(country, firstCityId, out nextCityId);
                    }
                    catch (System.Exception ex1)
                    {
                        // If the retry also fails, the exception propagates, so the caller never
                        // reads nextCityId from this call.
                        this.OnExceptionSecondCall(ex1);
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
                this.AfterCall("LoadCitiesPaginated");
            }
		}
		
		public virtual BusinessResult<City> LoadCity(string cityId)
		{
            this.BeforeCall("LoadCity");
            try
            {
                // The proxy keeps no results of its own, so every LoadCity call goes to the inner
                // interface at least once.
                return this.InnerInterface.LoadCity(cityId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadCity(cityId);
                    }
                    catch (System.Exception ex1)
                    {
                        // Whatever type the retry throws, OnExceptionSecondCall is the only hook
                        // that sees it before it propagates.
                        this.OnExceptionSecondCall(ex1);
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
                // AfterCall runs here even when an exception leaves the method, but not if
                // BeforeCall itself threw.
                this.AfterCall("LoadCity");
            }
		}
	}
}
