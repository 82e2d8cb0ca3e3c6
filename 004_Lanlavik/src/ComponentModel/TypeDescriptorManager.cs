namespace Lanlavik.ComponentModel
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Security;

	using Lanlavik.Reflection;
	using Lanlavik.Reflection.Specific;

	/// <summary>
	/// Gestionnaire global d'accès aux propriété pour les types.
	/// </summary>
	public static class TypeDescriptorManager
	{
		/// <summary>
		/// Type de Liste.
		/// </summary>
		internal static readonly Type ListType;

		/// <summary>
		/// Type de Dictionnaire.
		/// </summary>
		internal static readonly Type DictionaryType;

		/// <summary>
		/// Type de string
		/// </summary>
		internal static readonly Type StringType;

		/// <summary>
		/// Type de secure string.
		/// </summary>
		internal static readonly Type SecureStringType;

		/// <summary>
		/// Dictionnaire associant à un type la description de ses membres.
		/// </summary>
		[ThreadStatic]
		private static Dictionary<Type, ITypeDescriptor> _managers;

		/// <summary>
		/// Initializes static members of the <see cref="TypeDescriptorManager"/> class.
		/// </summary>
		static TypeDescriptorManager()
		{
			ListType = typeof(IList);
			DictionaryType = typeof(IDictionary);
			StringType = typeof(string);
			SecureStringType = typeof(SecureString);

			// This must run after the four type fields are set, because analysing MemoryStream
			// reads them.
			CreateSpecificDescriptors();
		}

		/// <summary>
		/// Create specific descriptors.
		/// </summary>
		private static void CreateSpecificDescriptors()
		{
			// MemoryStream Length --> No CanSeek
			PropertyInfo pi = PropertyUtils.GetPropertyInfo(typeof(MemoryStream), "Length", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
			// This accessor for MemoryStream.Length is built by reflection as a closed generic
			// over the declaring type and property type of the found PropertyInfo.
			IFastPropertyAccessor accessor = (IFastPropertyAccessor)Activator.CreateInstance(
					typeof(MemoryStreamLengthFastPropertyAccessor<,>).MakeGenericType(new[] { pi.DeclaringType, pi.PropertyType }),
					new object[] { pi });

			// For a type not yet in this thread's dictionary, this reads
			// TypeDescriptor<MemoryStream>.Instance, which registers itself back here.
			ITypeDescriptor td = GetInstance(typeof(MemoryStream));
			// The descriptor is marked neither cloneable nor restorable.
			FastPropertyDescriptor fpd = new FastPropertyDescriptor(accessor, MemberType.Value, false);

			// There is no direct method to register descriptor from inside
			// but during Analyse process TypeDescriptorManager.RegisterTypeDescription should be used
			td.RegisterDescriptor(fpd);
		}

		/// <summary>
		/// Obtient le dictionnaire associant à un type la description de ses membres.
		/// </summary>
		/// <value>Le dictionnaire contenant les descripteurs des types.</value>
		private static Dictionary<Type, ITypeDescriptor> Managers
		{
			// The dictionary is per thread because the field is ThreadStatic, so each thread
			// builds its own on first access.
			get
			{
				if (_managers == null)
				{
					_managers = new Dictionary<Type, ITypeDescriptor>();
				}

				return _managers;
			}
		}

		/// <summary>
		/// Obtient la description pour un type spécifique.
		/// </summary>
		/// <param name="type">Type dont il faut obtenir la description.</param>
		/// <returns>Descripteur de ce type.</returns>
		public static ITypeDescriptor GetInstance(Type type)
		{
			ITypeDescriptor itd;

			// On a miss, the descriptor comes from the static Instance property through
			// reflection.
			if (!Managers.TryGetValue(type, out itd))
			{
				// On invoque la propriété Instance de la classe
				itd = (ITypeDescriptor)(typeof(TypeDescriptor<>).MakeGenericType(new[] { type }).GetProperty("Instance").GetValue(null));
			}

			return itd;
		}

		/// <summary>
		/// Adds the specified manager to the current <c>Managers</c> collection.
		/// </summary>
		/// <param name="typeDescriptor">ITypeDescriptor.</param>
		internal static void RegisterTypeDescription(ITypeDescriptor typeDescriptor)
		{
			// Dictionary.Add throws if the type is already in this thread's dictionary;
			// registration happens once, when TypeDescriptor<T>.Instance first builds its
			// instance.
			Managers.Add(typeDescriptor.OwnerType, typeDescriptor);
		}
	}
}
