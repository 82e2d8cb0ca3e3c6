/*
 * Groups templates so they act as one. Transform offers the node to each sub-template in list
 * order and stops at the first that reports success. A Transformer assigned to the composite is
 * pushed down to every sub-template, and nested composites pass it on through their own override.
 */
using System.Collections.Generic;

namespace Lanlavik.Transformer.Base
{
    public abstract class CompositeTemplate<TNode, TTransformer> : Template<TNode, TTransformer>
        where TNode : class
        where TTransformer : Transformer<TTransformer, TNode>
    {
        private List<ITemplate<TNode, TTransformer>> _templates;

        public CompositeTemplate()
        {
            // This calls a virtual method from the base constructor, so a derived override runs
            // before the derived constructor body. Sub-templates registered here receive the
            // Transformer value at that moment, which is still null until the setter is used.
            RegisterSubTemplates();
        }

        public override TTransformer Transformer
        {
            get { return base.Transformer; }

            set
            {
                base.Transformer = value;
                // Only templates already in the list are updated; RegisterSubTemplate copies the
                // current value to templates added later.
                foreach (var template in Templates)
                {
                    template.Transformer = value;
                }
            }
        }

        public override bool Transform(TNode node)
        {
            // The first match wins, so list order is priority; an empty list returns false.
            foreach (ITemplate<TNode, TTransformer> template in Templates)
            {
                if (template.Transform(node))
                {
                    return true;
                }
            }

            return false;
        }

        public List<ITemplate<TNode, TTransformer>> Templates
        {
            get
            {
                // The list is created on first access, so it exists even when RegisterSubTemplates
                // touches it during construction.
                return _templates ?? (_templates = new List<ITemplate<TNode, TTransformer>>());
            }
        }

        public void RegisterSubTemplate(ITemplate<TNode, TTransformer> template, bool insertFirst=false)
        {
            // insertFirst places the template ahead of all others, so Transform tries it first.
            if (insertFirst)
                Templates.Insert(0, template);
            else
                Templates.Add(template);
            template.Transformer = Transformer;
        }

        protected virtual void RegisterSubTemplates()
        {
        }
    }
}
