using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Classe d'interface utilisateur introduit pour la création d'une vue
    /// </summary>
    public class UICreate
    {
        /// <summary>
        /// Clef primaire : Id de la vue
        /// </summary>
        [Key]
        public System.Guid Id { get; set; } 
        /// <summary>
        /// Nom de la vue
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Type de la vue
        /// </summary>
        public ViewKind Kind { get; set; }
    }
}
