/*
 * Connects the designer's native side to managed code through named string commands. Calls
 * arriving from native code go through CallFromNativeWorld. It matches the command name, parses
 * the argument string into a typed arguments object and hands that object to a virtual hook. It
 * then writes the hook's boolean answer back into the result string through the same arguments
 * object. Every hook returns false here, so a subclass must override the ones it handles. Calls in
 * the other direction go through InternalExecuteToNativeWorld.
 */
using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.Reporting.Designing.NativeInterop
{
    public class NativeDesigner : NativeObjectBase
    {
        /// <summary>
        /// These names are compared exactly against e.Command by a case-sensitive string switch.
        /// They must match the strings the native side sends, or the call falls to the default
        /// case.
        /// </summary>
        internal static class Commands
        {
            public const string NotifyFormSaved = "NotifyFormSaved";
            public const string NotifyCloseDesigner = "NotifyCloseDesigner";

            public const string NeedChooseField = "NeedChooseField";
            public const string NeedFindField = "NeedFindField";
            public const string NeedChooseIteration = "NeedChooseIteration";
            public const string NeedFindIteration = "NeedFindIteration";
            public const string NeedDisplayFormatStyle = "NeedDisplayFormatStyle";
            public const string NeedGraphicStyle = "NeedGraphicStyle";
        }

        /// <summary>
        /// Lets other code in this assembly reach ExecuteToNativeWorld from the base class. It
        /// passes the command and argument strings through unchanged and returns the reply.
        /// </summary>
        internal string InternalExecuteToNativeWorld(string command, string arguments)
        {
            return this.ExecuteToNativeWorld(command, arguments);
        }

        /// <summary>
        /// Each case keeps the same order: create the arguments object, fill it from e.Arguments
        /// while passing this designer, run the hook, then write the result. Reading must come
        /// before the hook, because the hook sees only the parsed object.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            switch (e.Command)
            {
                case Commands.NotifyFormSaved:
                    FormSavedCommandArgs formSavedArgs = new FormSavedCommandArgs();
                    formSavedArgs.ReadFromSeparatedValue(e.Arguments, this);
                    bool formSavedResult = FormSaved(formSavedArgs);
                    e.Result = formSavedArgs.WriteToSeparatedValue(formSavedResult);
                    return;
                case Commands.NotifyCloseDesigner:
                    CloseDesignerCommandArgs closeDesignerArgs = new CloseDesignerCommandArgs();
                    closeDesignerArgs.ReadFromSeparatedValue(e.Arguments, this);
                    bool closeDesignerResult = CloseDesigner(closeDesignerArgs);
                    e.Result = closeDesignerArgs.WriteToSeparatedValue(closeDesignerResult);
                    return;
                case Commands.NeedDisplayFormatStyle:
                    NeedDesignDisplayFormatStyleCommandArgs needDisplayFormatStyleArgs = new NeedDesignDisplayFormatStyleCommandArgs();
                    needDisplayFormatStyleArgs.ReadFromSeparatedValue(e.Arguments, this);
                    bool needDisplayFormatStyleResult = NeedDisplayFormatStyle(needDisplayFormatStyleArgs);
                    e.Result = needDisplayFormatStyleArgs.WriteToSeparatedValue(needDisplayFormatStyleResult);
                    return;
                case Commands.NeedGraphicStyle:
                    // Here e.Arguments is not read, so the hook receives a newly constructed
                    // arguments object.
                    NeedDesignGraphicStyleCommandArgs needGraphicStyleArgs = new NeedDesignGraphicStyleCommandArgs();
                    bool needGraphicStyleResult = NeedGraphicStyle(needGraphicStyleArgs);
                    e.Result = needGraphicStyleArgs.WriteToSeparatedValue(needGraphicStyleResult);
                    return;
                // The choose and find field commands share NeedFieldCommandArgs and differ only in
                // which hook runs. The iteration pair below works the same way with
                // NeedIterationCommandArgs.
                case Commands.NeedChooseField:
                    NeedFieldCommandArgs needChooseFieldArgs = new NeedFieldCommandArgs();
                    needChooseFieldArgs.ReadFromSeparatedValue(e.Arguments, this);
                    bool needChooseFieldResult = NeedChooseField(needChooseFieldArgs);
                    e.Result = needChooseFieldArgs.WriteToSeparatedValue(needChooseFieldResult);
                    return;
                case Commands.NeedFindField:
                    NeedFieldCommandArgs needFindFieldArgs = new NeedFieldCommandArgs();
                    needFindFieldArgs.ReadFromSeparatedValue(e.Arguments, this);
                    bool needFindFieldResult = NeedFindField(needFindFieldArgs);
                    e.Result = needFindFieldArgs.WriteToSeparatedValue(needFindFieldResult);
                    return;
                case Commands.NeedChooseIteration:
                    NeedIterationCommandArgs needChooseIterationArgs = new NeedIterationCommandArgs();
                    needChooseIterationArgs.ReadFromSeparatedValue(e.Arguments, this);
                    bool needChooseIterationResult = NeedChooseIteration(needChooseIterationArgs);
                    e.Result = needChooseIterationArgs.WriteToSeparatedValue(needChooseIterationResult);
                    return;
                case Commands.NeedFindIteration:
                    NeedIterationCommandArgs needFindIterationArgs = new NeedIterationCommandArgs();
                    needFindIterationArgs.ReadFromSeparatedValue(e.Arguments, this);
                    bool needFindIterationResult = NeedFindIteration(needFindIterationArgs);
                    e.Result = needFindIterationArgs.WriteToSeparatedValue(needFindIterationResult);
                    return;
                // An unknown command returns without setting e.Result, leaving it as the caller
                // supplied it.
                default:
                    return;
            }
        }

        /// <summary>
        /// The default hook answers false. The answer is then written through the same args object
        /// the hook received.
        /// </summary>
        protected virtual bool FormSaved(FormSavedCommandArgs args)
        {
            return false;
        }

        protected virtual bool CloseDesigner(CloseDesignerCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedChooseField(NeedFieldCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedFindField(NeedFieldCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedChooseIteration(NeedIterationCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedFindIteration(NeedIterationCommandArgs args)
        {
            return false;
        }

        /// <summary>
        /// The format-style and graphic-style hooks follow the same pattern and return false unless
        /// overridden.
        /// </summary>
        protected virtual bool NeedDisplayFormatStyle(NeedDesignDisplayFormatStyleCommandArgs args)
        {
            return false;
        }

        protected virtual bool NeedGraphicStyle(NeedDesignGraphicStyleCommandArgs args)
        {
            return false;
        }
    }
}
