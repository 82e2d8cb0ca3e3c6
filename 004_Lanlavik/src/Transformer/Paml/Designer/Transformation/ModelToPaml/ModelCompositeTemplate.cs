/*
 * Fixes the shared composite template to ElementBase nodes so the PAML transformer can use it as
 * its root template; it adds no members.
 */
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml
{
	public class ModelCompositeTemplate<TTransformer> : Lanlavik.Transformer.Base.CompositeTemplate<ElementBase, TTransformer>
		where TTransformer : Lanlavik.Transformer.Base.Transformer<TTransformer, ElementBase>
	{
	}
}
