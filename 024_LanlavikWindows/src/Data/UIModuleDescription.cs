namespace Lanlavik.Windows.Data
{
    using Lanlavik.ComponentModel;
    using Lanlavik.ComponentModel.Internal;

    /// <summary>
    /// Descriptor of UIModule.
    /// </summary>
    /// <typeparam name="TModule">Type of UIModule class.</typeparam>
    public class UIModuleDescription<TModule> : ObjectDescriptionBase<TModule> where TModule : class, new()
    {
        private readonly UIModuleOption[] _moduleOptions;

        /// <summary>
        /// Initializes a new instance of the UIModuleDescription class.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="options">The module options.</param>
        public UIModuleDescription(ObjectScope scope, params UIModuleOption[] options)
            : base(scope)
        {
            // The options array is stored by reference, so later changes to the caller's array are
            // seen by CreateInstance. It may be empty.
            _moduleOptions = options;
        }

        /// <summary>
        /// Method used to create instance of Class.
        /// </summary>
        /// <returns>The instance.</returns>
        protected override TModule CreateInstance()
        {
            // The cast to object passes the options array as one argument rather than letting it
            // be expanded into a params argument list. The "as" cast yields null when the created
            // instance is not a TModule.
            var result = TypeDescriptorManager.GetInstance(typeof(TModule)).CreateInstance((object)_moduleOptions);
            return result as TModule;
        }
    }
}
