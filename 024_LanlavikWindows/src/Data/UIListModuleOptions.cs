/*
 * Declares the list-module options ItemSaveMode, which is not immutable, and ItemSaveConfirm,
 * which is immutable, and builds a single private instance in the static constructor.
 */
namespace Lanlavik.Windows.Data
{
    public class UIListModuleOptions : UIModuleBaseOptions
    {
        /// <summary>
        /// UIListModuleManager checks for this option when it handles Delete.
        /// </summary>
        public static readonly UIModuleOption ItemSaveMode = new UIModuleOption("ItemSaveMode", false);

        public static readonly UIModuleOption ItemSaveConfirm = new UIModuleOption("ItemSaveConfirm", true);

        private static readonly UIListModuleOptions Instance;

        protected UIListModuleOptions()
            : base()
        {
        }

        static UIListModuleOptions()
        {
            if (Instance == null)
            {
                Instance = new UIListModuleOptions();
            }
        }
    }
}
