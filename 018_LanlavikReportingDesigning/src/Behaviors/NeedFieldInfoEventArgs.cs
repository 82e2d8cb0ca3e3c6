/*
 * Turns the designer's native requests for a field or an iteration into managed arguments, then
 * copies the answer back. Each constructor copies the command args into a new FieldInfo or
 * IterationInfo, which handlers may edit or replace. UpdateArgs then writes DesignCommandResult
 * and, when the info object is not null, its values into the same command args. The constructor
 * must therefore run before the handlers, and UpdateArgs after them, on one args object.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Reporting.Designing.NativeInterop;
using Lanlavik.Reporting.ReportDescription;

namespace Lanlavik.Reporting.Designing.Behaviors
{
    /// <summary>
    /// The designer asks for a field (to choose or to find): the request's field and iteration
    /// come in FieldInfos and IterationInfos; a handler that answers sets them and
    /// DesignCommandResult, and UpdateArgs hands them back to the designer.
    /// </summary>
    public class NeedFieldInfoEventArgs : DesignerEventArgs
    {
        public NeedFieldInfoEventArgs(NeedFieldCommandArgs args, IObjectProviderOwner objectProviderOwner)
            : base(objectProviderOwner)
        {
            // The engine's integers are cast straight to the enums, so a number with no named
            // member gives an unnamed enum value rather than an error. Advanced rich text wins
            // over allowed: IsAdvancedRichText true gives Advanced whatever IsRichTextAllowed
            // says, allowed alone gives Simple, and neither gives None.
            FieldInfos = new FieldInfo
            {
                Name = args.Name,
                Description = args.Description,
                IterationName = args.IterationName,
                FieldType = (FieldType)args.FieldType,
                FieldKinds = (FieldKinds)args.FieldKinds,
                Format = args.DisplayFormat,
                MaxLength = args.MaxCharLength,
                CanEdit = args.IsEditable,
                TypeRtf = args.IsAdvancedRichText ? TypeRtf.Advanced : args.IsRichTextAllowed ? TypeRtf.Simple : TypeRtf.None
            };
            // The iteration starts from the same IterationName as the field, so the two agree
            // until a handler changes one of them.
            IterationInfos = new IterationInfo { Name = args.IterationName, Alias = args.IterationAlias };
            DesignCommandResult = args.DesignCommandResult;
        }

        public FieldInfo FieldInfos { get; set; }

        public IterationInfo IterationInfos { get; set; }

        public DesignCommandResult DesignCommandResult { get; set; }

        internal void UpdateArgs(NeedFieldCommandArgs args)
        {
            // The result is copied even when FieldInfos is null, so a handler that clears
            // FieldInfos still reports its outcome while the args keep their original field
            // values.
            args.DesignCommandResult = DesignCommandResult;
            if (FieldInfos != null)
            {
                // Only field values go back here: neither IterationName nor IterationInfos is
                // written to args.
                args.Name = FieldInfos.Name;
                args.Description = FieldInfos.Description;
                args.DisplayFormat = FieldInfos.Format;
                args.FieldType = (int)FieldInfos.FieldType;
                args.FieldKinds = (int)FieldInfos.FieldKinds;
                args.MaxCharLength = FieldInfos.MaxLength;
                args.IsEditable = FieldInfos.CanEdit;
                // TypeRtf maps back onto two booleans: None gives false/false, Simple gives
                // true/false, Advanced gives true/true. So args that came in as advanced true with
                // allowed false go back with allowed true.
                args.IsRichTextAllowed = FieldInfos.TypeRtf != TypeRtf.None;
                args.IsAdvancedRichText = FieldInfos.TypeRtf == TypeRtf.Advanced;
            }
        }
    }

    /// <summary>
    /// The designer asks for an iteration (to choose or to find); UpdateArgs hands the answer back.
    /// </summary>
    public class NeedIterationInfoEventArgs : DesignerEventArgs
    {
        public NeedIterationInfoEventArgs(NeedIterationCommandArgs args, IObjectProviderOwner objectProviderOwner)
            : base(objectProviderOwner)
        {
            IterationInfos = new IterationInfo
            {
                Name = args.Name,
                Alias = args.Alias,
                ReservedName = args.ReservedName,
                Description = args.Description,
                NameFound = args.NameFound
            };
            DesignCommandResult = args.DesignCommandResult;
        }

        public IterationInfo IterationInfos { get; set; }

        public DesignCommandResult DesignCommandResult { get; set; }

        internal void UpdateArgs(NeedIterationCommandArgs args)
        {
            // As for fields, the result is written first and survives a null IterationInfos.
            args.DesignCommandResult = DesignCommandResult;
            if (IterationInfos != null)
            {
                args.Name = IterationInfos.Name;
                args.Alias = IterationInfos.Alias;
                args.ReservedName = IterationInfos.ReservedName;
                args.Description = IterationInfos.Description;
                args.NameFound = IterationInfos.NameFound;
            }
        }
    }
}
