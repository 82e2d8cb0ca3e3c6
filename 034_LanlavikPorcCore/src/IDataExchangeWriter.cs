namespace Lanlavik.Porc.Core
{
    /// <summary>
    /// Writer of a data-exchange export file (VSI, IRTA...): each kind of export writer derives from it
    /// and formats its own data into a stream.
    /// </summary>
    public interface IDataExchangeWriter
    {
    }
}
