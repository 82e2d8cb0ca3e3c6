namespace Lanlavik.Reporting.NativeInterop
{
    /// <summary>
    /// The type of a field's value as the native report engine sends and reads it (its number in
    /// the engine's messages). Several names stand for one kind: text, date, image file, vector
    /// file and tiles each have two.
    /// </summary>
    public enum DataType
    {
        None = 0,
        Alphanumeric = 1,
        Text = Alphanumeric,
        Numeric = 2,
        DateTime = 3,
        Date = DateTime,
        Image = 4,
        ImageFile = Image,
        Vector = 5,
        VectorFile = Vector,
        VectFile = Vector,
        Enumeration = 6,
        Classified = Enumeration,
        TaxRegister = 7,
        Bool = 8,
        Tile = 9,
        TilesCollection = Tile,
        SvgImageFile = 10
    }
}
