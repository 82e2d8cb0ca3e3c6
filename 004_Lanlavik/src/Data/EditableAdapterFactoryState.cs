namespace Lanlavik.Data
{
    /// <summary>
    /// State of an adapter factory: whether its module is being edited.
    /// </summary>
    public enum EditableAdapterFactoryState
    {
        /// <summary>Not being edited.</summary>
        Default = 0,

        /// <summary>The module is being edited.</summary>
        BeingEdited = 1,
    }
}
