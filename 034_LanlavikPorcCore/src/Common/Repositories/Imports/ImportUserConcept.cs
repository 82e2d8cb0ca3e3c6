namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using System;
    using Lanlavik.Porc.Core.Company;

    /// <summary>
    /// Représente un lien utilisateur sur un concept.
    /// </summary>
    public class ImportUserConcept
    {
        /// <summary>
        /// Obtient ou définit identifiant du domaine d'emprise de l'utilisateur.
        /// </summary>
        public int DomainId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du concept utilisateur. Celui-ci peut être un groupe d'élevages ou un élevage.
        /// </summary>
        public Guid ConceptId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'élevage! la base de donnée dont l'utilisateur est impacté.
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du groupe d'élevages à partir duquel l'utilisateur a été généré. 
        /// S'il est nul la généricité de l'utilisateur s'effectue via le dépôt EXPLOITATION d'un élevage
        /// </summary>
        public Guid FarmGroupId { get; set; }

        /// <summary>
        /// Obtient ou définit le type du groupe d'élevages( BatchKind ou DataBaseKind) si l'utilisateur est généré à partir d'un groupe d'élevages donné.
        /// Cette propriété n'est nécessaire que lorsque l'identifiant du groupe d'élevages (ref. FarmGroupId) est non nul.
        /// </summary>
        public FarmGroupType FarmGroupKind { get; set; }
    }
}
