namespace Lanlavik
{
    using System.Linq;
    using Lanlavik.ComponentModel;

    /// <summary>
    /// In namespace Lanlavik so that every Lanlavik.* file sees it without a using.
    /// </summary>
    public static class ObjectProviderExtensions
    {
        /// <summary>
        /// The instance of <typeparamref name="T"/> for the description that the type declares (its static
        /// <c>Description</c>), as <c>UIModuleBase.InstanceFor&lt;T&gt;()</c> gives it.
        /// </summary>
        public static T InstanceFor<T>(this IObjectProvider provider) where T : class
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
            return provider.InstanceFor(ObjectDescriptionHelper.AllDescriptions.OfType<IObjectDescription<T>>().First());
        }
    }
}
