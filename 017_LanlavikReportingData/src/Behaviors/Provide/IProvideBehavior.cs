namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    /// <summary>
    /// Interface to implement on a remote computer to provide reportings. 
    /// Provide them mechanism.
    /// </summary>
    public interface IProvideBehavior : IBehavior, IRenderBehavior
    {
        #region Data splitting

        /// <summary>
        /// This notification is send in the event that the provider need to split data (size went to the maximum threshold).
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about reportings.</param>
        void NotifyDataBreak(object sender, SplitDataEventArgs e);

        /// <summary>
        /// This notification is send in the event that the size went to the maximum threshold and the DataSizeOutAction is set to Continue.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about reportings</param>
        void NotifyDataContinue(object sender, SplitDataEventArgs e);

        /// <summary>
        /// This notification notifies the size data called after each step processing.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about information data.</param>
        /// <remarks>Introduced in V9.8.0</remarks >
        void UpdateDataSize(object sender, UpdateDataSizeEventArgs e);

        #endregion


        #region Provide functions

        /// <summary>
        /// Allows to provide a reporting.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about the reporting.</param>
        void ProvideReport(object sender, ProvideReportEventArgs e);

        /// <summary>
        /// Allows to provide unique fields of a reporting.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the reporting.</param>
        void ProvideUniqueFieldsData(object sender, ProvideUniqueFieldsDataEventArgs e);

        /// <summary>
        /// Allows to provide the structure of a tiled image.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about the reporting.</param>
        /// <remarks>This method is fully dependant of the computer who call the method NeedTilesInfo.</remarks>
        void ProvideTilesInfoField(object sender, ProvideTilesInfoFieldEventArgs e);

        /// <summary>
        /// Allows to provide data to fill a tiled image.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about a tile.</param>
        /// <remarks>This method is fully dependant of the computer who call the method NeedTileData.</remarks>
        void ProvideTileDataField(object sender, ProvideTileDataFieldEventArgs e);

        /// <summary>
        /// Allows to provide description of the detail fields form a detail iteration.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about a detail iteration.</param>
        void ProvideDetailFieldsData(object sender, ProvideDetailFieldsDataEventArgs e);

        /// <summary>
        /// Allows to provide detail data form an enumeration of iteration.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about an enumeration of iteration.</param>
        void ProvideIterationOccurrenceData(object sender, ProvideIterationOccurrenceDataEventArgs e);

        /// <summary>
        /// Allows to provide detail data from an occurrence of iteration.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about an occurrence.</param>
        void ProvideArrayOccurrenceData(object sender, ProvideArrayOccurrenceDataEventArgs e);

        /// <summary>
        /// Allows to provide a detail data from a detail iteration.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about detail iteration.</param>
        void ProvideDetailOccurrenceData(object sender, ProvideDetailOccurrenceDataEventArgs e);

        /// <summary>
        /// Allows to provide format styles of field and iteration.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about format styles.</param>
        void ProvideDisplayFormatStyles(object sender, ProvideDisplayFormatStyleEventArgs e);

        /// <summary>
        /// Allows to provide format overload for field.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about format overload for field</param>
        void ProvideDisplayFormatOverload(object sender, ProvideDisplayFormatOverLoadEventArgs e);

        /// <summary>
        /// Allows to the graphic styles of graphic.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about graphic styles.</param>
        void ProvideGraphicStyles(object sender, ProvideGraphicStyleEventArgs e);

        /// <summary>
        /// Allows to the background for the detail style.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Argument about background style.</param>
        void ProvideBackground(object sender, ProvideBackgroundEventArgs e);

        #endregion  // Provide functions
    }
}
