namespace Lanlavik.ComponentModel
{
    using System;

    /// <summary>
    /// Représente la description d'un objet de référence.
    /// </summary>
    /// <typeparam name="TAncestorObject">Le type de l'objet de référence.</typeparam>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Ref")]
    public class RefObjectDescription<TAncestorObject> : IObjectDescription<TAncestorObject> where TAncestorObject : class
    {
        #region IObjectDescription<TAncestorObject>

        System.Type IObjectDescription.DescriptedType
        {
            get
            {
                return typeof(TAncestorObject);
            }
        }

        /// <summary>
        /// Obtient la portée de l'objet.
        /// </summary>
        public ObjectScope Scope
        {
            // A reference description is always application-scoped, so without a translation the
            // instance is shared per thread.
            get { return ObjectScope.Application; }
        }

        /// <summary>
        /// Original.
        /// </summary>
        private IObjectDescription _translateDescription;

        /// <summary>
        /// Obtient ou définit la description à utiliser à la place de la description courante.
        /// </summary>
        IObjectDescription IObjectDescription.TranlateDescription
        {
            get
            {
                return this._translateDescription;
            }

            set
            {
                this._translateDescription = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Traduit pour la description.
        /// </summary>
        /// <param name="bindedDescription">La description associée.</param>
        public void TranslateFor(IObjectDescription bindedDescription)
        {
            // The substitute's type must be assignable to TAncestorObject, or
            // InstanceFor<TAncestorObject> would fail when casting.
            if (!typeof(TAncestorObject).IsAssignableFrom(bindedDescription.DescriptedType))
            {
                throw new ArgumentException("Translation impossible entre ces deux descriptions d'objet!");
            }

            // ObjectContext.Translate follows this value before looking at any context dictionary,
            // so it overrides translations registered in contexts.
            _translateDescription = bindedDescription;
        }

        /// <summary>
        /// Obtient le type de la classe parente.
        /// <remarks>Aucun parent n'existe à cet endroit.</remarks>
        /// </summary>
        public Type OwnerType 
        {
            get 
            { 
                return null; 
            }
        }

        /// <summary>
        /// Obtient le nom de l'objet.
        /// <remarks>La reference d'objet est généré automatiquement.</remarks> 
        /// </summary>
        public string Name
        {
            get
            {
                // The name is always empty, so it cannot tell two reference descriptions apart.
                return string.Empty;
            }
        }
        #endregion
    }
}
