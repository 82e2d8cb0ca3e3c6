namespace Lanlavik.Transformer.Base
{
    /// <summary>
    /// A template transforms the nodes it recognises, with the help of its transformer.
    /// </summary>
    public interface ITemplate<TNode, TTransformer>
        where TNode : class
        where TTransformer : Transformer<TTransformer, TNode>
    {
        TTransformer Transformer { get; set; }

        /// <summary>
        /// Returns true when the node was handled.
        /// </summary>
        bool Transform(TNode node);
    }
}
