/*
 * Acts as the base for objects that talk to the native report engine: outgoing commands go through
 * ExecuteToNativeWorld, and callbacks made during generation arrive at CallFromNativeWorld. Nearly
 * every handled callback follows one pattern: a command-specific args object parses the
 * separated-value argument string, a virtual hook decides, and the args object writes the reply,
 * given the hook's bool, into e.Result. Every hook here returns false, so a subclass overrides
 * only the callbacks it answers. Several command names throw NotImplementedException, and a
 * command name with no case leaves e.Result untouched.
 */
using System;

using Lanlavik.ComponentModel;
using Lanlavik.Reporting.Rendering.NativeInterop;
using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// L'objet permet de construire des rapports ou de traiter des requête de ce dernier durant sa génération
    /// </summary>
    public class NativeReporting : NativeObjectBase
    {        
        #region Internal Functions

        /// <summary>
        /// Exposes the protected ExecuteToNativeWorld to other code in the assembly, passing
        /// command and arguments through unchanged and returning the native reply string.
        /// </summary>
        internal string InternalExecuteToNativeWorld(string command, string arguments)
        {
            return ExecuteToNativeWorld(command, arguments);
        }

        #endregion

        #region protected override functions

        /// <summary>
        /// Methode permettant de traiter les requêtes envoyées par Delphi
        /// </summary>
        /// <param name="sender">Objet sender</param>
        /// <param name="e">Arguments de l'evenement</param>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // Dispatch is an exact, case-sensitive string match of e.Command against the Commands
            // constants; with no default section, an unknown command falls through without setting
            // e.Result or throwing.
            switch (e.Command)
            {
                case Commands.NeedArray:
                    NeedArrayCommandArgs needArraycommandArgs = new NeedArrayCommandArgs();
                    // Args are filled from e.Arguments before the hook runs, with this object
                    // passed in as well, so each hook receives already parsed arguments.
                    needArraycommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    bool result = NeedArray(needArraycommandArgs);
                    // WriteToSeparatedValue runs after the hook, so anything the hook stored on
                    // the args object is included in the reply along with the returned bool.
                    e.Result = needArraycommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedBackground:
                    NeedBackgroundCommandArgs needBackgroundcommandArgs = new NeedBackgroundCommandArgs();
                    needBackgroundcommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    // result was declared in the NeedArray section and is reused here because all
                    // sections of one switch share a single scope; declaring it again in a later
                    // section would not compile.
                    result = NeedBackground(needBackgroundcommandArgs);
                    e.Result = needBackgroundcommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedDetail:
                    NeedDetailCommandArgs needDetailcommandArgs = new NeedDetailCommandArgs();
                    needDetailcommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedDetail(needDetailcommandArgs);
                    e.Result = needDetailcommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedDisplayFormatStyle:
                    NeedDisplayFormatStyleCommandArgs needDisplayFormatStylecommandArgs = new NeedDisplayFormatStyleCommandArgs();
                    needDisplayFormatStylecommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedDisplayFormatStyle(needDisplayFormatStylecommandArgs);
                    e.Result = needDisplayFormatStylecommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedDisplayFormatOverload:
                    NeedDisplayFormatOverLoadCommandArgs needDisplayFormatOverLoadcommandArgs = new NeedDisplayFormatOverLoadCommandArgs();
                    needDisplayFormatOverLoadcommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedDisplayFormatOverLoad(needDisplayFormatOverLoadcommandArgs);
                    e.Result = needDisplayFormatOverLoadcommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedFieldData:
                    NeedFieldDataCommandArgs needFieldDatacommandArgs = new NeedFieldDataCommandArgs();
                    needFieldDatacommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedFieldData(needFieldDatacommandArgs);
                    e.Result = needFieldDatacommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedFieldTilesInfo:
                    NeedFieldTilesInfoCommandArgs needFieldTilesInfocommandArgs = new NeedFieldTilesInfoCommandArgs();
                    needFieldTilesInfocommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedFieldTilesInfo(needFieldTilesInfocommandArgs);
                    e.Result = needFieldTilesInfocommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedFieldTileData:
                    NeedFieldTileDataCommandArgs needFieldTileDatacommandArgs = new NeedFieldTileDataCommandArgs();
                    needFieldTileDatacommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedFieldTileData(needFieldTileDatacommandArgs);
                    e.Result = needFieldTileDatacommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedFieldEditAssistance:
                    // This command has no hook; any callback with this name fails with
                    // NotImplementedException instead of receiving a reply.
                    throw new NotImplementedException("NeedFieldEditAssistance not implemented");

                case Commands.NeedGenerateFileName:
                    NeedGenerateFileNameCommandArgs needGenerateFileNamecommandArgs = new NeedGenerateFileNameCommandArgs();
                    needGenerateFileNamecommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedGenerateFileName(needGenerateFileNamecommandArgs);
                    e.Result = needGenerateFileNamecommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedGraphicStyle:
                    NeedGraphicStyleCommandArgs needGraphicStylecommandArgs = new NeedGraphicStyleCommandArgs();
                    // Unlike the other sections, e.Arguments is not read here: the hook receives a
                    // freshly constructed NeedGraphicStyleCommandArgs, and the reply is built from
                    // whatever the hook sets on it.
                    result = NeedGraphicStyle(needGraphicStylecommandArgs);
                    e.Result = needGraphicStylecommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NeedIteration:
                    NeedIterationCommandArgs needIterationcommandArgs = new NeedIterationCommandArgs();
                    needIterationcommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedIteration(needIterationcommandArgs);
                    e.Result = needIterationcommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NotifyFormNotGenerated:
                    FormNotGeneratedCommandArgs formNotGeneratedcommandArgs = new FormNotGeneratedCommandArgs();
                    formNotGeneratedcommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = FormNotGenerated(formNotGeneratedcommandArgs);
                    e.Result = formNotGeneratedcommandArgs.WriteToSeparatedValue(result);
                    return;

                case Commands.NotifyNewPassGeneration:
                    NewPassGenerationCommandArgs newPassGenerationcommandArgs = new NewPassGenerationCommandArgs();
                    newPassGenerationcommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NewPassGeneration(newPassGenerationcommandArgs);
                    e.Result = newPassGenerationcommandArgs.WriteToSeparatedValue(result);
                    return;
                    
                case Commands.NeedReport:
                    NeedNativeReportCommandArgs needNativeReportCommandArgs = new NeedNativeReportCommandArgs();
                    needNativeReportCommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedReport(needNativeReportCommandArgs);
                    e.Result = needNativeReportCommandArgs.WriteToSeparatedValue(result);
                    // From here on sections end with break instead of return; since nothing
                    // follows the switch, both leave the method the same way.
                    break;

                // Both step commands share one args type and one hook, so an override of
                // GenerationStep sees steps from normal generation and from preview alike.
                case Commands.GenerationStep:
                case Commands.GenerationStepInPreview:
                    GenerationStepCommandArgs generationStepargs = new GenerationStepCommandArgs();
                    generationStepargs.ReadFromSeparatedValue(e.Arguments, this);
                    result = GenerationStep(generationStepargs);
                    e.Result = generationStepargs.WriteToSeparatedValue(result);
                    break;

                case Commands.FormAddTitleBookMark:
                    FormAddTitleBookMarkCommandArgs formAddTitleBookMarkCommandArgs = new FormAddTitleBookMarkCommandArgs();
                    formAddTitleBookMarkCommandArgs.ReadFromSeparatedValue(e.Arguments, this);
                    result = FormAddTitleBookMark(formAddTitleBookMarkCommandArgs);
                    e.Result = formAddTitleBookMarkCommandArgs.WriteToSeparatedValue(result);
                    break;

                case Commands.SynchronizeReport:
                    SynchronizeReportCommandArgs synchronizeReportargs = new SynchronizeReportCommandArgs();
                    synchronizeReportargs.ReadFromSeparatedValue(e.Arguments, this);
                    result = SynchronizeReport(synchronizeReportargs);
                    e.Result = synchronizeReportargs.WriteToSeparatedValue(result);
                    break;

                case Commands.NeedImageFileName:
                    NeedImageFileNameCommandArgs needImageFileNameargs = new NeedImageFileNameCommandArgs();
                    needImageFileNameargs.ReadFromSeparatedValue(e.Arguments, this);
                    result = NeedImageFileName(needImageFileNameargs);
                    e.Result = needImageFileNameargs.WriteToSeparatedValue(result);
                    break;

                case Commands.ComponentGenerated:
                    ComponentGeneratedCommandArgs componentGeneratedargs = new ComponentGeneratedCommandArgs();
                    componentGeneratedargs.ReadFromSeparatedValue(e.Arguments, this);
                    result = ComponentGenerated(componentGeneratedargs);
                    e.Result = componentGeneratedargs.WriteToSeparatedValue(result);
                    break;

                case Commands.ProvidePageNumber:
                    ProvidePageNumberCommandArgs providePageNumberargs = new ProvidePageNumberCommandArgs();
                    providePageNumberargs.ReadFromSeparatedValue(e.Arguments, this);
                    result = ProvidePageNumber(providePageNumberargs);
                    e.Result = providePageNumberargs.WriteToSeparatedValue(result);
                    break;

                case Commands.ReportLoaded:
                    ReportLoadedCommandArgs reportLoadedargs = new ReportLoadedCommandArgs();
                    reportLoadedargs.ReadFromSeparatedValue(e.Arguments, this);
                    result = ReportLoaded(reportLoadedargs);
                    e.Result = reportLoadedargs.WriteToSeparatedValue(result);
                    break;

                // None of these six commands has a hook, so overriding a virtual method cannot
                // answer them; a subclass would have to override CallFromNativeWorld itself to
                // handle them without the exception.
                case Commands.ProvideArray:
                    throw new NotImplementedException("ProvideArray not implmented");

                case Commands.ProvideArrayForReturnValue:
                    throw new NotImplementedException("ProvideArrayForReturnValue not implmented");

                case Commands.ProvideFieldData:
                    throw new NotImplementedException("ProvideFieldData not implmented");

                case Commands.ProvideIteration:
                    throw new NotImplementedException("ProvideIteration not implmented");

                case Commands.NeedListBoxData:
                    throw new NotImplementedException("NeedListBoxData not implmented");

                case Commands.NotifyFieldHelp:
                    throw new NotImplementedException("NotifyFieldHelp not implmented");
            }
        }

        #endregion

        #region virtual functions

        /// <summary>
        /// Default hooks: each returns false and changes nothing, so an unanswered callback's reply
        /// carries false together with the args exactly as parsed.
        /// </summary>
        protected virtual bool ReportLoaded(ReportLoadedCommandArgs args)
        {
            return false;
        }

        protected virtual bool ProvidePageNumber(ProvidePageNumberCommandArgs args)
        {
            return false;
        }

        protected virtual bool ComponentGenerated(ComponentGeneratedCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedImageFileName(NeedImageFileNameCommandArgs args)
        {
            return false;
        }

        protected virtual bool SynchronizeReport(SynchronizeReportCommandArgs args)
        {
            return false;
        }

        protected virtual bool FormAddTitleBookMark(FormAddTitleBookMarkCommandArgs args)
        {
            return false;
        }

        protected virtual bool GenerationStep(GenerationStepCommandArgs args)
        {
            return false;
        }

        protected virtual bool NewPassGeneration(NewPassGenerationCommandArgs args)
        {
            return false;
        }

        /// <summary>
        /// Hooks receive the parsed args and may both fill them and return true; the returned value
        /// is what CallFromNativeWorld passes to WriteToSeparatedValue.
        /// </summary>
        protected virtual bool NeedArray(NeedArrayCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedBackground(NeedBackgroundCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedDetail(NeedDetailCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedDisplayFormatStyle(NeedDisplayFormatStyleCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedDisplayFormatOverLoad(NeedDisplayFormatOverLoadCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedFieldData(NeedFieldDataCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedFieldTilesInfo(NeedFieldTilesInfoCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedFieldTileData(NeedFieldTileDataCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedGenerateFileName(NeedGenerateFileNameCommandArgs args)
        {
            return false;
        }

        /// <summary>
        /// An override here works on args that were never parsed from e.Arguments, as set up in
        /// CallFromNativeWorld.
        /// </summary>
        protected virtual bool NeedGraphicStyle(NeedGraphicStyleCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedIteration(NeedIterationCommandArgs args)
        {
            return false;
        }

        /// <summary>
        /// Reached through the NeedReport command, whose args type is NeedNativeReportCommandArgs.
        /// </summary>
        protected virtual bool NeedReport(NeedNativeReportCommandArgs args)
        {
            return false;
        }

        protected virtual bool FormNotGenerated(FormNotGeneratedCommandArgs args)
        {
            return false;
        }

        #endregion

        #region Nested Type

        /// <summary>
        /// Command names expected in incoming callbacks; changing a value changes which incoming
        /// string reaches each switch section in CallFromNativeWorld.
        /// </summary>
        internal static class Commands
        {
            public const string NeedArray = "NeedArray";
            public const string NeedBackground = "NeedBackground";
            public const string NeedDetail = "NeedDetail";
            public const string NeedDisplayFormatStyle = "NeedDisplayFormatStyle";
            public const string NeedDisplayFormatOverload = "NeedDisplayFormatOverload";
            public const string NeedFieldData = "NeedFieldData";
            public const string NeedFieldTilesInfo = "NeedFieldTilesInfo";
            public const string NeedFieldTileData = "NeedFieldTileData";
            public const string NeedFieldEditAssistance = "NeedFieldEditAssistance";  // Inutile pour l'instant
            public const string NeedGenerateFileName = "NeedGenerateFileName";
            public const string NeedGraphicStyle = "NeedGraphicStyle";
            public const string NeedIteration = "NeedIteration";
            public const string NeedReport = "NeedReport";
            public const string NotifyFormNotGenerated = "NotifyFormNotGenerated";
            public const string NotifyNewPassGeneration = "NotifyNewPassGeneration";
            public const string GenerationStep = "GenerationStep";
            public const string GenerationStepInPreview = "GenerationStepInPreview";
            public const string FormAddTitleBookMark = "FormAddTitleBookMark";
            public const string SynchronizeReport = "SynchronizeReport";
            public const string NeedImageFileName = "NeedImageFileName";
            public const string ComponentGenerated = "ComponentGenerated";
            public const string ProvidePageNumber = "ProvidePageNumber";
            public const string ReportLoaded = "ReportLoaded";
            public const string ProvideArray = "ProvideArray"; // Inutile pour l'instant
            public const string ProvideArrayForReturnValue = "ProvideArrayForReturnValue"; //Inutile pour l'instant
            public const string ProvideFieldData = "ProvideFieldData"; // Inutile pour l'instant
            public const string ProvideIteration = "ProvideIteration"; // Inutile pour l'instant
            public const string NeedListBoxData = "NeedListBoxData"; // Inutile pour l'instant
            public const string NotifyFieldHelp = "NotifyFieldHelp"; // Inutile pour l'instant

            /// <summary>
            /// GetIterationSortField has no section in CallFromNativeWorld, so an incoming callback
            /// with this name matches nothing and leaves e.Result as it was;
            /// GetIterationSortFieldCommandArgs writes an iteration's description, design name,
            /// name and sort field number, and reads back the existence flag, name and type.
            /// </summary>
            public const string GetIterationSortField = "GetIterationSortField";
        }
        #endregion
    }
}
