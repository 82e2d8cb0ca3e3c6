namespace Lanlavik.Data
{
    /// <summary>
    /// An object edited in a transaction: <see cref="BeginEdit"/>, then <see cref="EndEdit"/> (commit) or
    /// <see cref="CancelEdit"/> (back to the values at the start of the edit).
    /// </summary>
    public interface IEditableObject
    {
        /// <summary>Starts an edit.</summary>
        void BeginEdit();

        /// <summary>Puts back the values of the start of the edit and ends it.</summary>
        void CancelEdit();

        /// <summary>Keeps the values and ends the edit.</summary>
        void EndEdit();

        /// <summary>True between <see cref="BeginEdit"/> and the end of the edit.</summary>
        bool IsEditing { get; }

        /// <summary>True while the edit has changed a value.</summary>
        bool IsModifying { get; }

        /// <summary>True if the object has something to save.</summary>
        bool IsRecordable { get; }

        /// <summary>
        /// Where the edit stands.
        /// </summary>
        EditState EditState { get; }

        /// <summary>
        /// Validates the object: false if a rule refuses it.
        /// </summary>
        bool Validate(System.Globalization.CultureInfo cultureInfo);
    }
}
