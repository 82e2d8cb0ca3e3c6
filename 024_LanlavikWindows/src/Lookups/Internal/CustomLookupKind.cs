using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Controls;
using System.Windows;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.PropertyDescription;

namespace Lanlavik.Windows.Lookups.Internal
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Windows.Lookups.Internal.Events.Providers;


    /// <summary>
    /// Defines a custom lookup kind.
    /// </summary>
    abstract class CustomLookupKind<TKind> : LookupKindBase<TKind>
        where TKind : CustomLookupKind<TKind>, new()
    {
    }
}
