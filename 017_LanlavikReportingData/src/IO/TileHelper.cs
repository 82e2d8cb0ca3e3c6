using System;
using System.Drawing;
using System.IO;
using Lanlavik.Diagnostics;

namespace Lanlavik.Reporting.Data.IO
{
    public static class TileHelper
    {
        #region MS Bmp Related

        /// <summary>
        /// Méta-données du format BMP.
        /// le surplus de cette taille est déduit et renvoyé.
        /// </summary>
        public const int BmpHeaderFile = 14;

        /// <summary>
        /// Méta-données du format BMP.
        /// le surplus de cette taille est déduit et renvoyé.
        /// </summary>
        public const int BmpHeaderInfo = 40;

        /// <summary>
        /// Retourne la taille d'une tuile carrée dont le nombre de bytes est compris dans "maxSizeBmp".
        /// Le nombre de pixels de la tuile est :
        ///     (maxSizeBmp - headerFile - headerInfo)*8/24
        /// </summary>
        /// <param name="dpi">La Dpi à prendre en compte.</param>
        /// <param name="maxSizeBmp">La taille maximum autorisé pour le bmp en byte.</param>
        /// <returns>La taille maximale autorisé en pixel pour une tuile.</returns>
        public static Size GetDimTileForBmp(int dpi, int maxSizeBmp)
        {
            int pixelSize = 1;
            // At 162 bytes or less the tile falls back to 1x1 pixel; 162 minus the 54 header bytes
            // leaves 108 bytes, which is 36 pixels at 24 bits.
            if (maxSizeBmp > 162)
            {
                // Subtracts the 54 header bytes and divides by 3 bytes per pixel: 30054 gives
                // 10000 pixels, so the tile is 100x100. The dpi argument is not used.
                pixelSize = (maxSizeBmp - BmpHeaderFile - BmpHeaderInfo) * 8 / 24;
            }

            // la largeur et la hauteur sont les mêmes
            int side = (int)Math.Sqrt(pixelSize);

            return new Size(side, side);
        }

        #endregion

        public static Size GetSizeOfImage(string completImage)
        {
            // Throws on a missing file rather than returning an empty size.
            if (string.IsNullOrEmpty(completImage) || !File.Exists(completImage))
            {
                throw new ArgumentException("'GetSizeOfImage' must receive a valid and exist file's path.", "completImage");
            }

            Size size = new Size(0, 0);
            // The bitmap is disposed right away so the file is not left locked.
            using (Image img = new Bitmap(completImage))
            {
                size = new Size(img.Width, img.Height);
            }

            return size;
        }

        /// <summary>
        /// Déclenche le chargement et le découpage si nécessaire des tuiles.
        /// </summary>
        public static string ExtractTileFrom(string completImage, TilesInfo tilesInfo, int tileIndexColumn, int tileIndexLine)
        {
            string tilePath = string.Empty;

            // An invalid input returns an empty string, not an exception, so callers must check
            // for empty.
            if (string.IsNullOrEmpty(completImage) || !File.Exists(completImage) || tilesInfo == null)
            {
                return tilePath;
            }

            // A temporary file is created before drawing; on the error paths below it is deleted,
            // otherwise the caller owns it.
            string resultPath = Path.GetTempFileName();

            try
            {
                int tileWidth = tilesInfo.TileSize.Width;
                // The last column and the last line use LastTileSize; an index past the end is
                // treated as the last one.
                if (tileIndexColumn >= tilesInfo.TilesPerLine - 1)
                {
                    tileWidth = tilesInfo.LastTileSize.Width;
                }

                int tileHeight = tilesInfo.TileSize.Height;
                if (tileIndexLine >= tilesInfo.TileLines - 1)
                {
                    tileHeight = tilesInfo.LastTileSize.Height;
                }

                using (Image img = Image.FromFile(completImage))
                {
                    #region the coord
                    // A non-positive size in TilesInfo falls back to the real size of the image.
                    int sourceWidth = tilesInfo.SourceImageSize.Width;
                    if (sourceWidth <= 0)
                    {
                        sourceWidth = img.Width;
                    }
                    int sourceHeight = tilesInfo.SourceImageSize.Height;
                    if (sourceHeight <= 0)
                    {
                        sourceHeight = img.Height;
                    }

                    //Calcul des dimensions après découpage
                    int tileWidthWihoutCorrection = sourceWidth / tilesInfo.TilesPerLine + 1;
                    // With the +1, a width of 100 over 3 tiles gives tiles of 34, 34 and 32, so
                    // the last tile absorbs the rounding. Division by zero occurs when
                    // TilesPerLine or TileLines is 0.
                    int tileHeightWihoutCorrection = sourceHeight / tilesInfo.TileLines + 1;
                    int latestTileWidth = sourceWidth - tileWidthWihoutCorrection * (tilesInfo.TilesPerLine - 1);
                    int latestTileHeight = sourceHeight - tileHeightWihoutCorrection * (tilesInfo.TileLines - 1);

                    int xCoordinate = 0;
                    int yCoordinate = 0;
                    #endregion the coord

                    if (tilesInfo.FieldIsFProportionalStretch)
                    {
                        int imageXPosition = 0;
                        int imageYPosition = 0;
                        int newImageWidth = tilesInfo.FieldImageSize.Width;
                        int newImageHeight = tilesInfo.FieldImageSize.Height;

                        // Scale factors from the source size to the field size; the larger factor
                        // sets the fit, keeping the aspect ratio.
                        double widthScale = (double)sourceWidth / (double)tilesInfo.FieldImageSize.Width;
                        double heightScale = (double)sourceHeight / (double)tilesInfo.FieldImageSize.Height;

                        // A wider source keeps the field width and shrinks the height; it is
                        // centred vertically only when FieldIsCenter is set.
                        if (widthScale > heightScale)
                        {
                            newImageHeight = (int)(sourceHeight / widthScale);
                            if (tilesInfo.FieldIsCenter)
                            {
                                imageYPosition = (tilesInfo.FieldImageSize.Height - newImageHeight) / 2;
                            }
                        }
                        else if (widthScale < heightScale)
                        {
                            newImageWidth = (int)(sourceWidth / heightScale);
                            if (tilesInfo.FieldIsCenter)
                            {
                                imageXPosition = (tilesInfo.FieldImageSize.Width - newImageWidth) / 2;
                            }
                        }
                        using (Bitmap newImg = new Bitmap(tileWidth, tileHeight))
                        {
                            using (Graphics graphic = Graphics.FromImage(newImg))
                            {
                                // Shifting the whole scaled image by minus the tile offset means
                                // only this tile's part falls inside the bitmap.
                                xCoordinate = imageXPosition - tilesInfo.TileSize.Width * tileIndexColumn;
                                yCoordinate = imageYPosition - tilesInfo.TileSize.Height * tileIndexLine;
                                graphic.DrawImage(img, new Rectangle(xCoordinate, yCoordinate, newImageWidth, newImageHeight));
                            }
                            // The tile is saved in the source image's format.
                            newImg.Save(resultPath, img.RawFormat);
                        }
                    }
                    else if (tilesInfo.FieldIsCenter && !tilesInfo.FieldIsAutoSize && !tilesInfo.FieldIsStretch)
                    {
                        // Without stretching, the image is scaled by SourceToDestFactor and
                        // centred in the field, so the offsets can be negative when it is larger
                        // than the field.
                        int newImageWidth = (int)(sourceWidth * tilesInfo.SourceToDestFactor);
                        int newImageHeight = (int)(sourceHeight * tilesInfo.SourceToDestFactor);
                        int imageXPosition = (tilesInfo.FieldImageSize.Width - newImageWidth) / 2;
                        int imageYPosition = (tilesInfo.FieldImageSize.Height - newImageHeight) / 2;
                        using (Bitmap newImg = new Bitmap(tileWidth, tileHeight))
                        {
                            using (Graphics graphic = Graphics.FromImage(newImg))
                            {
                                //Dessin de l'image à la bonne position en fonction de la tuile demandée
                                xCoordinate = imageXPosition - tilesInfo.TileSize.Width * tileIndexColumn;
                                yCoordinate = imageYPosition - tilesInfo.TileSize.Height * tileIndexLine;
                                graphic.DrawImage(img, new Rectangle(xCoordinate, yCoordinate, newImageWidth, newImageHeight));
                            }
                            newImg.Save(resultPath, img.RawFormat);
                        }
                    }
                    else
                    {
                        // The plain case cuts the image at its source size with the uncorrected
                        // widths, not TileSize, and the last tile takes the remainder.
                        using (Bitmap newImg = new Bitmap(tileIndexColumn >= tilesInfo.TilesPerLine - 1 ? latestTileWidth : tileWidthWihoutCorrection, tileIndexLine >= tilesInfo.TileLines - 1 ? latestTileHeight : tileHeightWihoutCorrection))
                        {
                            using (Graphics graphic = Graphics.FromImage(newImg))
                            {
                                //Dessin de l'image à la bonne position en fonction de la tuile demandée
                                xCoordinate = -(tileWidthWihoutCorrection * tileIndexColumn);
                                yCoordinate = -(tileHeightWihoutCorrection * tileIndexLine);
                                graphic.DrawImage(img, new Point(xCoordinate, yCoordinate));
                            }
                            newImg.Save(resultPath, img.RawFormat);
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                // Read and memory failures (GDI+ reports bad images as OutOfMemoryException)
                // delete the temporary file and return an empty string; other exceptions propagate
                // and leave the file behind.
                Trace.Write(ex, Lanlavik.Diagnostics.TraceLevel.Verbose);
                //Problème de lecture de l'image, on supprime le fichier temporaire si il existe et on retourne une chaine vide
                if (File.Exists(resultPath))
                {
                    File.Delete(resultPath);
                }
                resultPath = string.Empty;
            }
            catch (OutOfMemoryException ex)
            {
                Trace.Write(ex, Lanlavik.Diagnostics.TraceLevel.Verbose);
                //Problème de lecture de l'image, on supprime le fichier temporaire si il existe et on retourne une chaine vide
                if (File.Exists(resultPath))
                {
                    File.Delete(resultPath);
                }
                resultPath = string.Empty;
            }
            finally
            {
                // Runs on both success and failure, so tilePath is the file path or empty.
                tilePath = resultPath;
            }

            return tilePath;
        }
    }
}
