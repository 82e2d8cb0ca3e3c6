namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Windows.Controls.Internal;

    /// <summary>
    /// Implémente un système de fabrication de descripteurs pour les ExtendedTreeView.
    /// </summary>
    internal class ExtendedTreeViewDescriptorFactory : TypeHandlerFactory<ExtendedTreeViewDescriptor>
    {
        /// <summary>
        /// Instancie le système de fabrication avec les descripteurs spécifiés.
        /// </summary>
        /// <param name="descriptors">Descripteurs devant être enregistrés dans le système.</param>
        public ExtendedTreeViewDescriptorFactory(IEnumerable<ExtendedTreeViewDescriptor> descriptors)
        {
            // Descriptors are registered in the order the sequence yields them.
            foreach (ExtendedTreeViewDescriptor item in descriptors)
            {
                this.RegisterHandler(item);
            }
        }

        /// <summary>
        /// Retourne le type de base utilisé par le descripteur spécifié.
        /// </summary>
        /// <param name="handler">Descripteur dont on souhaite obtenir le type.</param>
        /// <returns>Le type de base utilisé par le descripteur.</returns>
        protected override Type GetBaseType(ExtendedTreeViewDescriptor handler)
        {
            // Descriptors are matched against object types through this type.
            return handler.DescriptorType;
        }

        /// <summary>
        /// Retourne le bon descripteur à utiliser avec les instances du type de l'objet spécifié.
        /// </summary>
        /// <param name="obj">Objet sur lequel déterminé le descripteur à utiliser.</param>
        /// <returns>Descripteur devant être utilisé.</returns>
        internal ExtendedTreeViewDescriptor GetDescriptor(object obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            ExtendedTreeViewDescriptor result;
            Type objectType = obj.GetType();

            // Lookup uses the runtime type of obj, not its declared type. On the first miss the
            // best handler is resolved from the default one, and the result is cached, so later
            // calls for that type skip resolution.
            if (!this.GetCachedHandler(objectType, out result))
            {
                result = this.DetermineBestHandler(base.GetDefaultHandler(objectType), objectType);
                this.CacheHandler(objectType, result);
            }

            return result;
        }

        /// <summary>
        /// Retourne un IEnumerable de objets contenus par celui spécifié.
        /// </summary>
        /// <param name="obj">Objet dont on souhaite obtenir les sous-items.</param>
        /// <returns>IEnumerable de objets contenus par celui spécifié.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed.")]
        internal IEnumerable<object> GetSubItems(object obj)
        {
            var descriptor = this.GetDescriptor(obj);

            // GetDescriptor throws on a null obj but may still return null when no descriptor
            // fits. That case fails here instead of yielding an empty sequence.
            if (descriptor == null)
            {
                throw new NullReferenceException("No descriptor for this object !");
            }

            return descriptor.GetSubItems(obj);
        }
    }
}
