using Lanlavik.Reporting.Designing.Behaviors;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Argument de l'évènement ProvideFieldInfo
    /// </summary>
    public class ProvideFieldInfoEventArgs : DesignerEventArgs
    {
        #region Property

        /// <summary>
        /// Description du champ
        /// </summary>
        public FieldInfo FieldInfos { get; set; }

        /// <summary>
        /// Description de l'itération
        /// </summary>
        public IterationInfo IterationInfos { get; private set; }

        /// <summary>
        /// Action associée au fournisseur de données
        /// </summary>
        public ActionOfProvide ActionOfProvide { get; private set; }

        /// <summary>
        /// Indique si l'action est annulé
        /// </summary>
        public bool Canceled { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Initialisation en copie d'un argument contenant la NeedFieldInfoEventArgs
        /// </summary>
        /// <param name="args">NeedFieldInfo Event arguments</param>
        public ProvideFieldInfoEventArgs(NeedFieldInfoEventArgs args)
            : this(args, ActionOfProvide.None)
        {

        }

        /// <summary>
        /// Initialiser
        /// </summary>
        /// <param name="args">NeedFieldInfo Event arguments</param>
        /// <param name="actionOfProvide">Action associée au fournisseur de données</param>
        public ProvideFieldInfoEventArgs(NeedFieldInfoEventArgs args , ActionOfProvide actionOfProvide)
            : base(args != null ? args.OwnerContext : null)
        {
            // The base constructor has already run with a null owner when args is null; the throw
            // here still rejects it.
            if (args == null)
            {
                throw new DesignerException("Provide field's info cann't be initialized without parameters.");
            }
            
            // Field and iteration are taken from the request, so a provider starts from what was
            // asked for.
            FieldInfos = args.FieldInfos;
            IterationInfos = args.IterationInfos;
            ActionOfProvide = actionOfProvide;
            // A provider must set Canceled explicitly to abandon the action.
            Canceled = false;
        }

        #endregion
    }
}
