namespace Lanlavik.Reporting.Data.Behaviors
{
    /// <summary>
    /// Interface to implement to provide custom rendering behavior on a remote computer.
    /// </summary>
    public interface IRenderBehavior
    {
        /// <summary>
        /// Notifies that a form was not generated.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the event.</param>
        void FormNotGenerated(object sender, FormNotGeneratedEventArgs e);

        /// <summary>
        /// Notifies a new pass.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the event.</param>
        void NewPassGeneration(object sender, NewPassGenerationEventArgs e);

        /// <summary>
        /// Notifies a generation step : called when a form is generated and after the call ProvideReport and before ReportLoaded.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the event.</param>
        void GenerationStep(object sender, GenerationStepEventArgs e);

        /// <summary>
        /// Called at each time the engine needs a page number. The user code must return
        /// a number for the page parameter (ie page = 32). This page number must have been already
        /// provided to the engine with ExportPageNumber
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the event.</param>
        void ProvidePageNumber(object sender, ProvidePageNumberEventArgs e);

        /// <summary>
        /// Notifies that a report was loaded.
        /// </summary>
        /// <param name="sender">Calling object.</param>
        /// <param name="e">Arguments about the event.</param>
        void ReportLoaded(object sender, ReportLoadedEventArgs e);
    }
}
