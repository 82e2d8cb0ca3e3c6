using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    /// <summary>
    /// View of a reporting editor (the lookup of the editors whose formats an import or export reads).
    /// </summary>
    public class RepositoryEditorView : EntityViewBase<RepositoryEditor>
    {
        public static readonly EntityValueProperty<RepositoryEditor, RepositoryEditorView, int> IdProperty = new EntityValueProperty<RepositoryEditor, RepositoryEditorView, int>("Id");

        public static readonly EntityValueProperty<RepositoryEditor, RepositoryEditorView, string> CodeProperty = new EntityValueProperty<RepositoryEditor, RepositoryEditorView, string>("Code");

        public static readonly EntityValueProperty<RepositoryEditor, RepositoryEditorView, string> NameProperty = new EntityValueProperty<RepositoryEditor, RepositoryEditorView, string>("Name");

        public int Id
        {
            get { return GetValue(IdProperty); }
        }

        public string Code
        {
            get { return GetValue(CodeProperty); }
        }

        public string Name
        {
            get { return GetValue(NameProperty); }
        }

        /// <summary>
        /// Text of the editor in the lookup: its name, else its code.
        /// </summary>
        public string Label
        {
            get { return string.IsNullOrEmpty(Name) ? Code : Name; }
        }
    }
}
