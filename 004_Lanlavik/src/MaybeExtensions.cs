using System;

namespace Lanlavik
{
    /// <summary>
    /// Chains a computation on a value that may be null.
    /// </summary>
    public static class MaybeExtensions
    {
        /// <summary>
        /// <paramref name="evaluator"/> of <paramref name="input"/>, or the default of its result when the input is null.
        /// </summary>
        public static TResult With<TInput, TResult>(this TInput input, Func<TInput, TResult> evaluator)
        {
            return input == null ? default(TResult) : evaluator(input);
        }
    }
}
