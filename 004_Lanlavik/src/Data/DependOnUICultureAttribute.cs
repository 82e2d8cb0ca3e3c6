using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Declares that a calculated text depends on the culture of the screens, so it is notified again when that
    /// culture changes (as every text property is, see <see cref="BindableObjectBase.RaiseAllDependOnUICulture"/>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class DependOnUICultureAttribute : Attribute
    {
    }
}
