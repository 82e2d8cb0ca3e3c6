namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{
    /// <summary>
    /// Paramètres de récupération des types de distribution de robots d'allaitement
    /// </summary>
    public class NursingRobotParam
    {
        /// <summary>
        /// Formule visible dans l'interface de saisie.
        /// </summary>
        public bool OnlyVisible { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public NursingRobotParam()
        {
            // Defaults to true, so a freshly built parameter asks only for robots marked visible
            // unless the caller sets it to false.
            OnlyVisible = true;
        }
    }
}
