/*
 * Sends each preference-service operation implemented here through ServiceProxyBase's
 * InnerInterface, passing the arguments on unchanged and returning the BusinessResult it gives
 * back without reading it. Every method brackets the call with BeforeCall and AfterCall under its
 * own name, and AfterCall sits in a finally block. A FaultException goes to OnFaultException and
 * is rethrown without a retry. Any other exception goes to OnExceptionCall, and only when that
 * returns true is the call made once more; a failure of that second call goes to
 * OnExceptionSecondCall and is rethrown. The class declares no fields, so all connection state
 * belongs to the base class, and every method is virtual so a subclass can change the handling of
 * a single operation.
 */
using System;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Genetic.Preferences;
using System.Collections.Generic;
using System.ServiceModel;
namespace  Lanlavik.Porc.Core.Common.Preferences
{
  
		        //Contracts IPreferenceService
		        //IPreferenceService
		        public class IPreferenceService_Proxy : ServiceProxyBase<IPreferenceService> , IPreferenceService
		        {
			        /// <summary>
			        /// Passes the endpoint configuration name, the WCF config file, the client
			        /// context and the service provider to ServiceProxyBase in that order and keeps
			        /// none of them itself. Every later call therefore depends on whatever the base
			        /// class built from these four values.
			        /// </summary>
			        public IPreferenceService_Proxy(string endpointConfigurationName,string wcfFileConfig, ClientContextBase context,ServiceProvider serviceProvider):
						    base(endpointConfigurationName,wcfFileConfig,context, serviceProvider)
				        {
				        }
                        

                        /// <summary>
                        /// Forwards the one specificationId and returns the definition list just as
                        /// the service supplies it. An empty or null list inside the result passes
                        /// straight through, because the proxy never opens the BusinessResult.
                        /// </summary>
                        public  virtual BusinessResult<List<PreferenceDefinition>> LoadPreferenceDefinitions(Int32 specificationId)
                        {
                            // BeforeCall runs outside the try. If it throws, no service call is
                            // made, no retry happens and the AfterCall in finally is skipped. This
                            // string must match the one given to AfterCall below.
                            BeforeCall("LoadPreferenceDefinitions");
                            try
                            {
                                // A failure that the service reports only inside the returned
                                // BusinessResult is not an exception. It reaches neither catch and
                                // never causes a retry; only thrown exceptions do.
                                return InnerInterface.LoadPreferenceDefinitions( specificationId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                // This catch comes before the general one, so a FaultException,
                                // and any generic FaultException<T> derived from it, goes to
                                // OnFaultException and is never offered a retry.
                                OnFaultException(fex);
                                // A bare throw rethrows the same exception object with its stack
                                // trace intact, so the caller sees the fault the service raised
                                // and not a new one.
                                throw;
                            }
                            catch (Exception ex)
                            {
                                // For any other exception, OnExceptionCall decides what happens:
                                // true allows one more attempt, and false lets the first exception
                                // propagate. For example, when the first call fails and this
                                // returns true, InnerInterface is called exactly twice and never a
                                // third time.
                                if (OnExceptionCall(ex))
                                {
                                    // The retry has its own try so that its failure is handled by
                                    // OnExceptionSecondCall. Throwing inside a catch block does
                                    // not return to the outer try, so the retry cannot start a
                                    // loop.
                                    try
                                    {
                                        // InnerInterface is read again here rather than taken from
                                        // a saved local. The second attempt therefore goes to
                                        // whatever the property returns at this moment, with the
                                        // same specificationId.
                                        return InnerInterface.LoadPreferenceDefinitions( specificationId);
                                    }
                                    catch (Exception exx)
                                    {
                                        // This catch takes every exception from the retry,
                                        // FaultException included. A fault on the second attempt
                                        // is therefore reported here and not to OnFaultException.
                                        OnExceptionSecondCall(exx);
                                        // The exception rethrown is the one from the retry. The
                                        // first exception was seen only by OnExceptionCall and is
                                        // not attached to this one.
                                        throw;
                                    }
                                }
                                else
                                {
                                    // When OnExceptionCall refuses a retry, the first exception is
                                    // rethrown as it was, and the finally block still runs before
                                    // it leaves the method.
                                    throw;
                                }
                            }
                            finally
                            {
                                // Runs once per proxy call on every exit after BeforeCall
                                // succeeded: a direct return, a successful retry, or any rethrow.
                                // BeforeCall and AfterCall therefore stay paired even when two
                                // service calls happen between them.
                                AfterCall("LoadPreferenceDefinitions");
                            }
                        }
                        
                        /// <summary>
                        /// Reads the breeding limit for one specification, using the same
                        /// forward-and-retry steps as LoadPreferenceDefinitions. The result is
                        /// typed as BusinessResult&lt;PreferenceLimit&gt;, which is the object
                        /// UpdatePreferenceBreedingLimit takes back.
                        /// </summary>
                        public  virtual BusinessResult<PreferenceLimit> LoadPreferenceBreedingLimit(Int32 specificationId)
                        {
                            // The compiler does not link this literal to the method name. Renaming
                            // the method without changing this string and the one in finally
                            // leaves both hooks reporting the old name.
                            BeforeCall("LoadPreferenceBreedingLimit");
                            try
                            {
                                return InnerInterface.LoadPreferenceBreedingLimit( specificationId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                // The fault is rethrown after OnFaultException returns, so that
                                // handler can record or inspect it but cannot turn it into a
                                // return value.
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        return InnerInterface.LoadPreferenceBreedingLimit( specificationId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadPreferenceBreedingLimit");
                            }
                        }
                        
                        /// <summary>
                        /// Unlike the load above, no specificationId is passed here. The
                        /// PreferenceLimit reference goes to InnerInterface unchecked, so a null
                        /// limit reaches the inner call as it is.
                        /// </summary>
                        public  virtual BusinessResult UpdatePreferenceBreedingLimit(PreferenceLimit breedingLimit)
                        {
                            BeforeCall("UpdatePreferenceBreedingLimit");
                            try
                            {
                                return InnerInterface.UpdatePreferenceBreedingLimit( breedingLimit);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // If the first attempt failed after the service had
                                        // already applied the update, this retry sends the same
                                        // limit a second time. Whether that is allowed is decided
                                        // by OnExceptionCall alone.
                                        return InnerInterface.UpdatePreferenceBreedingLimit( breedingLimit);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("UpdatePreferenceBreedingLimit");
                            }
                        }
                        
                        /// <summary>
                        /// Keyed by specificationId and productionUnitId, which are passed on in
                        /// that order. Both are value types, so the retry uses exactly the same ids
                        /// as the first attempt.
                        /// </summary>
                        public  virtual BusinessResult<PreferenceTargetAlert> LoadPreferenceBreedingTargetAlert(Int32 specificationId,Guid productionUnitId)
                        {
                            BeforeCall("LoadPreferenceBreedingTargetAlert");
                            try
                            {
                                return InnerInterface.LoadPreferenceBreedingTargetAlert( specificationId,  productionUnitId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                // A fault from the first call stops here, even if a second attempt
                                // might have succeeded, because faults skip OnExceptionCall
                                // entirely.
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        return InnerInterface.LoadPreferenceBreedingTargetAlert( specificationId,  productionUnitId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadPreferenceBreedingTargetAlert");
                            }
                        }
                        
                        /// <summary>
                        /// Unlike its load counterpart, this takes no specificationId. It takes the
                        /// unit id first and the alert object second, and passes both on in that
                        /// order.
                        /// </summary>
                        public  virtual BusinessResult SavePreferenceBreedingTargetAlert(Guid productionUnitId,PreferenceTargetAlert breedingTargetAlert)
                        {
                            BeforeCall("SavePreferenceBreedingTargetAlert");
                            try
                            {
                                return InnerInterface.SavePreferenceBreedingTargetAlert( productionUnitId,  breedingTargetAlert);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // The retry passes the same PreferenceTargetAlert
                                        // reference, not a copy, so the object offered the second
                                        // time is the caller's instance as it stands then.
                                        return InnerInterface.SavePreferenceBreedingTargetAlert( productionUnitId,  breedingTargetAlert);
                                    }
                                    catch (Exception exx)
                                    {
                                        // Whatever OnExceptionSecondCall does, the following throw
                                        // still ends the call with an exception. The save never
                                        // reports success after two failed attempts.
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("SavePreferenceBreedingTargetAlert");
                            }
                        }
                        
                        /// <summary>
                        /// Loads one user's preferences for one farm under a specification. The ids
                        /// go through as specificationId, userId, farmId; because userId and farmId
                        /// are both Guid, swapping them would still compile and nothing here would
                        /// catch it.
                        /// </summary>
                        public  virtual BusinessResult<UserPreferenceFarm> LoadUserPreferenceFarm(Int32 specificationId,Guid userId,Guid farmId)
                        {
                            BeforeCall("LoadUserPreferenceFarm");
                            try
                            {
                                return InnerInterface.LoadUserPreferenceFarm( specificationId,  userId,  farmId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // The second attempt repeats the same three ids. A read
                                        // has no side effect to duplicate here, so the retry costs
                                        // only another service call.
                                        return InnerInterface.LoadUserPreferenceFarm( specificationId,  userId,  farmId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadUserPreferenceFarm");
                            }
                        }
                        
                        /// <summary>
                        /// Counterpart of LoadUserPreferenceFarm for farm groups. The third
                        /// argument is a farm group id, and nothing here checks which kind of Guid
                        /// it actually receives.
                        /// </summary>
                        public  virtual BusinessResult<UserPreferenceFarmGroup> LoadUserPreferenceFarmGroup(Int32 specificationId,Guid userId,Guid farmGroupId)
                        {
                            BeforeCall("LoadUserPreferenceFarmGroup");
                            try
                            {
                                return InnerInterface.LoadUserPreferenceFarmGroup( specificationId,  userId,  farmGroupId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // The retry reads InnerInterface again, with the same
                                        // specification, user and farm group ids.
                                        return InnerInterface.LoadUserPreferenceFarmGroup( specificationId,  userId,  farmGroupId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadUserPreferenceFarmGroup");
                            }
                        }
                        
                        /// <summary>
                        /// Saves a user's farm preference. Unlike the load, no specificationId is
                        /// sent, only the two Guids and the preference object, in that order.
                        /// </summary>
                        public  virtual BusinessResult SaveUserPreferenceFarm(Guid userId,Guid farmId,UserPreferenceFarm preference)
                        {
                            BeforeCall("SaveUserPreferenceFarm");
                            try
                            {
                                return InnerInterface.SaveUserPreferenceFarm( userId,  farmId,  preference);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // This is a second write with the same userId, farmId and
                                        // preference. Whether sending it twice is harmless depends
                                        // on the service, and the proxy leaves that choice to
                                        // OnExceptionCall.
                                        return InnerInterface.SaveUserPreferenceFarm( userId,  farmId,  preference);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("SaveUserPreferenceFarm");
                            }
                        }
                        
                        /// <summary>
                        /// Same shape as SaveUserPreferenceFarm, but for a farm group. It returns
                        /// the non-generic BusinessResult, which the proxy hands back without
                        /// reading.
                        /// </summary>
                        public  virtual BusinessResult SaveUserPreferenceFarmGroup(Guid userId,Guid farmGroupId,UserPreferenceFarmGroup preference)
                        {
                            BeforeCall("SaveUserPreferenceFarmGroup");
                            try
                            {
                                return InnerInterface.SaveUserPreferenceFarmGroup( userId,  farmGroupId,  preference);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        return InnerInterface.SaveUserPreferenceFarmGroup( userId,  farmGroupId,  preference);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                // This AfterCall name must match the BeforeCall literal at the top
                                // of the method, or the two hooks see different operation names
                                // for one call.
                                AfterCall("SaveUserPreferenceFarmGroup");
                            }
                        }
                        
                        /// <summary>
                        /// Reads the average-value preference for one production unit under a
                        /// specification. The result can go back through
                        /// UpdatePreferenceAverageValue with the same two ids.
                        /// </summary>
                        public  virtual BusinessResult<PreferenceAverageValue> LoadPreferenceAverageValue(Int32 specificationId,Guid productionUnitId)
                        {
                            BeforeCall("LoadPreferenceAverageValue");
                            try
                            {
                                return InnerInterface.LoadPreferenceAverageValue( specificationId,  productionUnitId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // The retry uses the same specification and unit ids. The
                                        // result returned to the caller is the one from whichever
                                        // attempt succeeded.
                                        return InnerInterface.LoadPreferenceAverageValue( specificationId,  productionUnitId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadPreferenceAverageValue");
                            }
                        }
                        
                        /// <summary>
                        /// The update takes specificationId and productionUnitId separately from
                        /// the value object. A caller could pair an object loaded for one unit with
                        /// another unit's id, and the proxy does not compare them.
                        /// </summary>
                        public  virtual BusinessResult UpdatePreferenceAverageValue(Int32 specificationId,Guid productionUnitId,PreferenceAverageValue preferenceAverageValue)
                        {
                            BeforeCall("UpdatePreferenceAverageValue");
                            try
                            {
                                return InnerInterface.UpdatePreferenceAverageValue( specificationId,  productionUnitId,  preferenceAverageValue);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // A retried update sends the same three arguments again,
                                        // including the same object reference.
                                        return InnerInterface.UpdatePreferenceAverageValue( specificationId,  productionUnitId,  preferenceAverageValue);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("UpdatePreferenceAverageValue");
                            }
                        }
                        
                        /// <summary>
                        /// Loads farm-level input preferences, keyed by specification and farm
                        /// only. The unit-level settings come from
                        /// LoadPreferenceInputProductionUnit.
                        /// </summary>
                        public  virtual BusinessResult<PreferenceInputFarm> LoadPreferenceInputFarm(Int32 specificationId,Guid farmId)
                        {
                            BeforeCall("LoadPreferenceInputFarm");
                            try
                            {
                                return InnerInterface.LoadPreferenceInputFarm( specificationId,  farmId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        return InnerInterface.LoadPreferenceInputFarm( specificationId,  farmId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadPreferenceInputFarm");
                            }
                        }
                        
                        /// <summary>
                        /// Needs both farmId and productionUnitId besides the specification, passed
                        /// on in that order. Both ids are Guid, so the compiler cannot detect them
                        /// being swapped.
                        /// </summary>
                        public  virtual BusinessResult<PreferenceInputProductionUnit> LoadPreferenceInputProductionUnit(Int32 specificationId,Guid farmId,Guid productionUnitId)
                        {
                            BeforeCall("LoadPreferenceInputProductionUnit");
                            try
                            {
                                return InnerInterface.LoadPreferenceInputProductionUnit( specificationId,  farmId,  productionUnitId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        return InnerInterface.LoadPreferenceInputProductionUnit( specificationId,  farmId,  productionUnitId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadPreferenceInputProductionUnit");
                            }
                        }
                        
                        /// <summary>
                        /// Sends the farm, production unit, batches management and target alert
                        /// settings together in one seven-argument call, passed on in declaration
                        /// order. Because the proxy sees one operation, a failure and any retry
                        /// cover the whole bundle, not one of the four objects.
                        /// </summary>
                        public  virtual BusinessResult UpdatePreferenceInput(Int32 specificationId,Guid farmId,Guid productionUnitId,PreferenceInputFarm preferenceInputFarm,PreferenceInputProductionUnit preferenceInputProductionUnit,PreferenceBatchesManagement preferenceBatchesManagement,PreferenceTargetAlert preferenceTargetAlert)
                        {
                            BeforeCall("UpdatePreferenceInput");
                            try
                            {
                                return InnerInterface.UpdatePreferenceInput( specificationId,  farmId,  productionUnitId,  preferenceInputFarm,  preferenceInputProductionUnit,  preferenceBatchesManagement,  preferenceTargetAlert);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // The retry repeats all seven arguments, including the
                                        // same four object references, so every part of the bundle
                                        // is sent again.
                                        return InnerInterface.UpdatePreferenceInput( specificationId,  farmId,  productionUnitId,  preferenceInputFarm,  preferenceInputProductionUnit,  preferenceBatchesManagement,  preferenceTargetAlert);
                                    }
                                    catch (Exception exx)
                                    {
                                        // A second failure is reported once for the whole bundle.
                                        // The proxy cannot tell which of the four settings, if
                                        // any, the service had already stored.
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("UpdatePreferenceInput");
                            }
                        }
                        
                        /// <summary>
                        /// Reads batches management for one unit. Its result type is one of the
                        /// four objects that UpdatePreferenceInput writes back in a single call.
                        /// </summary>
                        public  virtual BusinessResult<PreferenceBatchesManagement> LoadPreferenceBatchesManagement(Int32 specificationId,Guid productionUnitId)
                        {
                            BeforeCall("LoadPreferenceBatchesManagement");
                            try
                            {
                                return InnerInterface.LoadPreferenceBatchesManagement( specificationId,  productionUnitId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // The retry uses the same specification and unit ids and
                                        // goes through the InnerInterface returned now.
                                        return InnerInterface.LoadPreferenceBatchesManagement( specificationId,  productionUnitId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadPreferenceBatchesManagement");
                            }
                        }
                        
                        /// <summary>
                        /// Loads the breeding preference keyed by specification and farm. No update
                        /// for this type goes through this proxy, so the proxy only reads it.
                        /// </summary>
                        public  virtual BusinessResult<BreedingPreference> LoadBreedingPreference(Int32 specificationId,Guid farmId)
                        {
                            BeforeCall("LoadBreedingPreference");
                            try
                            {
                                return InnerInterface.LoadBreedingPreference( specificationId,  farmId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // A successful retry returns normally, and the caller
                                        // cannot tell that the first attempt failed.
                                        return InnerInterface.LoadBreedingPreference( specificationId,  farmId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadBreedingPreference");
                            }
                        }
                        
                        /// <summary>
                        /// Takes only the specificationId, like LoadPreferenceDefinitions and
                        /// LoadPreferenceBreedingLimit, and returns the specification the service
                        /// sends.
                        /// </summary>
                        public  virtual BusinessResult<PreferenceSpecification> LoadPreferenceSpecification(Int32 specificationId)
                        {
                            BeforeCall("LoadPreferenceSpecification");
                            try
                            {
                                return InnerInterface.LoadPreferenceSpecification( specificationId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        return InnerInterface.LoadPreferenceSpecification( specificationId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadPreferenceSpecification");
                            }
                        }
                        
                        /// <summary>
                        /// This is the only load here that takes an object as input: a Preference
                        /// passed alongside the specificationId. It is forwarded without a null
                        /// check.
                        /// </summary>
                        public  virtual BusinessResult<IdentificationKind> LoadDefaultIdentificationKind(Int32 specificationId,Preference preference)
                        {
                            BeforeCall("LoadDefaultIdentificationKind");
                            try
                            {
                                return InnerInterface.LoadDefaultIdentificationKind( specificationId,  preference);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // The same Preference reference goes into the retry, so
                                        // the object is sent again as it stands at that moment.
                                        return InnerInterface.LoadDefaultIdentificationKind( specificationId,  preference);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadDefaultIdentificationKind");
                            }
                        }
                        
                        /// <summary>
                        /// Health preferences are read per farm, while
                        /// UpdatePreferenceHealthProductionUnit writes them per production unit.
                        /// The load and the update therefore use different Guid keys.
                        /// </summary>
                        public  virtual BusinessResult<PreferenceHealth> LoadPreferenceHealth(Int32 specificationId,Guid farmId)
                        {
                            BeforeCall("LoadPreferenceHealth");
                            try
                            {
                                return InnerInterface.LoadPreferenceHealth( specificationId,  farmId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                // Only the first attempt can reach OnFaultException. A fault
                                // during the retry is handled by OnExceptionSecondCall instead.
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        return InnerInterface.LoadPreferenceHealth( specificationId,  farmId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadPreferenceHealth");
                            }
                        }
                        
                        /// <summary>
                        /// Writes the unit-level health settings using specificationId and
                        /// productionUnitId. The object type differs from the PreferenceHealth
                        /// returned by the load.
                        /// </summary>
                        public  virtual BusinessResult UpdatePreferenceHealthProductionUnit(Int32 specificationId,Guid productionUnitId,PreferenceHealthProductionUnit preferenceHealthProductionUnit)
                        {
                            BeforeCall("UpdatePreferenceHealthProductionUnit");
                            try
                            {
                                return InnerInterface.UpdatePreferenceHealthProductionUnit( specificationId,  productionUnitId,  preferenceHealthProductionUnit);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // A retried write sends the same unit settings again, and
                                        // OnExceptionCall decides whether that second attempt
                                        // happens.
                                        return InnerInterface.UpdatePreferenceHealthProductionUnit( specificationId,  productionUnitId,  preferenceHealthProductionUnit);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("UpdatePreferenceHealthProductionUnit");
                            }
                        }
                        
                        /// <summary>
                        /// Genetic preferences follow the health pattern: they are loaded per farm
                        /// here and written per production unit by the next method.
                        /// </summary>
                        public  virtual BusinessResult<PreferenceGenetic> LoadPreferenceGenetic(Int32 specificationId,Guid farmId)
                        {
                            BeforeCall("LoadPreferenceGenetic");
                            try
                            {
                                return InnerInterface.LoadPreferenceGenetic( specificationId,  farmId);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        return InnerInterface.LoadPreferenceGenetic( specificationId,  farmId);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                AfterCall("LoadPreferenceGenetic");
                            }
                        }
                        
                        /// <summary>
                        /// Writes the unit-level genetic settings for one specification and
                        /// production unit. The result is the non-generic BusinessResult, passed
                        /// back unread.
                        /// </summary>
                        public  virtual BusinessResult UpdatePreferenceGeneticProductionUnit(Int32 specificationId,Guid productionUnitId,PreferenceGeneticProductionUnit preferenceGeneticProductionUnit)
                        {
                            BeforeCall("UpdatePreferenceGeneticProductionUnit");
                            try
                            {
                                return InnerInterface.UpdatePreferenceGeneticProductionUnit( specificationId,  productionUnitId,  preferenceGeneticProductionUnit);
                            }
                            catch (System.ServiceModel.FaultException fex)
                            {
                                OnFaultException(fex);
                                throw;
                            }
                            catch (Exception ex)
                            {
                                if (OnExceptionCall(ex))
                                {
                                    try
                                    {
                                        // The retry passes the same three arguments; the
                                        // PreferenceGeneticProductionUnit object reference is
                                        // reused as is.
                                        return InnerInterface.UpdatePreferenceGeneticProductionUnit( specificationId,  productionUnitId,  preferenceGeneticProductionUnit);
                                    }
                                    catch (Exception exx)
                                    {
                                        OnExceptionSecondCall(exx);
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
                                // Closes the last operation the same way as the others: AfterCall
                                // runs whether the update returned, retried or threw.
                                AfterCall("UpdatePreferenceGeneticProductionUnit");
                            }
                        }
                        
		        }
		        
		        
		        
        
}
