/*
 * Base for one transformation rule: Transform reports whether it handled the node, and Transformer
 * is virtual so a composite can forward the value to its children.
 */
namespace Lanlavik.Transformer.Base
{
    public abstract class Template<TNode, TTransformer> : ITemplate<TNode, TTransformer>
        where TNode : class
        where TTransformer : Transformer<TTransformer, TNode>
    {
        public abstract bool Transform(TNode node);

        public virtual TTransformer Transformer { get; set; }
    }
}
