namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Interface to implement on a remote computer to request reportings. 
    /// Request them mechanism.
    /// </summary>
    public interface IRequestBehavior : IBehavior
    {
        /// <summary>
        /// Allows to ask a reporting to the remote computer.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the reporting to request.</param>
        void NeedReport(object sender, NeedReportEventArgs e);

        /// <summary>
        /// Allows to ask unique fields to the remote computer.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the reporting.</param>
        void NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e);

        /// <summary>
        /// Allows to ask detail fields with an iteration to the remote computer.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments a detail iteration.</param>
        void NeedDetailFieldsData(object sender, NeedDetailFieldsDataEventArgs e);

        /// <summary>
        /// Allows to ask for an enumeration of element (iteration) to the remote computer.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about an enumeration.</param>
        void NeedIterationOccurrenceData(object sender, NeedIterationOccurrenceDataEventArgs e);

        /// <summary>
        /// Allows to ask for an occurrence to the remote computer.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about an occurrence.</param>
        void NeedArrayOccurrenceData(object sender, NeedArrayOccurrenceDataEventArgs e);

        /// <summary>
        /// Allows to ask for a detail occurrence (we assume detail field).
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about a detail occurrence.</param>
        void NeedDetailOccurrenceData(object sender, NeedDetailOccurrenceDataEventArgs e);

        /// <summary>
        /// Allows to ask structure of a tiled image.
        /// </summary>
        /// <param name="sender">Calling object</param>
        /// <param name="e">Arguments about the tiled image.</param>
        void NeedTilesInfoField(object sender, NeedTilesInfoFieldEventArgs e);

        /// <summary>
        /// Allows to ask for data of a image tiled data.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about a tile.</param>
        void NeedTileDataField(object sender, NeedTileDataFieldEventArgs e);

        /// <summary>
        /// Allows to ask the format styles of field and iteration.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about format style.</param>
        void NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e);

        /// <summary>
        /// Allows to ask for the format overload of field.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the format overload.</param>
        void NeedDisplayFormatOverload(object sender, NeedDisplayFormatOverLoadEventArgs e);

        /// <summary>
        /// Allows to ask for graphic styles of a graphic.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the graphic styles.</param>
        void NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e);

        /// <summary>
        /// Allows to ask for background style.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about background style.</param>
        void NeedBackground(object sender, NeedBackgroundEventArgs e);
    }
}
