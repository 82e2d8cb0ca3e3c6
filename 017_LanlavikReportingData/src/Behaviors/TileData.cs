using System;
using System.Drawing;
using System.Globalization;
using Lanlavik.Reporting.Data.IO;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors
{
    /// <summary>
    /// S'occupe de convertir les données du champ image en une série de tuile qui seront ensuite placées en contexte
    /// sous forme de fichier temporaire.
    /// Chaque fichier temporaire est accessible via un nom sous la forme : image_1_1
    /// tel que l'image 1_1 represente la première image. Les tuiles sont numérotées dans les deux dimensions en commençant à 1.
    /// </summary>
    public class TileData
    {
        #region Properties

        /// <summary>
        /// Never assigned by any code in this class, so it stays null unless set elsewhere through
        /// reflection or a derived type.
        /// </summary>
        public Field ImageField { get; private set; }
        public Point? LeftTopCorner { get; private set; }

        /// <summary>
        /// Tile column index; the constructor stores it as given with no range check.
        /// </summary>
        public int TileIndexColumn { get; private set; }

        public int TileIndexLine { get; private set; }

        public TilesInfo TilesInfo { get; private set; }

        /// <summary>
        /// Le nom de la tuile.
        /// </summary>
        public string TileName { get; private set; }

        /// <summary>
        /// Les données à tuiliser
        /// </summary>
        public object TileValue { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Stores every argument as given; nulls are accepted here and only GetId rejects a null
        /// image field.
        /// </summary>
        public TileData(Field imageField, int tileIndexColumn, int tileIndexLine, TilesInfo tilesInfo, string tileName, object tileValue)
        {
            ImageField = imageField;
            TileIndexColumn = tileIndexColumn;
            TileIndexLine = tileIndexLine;
            TilesInfo = tilesInfo;
            TileName = tileName;
            TileValue = tileValue;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Recomputed on each read from ImageField and the two indexes, so it fails with
        /// ArgumentNullException when ImageField is null.
        /// </summary>
        public string Id { get { return GetId(ImageField, TileIndexColumn, TileIndexLine); } }

        /// <summary>
        /// Renvoi l'Id de la tuile à l'indice indiqué pour le champ image donnée en entrée.
        /// Id de tuile = "nom du champ image"_"indice de tuile qui se déduit du parcours des index de colonne et ligne de tuile".
        /// </summary>
        /// <param name="imageField">Champ de type image.</param>
        /// <param name="tileIndexColumn">Index en colonne de la tuile.</param>
        /// <param name="tileIndexLine">Index en ligne de la tuile.</param>
        public static string GetId(Field imageField, int tileIndexColumn, int tileIndexLine)
        {
            if (imageField == null)
            {
                throw new ArgumentNullException("imageField");
            }

            // For a field with Id "img" and indexes 2 and 3 this yields "img_2_3"; the current
            // culture applies to the number formatting.
            return string.Format(CultureInfo.CurrentCulture, "{0}_{1}", imageField.Id, GetIndexId(tileIndexColumn, tileIndexLine));
        }

        /// <summary>
        /// Renvoi l'Id de l'indice de la tuile à l'indice indiqué.
        /// Id de l'indice de tuile = "indice en colonne de tuile"_"indice en ligne de tuile".
        /// </summary>
        /// <param name="tileIndexColumn">Index en colonne de la tuile.</param>
        /// <param name="tileIndexLine">Index en ligne de la tuile.</param>
        public static string GetIndexId(int tileIndexColumn, int tileIndexLine)
        {
            // Column comes first, then line: (2, 3) gives "2_3", and negative indexes keep their
            // minus sign.
            return string.Format(CultureInfo.CurrentCulture, "{0}_{1}", tileIndexColumn, tileIndexLine);
        }

        #endregion
    }
}
