namespace Lanlavik.Data
{
    /// <summary>
    /// An object edited in a transaction: <see cref="BeginEdit"/>, then <see cref="EndEdit"/> (commit) or
    /// <see cref="CancelEdit"/> (back to the values at the start of the edit).
    /// </summary>
    public interface IEditableObject : System.ComponentModel.IEditableObject
    {
        /// <summary>Starts an edit.</summary>
        new void BeginEdit();

        /// <summary>Puts back the values of the start of the edit and ends it.</summary>
        new void CancelEdit();

        /// <summary>Keeps the values and ends the edit.</summary>
        new void EndEdit();

        /// <summary>True between <see cref="BeginEdit"/> and the end of the edit.</summary>
        bool IsEditing { get; }

        /// <summary>True while the edit has changed a value.</summary>
        bool IsModifying { get; }

        /// <summary>True if the object is shown read-only.</summary>
        bool IsReadOnly { get; set; }

        /// <summary>True once the last validation accepted the object (false again when an edit starts).</summary>
        bool IsValidated { get; }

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
