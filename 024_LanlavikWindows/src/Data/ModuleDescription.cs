namespace Lanlavik.Windows.Data
{
    using Lanlavik.ComponentModel;

    /// <summary>
    /// The name the input modules give their <see cref="UIModuleDescription{TModule}"/>: the module's scope and options.
    /// </summary>
    /// <typeparam name="TModule">Type of UIModule class.</typeparam>
    public class ModuleDescription<TModule> : UIModuleDescription<TModule> where TModule : class, new()
    {
        public ModuleDescription(ObjectScope scope, params UIModuleOption[] options)
            : base(scope, options)
        {
        }
    }
}
