/*
 * Builds IFastPropertyAccessor objects that read and write properties through typed delegates.
 * GetFastAccessor passes the PropertyInfo to the TypeDescriptorManager of its declaring type to
 * get or create an accessor. CreateAccessor picks one of four generic classes by two tests:
 * whether the getter is static and whether the property can be written. Writable properties are
 * set through a delegate to their setter; read-only ones are set through a backing field that
 * DeduceFieldInfo finds by naming patterns. Either kind records that field's name when one is
 * found. CustomFastPropertyAccessor instead wraps get and set delegates supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using Lanlavik.ComponentModel;

namespace Lanlavik.Reflection
{
    public static class PropertyAccessorHelper
    {
        public static IFastPropertyAccessor GetFastAccessor(PropertyInfo propertyInfo)
        {
            if (propertyInfo == null)
                throw new ArgumentNullException("propertyInfo", "Le propertyInfo ne peut être null.");

            // Lookup is delegated through GetOrCreateAccessor to the TypeDescriptorManager
            // instance for the declaring type.
            return TypeDescriptorManager.GetInstance(propertyInfo.DeclaringType).GetOrCreateAccessor(propertyInfo);
        }


        internal static IFastPropertyAccessor CreateAccessor(PropertyInfo propertyInfo)
        {
            Type t;
            // GetGetMethod(true) also returns non-public getters. The static test is made on the
            // getter, so every branch here needs the property to have one.
            if(propertyInfo.GetGetMethod(true).IsStatic)
            {            
                if(propertyInfo.CanWrite)
                    t = typeof(StaticFastPropertyAccessorWithSetFast<>).MakeGenericType(new Type[] {propertyInfo.PropertyType});
                else
                    t = typeof(StaticFastPropertyAccessorWithSetFieldInfo<>).MakeGenericType(new Type[] { propertyInfo.PropertyType });
            }
            else
            {                
                // Example: a writable instance property int Age on Person yields
                // FastPropertyAccessorWithSetFast<Person,int>, while a read-only static string
                // property yields StaticFastPropertyAccessorWithSetFieldInfo<string>.
                if(propertyInfo.CanWrite)            
                    t = typeof(FastPropertyAccessorWithSetFast<,>).MakeGenericType(new Type[] { propertyInfo.DeclaringType, propertyInfo.PropertyType });
                else
                    t = typeof(FastPropertyAccessorWithSetFieldInfo<,>).MakeGenericType(new Type[] { propertyInfo.DeclaringType, propertyInfo.PropertyType });
            }

            // Each of the four classes has a constructor that takes only the PropertyInfo, which
            // Activator.CreateInstance calls.
            return (IFastPropertyAccessor)Activator.CreateInstance(t, new object[] { propertyInfo });
        }

        public static IList<IFastPropertyAccessor> CreateAllPropertyAccessors(Type t)
        {
            List<IFastPropertyAccessor> list = new List<IFastPropertyAccessor>();
            // GetProperties without flags returns only public properties, both instance and
            // static, so non-public properties get no accessor in this list.
            foreach(PropertyInfo propInfo in t.GetProperties())            
                list.Add(PropertyAccessorHelper.GetFastAccessor(propInfo));
            
            return list;
        }

        public static IFastPropertyAccessor GetFastAccessor(Type type, string propertyName, BindingFlags bindingAttr )
        {
            return GetFastAccessor(PropertyUtils.GetPropertyInfo(type, propertyName, bindingAttr));
        }

        public static IFastPropertyAccessor GetFastAccessor(PropertyInfo propInfo, Func<object, object> reader, Action<object, object> getter)
        {
            // No reflection is done on propInfo: the supplied delegates alone decide how values
            // are read and written, and they are not checked for null here.
            return (IFastPropertyAccessor)Activator.CreateInstance(typeof(CustomFastPropertyAccessor), new object[] { propInfo, reader, getter });
        }

        internal static FieldInfo DeduceFieldInfo(PropertyInfo propertyInfo, BindingFlags flag)
        {
            // For a property named Age the candidates are _Age, <Age>k__BackingField (the hidden
            // field of an auto-implemented property) and m_Age.
            string underscore = "_" + propertyInfo.Name;
            string lateBinding = "<" + propertyInfo.Name + ">k__BackingField";
            string mUnderscore = "m_" + propertyInfo.Name;
         
          
            // NonPublic and Public are always included, and flag adds Instance or Static. The
            // first field in GetFields order that matches any candidate, ignoring case, is
            // returned, so when both _age and m_age exist the result depends on that order.
            foreach (FieldInfo field in propertyInfo.DeclaringType.GetFields(BindingFlags.NonPublic | flag | BindingFlags.Public))
            {   
                if (string.Equals(field.Name, underscore, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(field.Name, lateBinding, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(field.Name, mUnderscore, StringComparison.OrdinalIgnoreCase)
                )              
                    return field;
            }     
            // null means no field fits the patterns; callers then leave _associatedFieldName
            // unset.
            return null;      
       
        }        
    }

    internal abstract class FastPropertyAccessorBase : IFastPropertyAccessor
    {
        private PropertyInfo _propertyInfo;             
        /// <summary>
        /// Subclass constructors set this when DeduceFieldInfo finds a field. It stays null
        /// otherwise, including for every CustomFastPropertyAccessor.
        /// </summary>
        internal string _associatedFieldName;
               
        public string Name
        {
            get { return _propertyInfo.Name; }
        }

        public PropertyInfo PropertyInfo
        {
            get { return _propertyInfo; }
        }

        public abstract object GetValue(object source);

        public abstract void SetValue(object source, object value);

        public string AssociatedFieldName
        {
            get { return _associatedFieldName; }
        }
        
        public FastPropertyAccessorBase(PropertyInfo propertyInfo)
        {
            _propertyInfo = propertyInfo;
        }
    }  

    internal abstract class FastPropertyAccessor<TObject , TValue> : FastPropertyAccessorBase
        where TObject : class
    {              
        private readonly Func<TObject, TValue> _getMethod;
               
        public FastPropertyAccessor(PropertyInfo propertyInfo) : base(propertyInfo)
        {            
            // création des pointer de méthode de get
            MethodInfo getMethodInfo = propertyInfo.GetGetMethod(true);
            // Binding the getter as Func<TObject,TValue> makes an open-instance delegate.
            // GetValue's cast to TObject therefore throws InvalidCastException when source is not
            // of the declaring type.
            _getMethod = (Func<TObject, TValue>)Delegate.CreateDelegate(typeof(Func<TObject, TValue>), getMethodInfo);                       
        }
        
        public override  object GetValue(object source)
        {            
            return _getMethod((TObject)source);
        }        
    }

    internal abstract class StaticFastPropertyAccessor<TValue> : FastPropertyAccessorBase
    {        
        private readonly Func<TValue> _getMethod;

        public StaticFastPropertyAccessor(PropertyInfo propertyInfo) : base(propertyInfo)
        {   
            // création des pointer de méthode de get
            MethodInfo getMethodInfo = propertyInfo.GetGetMethod(true);
            // A static getter binds as Func<TValue> with no target, so GetValue ignores source.
            _getMethod = (Func<TValue>)Delegate.CreateDelegate(typeof(Func<TValue>), getMethodInfo);            
                    
        }

        public override object GetValue(object source)
        {
            return _getMethod();
        }
    }

    internal class FastPropertyAccessorWithSetFast<TObject, TValue> : FastPropertyAccessor<TObject, TValue>
        where TObject : class
    {        
        private readonly Action<TObject, TValue> _setMethod;

        public FastPropertyAccessorWithSetFast(PropertyInfo propertyInfo)            
            : base(propertyInfo)
        {
            // création de pointeurs de méthode de set
            MethodInfo setMethodInfo = propertyInfo.GetSetMethod(true);
            // GetSetMethod(true) also accepts a non-public setter, which is why CanWrite alone is
            // enough to choose this class.
            _setMethod = (Action<TObject, TValue>)Delegate.CreateDelegate(typeof(Action<TObject, TValue>), setMethodInfo);

            // on vérifie qu'il y a pas de field backer.
            FieldInfo fieldInfo = PropertyAccessorHelper.DeduceFieldInfo(propertyInfo, BindingFlags.Instance);
            if (fieldInfo != null)
                _associatedFieldName = fieldInfo.Name;            
        }

        public override void SetValue(object source, object value)
        {   
            // A null value for a value-type TValue throws NullReferenceException in the unboxing
            // cast, and a value of another type throws InvalidCastException.
            _setMethod((TObject)source, (TValue)value);            
        }
    }

    internal class FastPropertyAccessorWithSetFieldInfo<TObject, TValue> : FastPropertyAccessor<TObject, TValue>
        where TObject : class
    {
        private FieldInfo _fieldInfo;        

        public FastPropertyAccessorWithSetFieldInfo(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {                        
            // For a read-only property, writes go straight to the deduced field and bypass any
            // logic inside the property.
            _fieldInfo = PropertyAccessorHelper.DeduceFieldInfo(propertyInfo, BindingFlags.Instance);
            if (_fieldInfo != null)
                _associatedFieldName = _fieldInfo.Name;

        }

        public override void SetValue(object source, object value)
        {
            // With no matching field there is nothing to write, so the call throws
            // NotSupportedException naming the source type and the property; a null source is
            // reported with fixed text instead of a type name.
            if(_fieldInfo != null)
                _fieldInfo.SetValue(source, value);
            else
            {   
                string typeName = "Objet source inconnu.";
                if(source != null)
                    typeName = source.GetType().Name;

                throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "La propriété {0}.{1} n'a ni setter ni champ associé respectant les conventions de nommage.", typeName, this.Name));
            }
        }
    }

    internal class StaticFastPropertyAccessorWithSetFast<TValue> : StaticFastPropertyAccessor<TValue>
    {
        private readonly Action<TValue> _setMethod;

        public StaticFastPropertyAccessorWithSetFast(PropertyInfo propertyInfo)            
            : base(propertyInfo)
        {
            // création de pointeurs de méthode de set
            MethodInfo setMethodInfo = propertyInfo.GetSetMethod(true);
            _setMethod = (Action<TValue>)Delegate.CreateDelegate(typeof(Action<TValue>), setMethodInfo);

            // on vérifie qu'il y a pas de field backer.
            FieldInfo fieldInfo = PropertyAccessorHelper.DeduceFieldInfo(propertyInfo, BindingFlags.Static);
            if (fieldInfo != null)
                _associatedFieldName = fieldInfo.Name;
        }

        public override void SetValue(object source, object value)
        {
            // source is ignored because the static setter takes only the value.
            _setMethod((TValue)value);
        }
    }

    internal class StaticFastPropertyAccessorWithSetFieldInfo<TValue> : StaticFastPropertyAccessor<TValue>
    {
        private FieldInfo _fieldInfo;

        public StaticFastPropertyAccessorWithSetFieldInfo(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
            // Static fields are searched here, and FieldInfo.SetValue ignores its source argument
            // for a static field, so any source works in SetValue.
            _fieldInfo = PropertyAccessorHelper.DeduceFieldInfo(propertyInfo, BindingFlags.Static);
            if (_fieldInfo != null)
                _associatedFieldName = _fieldInfo.Name;

        }

        public override void SetValue(object source, object value)
        {
            _fieldInfo.SetValue(source, value);
        }
    }

    internal class CustomFastPropertyAccessor : FastPropertyAccessorBase
    {
        private readonly Action<object, object> _setMethod;
        private readonly Func<object, object> _getMethod;

        /// <summary>
        /// reader becomes the getter and the parameter named getter becomes the setter;
        /// _associatedFieldName is left null.
        /// </summary>
        public CustomFastPropertyAccessor(PropertyInfo propInfo, Func<object, object> reader, Action<object, object> getter)
            : base(propInfo)
        {
            _getMethod = reader;
            _setMethod = getter;
        }


        public override object GetValue(object source)
        {
            return _getMethod(source);
        }

        public override void SetValue(object source, object value)
        {
            _setMethod(source, value);
        }
    }
    
}
