using System;

namespace Lanlavik
{
    /// <summary>
    /// This class is used as a skeleton to create classes which implement
    /// IDispose in the case of multi reference.
    /// As you can see, IDispose introduces the concept of destructor
    /// and finalizer. Many developers create finalized class by mistake whereas
    /// that is counterproductive for the GC.
    /// In order to not make this mistake, unfinalized class should use this
    /// skeleton.
    /// </summary>
    /// <example>If your class use only managed resources (manager resource or not),
    /// just use this pattern :
    /// 
    /// public class YourClass : Lanlavik.MultiDisposableBase
    /// {
    ///     protected override void DisposeUnmanagedResources()
    ///     {
    ///         // Destroy non managed resource.
    ///     }
    ///     protected override void DisposeManagedResources()
    ///     {
    ///         // Destroy managed resource.
    ///     }
    /// }
    /// </example>
    public class MultiDisposableBase : IDisposable
    {
        /// <summary>
        /// Number of holders. The constructor sets it to 1, and each AddRef adds one.
        /// </summary>
        private int _refCounter;
        private bool _disposed;

        #region Methodes
        /// <summary>
        /// Reference counter increasing
        /// </summary>
        protected void AddRef()
        {
            // Each AddRef must be matched by one Dispose call. Cleanup happens only when the count
            // falls to zero or below.
            _refCounter += 1;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public MultiDisposableBase()
        {
            _disposed = false;
            _refCounter = 0;
            AddRef();
        }

        /// <summary>
        /// User API.
        /// </summary>
        public void Dispose()
        {
            // Example: the constructor (1) plus one AddRef (2) needs two Dispose calls, and the
            // first one only lowers the count to 1.
            _refCounter -= 1;
            if (_refCounter <= 0)
            {
                Dispose(true);
                // The finalizer is suppressed only when the last reference is released. Earlier
                // Dispose calls leave it registered.
                GC.SuppressFinalize(this);
            }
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

        protected virtual void DisposeManagedResources()
        {
        }

        protected virtual void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~MultiDisposableBase()
        {
            // Runs only if Dispose never brought the count to zero. Managed resources are not
            // touched from here.
            Dispose(false);
        }
        #endregion
    }
}
