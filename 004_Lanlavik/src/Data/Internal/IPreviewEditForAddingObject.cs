namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// An editable row whose preview-edit routed events can be silenced while it is being added.
    /// </summary>
    public interface IPreviewEditForAddingObject
    {
        /// <summary>Silences the preview-edit routed events (nests with <see cref="EnableRoutedEventPreviewEdit"/>).</summary>
        void DisableRoutedEventPreviewEdit();

        /// <summary>Undoes one <see cref="DisableRoutedEventPreviewEdit"/>.</summary>
        void EnableRoutedEventPreviewEdit();
    }
}
