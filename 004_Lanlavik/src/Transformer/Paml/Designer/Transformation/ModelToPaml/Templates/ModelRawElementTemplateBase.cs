/*
 * Abstract layer between ModelElementTemplateBase and ModelRawElementTemplate that keeps the
 * transformer type open; it adds only a protected empty constructor.
 */
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml.Templates
{
	public abstract class ModelRawElementTemplateBase<TTransformer> : ModelElementTemplateBase<TTransformer>
		where TTransformer : Transformer<TTransformer, ElementBase>
	{
		protected ModelRawElementTemplateBase()
		{
		}
	}
}
