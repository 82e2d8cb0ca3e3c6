namespace Lanlavik.Data
{
    /// <summary>
    /// An object shown through an adapter it holds (e.g. a list of primitives through the list of their views).
    /// </summary>
    internal interface IObjectWithAdapter
    {
        /// <summary>
        /// The adapter showing the object.
        /// </summary>
        object GetAdapter();
    }
}
