using System;

namespace Lanlavik
{
	/// <summary>
    /// This class is used as a skeleton to create classes which implement
    /// IDispose. As you can see, IDispose introduces the concept of destructor
    /// and finalizer. Many developers create finalized class by mistake whereas
    /// that is counterproductive for the GC.
    /// In order to not make this mistake, unfinalized class should use this
    /// skeleton.
    /// </summary>
    /// <example>If your class use only managed resources (manager resouces or not),
    /// just use this pattern :
    /// 
    /// public class YourClass : Lanlavik.DisposableBase
    /// {
    ///     protected override void DisposeUnmanagedResources()
    ///     {
    ///         // Destruction des resources non manager.
    ///     }
    ///     protected override void DisposeManagedResources()
    ///     {
    ///         // Destruction des resources manager.
    ///     }
    /// }
    /// </example>
    public abstract class DisposableBase : IDisposable
    {
        /// <summary>
        /// Set after the first cleanup pass, so later Dispose calls or the finalizer do not run the
        /// override hooks again.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DisposableBase()
        {
            _disposed = false;
        }

        /// <summary>
        /// User API.
        /// </summary>
        public void Dispose()
        {
            // true means managed resources are released too; the finalizer passes false because
            // other managed objects may already have been finalized by then.
            Dispose(true);
            // Cleanup has already run, so the finalizer is removed from the queue and the object
            // can be collected without it.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method cleans the resources of the object.
        /// </summary>
        /// <param name="disposing">
        /// Indicate if manager resources must be destroyed.
        /// </param>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Managed resources are released before unmanaged ones, and only when the call
                // comes from Dispose().
                if (disposing)
                {
                    // Find all manager resource (such as IDispose object)
                    // and call the delete on this object.
                    DisposeManagedResources();
                }

                // Find all unmanager resouces (such as negociat IntPtr
                // connexion or locked file) and release them all.
                DisposeUnmanagedResources();
            }
            _disposed = true;
        }

        /// <summary>
        /// Virtual method which must be overrided but the client object which want to
        /// destroy managed resource objects.
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
        }

        /// <summary>
        /// Virtual method which must be override to  destroy unmanaged resource object.
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~DisposableBase()
        {
            Dispose(false);
        }
    }
}
