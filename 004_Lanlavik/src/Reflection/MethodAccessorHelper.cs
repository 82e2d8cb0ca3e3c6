/*
 * Builds and caches IFastMethodAccessor objects that call a MethodInfo through typed delegates
 * instead of MethodInfo.Invoke. GetFastAccessor checks a dictionary guarded by a lock. On a miss
 * it uses reflection to call the generic CreateAccessor, closed over the method's declaring type.
 * CreateAccessor picks one of three shapes: a value returned with one parameter, a value returned
 * with none, or no return with one parameter. It closes the matching helper over the real
 * parameter and return types and wraps the object-typed delegate in an accessor made through
 * TypeDescriptorManager. Execute then casts source to the declaring type and either forwards value
 * as the single argument or ignores it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanlavik.ComponentModel;

namespace Lanlavik.Reflection
{
    public static class MethodAccessorHelper
    {
        /// <summary>
        /// These MethodInfo fields are resolved by name on first use and then reused, so the
        /// strings passed to GetMethod must match the private helper method names below.
        /// </summary>
        private static MethodInfo _methodWithReturnParamHelper;

        private static MethodInfo _methodWithReturnWithoutParamHelper;

        private static MethodInfo _methodWithoutReturnParamHelper;
        private static MethodInfo _createAccessorMethod;

        /// <summary>
        /// Entries are never removed. CreateAccessor is called only from inside the lock in
        /// GetFastAccessor, so that lock also guards the lazily set MethodInfo fields.
        /// </summary>
        private static Dictionary<MethodInfo, IFastMethodAccessor> _cache = new Dictionary<MethodInfo, IFastMethodAccessor>();

        public static IFastMethodAccessor GetFastAccessor(MethodInfo methodInfo)
        {
            if(methodInfo == null)
                throw new ArgumentNullException("methodInfo", "Le methodInfo ne peut être null.");
            IFastMethodAccessor fastMethodAccessor;

            lock (_cache)
            {
                if (!_cache.TryGetValue(methodInfo, out fastMethodAccessor))
                {
                    if (_createAccessorMethod == null)
                        _createAccessorMethod = typeof(MethodAccessorHelper).GetMethod("CreateAccessor", BindingFlags.Static | BindingFlags.NonPublic);

                    // The declaring type is only known at run time, so it is supplied as T through
                    // MakeGenericMethod. An exception raised inside CreateAccessor, such as
                    // NotSupportedException, reaches the caller wrapped in a
                    // TargetInvocationException, and nothing is added to the cache.
                    fastMethodAccessor = (IFastMethodAccessor)_createAccessorMethod.MakeGenericMethod(new Type[] { methodInfo.DeclaringType }).Invoke(null, new object[] { methodInfo });

                    _cache.Add(methodInfo, fastMethodAccessor);
                }

            }

            return fastMethodAccessor;
        }
        /// <summary>
        /// T is constrained to class, so the declaring type must be a reference type for
        /// MakeGenericMethod to succeed.
        /// </summary>
        private static IFastMethodAccessor CreateAccessor<T>(MethodInfo method)
             where T : class
        {
            IFastMethodAccessor fastMethodAccessor;
            // Methods with two or more parameters throw NotSupportedException. A void method with
            // no parameters also throws, because the void branch accepts only exactly one
            // parameter.
            if (method.ReturnType != typeof(void))
            {
                ParameterInfo[] param = method.GetParameters();
                if (param.Count() == 1)
                {
                    if (_methodWithReturnParamHelper == null)
                        _methodWithReturnParamHelper = typeof(MethodAccessorHelper).GetMethod("MethodWithReturnParamHelper", BindingFlags.Static | BindingFlags.NonPublic);

                    // Example: for a method string Format(int) declared on Foo, this builds
                    // MethodWithReturnParamHelper<Foo,int,string>, which returns a
                    // Func<Foo,object,object> that casts its object argument to int.
                    Object f = _methodWithReturnParamHelper.MakeGenericMethod(typeof(T), param[0].ParameterType, method.ReturnType).Invoke(null, new object[] { method });

                    // The accessor class is generic over the declaring type and is created through
                    // TypeDescriptorManager's CreateInstance, with the MethodInfo and the delegate
                    // as constructor arguments.
                    fastMethodAccessor = (IFastMethodAccessor)TypeDescriptorManager.GetInstance(typeof(FastMethodAccessorWithReturnWith1Parameter<>).MakeGenericType(method.DeclaringType)).CreateInstance(method, f);
                }
                else
                    if (!param.Any())
                    {
                        if (_methodWithReturnWithoutParamHelper == null)
                            _methodWithReturnWithoutParamHelper = typeof(MethodAccessorHelper).GetMethod("MethodWithReturnWithoutParamHelper", BindingFlags.Static | BindingFlags.NonPublic);

                        Object f = _methodWithReturnWithoutParamHelper.MakeGenericMethod(typeof(T), method.ReturnType).Invoke(null, new object[] { method });

                        fastMethodAccessor = (IFastMethodAccessor)TypeDescriptorManager.GetInstance(typeof(FastMethodAccessorWithReturnWithoutParameter<>).MakeGenericType(method.DeclaringType)).CreateInstance(method, f);
                    }
                    else
                        throw new NotSupportedException();
            }
            else
            {
                if (method.GetParameters().Count() == 1)
                {
                    if (_methodWithoutReturnParamHelper == null)
                        _methodWithoutReturnParamHelper = typeof(MethodAccessorHelper).GetMethod("MethodWithoutReturnParamHelper", BindingFlags.Static | BindingFlags.NonPublic);

                    Object f = _methodWithoutReturnParamHelper.MakeGenericMethod(typeof(T), method.GetParameters()[0].ParameterType).Invoke(null, new object[] { method });

                    fastMethodAccessor = (IFastMethodAccessor)TypeDescriptorManager.GetInstance(typeof(FastMethodAccessorWithoutReturn<>).MakeGenericType(method.DeclaringType)).CreateInstance(method, f);
                }
                else
                    throw new NotSupportedException();

            }
            return fastMethodAccessor;

        }

        private static Func<TTarget, object , object> MethodWithReturnParamHelper<TTarget, TParam, TReturn>(MethodInfo method)
        {
            // For an instance method, CreateDelegate builds an open-instance delegate whose first
            // argument is the target object, so each call avoids the reflection Invoke path.
            Func<TTarget, TParam, TReturn> f = (Func<TTarget, TParam, TReturn>)Delegate.CreateDelegate(typeof(Func<TTarget, TParam, TReturn>), method);
            // The closure casts the boxed argument to TParam and boxes the TReturn result, giving
            // Execute one untyped signature. A wrong argument type throws InvalidCastException
            // here, and a null argument for a value-type parameter also throws.
            return (target, param) => f(target, (TParam)param);
        }


        private static Func<TTarget, object> MethodWithReturnWithoutParamHelper<TTarget, TReturn>(MethodInfo method)
        {
            Func<TTarget, TReturn> f = (Func<TTarget, TReturn>)Delegate.CreateDelegate(typeof(Func<TTarget, TReturn>), method);
            return (target) => f(target);
        }

        private static Action<TTarget, object> MethodWithoutReturnParamHelper<TTarget , TParam>(MethodInfo method)
        {
            Action<TTarget, TParam> action = (Action<TTarget, TParam>)Delegate.CreateDelegate(typeof(Action<TTarget, TParam>), method);            
            return (target, param) => action(target, (TParam)param);
                      
        }
        
    }

    internal class FastMethodAccessorWithoutReturn<TObject> : FastMethodAccessor
    {
        protected Action<TObject, object> _method;
            
        public FastMethodAccessorWithoutReturn(MethodInfo methodInfo, Action<TObject, object> delegateMethod)
        {
            _methodInfo = methodInfo;
            _method = delegateMethod;
        }

        /// <summary>
        /// value is passed as the single argument, and null is returned because the wrapped method
        /// has no result.
        /// </summary>
        public override object Execute(object source, object value)
        {
            _method((TObject)source, value);
            return null;
        }
    }

    internal class FastMethodAccessorWithReturnWithoutParameter<TObject> : FastMethodAccessor
    {
        protected Func<TObject, object> _method;
        public FastMethodAccessorWithReturnWithoutParameter(MethodInfo methodInfo, Func<TObject, object> delegateMethod)
        {
            _methodInfo = methodInfo;
            _method = delegateMethod;
        }

        /// <summary>
        /// value is ignored because the wrapped method takes no argument.
        /// </summary>
        public override object Execute(object source, object value)
        {
            return _method((TObject)source);

        }


    }

    internal class FastMethodAccessorWithReturnWith1Parameter<TObject> : FastMethodAccessor
    {
        protected Func<TObject,object, object> _method;
        public FastMethodAccessorWithReturnWith1Parameter(MethodInfo methodInfo, Func<TObject, object, object> delegateMethod)
        {
            _methodInfo = methodInfo;
            _method = delegateMethod;
        }

        public override object Execute(object source, object value)
        {
            return _method((TObject)source, value);
        }

    }


    internal class FastMethodAccessor : IFastMethodAccessor
    {
        protected MethodInfo _methodInfo;

        /// <summary>
        /// The base version calls nothing and returns null; each of the three subclasses above
        /// overrides it.
        /// </summary>
        public virtual object Execute(object source, object value)
        {
            return null;
        }

        public string Name
        {
            get
            {
                // Reads _methodInfo, which each subclass constructor sets.
                return _methodInfo.Name;
            }
        }


        public MethodInfo MethodInfo
        {
            get { return _methodInfo; }
        }
    }

   
}
