/*
 * Declares the internal RemoveAddingWhenCanceling option, created with isImmutable set to false,
 * and builds a single private instance in the static constructor.
 */
namespace Lanlavik.Windows.Data
{
    public class UIItemModuleOptions : UIModuleBaseOptions
    {
        internal static readonly UIModuleOption RemoveAddingWhenCanceling = new UIModuleOption("RemoveAddingWhenCanceling", false);

        private static readonly UIItemModuleOptions Instance;

        protected UIItemModuleOptions()
            : base()
        {
        }

        /// <summary>
        /// Runs once when the type is first used and creates the instance through the protected
        /// constructor.
        /// </summary>
        static UIItemModuleOptions()
        {
            if (Instance == null)
            {
                Instance = new UIItemModuleOptions();
            }
        }
    }
}
