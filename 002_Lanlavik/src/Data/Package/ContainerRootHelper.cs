/*
 * Stores a package's root description as a DataContractSerializer XML entry named DescriptionModel
 * and reads it back. The package can be opened from a file path or from a stream. Both load
 * overloads open a reader through FileSetHelper and hand it to LoadDescription, which checks for
 * the entry, copies it into memory and deserializes it. Reader and serializer failures are turned
 * into PackageException. On every call, the serializer's known types are rebuilt by scanning the
 * loaded, non-dynamic assemblies for concrete ContainerDescription types. A description class can
 * therefore be read back only if its assembly is already loaded when the package is opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Lanlavik.IO;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Reads and writes the description of a backup package, kept in the package as its "DescriptionModel" entry.
    /// </summary>
    public static class ContainerRootHelper
    {
        /// <summary>Name of the package entry holding the description.</summary>
        internal const string DescriptionEntry = "DescriptionModel";

        /// <summary>
        /// Reads the description of the package file.
        /// </summary>
        public static ContainerRootDescription LoadDescriptionFromPackage(string packageFile)
        {
            // An empty path is rejected with the same ArgumentNullException as null.
            if (string.IsNullOrEmpty(packageFile))
            {
                throw new ArgumentNullException("packageFile");
            }
            try
            {
                // The using block disposes the reader before a FileSetException reaches the catch
                // below, including when LoadDescription itself throws.
                using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(packageFile))
                {
                    return LoadDescription(reader, packageFile);
                }
            }
            catch (FileSetException exception)
            {
                // Only FileSetException is rewrapped here, and the message names the path.
                // Exceptions of other types leave this method unchanged.
                throw new PackageException("The file " + packageFile + " is not a package.", exception);
            }
        }

        /// <summary>
        /// Reads the description of the package given as a stream.
        /// </summary>
        public static ContainerRootDescription LoadDescriptionFromPackage(Stream package)
        {
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }
            try
            {
                using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(package))
                {
                    // The literal "stream" takes the place of a file name in LoadDescription's
                    // error messages.
                    return LoadDescription(reader, "stream");
                }
            }
            catch (FileSetException exception)
            {
                throw new PackageException("The stream is not a package.", exception);
            }
        }

        /// <summary>
        /// Adds the description to the package being written (the writer reads it when it is saved).
        /// </summary>
        internal static void SaveDescriptionToPackage(ContainerRootDescription description, IFileSetWriter writer)
        {
            var stream = new MemoryStream();
            // The runtime type of the description is passed in so that it becomes a known type
            // even when the assembly scan did not pick it up.
            CreateSerializer(description.GetType()).WriteObject(stream, description);
            // Rewinding is required; otherwise the writer would start reading at the end of the
            // serialized data and store an empty entry.
            stream.Position = 0;
            writer.AddFileStream(DescriptionEntry, stream);
        }

        private static ContainerRootDescription LoadDescription(IFileSetReader reader, string name)
        {
            // A package without the entry fails here with a PackageException, before any copying
            // or deserialization.
            if (!reader.ContainsFile(DescriptionEntry))
            {
                throw new PackageException("The package " + name + " has no description.");
            }
            using (var stream = new MemoryStream())
            {
                // The whole entry is copied into memory and then rewound, so the serializer reads
                // a complete seekable copy from its first byte.
                reader.GetFileStream(DescriptionEntry, stream);
                stream.Position = 0;
                try
                {
                    // No extra type is passed, so only description types found in loaded
                    // assemblies can be deserialized. A stored subtype from an unloaded assembly
                    // fails with SerializationException.
                    return (ContainerRootDescription)CreateSerializer(null).ReadObject(stream);
                }
                catch (SerializationException exception)
                {
                    throw new PackageException("The description of the package " + name + " cannot be read.", exception);
                }
            }
        }

        /// <summary>
        /// Builds a serializer rooted at ContainerRootDescription whose known types are the scanned
        /// description types, plus descriptionType when it is given and not already among them.
        /// </summary>
        private static DataContractSerializer CreateSerializer(Type descriptionType)
        {
            var knownTypes = new List<Type>(DescriptionTypes());
            // The Contains check keeps the runtime type from being listed twice when the scan has
            // already found it.
            if (descriptionType != null && !knownTypes.Contains(descriptionType))
            {
                knownTypes.Add(descriptionType);
            }
            return new DataContractSerializer(typeof(ContainerRootDescription), knownTypes);
        }

        /// <summary>The description types of the loaded assemblies (types that fail to load are skipped).</summary>
        private static IEnumerable<Type> DescriptionTypes()
        {
            // Dynamic assemblies are left out of the scan. The assembly list is read on every
            // call, so assemblies loaded later are picked up.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException exception)
                {
                    // When only some types fail to load, the failed entries come back as nulls in
                    // Types. The types that did load are kept.
                    types = exception.Types.Where(t => t != null).ToArray();
                }
                catch (TypeLoadException)
                {
                    // An assembly whose type list cannot be read at all is skipped as a whole.
                    continue;
                }
                foreach (Type type in types)
                {
                    bool isDescription;
                    try
                    {
                        // Abstract types and open generic types are excluded, since the serializer
                        // needs concrete, closed types to create.
                        isDescription = typeof(ContainerDescription).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters;
                    }
                    catch (TypeLoadException)
                    {
                        // A type whose base chain cannot be resolved is skipped, not treated as a
                        // description.
                        continue;
                    }
                    if (isDescription)
                    {
                        // The types are yielded lazily; the List constructor in CreateSerializer
                        // runs the whole scan at once.
                        yield return type;
                    }
                }
            }
        }
    }
}
