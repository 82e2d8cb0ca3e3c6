using System.Collections.ObjectModel;
using System.Windows.Data;

namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Source des expressions de liaison d'un lien de données
	/// </summary>
	internal interface IDataLinkBindingExpressionSource
	{
		/// <summary>
		/// Binding expressions created for the data link.
		/// </summary>
		Collection<BindingExpressionBase> BindingExpressions { get; }
	}
}
