/*
 * Registry and factory for one service type per closed generic type argument. Each type argument
 * gets its own static Description root, whose entries are keyed by the upper-cased id.
 * Registration binds an id entry to a concrete description. It can first preload a plugin assembly
 * through DocumentManager.PreloadPlugin, and it refuses to overwrite an existing binding unless
 * replace is set. GetService looks up the id entry, falls back to the root Description when that
 * entry has no bound description, and creates the instance through one ObjectContext created on
 * first use.
 */
using Lanlavik.ComponentModel;
using System;
namespace Lanlavik.Windows.DocumentManagement
{
    internal static class DocumentServiceHelper<TGDPictureService> where TGDPictureService : class
    {
      /// <summary>
      /// Static fields in a generic class are separate for each type argument, so each service
      /// interface has its own root and context.
      /// </summary>
      internal static readonly RefObjectDescriptionEx<TGDPictureService> Description = new RefObjectDescriptionEx<TGDPictureService>(ObjectScope.Local);
      private static ObjectContext _context;
 
        private static IObjectDescription<TGDPictureService> GetServiceDescription(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentNullException("id");
            }
            
            // Upper-casing makes ids case-insensitive: "Abc" and "ABC" reach the same entry.
            string idKey = id.ToUpperInvariant();
            IObjectDescription<TGDPictureService> result = Description[idKey];
            // An entry with no bound description falls back to the root Description.
            if (result.TranlateDescription == null)
            {
                result = Description;
            }
            
            return result;
        }
       
        internal static TGDPictureService GetService(string id)
        {        
            IObjectDescription<TGDPictureService> description = GetServiceDescription(id);
            TGDPictureService result = InstanceFor(description);

            return result;
        }
       
        private static T InstanceFor<T>(IObjectDescription<T> description) where T : class
        {
            if (_context == null)
            {
                _context = new ObjectContext(null);
            }
            return _context.InstanceFor(description);
        }
 
        /// <summary>
        /// Enregistre une description de service pour être instanciée plus tard.
        /// </summary>
        internal static void RegistrerServiceDescription(string assemblyName, string typeName, bool needsPreload, bool replace, string id)
        {
            // When the preload reports false, registration is silently skipped and the id stays
            // unbound.
            if (DocumentManager.PreloadPlugin(assemblyName, needsPreload) == false)
            {
                return;
            }
            // Builds a description from the assembly and type names, in the root's registered-type
            // scope.
            IObjectDescription<TGDPictureService> description = new ReflectionTypeDescription<TGDPictureService>(Description.RegisteredTypeScope, assemblyName, typeName);
            RegistrerServiceDescription(description, replace, id);
        }
        internal static void RegistrerServiceDescription(IObjectDescription bindedDescription, bool replace, string id)
        {
            if (bindedDescription == null)
            {
                throw new ArgumentNullException("bindedDescription");
            }
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentNullException("id");
            }
            string idKey = id.ToUpperInvariant();
            // Without replace, an id that already has a bound description raises
            // InvalidOperationException with a localized message.
            if (replace == false)
            {
                IObjectDescription<TGDPictureService> existingDescription = Description[idKey];
                if (existingDescription.TranlateDescription != null)
                {
                    string message = Lanlavik.FrameworkResources.Instance.GetString("DocumentManagement.Scanner.DescrptionIdAlreadyRegistered", id);
                    throw new InvalidOperationException(message);
                }
            }
            // Binds the id entry to the given description; with replace set, any earlier binding
            // is overwritten.
            Description[idKey].TranslateFor(bindedDescription);
        }
     
    }
}
