namespace Lanlavik.Data
{
    /// <summary>
    /// Edit steps of an editable row while it is being added to a list, for the framework.
    /// </summary>
    internal interface IEditableObjectInternal : IEditableObject
    {
        /// <summary>Starts the edit of a row just created.</summary>
        void BeginEditNew();

        /// <summary>Ends the edit of a row being added.</summary>
        void ForceEndEditOnAdding();
    }
}
