using System;
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace Lanlavik
{
    /// <summary>
    /// The TypeHelper Class defines Argument and Variable Types in the Object Model dictionary.
    /// </summary>
    public static class TypeHelper
    {
        private static readonly Type _typeGuid = typeof(Guid);
        private static readonly Type _typeString = typeof(string);
        private static readonly Type _typeSecureString = typeof(SecureString);
        private static readonly Type _typeDecimal = typeof(decimal);
        private static readonly Type _typeDateTime = typeof(DateTime);
        private static readonly Type _typeNullable = typeof(Nullable<>);
        private static readonly Type _typeIListGeneric = typeof(IList<>);

        /// <summary>
        /// Retourne le nom simple d'un type
        /// </summary>
        public static string GetSimpleName( Type type )
        {
            // Non-generic types keep their CLR name, so a nested or array type comes back as its
            // own Name.
            if(type.IsGenericType == false) 
                return type.Name;

            // Generic names carry a backtick and an arity suffix, which is removed here.
            // Dictionary<string, List<int>> gives "Dictionary<String,List<Int32>>".
            StringBuilder s = new StringBuilder( type.Name.Substring( 0, type.Name.IndexOf( '`' ) ) + "<" );
            for(int i = 0; i < type.GetGenericArguments().Length; i++)
            {
                if(i > 0)
                    s.Append( ',' );
                s.Append( GetSimpleName( type.GetGenericArguments()[i] ) );
            }
            s.Append( '>' );
            return s.ToString();
        }


        /// <summary>
        /// Teste si un type est un type primitif (avec detctection des types nullable, decimal, datetime, etc par exemple)
        /// </summary>
        public static bool IsPrimitive( Type type )
        {
            // Nullable<T> counts as primitive whatever its T is, so int? and MyStruct? both return
            // true.
            return (type.IsPrimitive || type.IsEnum || type == _typeDecimal || type == _typeString ||
                type == _typeSecureString || type == _typeGuid || type == _typeDateTime || (type.IsGenericType && type.GetGenericTypeDefinition() == _typeNullable));
        }

		/// <summary>
		/// Teste si un type est une classe pure(qui est dite primitive, qui n'utilise pas de reflexion, mais est directement instanciable)
		/// </summary>
		public static bool IsRealClass( Type type )
		{
			// Of the excluded types, only string, SecureString and Nullable<> are classes. Guid,
			// DateTime and decimal are structs and are already excluded by IsClass.
			return (type.IsClass && 
                type != _typeString && type != _typeSecureString && 
                type != _typeGuid && type != _typeDateTime && 
                type != _typeDecimal && type != _typeNullable);
		}

        /// <summary>
        /// Teste si un type est une liste.
        /// </summary>
        public static bool IsListGeneric( Type type )
        {
            // Dans ce cas pas besoin de faire le test, il ne s'agit pas d'une liste.
            if (type.IsPrimitive)
                return false;

            // Cas des classes que définissent le type générique.
            // Par exemple : class Client : IList.
			Type returnedType = type.GetInterface(_typeIListGeneric.Name);
            // The interface is looked up by its short name "IList`1", so any implemented generic
            // interface with that name counts.
            if (returnedType != null)
            	return true;

            // Cas des instances.
            // Par exemple : myClient est de type List< Client >. 
            if (type.IsGenericType)
            {
                // Only the first generic argument is tested. For a type with several arguments,
                // the first one decides.
                Type genericType = type.GetGenericArguments()[0];
                if (_typeIListGeneric.MakeGenericType(genericType).IsAssignableFrom(type))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Teste si on a une TypeCode soit string soit ValueType =>  ValueType from object -> TypeCode
        /// </summary>
        internal static bool IsValueOrString(Type type)
        {
            // Nullable value types and enums are value types, so they pass as well.
            return type == typeof(string) || type.IsValueType;
        }

        /// <param name="type">type to analyze</param>
        /// <param name="ancestor">the type ancestor that we search on type</param>
        /// <param name="inheritedLevel">level of inheritance if found, else 0</param>
        /// <returns>true if we find ancestor in the type' ancestor's hieraryc</returns>
        internal static bool IsAncestorBaseClass(Type type, Type ancestor, out int inheritedLevel)
        {
            // The level counts the steps up from the type itself, so 0 means the type is the
            // ancestor. Derived from X, which derives from Y, gives 1 for X.
            inheritedLevel = 0;

            if (!type.IsClass)
                return false;

            // An ancestor of Object itself is never found, because the loop stops before Object is
            // compared.
            while (type != typeof(Object))
            {
                // Types are compared by full name, so same-named types from different assemblies
                // match. Open generics have a null FullName.
                if (String.Equals(type.FullName, ancestor.FullName, StringComparison.Ordinal))
                    return true;

                inheritedLevel++;

                type = type.BaseType;
            }

            return false;
        }
    }
}
