/*
 * Defines the extranet access right and builds its Function, with a fixed French label, on first
 * read. Every later read returns that cached instance. The key remains a public, assignable static
 * field.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Rights;

namespace Lanlavik.Progiciel.SSOExtranet
{
	public static class ExtranetFunctions
	{
		[SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
		public static string RightExtranetAccess = "RightExtranetAccess";
		private static Function _rightExtranetAccessFunction = null;

		public static Function RightExtranetAccessFunction
		{
			get
			{
				if (_rightExtranetAccessFunction == null)
				{
					_rightExtranetAccessFunction = FunctionHelper.CreateFunction(RightExtranetAccess,
						"fonctionnalité d'accès à l'extranet Lanlavik sans authentification explicite");
				}
				return _rightExtranetAccessFunction;
			}
		}

	}
}
