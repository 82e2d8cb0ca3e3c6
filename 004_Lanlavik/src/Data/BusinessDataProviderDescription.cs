using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// Describes a data provider got through InstanceFor (by default shared within a context).
    /// </summary>
    public class BusinessDataProviderDescription<TProvider> : ObjectDescriptionBase<TProvider>
        where TProvider : BusinessDataProviderBase, new()
    {
        /// <summary>
        /// A provider shared within a context.
        /// </summary>
        public BusinessDataProviderDescription()
            : this(ObjectScope.Context)
        {
        }

        /// <summary>
        /// A provider of the given scope.
        /// </summary>
        public BusinessDataProviderDescription(ObjectScope scope)
            : base(scope)
        {
        }

        /// <summary>
        /// Creates a provider.
        /// </summary>
        protected override TProvider CreateInstance()
        {
            return new TProvider();
        }
    }
}
