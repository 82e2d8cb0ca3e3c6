/*
 * Keeps a process-wide registry of lookup kinds keyed by identifier. Kinds are registered one at a
 * time or by merging a XAML resource dictionary loaded from an assembly. GetKind resolves kinds by
 * id and caches each hit in a plain dictionary. AllKinds returns either the list built by
 * AllKindsLoading handlers or every kind found by walking the registry and its merged dictionaries
 * recursively.
 */
namespace Lanlavik.Windows.Lookups.Internal.LookupKinds
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Reflection;


	/// <summary>
	/// Exposes static (shared in Visual Basic) members for lookup kind management.
	/// </summary>
	public static class LookupKindsManagerInternal
	{
		#region OnAllKindsLoading Events

		internal static event EventHandler<AllKindsLoadingEventArgs> AllKindsLoading;
		#endregion

		#region GetKind Methods

		internal static LookupKindBase GetKind(string id)
		{
			// In design mode the runtime initializer is called on every lookup, before the cache
			// is checked.
			if (Lanlavik.ComponentModel.DesignModeHelper.IsInDesignMode)
				Runtime.InitializerManager.Initialize();

			if (_loadedKinds.ContainsKey(id))
				return _loadedKinds[id];

			// The resource dictionary indexer also searches merged dictionaries, so kinds from
			// registered resource files are found here; a missing id or a value that is not a kind
			// yields null, and null is not cached.
			var kind = _kinds[id] as LookupKindBase;
			if (kind != null)
				_loadedKinds.Add(id, kind);
			return kind;
		}

		#endregion

		#region Register balises

		#region Register Kind		

		internal static void Register(LookupKindBase kind)
		{
			// A duplicate id throws ArgumentException, with the id passed as the parameter name.
			if (_kinds.Contains(kind.Id))
				throw new ArgumentException(@"This lookup kind identifier is already registered !", kind.Id);
			_kinds.Add(kind.Id, kind);
		}
		#endregion

		#region Register Ressouce File

		internal static void Register(Assembly assembly, string ressourcePath)
		{
			try
			{
				var toto = new ResourceDictionary();
				// Builds a pack URI to the resource file inside the given assembly, using the
				// assembly's short name.
				toto.Source = new Uri(String.Format(System.Globalization.CultureInfo.CurrentCulture, @"pack://application:,,,/{0};component/{1}", assembly.GetName().Name, ressourcePath));

				// Merging makes the file's kinds reachable both through the _kinds indexer used by
				// GetKind and through ReadKinds.
				_kinds.MergedDictionaries.Add(toto);
			}
			catch (System.IO.FileNotFoundException)

			{
				// A missing resource file surfaces as NotImplementedException whose message
				// contains the path.
				throw new NotImplementedException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Erreur : fichier " + ressourcePath + " introuvable, veuillez vérifier que l'attribut InitializerLookup est bien cohérent avec les fichiers inclus dans votre application", ressourcePath));
			}

			// Reached only after a successful merge, because the failure path throws.
			FakeLookupKind.UpdateAll();

		}
		#endregion
		#endregion

		#region Private Methods

		private static void ReadKinds(List<LookupKindBase> results, ResourceDictionary dictionary)
		{
			LookupKindBase kind;
			// Top-level entries are collected before merged dictionaries, depth first, and values
			// that are not kinds are skipped.
			foreach (var key in dictionary.Keys)
			{
				kind = dictionary[key] as LookupKindBase;
				if (kind != null)
					results.Add(kind);
			}
			foreach (var mg in dictionary.MergedDictionaries)
			{
				ReadKinds(results, mg);
			}
		}

		#endregion

		#region Friend Properties

		public static List<LookupKindBase> AllKinds
		{
			get
			{
				AllKindsLoadingEventArgs e;
				// When any handler is attached, the registry is not scanned and only the kinds the
				// handlers add are returned; several handlers all fill the same args object.
				if (AllKindsLoading != null)
				{
					e = new AllKindsLoadingEventArgs();
					AllKindsLoading(null, e);
					return e.Kinds;
				}
				else
				{
					List<LookupKindBase> result = new List<LookupKindBase>();
					ReadKinds(result, _kinds);
					return result;
				}
			}
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// Holds every registration, including merged resource files.
		/// </summary>
		static ResourceDictionary _kinds = new ResourceDictionary();

		/// <summary>
		/// Caches successful GetKind results; no code here ever removes entries.
		/// </summary>
		static Dictionary<string, LookupKindBase> _loadedKinds = new Dictionary<string, LookupKindBase>();
		#endregion
	}
}
