/*
 * Abstract template over ElementBase nodes that keeps the transformer type generic; it adds only a
 * protected empty constructor.
 */
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml.Templates
{
	public abstract class ModelElementTemplateBase<TTransformer> : Template<ElementBase, TTransformer>
		where TTransformer : Transformer<TTransformer, ElementBase>
	{
		protected ModelElementTemplateBase()
		{
		}

	}
}
