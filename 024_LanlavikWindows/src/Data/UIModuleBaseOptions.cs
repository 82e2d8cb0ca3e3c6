namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Options of every module, given to its constructor (the immutable ones) or added later.
    /// </summary>
    public class UIModuleBaseOptions
    {
        /// <summary>
        /// The module's edits do not mark the form as modified and are not asked for at closing.
        /// </summary>
        public static readonly UIModuleOption NotNotifyEditing = new UIModuleOption("NotNotifyEditing", true);

        /// <summary>
        /// The module only shows its data.
        /// </summary>
        public static readonly UIModuleOption ReadOnly = new UIModuleOption("ReadOnly", true);

        /// <summary>
        /// The module saves when its validation scope is left, which then counts as valid only if the save succeeds.
        /// </summary>
        public static readonly UIModuleOption ValidationScopeStable = new UIModuleOption("ValidationScopeStable", true);

        /// <summary>
        /// For the derived option sets.
        /// </summary>
        protected UIModuleBaseOptions()
        {
        }
    }
}
