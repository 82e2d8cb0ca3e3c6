using System;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Lookup kind whose module shows its own picker (<see cref="ExternalLookupModule{TSelf,TEntity,TKey,TParams}"/>).
    /// </summary>
    public class ExternalLookupKind : LookupKindWithModule<ExternalLookupKind>
    {
        private Type _moduleType;

        public Type ModuleType
        {
            get { return _moduleType; }
            set
            {
                if (_moduleType == value)
                {
                    return;
                }

                // A new module type drops the module built for the old one.
                InternalModule = null;
                _moduleType = value;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override LookupUIMode UIMode
        {
            get { return LookupUIMode.External; }
        }

        protected override Type GetManagerType()
        {
            return typeof(ExternalLookupManager);
        }

        protected override Type GetModuleType()
        {
            return ModuleType;
        }
    }
}
