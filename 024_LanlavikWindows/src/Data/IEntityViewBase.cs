using System.Diagnostics.CodeAnalysis;
using Lanlavik.Resources;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Objet de code d'une entité métier
	/// </summary>
	/// <remarks>Utilisé par la propriété EntityView de la classe EntityBinding</remarks>	
    public interface IEntityViewBase : IViewBase, ISelectableObject
	{
		/// <summary>
		/// Module métier auquel appartient cet objet entité
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Module")]
		IUIModule Module { get; }
	}
}
