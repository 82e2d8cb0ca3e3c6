/*
 * Names where image field data comes from; several later members alias earlier ones, and
 * MemoryStream is pinned to 6.
 */
namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public enum ImageFieldDataSource
    {
        BmpData,
        EmfData,
        TilesData,
        PngData,
        JpgData,
        TilesCollection = TilesData,
        VectorFile = EmfData,
        Element,
        ImageField = Element,
        BinaryImage = BmpData,
        ByValue = ImageField,
        Control = Element,
        MemoryStream = 6,
    }
}
