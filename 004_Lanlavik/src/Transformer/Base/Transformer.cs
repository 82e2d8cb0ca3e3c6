/*
 * Entry point that hands a node to its root composite template; TSelf is the concrete transformer
 * type, so templates receive it strongly typed. RootTemplate must be set before Transform or
 * Register is called.
 */
namespace Lanlavik.Transformer.Base
{
    public abstract class Transformer<TSelf, TNode> where TSelf : Transformer<TSelf, TNode> where TNode : class
    {
        public abstract CompositeTemplate<TNode, TSelf> RootTemplate
        {
            get;
            set;
        }

        public bool Transform(TNode node)
        {
            return RootTemplate.Transform(node);
        }

        /// <summary>
        /// Defaults to inserting first, unlike RegisterSubTemplate, so templates added here are
        /// tried before those the root registered itself.
        /// </summary>
        public void Register(ITemplate<TNode, TSelf> template, bool insertFirst=true)
        {
            RootTemplate.RegisterSubTemplate(template, insertFirst);
        }
    }
}
