/*
 * Declares two callback types that each take one ContextBase-derived context and return nothing.
 */
namespace Lanlavik.ServiceModel.Description
{
    public delegate void DelegateReadContext<TClientContext>(TClientContext clientContext) where TClientContext : ContextBase;

    public delegate void DelegateWriteContext<TClientContext>(TClientContext clientContext) where TClientContext : ContextBase;
}
