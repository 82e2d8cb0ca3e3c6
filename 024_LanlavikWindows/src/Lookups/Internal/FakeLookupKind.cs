/*
 * Placeholder lookup kind for a kind that is not available yet. Every instance adds itself to a
 * static list; UpdateAll later checks each pending placeholder's Id against the registered kinds
 * and, once a real kind exists, raises Updated and drops it from the list. Until then the
 * type-related properties and GetManagerType throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Lookups.Internal.LookupKinds;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Lookups.Internal
{
    /// <summary>
    /// Defines a fake LookupKind used when a defered lookup is called before initialization.
    /// </summary>
    class FakeLookupKind : LookupKindBase<FakeLookupKind>
    {
        #region Static

        /// <summary>
        /// Holds placeholders strongly until UpdateAll resolves them.
        /// </summary>
        static List<FakeLookupKind> _deferedLookupKinds = new List<FakeLookupKind>();

        #endregion

        #region Constructors

        /// <summary>
        /// Registration happens in the constructor, so every placeholder created stays pending
        /// until resolved.
        /// </summary>
        public FakeLookupKind()
        {
            _deferedLookupKinds.Add(this);
        }

        #endregion

        #region Events

        #region Updated

        /// <summary>
        /// Raised when the kind associated to this fake kind has been initialized.
        /// </summary>
        public event EventHandler Updated;

        #endregion

        #endregion
        #region Properties

        #region KeyType

        /// <summary>
        /// Not supported.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override Type KeyType
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region ItemType

        /// <summary>
        /// Not supported.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override Type ItemType
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region UIMode

        /// <summary>
        /// Not supported.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override LookupUIMode UIMode
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #endregion Properties
                
        #region Methods

        internal void OnUpdated()
        {
            if (this.Updated != null)
                this.Updated(this, EventArgs.Empty);
        }
        internal static void UpdateAll()
        {
            // Iterates a copy because resolved entries are removed from the list inside the loop;
            // unresolved ones stay for the next call.
            var array = new FakeLookupKind[_deferedLookupKinds.Count];
            _deferedLookupKinds.CopyTo(array);
            foreach (FakeLookupKind fakeLookupKind in array)
            {
                LookupKindBase lookupKind = Internal.LookupKinds.LookupKindsManagerInternal.GetKind(fakeLookupKind.Id);
                if (lookupKind != null)
                {
                    // Raised before removal; with no subscribers OnUpdated does nothing.
                    fakeLookupKind.OnUpdated();
                    _deferedLookupKinds.Remove(fakeLookupKind);
                }
            }
        }
        internal bool TryLoad()
        {
            try
            {
                // Any failure to load the assembly named by AssemblyName, such as a missing file
                // or a bad name, is reported as false instead of an exception.
                return Assembly.Load(AssemblyName) != null;
            }
            catch { return false; }
        }

        #endregion

        bool _hasAlreadyNotifiedFakeKind;
        /// <summary>
        /// Gets the type of the manager.
        /// </summary>
        /// <value>The type of the manager.</value>
        /// <exception cref="System.NotSupportedException"></exception>
        protected override Type GetManagerType()
        {
            // Outside design mode the flag is set before throwing; in design mode only the
            // exception is thrown.
            if (!DesignModeHelper.IsInDesignMode)
            {
                _hasAlreadyNotifiedFakeKind = true;
            }
            throw new NotSupportedException("The LookupKind " + Id + " has not been loaded yet !");
        }

        
    }
}
