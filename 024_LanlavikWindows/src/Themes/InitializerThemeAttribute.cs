/*
 * Assembly attribute, allowed several times. Its Initialize registers the assembly's simple name,
 * without version or culture, with ThemeHelper.
 */
using System;
using System.Reflection;
using Lanlavik.Runtime;

namespace Lanlavik.Windows.Themes
{
    [AttributeUsageAttribute(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class InitializerThemeAttribute : InitializerAttribute
    {
        public override void Initialize(Assembly assembly)
        {
            ThemeHelper.RegisterAssembly(assembly.GetName().Name);
        }
    }
}
