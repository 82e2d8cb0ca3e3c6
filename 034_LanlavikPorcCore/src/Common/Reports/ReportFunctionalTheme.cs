using System;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Sous-partie de rapport à exporter que l'utilisateur peut selectionner.
    /// </summary>
    public class ReportFunctionalTheme
    {
        /// <summary>
        /// Id.
        /// </summary>
        public ReportFunctionalThemeId Id { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Catégorie de rapport associé.
        /// </summary>
        public ReportCategory ReportCategory { get; set; }

        /// <summary>
        /// Indique si ce thème est associé à un tableau particulier. Ex: l'annotation de rapport(l'évenement concerné par la note) service.
        /// </summary>
        public String ParameterType { get; set; }
    }
}
