using System;
using System.Collections.Generic;
using Lanlavik.Reporting.Data.ReportDescription.Internal;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    /// <summary>
    /// Description of container for other element. For example structure component.
    /// </summary>
    [Serializable]
    public abstract class ContainerBase : ReportElement
    {
        /// <summary>
        /// The parent element.
        /// The parent element would be contains in this container.
        /// </summary>
        internal ReportElement Parent { get; set; }

        /// <summary>
        /// List of child components ordered by reading order.
        /// </summary>
        internal List<ReportElement> OrderedComponents { get; set; }

        /// <summary>
        /// List of children fields components.
        /// </summary>
        public Fields Fields { get; private set; }

        /// <summary>
        /// List of children iteration components.
        /// </summary>
        public Iterations<Iteration> IterationChilds { get; private set; }

        /// <summary>
        /// List of children iteration arrays components.
        /// </summary>
        public IterationArrays<IterationArray> ArrayChilds { get; private set; }

        /// <summary>
        /// List of children iteration detail components.
        /// </summary>
        public IterationDetails<IterationDetail> DetailChilds { get; private set; }

        /// <summary>
        /// The filter as binary expression.
        /// only for native report.
        /// </summary>
        internal NativeExpression Condition { get; set; }

        /// <summary>
        /// The filter as text expression.
        /// only for native report.
        /// </summary>
        public String ConditionText
        {
            get
            {
                if (Condition != null)
                    return (Condition.Text);
                return (null);
            }
        }

        /// <summary>
        /// The binary filter as binary tree expression.
        /// only for native report.
        /// </summary>
        public Byte[] ConditionBin
        {
            get
            {
                if (Condition != null)
                    return (Condition.BinaryTree);
                return null;
            }
        }


       #region Ctor

        internal ContainerBase(string objName)
            : base(objName)
        {
            Fields = new Fields();
            this.IterationChilds = new Iterations<Iteration>();
            this.ArrayChilds = new IterationArrays<IterationArray>();
            this.DetailChilds = new IterationDetails<IterationDetail>();
            this.OrderedComponents = new List<ReportElement>();
        }
        #endregion

        /// <summary>
        /// Get next item of ordered components.
        /// </summary>
        /// <param name="container">Current component.</param>
        /// <returns>Next item component.</returns>
        public ReportElement GetNextOrderedContainer(ReportElement container)
        {
            if (container == null)
            {
                // A null argument returns the first component, or null when there are none.
                return (this.OrderedComponents.Count > 0 ? this.OrderedComponents[0] : null);
            }
            else
            {
                int index = this.OrderedComponents.IndexOf(container);
                // Returns null both for the last component and for a component that is not in the
                // list.
                return (index < 0 || index + 1 >= this.OrderedComponents.Count ? null : this.OrderedComponents[index + 1]);
            }
        }

        /// <summary>
        /// Get a sub iteration.
        /// </summary>
        /// <param name="name">name of iteration.</param>
        internal ReportElement GetContainer(string name)
        {
            // Only iterations are matched. The search is depth-first through nested iterations,
            // compares ids case-sensitively, and returns the first match.
            Iteration foundIteration = null;
            if (!String.IsNullOrEmpty(name))
            {
                foreach (ReportElement item in OrderedComponents)
                {
                    foundIteration = item as Iteration;
                    if (foundIteration != null && foundIteration.Id == name)
                        break;
                    else if (foundIteration != null)
                    {
                        // Only iterations are searched recursively. Iterations nested inside other
                        // container kinds are not reached.
                        foundIteration = foundIteration.GetContainer(name) as Iteration;
                        if (foundIteration != null && foundIteration.Id == name)
                            break;
                        else
                            foundIteration = null;
                    }else
                        foundIteration = null;
                }
            }
            return foundIteration;
        }



    }
}
