using System;
using System.Collections.Generic;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Data.Behaviors
{
    public class GenerationStepEventArgs : BehaviorEventArgs
    {
        /// <summary>
        /// Gets the generation step performing.
        /// </summary>
        public GenerationStep Step { get; private set; }

        /// <summary>
        /// Gets a boolean indicating if document generation is performed on preview or not.
        /// </summary>
        public bool GenerationOnPreview { get; private set; }

        /// <summary>
        /// Gets or sets generated page title.
        /// </summary>
        public string PageTitle { get; set; }

        /// <summary>
        /// Gets the variable values in the current iteration context.
        /// </summary>
        public Dictionary<IterationContextDescription, Object> IterationContextValues { get { return _iterationContextValues; } }

        /// <summary>
        /// Sets the variable values in the current iteration context.
        /// </summary>
        public void SetIterationContextValues(Dictionary<IterationContextDescription, Object> iterationContextValues)
        {
            // Checked before clearing, so a null argument leaves the current values untouched.
            if (iterationContextValues == null) throw new ArgumentNullException("iterationContextValues");
            // Contents are replaced in place rather than swapping the dictionary, so references
            // taken earlier from IterationContextValues see the new values. Passing
            // IterationContextValues itself leaves it empty, since it is cleared before the copy.
            IterationContextValues.Clear();
            foreach (var value in iterationContextValues)
            {
                IterationContextValues.Add(value.Key, value.Value);
            }
        }

        /// <summary>
        /// Readonly and created here, so IterationContextValues is never null and stays the same
        /// instance for the object's lifetime.
        /// </summary>
        private readonly Dictionary<IterationContextDescription, Object> _iterationContextValues = new Dictionary<IterationContextDescription, Object>();

        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="step">Current generation step.</param>
        public GenerationStepEventArgs(GenerationStep step) : this(step, false)
        {
        }

        /// <summary>
        /// Creates an instance of <c>GenerationStepEventArgs</c>.
        /// </summary>
        public GenerationStepEventArgs(GenerationStep step, bool generationOnPreview)
        {
            Step = step;
            GenerationOnPreview = generationOnPreview;
        }
    }
}
