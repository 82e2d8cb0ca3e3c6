/*
 * Defines four startup rights, each as a public key string plus a Function created on first read
 * through FunctionHelper.CreateFunction with a fixed French label. Later reads return the cached
 * Function. The transversal entry and logoff Functions are internal, while the create-domain and
 * change-password Functions are public.
 */
using Lanlavik.Rights;

namespace Lanlavik.Progiciel.Startup
{
	public static class StartupFunctions
	{
		/// <summary>
		/// Keys are assignable static fields that are read only when their Function is first built.
		/// Changing a key afterwards leaves the cached Function on the old key.
		/// </summary>
		public static string RightCreateNewDomain = "RightCreateNewDomain";
		private static Function _rightTransversalApplicationEntryFunction = null;
		public static string RightTransversalApplicationEntry = "RightTransversalApplicationEntry";
		private static Function _rightShowLogoffFunction = null;
		public static string RightShowLogoff = "RightShowLogoff";
		/// <summary>
		/// Each cache stays null until its property is read and is never cleared.
		/// </summary>
		private static Function _rightCreateNewDomainFunction = null;
		private static Function _rightChangePasswordFunction = null;
		public static string RightChangePassword = "RightChangePassword";

		internal static Function RightTransversalApplicationEntryFunction
		{
			get
			{
				if (_rightTransversalApplicationEntryFunction == null)
				{
					_rightTransversalApplicationEntryFunction = FunctionHelper.CreateFunction(RightTransversalApplicationEntry, "fonctionnalités spécifiques à l'entrée dans l'application transversale");
				}
				return _rightTransversalApplicationEntryFunction;
			}
		}

		internal static Function RightShowLogoffFunction
		{
			get
			{
				if (_rightShowLogoffFunction == null)
				{
					_rightShowLogoffFunction = FunctionHelper.CreateFunction(RightShowLogoff, "Afficher la fonctionnalité de déconnexion");
				}
				return _rightShowLogoffFunction;
			}
		}

		public static Function RightCreateNewDomainFunction
		{
			get 
			{
				if (_rightCreateNewDomainFunction == null)
				{
					_rightCreateNewDomainFunction = FunctionHelper.CreateFunction(RightCreateNewDomain, "Création d'un nouveau domaine");
				}
				return _rightCreateNewDomainFunction;
			}
		}

		public static Function RightChangePasswordFunction
		{
			get 
			{
				if (_rightChangePasswordFunction == null)
				{
					_rightChangePasswordFunction = FunctionHelper.CreateFunction(RightChangePassword, "Changement de mot de passe");
				}
				return _rightChangePasswordFunction;
			}
		}
	}
}
