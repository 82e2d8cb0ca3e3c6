namespace Lanlavik.Progiciel.Windows.Controls
{
    /// <summary>
	/// Décrit l’interface utilisée pour l’application.
	/// </summary>
	/// <remarks>Attention sur l'application Import tres doublée avec celle de Studio PAI on doit gérer ce contrôle principalement à partir des TaskView (Une valeur par défaut n'est pas forcément celle attendue).</remarks>
    public enum ApplicationModel
    {
        /// <summary>
        /// Décrit l'interface 2000
        /// </summary>
        Model2000,

        /// <summary>
        /// Décrit l'interface 2010
        /// </summary>
        Model2010
    }
}
