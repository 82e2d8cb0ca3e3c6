namespace Lanlavik.ComponentModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Reflection;

	using Lanlavik.ComponentModel.Exceptions;

	/// <summary>
	/// Classe permettant de décrire un type pour l'accesseur associé
	/// <remarks>La généricité enficelle le type.</remarks>
	/// </summary>
	/// <typeparam name="T">Type de l'objet.</typeparam>
	public sealed class TypeDescriptor<T> : ITypeDescriptor
	{
		/// <summary>
		/// Type du propriétaire.
		/// </summary>
		private static readonly Type OwnerType = typeof(T);

		/// <summary>
		/// Dictionnaire des propriétés.
		/// </summary>
		private static Dictionary<string, IMemberDescriptor> _memberDescriptors = new Dictionary<string, IMemberDescriptor>();

		/// <summary>
		/// Cache des membres
		/// </summary>
		private static IMemberDescriptor[] _membersCache = null;

		/// <summary>
		/// Indicateur d'initialisation faite.
		/// </summary>
		private static bool IsInitialized;

		/// <summary>
		/// Instance des descriptions de type.
		/// </summary>
		private static TypeDescriptor<T> _instance;

		/// <summary>
		/// Constructeurs.
		/// </summary>
		private static Dictionary<Type, object> _constructors;

		/// <summary>
		/// Objet permettant de lock dictionnaire des constructeurs.
		/// </summary>
		private static readonly object constructorsLocker = new object();

		/// <summary>
		/// Liste des noms des champs concernés par les accesseurs
		/// </summary>
		private static List<string> _fieldsManagedByAccessor = new List<string>();

		#region Constructeurs
		/// <summary>
		/// Constructeur d'une instance.
		/// </summary>
		private TypeDescriptor()
		{
		}
		#endregion

		#region Static members
		/// <summary>
		/// Obtient l'instance de la description du type.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static TypeDescriptor<T> Instance
		{
			get
			{
				if (_instance == null)
				{
					// Création d'une nouvelle instance.
					TypeDescriptor<T> td = new TypeDescriptor<T>();

					// Enregistrement dans le TypeManager.
					TypeDescriptorManager.RegisterTypeDescription(td);

					_instance = td;
				}

				return _instance;
			}
		}

		/// <summary>
		/// Obtient la description de tous les membres du type.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public static IMemberDescriptor[] MemberDescriptors
		{
			get
			{
				AnalyseType(OwnerType);

				if (_membersCache == null)
				{
					_membersCache = _memberDescriptors.Values.ToArray();
				}

				return _membersCache;
			}
		}

		/// <summary>
		/// Constructeurs
		/// </summary>
		private static Dictionary<Type, object> Constructors
		{
			get
			{
				if (_constructors == null)
				{
					_constructors = new Dictionary<Type, object>();
				}

				return _constructors;
			}
		}
		#endregion

		#region Méthodes d'analyse
		/// <summary>
		/// Analyse le type fourni afin de créer les descripteurs de champs et de propriétés adéquats.
		/// </summary>
		/// <param name="itemType">Le type à analyser</param>
		private static void AnalyseType(Type itemType)
		{
			if (IsInitialized)
			{
				return;
			}

			IsInitialized = true;

			while (itemType != typeof(object))
			{
				foreach (PropertyInfo pi in itemType.GetProperties(BindingFlags.Instance | BindingFlags.Public))
				{
					if (!_memberDescriptors.ContainsKey(pi.Name))
					{
						AnalyseProperty(pi);
					}
				}

				foreach (FieldInfo fi in itemType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				{
					if (!_fieldsManagedByAccessor.Contains(fi.Name))
					{
						if (!_memberDescriptors.ContainsKey(fi.Name))
						{
							Type type = fi.FieldType;
							if (!typeof(Delegate).IsAssignableFrom(type))
							{
								if (TypeDescriptorManager.ListType.IsAssignableFrom(type))
								{
									_memberDescriptors.Add(fi.Name, new FieldDescriptor(fi, MemberType.List, true));
								}
								else if (TypeDescriptorManager.DictionaryType.IsAssignableFrom(type))
								{
									_memberDescriptors.Add(fi.Name, new FieldDescriptor(fi, MemberType.Dictionary, true));
								}
								else if (TypeDescriptorManager.StringType.IsAssignableFrom(type))
								{
									_memberDescriptors.Add(fi.Name, new FieldDescriptor(fi, MemberType.Value, true));
								}
								else if (TypeDescriptorManager.SecureStringType.IsAssignableFrom(type))
								{
									_memberDescriptors.Add(fi.Name, new FieldDescriptor(fi, MemberType.Value, true));
								}
								else if (type.IsClass)
								{
									_memberDescriptors.Add(fi.Name, new FieldDescriptor(fi, MemberType.Reference, true));
								}
								else
								{
									_memberDescriptors.Add(fi.Name, new FieldDescriptor(fi, MemberType.Value, true));
								}
							}
						}
					}
				}

				itemType = itemType.BaseType;
			}

			// Réinit le cache.
			_membersCache = null;
		}

		/// <summary>
		/// Analyse la propriété fournie afin de la décrire.
		/// </summary>
		/// <param name="pi">Propriété à analyser.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="pi"/> is <c>null</c>.</exception>
		/// <returns>Descripteur de la propriété.</returns>
#if DEBUG
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
#endif
		private static FastPropertyDescriptor AnalyseProperty(PropertyInfo pi)
		{
			if (pi.Name.Equals("Item") || pi.Name.Equals("Chars"))
			{
				if (pi.GetIndexParameters().Length > 0)
				{
					return null;
				}
			}

			FastPropertyDescriptor pd;
			Type type = pi.PropertyType;
			if (TypeDescriptorManager.ListType.IsAssignableFrom(type) || TypeHelper.IsListGeneric(type))
			{
				pd = RegisterProperty(pi, MemberType.List);
			}
			else if (TypeDescriptorManager.DictionaryType.IsAssignableFrom(type))
			{
				pd = RegisterProperty(pi, MemberType.Dictionary);
			}
			else if (TypeDescriptorManager.StringType.IsAssignableFrom(type))
			{
				pd = RegisterProperty(pi, MemberType.Value);
			}
			else if (TypeDescriptorManager.SecureStringType.IsAssignableFrom(type))
			{
				pd = RegisterProperty(pi, MemberType.Value);
			}
			else if (type.IsClass)
			{
				pd = RegisterProperty(pi, MemberType.Reference);
			}
			else
			{
				pd = RegisterProperty(pi, MemberType.Value);
			}
			return pd;
		}

		/// <summary>
		/// Enregistre la propriété fournie.
		/// </summary>
		/// <param name="pi">Propriété à analyser.</param>
		/// <param name="type">Type de la propriété.</param>
		/// <returns>Le descripteur de la propriété.</returns>
		private static FastPropertyDescriptor RegisterProperty(PropertyInfo pi, MemberType type)
		{
			Lanlavik.Reflection.IFastPropertyAccessor propertyAccessor = Lanlavik.Reflection.PropertyAccessorHelper.CreateAccessor(pi);

			string associatedFieldName = propertyAccessor.AssociatedFieldName;

			bool isCloneableOrRestaurable = !string.IsNullOrEmpty(associatedFieldName) && !typeof(Delegate).IsAssignableFrom(pi.PropertyType);

			FastPropertyDescriptor pd = new FastPropertyDescriptor(propertyAccessor, type, isCloneableOrRestaurable);

			lock (_memberDescriptors)
			{
				_memberDescriptors.Add(pi.Name, pd);

				if (isCloneableOrRestaurable)
				{
					_fieldsManagedByAccessor.Add(propertyAccessor.AssociatedFieldName);

					if (_memberDescriptors.ContainsKey(associatedFieldName))
					{
						((FieldDescriptor)_memberDescriptors[associatedFieldName]).IsCloneableOrRestaurable = false;
					}
				}
			}

			return pd;
		}

		/// <summary>
		/// Obtient ou ajoute le constructeur du type spécifié en délégué.
		/// </summary>
		/// <typeparam name="TDelegate">Type du délégué.</typeparam>
		/// <returns>Délégué représentant le constructeur.</returns>
		private static TDelegate GetOrAddDelegateConstructor<TDelegate>()
		{
			object constructorDelegate;
			Type delegateType = typeof(TDelegate);
			lock (constructorsLocker)
			{
				if (!Constructors.TryGetValue(delegateType, out constructorDelegate))
				{
					constructorDelegate = CreateConstructorDelegate<TDelegate>();
					Constructors.Add(delegateType, constructorDelegate);
				}
			}

			return (TDelegate)constructorDelegate;
		}

		private static TDelegate CreateConstructorDelegate<TDelegate>()
		{
			Type[] delegateArgsType = typeof(TDelegate).GetGenericArguments();

			// Last generic type is for return type
			Type[] ctrArgsType = delegateArgsType.Length > 1 ? delegateArgsType.Take(delegateArgsType.Length - 1).ToArray() : Type.EmptyTypes;

			// Find constructor
			ConstructorInfo ci = OwnerType.GetConstructor(ctrArgsType);
			if (ci == null)
			{
				if (ctrArgsType.Length == 0)
				{
					throw new InvalidProgramException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Type '{0}' doesn't have a parameterless constructor.", OwnerType.Name));
				}

				throw new InvalidProgramException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Type '{0}' doesn't have the requested constructor.", OwnerType.Name));
			}

			// Generate delegate (NewType newObject = new NewType(args1[, args2..]) => return newObject
			// 1. Generate input parameters like fn(xtype arg1, xtype arg2, ..)
			List<ParameterExpression> inputParamsExpression = new List<ParameterExpression>();
			for (int i = 0; i < ctrArgsType.Length; i++)
			{
				Type type = ctrArgsType[i];
				ParameterExpression parameterExpression = Expression.Parameter(type, "arg" + i);
				inputParamsExpression.Add(parameterExpression);
			}

			// 2. Generate constructor instanciation NewType newObject = new NewType(args1[, args2..])
			return Expression.Lambda<TDelegate>(
					Expression.New(ci, inputParamsExpression),
					inputParamsExpression).Compile();
		}

		/// <summary>
		/// Crée une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <returns>Instance créée à partir du constructeur par défaut.</returns>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static T CreateInstance()
		{
			return Activator.CreateInstance<T>();
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static T CreateInstance<TArgs1>(TArgs1 args1)
		{
			return GetOrAddDelegateConstructor<Func<TArgs1, T>>()(args1);
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction numéro 1.</param>
		/// <param name="args2">Argument de construction numéro 2.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static T CreateInstance<TArgs1, TArgs2>(TArgs1 args1, TArgs2 args2)
		{
			return GetOrAddDelegateConstructor<Func<TArgs1, TArgs2, T>>()(args1, args2);
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction numéro 1.</param>
		/// <param name="args2">Argument de construction numéro 2.</param>
		/// <param name="args3">Argument de construction numéro 3.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static T CreateInstance<TArgs1, TArgs2, TArgs3>(TArgs1 args1, TArgs2 args2, TArgs3 args3)
		{
			return GetOrAddDelegateConstructor<Func<TArgs1, TArgs2, TArgs3, T>>()(args1, args2, args3);
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction numéro 1.</param>
		/// <param name="args2">Argument de construction numéro 2.</param>
		/// <param name="args3">Argument de construction numéro 3.</param>
		/// <param name="args4">Argument de construction numéro 4.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static T CreateInstance<TArgs1, TArgs2, TArgs3, TArgs4>(TArgs1 args1, TArgs2 args2, TArgs3 args3, TArgs4 args4)
		{
			return GetOrAddDelegateConstructor<Func<TArgs1, TArgs2, TArgs3, TArgs4, T>>()(args1, args2, args3, args4);
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction numéro 1.</param>
		/// <param name="args2">Argument de construction numéro 2.</param>
		/// <param name="args3">Argument de construction numéro 3.</param>
		/// <param name="args4">Argument de construction numéro 4.</param>
		/// <param name="args5">Argument de construction numéro 5.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static T CreateInstance<TArgs1, TArgs2, TArgs3, TArgs4, TArgs5>(TArgs1 args1, TArgs2 args2, TArgs3 args3, TArgs4 args4, TArgs5 args5)
		{
			return GetOrAddDelegateConstructor<Func<TArgs1, TArgs2, TArgs3, TArgs4, TArgs5, T>>()(args1, args2, args3, args4, args5);
		}
		#endregion

		#region ITypeDescriptor Members

		/// <summary>
		/// Obtient le type concernée par le TypeDescriptor
		/// </summary>
		Type ITypeDescriptor.OwnerType
		{
			get { return OwnerType; }
		}

		/// <summary>
		/// Essaie de récupérer le descripteur de la propriété spécifiée.
		/// </summary>
		/// <param name="propertyName">Nom de la propriété.</param>
		/// <param name="descriptor">Sortie, description de la propriété.</param>
		/// <returns><c>true</c> si la propriété est trouvée, <c>false</c> sinon.</returns>
		public bool TryGetDescriptor(string propertyName, out PropertyDescriptor descriptor)
		{
			descriptor = null;
			IMemberDescriptor md;
			bool ret = false;

			lock (_memberDescriptors)
			{
				if (_memberDescriptors.TryGetValue(propertyName, out md))
				{
					descriptor = (PropertyDescriptor)md;
					ret = true;
				}
			}

			return ret;
		}

		/// <summary>
		/// Essaie de récupérer le PropertyInfo lié à la propriété spécifiée.
		/// </summary>
		/// <param name="propertyName">Nom de la propriété.</param>
		/// <param name="propertyInfo">Sortie, PropertyInfo de la propriété.</param>
		/// <returns><c>true</c> si la propriété est trouvée, <c>false</c> sinon.</returns>
		/// <exception cref="PropertyInfoNotFoundException">PropertyInfo not found in the descriptor.</exception>
		public bool TryGetPropertyInfo(string propertyName, out PropertyInfo propertyInfo)
		{
			propertyInfo = null;
			IMemberDescriptor md;
			bool ret = false;

			lock (_memberDescriptors)
			{
				if (_memberDescriptors.TryGetValue(propertyName, out md))
				{
					propertyInfo = ((FastPropertyDescriptor)md).PropertyInfo;
					if (propertyInfo == null)
					{
						throw new PropertyInfoNotFoundException();
					}

					ret = true;
				}
			}

			return ret;
		}

		/// <summary>
		/// Si le type possède la propriété spécifiée
		/// </summary>
		/// <param name="propertyName"> Nom de la propriété.</param>
		public bool ContainsKey(string propertyName)
		{
			IMemberDescriptor md;

			return _memberDescriptors.TryGetValue(propertyName, out md);
		}

		/// <summary>
		/// Obtient le descripteur associé à la propriété s'il existe déjà, sinon crée et renvoie le descipteur de la propriété.
		/// </summary>
		/// <param name="propertyInfo">Préorviété à décrire.</param>
		/// <returns>Accesseur rapide.</returns>
		/// <exception cref="Lanlavik.ComponentModel.Exceptions.FastAccessorNotFoundException">FastAccessor can't be null.</exception>
		public Lanlavik.Reflection.IFastPropertyAccessor GetOrCreateAccessor(PropertyInfo propertyInfo)
		{
			Lanlavik.Reflection.IFastPropertyAccessor fpa;
			PropertyDescriptor d;

			if (!TryGetDescriptor(propertyInfo.Name, out d))
			{
				fpa = RegisterProperty(propertyInfo).Accessor;
			}
			else
			{
				fpa = ((FastPropertyDescriptor)d).Accessor;

				if (fpa == null)
				{
					throw new FastAccessorNotFoundException();
				}
			}

			return fpa;
		}

		/// <summary>
		/// Obtient le descripteur associé à la propriété s'il existe déjà, sinon crée et renvoie le descipteur de la propriété.
		/// </summary>
		/// <param name="propertyInfo">Préorviété à décrire.</param>
		/// <returns>Accesseur rapide.</returns>
		public FastPropertyDescriptor GetOrCreateFastPropertyDescriptor(PropertyInfo propertyInfo)
		{
			IMemberDescriptor md;

			if (!_memberDescriptors.TryGetValue(propertyInfo.Name, out md))
			{
				md = RegisterProperty(propertyInfo);
			}

			return (FastPropertyDescriptor)md;
		}

		/// <summary>
		/// Enregistre la propriété spécifiée.
		/// </summary>
		/// <param name="pi">Propriété à enregistrer.</param>
		/// <returns>Le descripteur créé.</returns>
		private static FastPropertyDescriptor RegisterProperty(PropertyInfo pi)
		{
			FastPropertyDescriptor pd = AnalyseProperty(pi);

			// Réinit le cache.
			_membersCache = null;

			return pd;
		}

		/// <summary>
		/// Obtient un tableau contenatn la description des membres du type.
		/// </summary>
		IMemberDescriptor[] ITypeDescriptor.MemberDescriptors
		{
			get { return MemberDescriptors; }
		}

		/// <summary>
		/// Enregistre la description de la propriété fournie.
		/// </summary>
		/// <param name="descriptor">Descripteur à enregistrer.</param>
		void ITypeDescriptor.RegisterDescriptor(FastPropertyDescriptor descriptor)
		{
			lock (_memberDescriptors)
			{
				if (!_memberDescriptors.ContainsKey(descriptor.Name))
				{
					_memberDescriptors.Add(descriptor.Name, descriptor);

					// Réinit le cache.
					_membersCache = null;
				}
			}
		}
		#endregion

		#region ITypeDescriptor Method<T>
		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <returns>Instance créée à partir du constructeur par défaut.</returns>
		object ITypeDescriptor.CreateInstance()
		{
			return CreateInstance();
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		object ITypeDescriptor.CreateInstance(object args1)
		{
			return CreateInstance((dynamic)args1);
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction numéro 1.</param>
		/// <param name="args2">Argument de construction numéro 2.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		object ITypeDescriptor.CreateInstance(object args1, object args2)
		{
			return CreateInstance((dynamic)args1, (dynamic)args2);
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction numéro 1.</param>
		/// <param name="args2">Argument de construction numéro 2.</param>
		/// <param name="args3">Argument de construction numéro 3.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		object ITypeDescriptor.CreateInstance(object args1, object args2, object args3)
		{
			return CreateInstance((dynamic)args1, (dynamic)args2, (dynamic)args3);
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction numéro 1.</param>
		/// <param name="args2">Argument de construction numéro 2.</param>
		/// <param name="args3">Argument de construction numéro 3.</param>
		/// <param name="args4">Argument de construction numéro 4.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		object ITypeDescriptor.CreateInstance(object args1, object args2, object args3, object args4)
		{
			return CreateInstance((dynamic)args1, (dynamic)args2, (dynamic)args3, (dynamic)args4);
		}

		/// <summary>
		/// Cree une nouvelle instance d'objet typé <typeparamref name="T"/>.
		/// </summary>
		/// <param name="args1">Argument de construction numéro 1.</param>
		/// <param name="args2">Argument de construction numéro 2.</param>
		/// <param name="args3">Argument de construction numéro 3.</param>
		/// <param name="args4">Argument de construction numéro 4.</param>
		/// <param name="args5">Argument de construction numéro 5.</param>
		/// <returns>Instance créée à partir du constructeur adéquat.</returns>
		object ITypeDescriptor.CreateInstance(object args1, object args2, object args3, object args4, object args5)
		{
			return CreateInstance((dynamic)args1, (dynamic)args2, (dynamic)args3, (dynamic)args4, (dynamic)args5);
		}
		#endregion
	}
}
