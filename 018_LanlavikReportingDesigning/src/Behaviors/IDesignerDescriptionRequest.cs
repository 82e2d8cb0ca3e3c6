/*
 * Declares the handlers a host implements to answer a report designer. Each member has the
 * event-handler shape: it takes a sender and an arguments object that the handler fills in, such
 * as Handled and BusinessResult on the save and close arguments.
 */
using Lanlavik.Data;
using Lanlavik.Reporting.Designing.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Designing.NativeInterop;


namespace Lanlavik.Reporting.Designing.Behaviors
{
    public interface IDesignerDescriptionRequest
    {
        void DefineDesignerInterface(object sender, DefineDesignerInterfaceEventArgs e);
        void FormSaved(object sender, FormSavedEventArgs e);
        void DesignerClosing(object sender, CloseDesignerEventArgs e);

        #region Develop and Provide special context
        void NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e);
        void NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e);
        #endregion

        #region Ask for field usage
        /// <summary>
        /// Choosing and finding share one argument type per target, one for fields and one for
        /// iterations.
        /// </summary>
        void DoChooseField(object sender, NeedFieldInfoEventArgs e);
        void DoChooseIteration(object sender, NeedIterationInfoEventArgs e);
        void DoFindField(object sender, NeedFieldInfoEventArgs e);
        void DoFindIteration(object sender, NeedIterationInfoEventArgs e);
        #endregion
    }
}
