/*
 * Builds display trees of FileSetElementInfo nodes that describe what a file-set package holds,
 * each node carrying a name, an index and label/value ComplementInfos. LoadBackup runs only when
 * the physical tree has a "DescriptionModel" node: it loads the package description from the
 * stream and mirrors its container/element hierarchy through the recursive CreateBackupContainer
 * into the entity's logical content. LoadReport finds "IFM" nodes under each top-level physical
 * element, reads each one from the reader into memory and loads it as a Report. It then hangs
 * field, iteration, array and detail subtrees under that node using the private Create* builders,
 * which call one another recursively. GetElement is the depth-first search both loaders use to
 * test for and locate nodes.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Data.Package;
using Lanlavik.IO;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Class helper qui permet de retourner les contenus d'un fileset.
    /// </summary>
    public static class FileSetPackageHelper
    {
        /// <summary>
        /// Cle id provider qui permet de recuperer dans le package l'information.
        /// </summary>
        public static readonly string KeyIdProvider = "IdProvider";

        /// <summary>
        /// Cle id data qui permet de recuperer dans le package l'information.
        /// </summary>
        public static readonly string KeyIdData = "IdData";

        /// <summary>
        /// Cle uncompress size qui permet de recuperer dans le package l'information.
        /// </summary>
        public static readonly string KeyUncompressSize = "UncompressSize";

        /// <summary>
        /// Cle used compression qui permet de recuperer dans le package l'information.
        /// </summary>
        public static readonly string KeyUsedCompression = "UsedCompression";

        /// <summary>
        /// Cle used value qui permet de recuperer dans le package l'information.
        /// </summary>
        public static readonly string KeyUsedValue = "UsedValue";

        /// <summary>
        /// Cree un content detail.
        /// </summary>
        /// <param name="details">Details.</param>
        /// <param name="nameSpace">Name space.</param>
        /// <param name="indexStart">Index start.</param>
        /// <returns>Element.</returns>
        private static FileSetElementInfo CreateDetails(IterationDetails<IterationDetail> details, string nameSpace, int indexStart)
        {
            // The container takes the current counter value and the counter then moves on, so
            // children start one higher; the int is a copy, so nothing here advances the caller's
            // counter.
            var content = new FileSetElementInfo(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.Details"), indexStart++);
            FileSetElementInfo childElement = null;

            content.Content = new Collection<FileSetElementInfo>();

            foreach (IterationDetail detail in details)
            {
                // Each detail consumes three counter values: one in its name, one as its index and
                // one for its fields node. Example: indexStart 3 gives the container 3, then the
                // first detail is named with 4, indexed 5 and its fields get 6, and the second
                // detail uses 7, 8 and 9.
                var internalName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", content.InternalName, indexStart++);
                childElement = new FileSetElementInfo(internalName, indexStart++);

                // Booleans render as "True" or "False" whatever the culture, so only the numeric
                // positions below need InvariantCulture.
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "IsDataCompleted", Value = detail.IsDataCompleted.ToString() });
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "IsLeaf", Value = detail.IsLeaf.ToString() });
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "IsRoot", Value = detail.IsRoot.ToString() });
                // InvariantCulture keeps the position text identical on every machine regardless
                // of the user's locale.
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "GlobalTop", Value = detail.GlobalTop.ToString(CultureInfo.InvariantCulture) });
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "GlobalLeft", Value = detail.GlobalLeft.ToString(CultureInfo.InvariantCulture) });

                content.Content.Add(childElement);

                // DataSource is optional, so when present it is appended after the position
                // entries and readers cannot rely on a fixed entry count.
                if (detail.DataSource != null)
                {
                    childElement.ComplementInfos.Add(new ComplementInfo { Label = "DataSource", Value = detail.DataSource.ToString() });
                }

                // The detail's fields node receives the namespace unchanged, so field names are
                // prefixed the same way as their parent iteration's fields.
                childElement.Content.Add(CreateFields(detail.Fields, nameSpace, indexStart++));
            }

            return content;
        }

        /// <summary>
        /// Cree un content array.
        /// </summary>
        /// <param name="arrays">Arrays.</param>
        /// <param name="nameSpace">Name space.</param>
        /// <param name="indexStart">Index start.</param>
        /// <returns>Element.</returns>
        private static FileSetElementInfo CreateArrays(IterationArrays<IterationArray> arrays, string nameSpace, int indexStart)
        {
            var content = new FileSetElementInfo(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.Arrays"), indexStart++);

            content.Content = new Collection<FileSetElementInfo>();

            // The collection is enumerated as ReportElement and cast back, so an element of
            // another type would throw InvalidCastException here.
            foreach (ReportElement reportElement in arrays)
            {
                var array = (IterationArray)reportElement;

                // These flags go on the shared Arrays container, not on a per-array node, so each
                // array appends its own pair: two arrays give four entries in enumeration order.
                content.ComplementInfos.Add(new ComplementInfo { Label = "IsRoot", Value = array.IsRoot.ToString() });
                content.ComplementInfos.Add(new ComplementInfo { Label = "IsLeaf", Value = array.IsLeaf.ToString() });

                // An array without fields adds no child node and does not advance the counter;
                // only its flags on the container remain.
                if (array.Fields.Count > 0)
                {
                    content.Content.Add(CreateFields(array.Fields, nameSpace, indexStart++));
                }
            }

            return content;
        }

        /// <summary>
        /// Cree un content field.
        /// </summary>
        /// <param name="fields">Fields.</param>
        /// <param name="nameSpace">Name space.</param>
        /// <param name="indexStart">Index start.</param>
        /// <returns>Element.</returns>
        private static FileSetElementInfo CreateFields(Fields fields, string nameSpace, int indexStart)
        {
            var content = new FileSetElementInfo(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.Fields"), indexStart++);
            FileSetElementInfo childElement = null;

            content.Content = new Collection<FileSetElementInfo>();

            foreach (Field field in fields)
            {
                // With a null or empty namespace the bare field name is used; otherwise it is
                // dotted onto the namespace, so namespace "A.B" and field "F" give "A.B.F".
                childElement = new FileSetElementInfo(string.IsNullOrEmpty(nameSpace) ? field.Name : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", nameSpace, field.Name), indexStart++);
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "DataColumnName", Value = field.DataColumnName });
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "FieldType", Value = field.FieldType.ToString() });
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "GlobalLeft", Value = field.GlobalLeft.ToString(CultureInfo.InvariantCulture) });
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "GlobalTop", Value = field.GlobalTop.ToString(CultureInfo.InvariantCulture) });
                content.Content.Add(childElement);
            }

            return content;
        }

        /// <summary>
        /// Cree un content iteration.
        /// </summary>
        /// <param name="iterations">Iterations.</param>
        /// <param name="nameSpace">Name space.</param>
        /// <param name="indexStart">Index start.</param>
        /// <returns>Element.</returns>
        private static FileSetElementInfo CreateIterations(Iterations<Iteration> iterations, string nameSpace, int indexStart)
        {
            // Unlike the other builders the counter is not advanced here; it is incremented at the
            // top of each loop pass instead.
            var content = new FileSetElementInfo(ApplicationResources.Instance.GetString("Application.FileSetViewerForm.Iterations"), indexStart);

            content.Content = new Collection<FileSetElementInfo>();

            foreach (ReportElement reportElement in iterations)
            {
                var iteration = (Iteration)reportElement;

                // Incrementing before creating the child gives the first iteration indexStart + 1,
                // one above the container.
                indexStart++;

                var childElement = new FileSetElementInfo(iteration.Name, indexStart);

                childElement.Content = new Collection<FileSetElementInfo>();
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "ParentDataSourceColumnName", Value = iteration.ParentDataSourceColumnName });
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "ConditionText", Value = iteration.ConditionText });
                childElement.ComplementInfos.Add(new ComplementInfo { Label = "IsDataCompleted", Value = iteration.IsDataCompleted.ToString() });

                // Each sub-collection is added only when non-empty, so the child's Content lists
                // present sections in the fixed order iterations, fields, arrays, details.
                if (iteration.IterationChilds.Count > 0)
                {
                    // The nested call receives the child's own index and its namespace extended by
                    // this iteration's name, so names accumulate down the tree: iteration "A"
                    // containing "B" with field "F" yields "A.B.F". The nested container reuses
                    // this child's index, and counting inside it does not come back here. Example:
                    // indexStart 0 gives the container 0 and the first child 1; a nested container
                    // also gets 1, then fields get 1, arrays 2 and details 3, and the next sibling
                    // gets 5.
                    childElement.Content.Add(CreateIterations(iteration.IterationChilds, string.IsNullOrEmpty(nameSpace) ? iteration.Name : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", nameSpace, iteration.Name), indexStart));
                }

                if (iteration.Fields.Count > 0)
                {
                    // Fields, arrays and details each take the current value and then bump it, so
                    // skipped sections do not leave gaps.
                    childElement.Content.Add(CreateFields(iteration.Fields, string.IsNullOrEmpty(nameSpace) ? iteration.Name : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", nameSpace, iteration.Name), indexStart++));
                }

                if (iteration.ArrayChilds.Count > 0)
                {
                    childElement.Content.Add(CreateArrays(iteration.ArrayChilds, string.IsNullOrEmpty(nameSpace) ? iteration.Name : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", nameSpace, iteration.Name), indexStart++));
                }

                if (iteration.DetailChilds.Count > 0)
                {
                    childElement.Content.Add(CreateDetails(iteration.DetailChilds, string.IsNullOrEmpty(nameSpace) ? iteration.Name : string.Format(CultureInfo.InvariantCulture, "{0}.{1}", nameSpace, iteration.Name), indexStart++));
                }

                content.Content.Add(childElement);
            }

            return content;
        }

        /// <summary>
        /// Cree un content a partir d'un package.
        /// </summary>
        /// <param name="elementDescription">Element a traiter.</param>
        /// <param name="contentBackup">Contenu backup deja existant.</param>
        public static void CreateBackupContainer(ElementBaseDescription elementDescription, Collection<FileSetElementInfo> contentBackup)
        {
            // Null input adds nothing and raises no error, which also ends the recursion quietly
            // for a null child description.
            if (elementDescription == null || contentBackup == null)
            {
                return;
            }

            // Nodes are named after the runtime type of the description and all use index 0, since
            // only the tree shape matters for backups.
            var content = new FileSetElementInfo(new[] { elementDescription.GetType().Name }, 0);

            // The node joins the parent before it is filled, so siblings keep the order of the
            // parent's Descriptions.
            contentBackup.Add(content);

            var containerDescription = elementDescription as ContainerDescription;

            // Containers record their provider id and recurse into each child description; plain
            // elements record data id, sizes and compression instead. A description of neither
            // type gets only its business infos.
            if (containerDescription != null)
            {
                content.ComplementInfos.Add(new ComplementInfo { Label = KeyIdProvider, Value = containerDescription.IdProvider.ToString() });

                foreach (ElementBaseDescription description in containerDescription.Descriptions)
                {
                    CreateBackupContainer(description, content.Content);
                }
            }
            else
            {
                var elementDescriptionEntity = elementDescription as ElementDescription;

                if (elementDescriptionEntity != null)
                {
                    content.ComplementInfos.Add(new ComplementInfo { Label = KeyIdData, Value = elementDescriptionEntity.IdData });
                    // Sizes are written with InvariantCulture so they read the same on any locale.
                    content.ComplementInfos.Add(new ComplementInfo { Label = KeyUncompressSize, Value = elementDescriptionEntity.UncompressSize.ToString(CultureInfo.InvariantCulture) });
                    content.ComplementInfos.Add(new ComplementInfo { Label = KeyUsedCompression, Value = elementDescriptionEntity.UsedCompression.ToString(CultureInfo.InvariantCulture) });
                    content.ComplementInfos.Add(new ComplementInfo { Label = KeyUsedValue, Value = elementDescriptionEntity.UsedValue });
                }
            }

            // Business infos are appended after the type-specific keys for every node, with their
            // labels taken as they stand.
            foreach (BusinessInfo businessInfo in elementDescription.BusinessInfos)
            {
                content.ComplementInfos.Add(new ComplementInfo { Label = businessInfo.Label, Value = businessInfo.Value });
            }
        }

        /// <summary>
        /// Retourner l'element dans la collection d'element qui satisfait le validateur.
        /// </summary>
        /// <param name="elements">Collection d'element a parser.</param>
        /// <param name="match">Validateur d'element.</param>
        /// <returns>Element satisfaisant le validateur.</returns>
        public static FileSetElementInfo GetElement(System.Collections.Generic.IEnumerable<FileSetElementInfo> elements, Predicate<FileSetElementInfo> match)
        {
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            if (elements == null)
            {
                throw new ArgumentNullException("elements");
            }

            // Pre-order depth-first search: a node is tested before its descendants, and its
            // descendants before its later siblings. Example: roots [A with child B, C] and a
            // predicate matching both B and C return B.
            foreach (FileSetElementInfo element in elements)
            {
                if (match(element))
                {
                    return element;
                }

                // Nodes with a null Content are treated as leaves, so the recursive call never
                // receives a null collection.
                if (element.Content != null)
                {
                    var found = GetElement(element.Content, match);

                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            // Null means no node anywhere in the tree matched.
            return null;
        }

        /// <summary>
        /// Charge un backup.
        /// </summary>
        /// <param name="originalFile">Fichier backup.</param>
        /// <param name="entity">Entity concernee.</param>
        /// <exception cref="ArgumentNullException">
        /// Entity null.
        /// </exception>
        public static void LoadBackup(Stream originalFile, FileSetPackageInfo entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // Contrôler la présence de la description du modèle
            if (GetElement(entity.PhysicalContent, content => string.Equals(content.Name, "DescriptionModel", StringComparison.Ordinal)) != null)
            {
                // Récupérer la description du package backup
                var backupDescription = ContainerRootHelper.LoadDescriptionFromPackage(originalFile);

                // Ajouter dans le contenu logique la description du package backup
                var backupContent = new Collection<FileSetElementInfo>();

                // A non-null description produces exactly one root node, which holds the whole
                // backup hierarchy.
                CreateBackupContainer(backupDescription, backupContent);

                // The logical content is replaced as a whole, not merged with whatever the entity
                // held before.
                entity.LogicalContent = backupContent;

                // Ajouter dans ComplementInfos les informations Business du package backup
                var element = backupContent.FirstOrDefault(element1 => string.Equals(element1.Name, backupDescription.GetType().Name));

                // The root node is found by the type name it was created with, and its entries
                // (provider or data ids plus business infos) become the entity-level infos.
                if (element != null)
                {
                    entity.ComplementInfos = element.ComplementInfos;
                }
            }
        }

        /// <summary>
        /// Charge un report.
        /// </summary>
        /// <param name="fileSetReader">Fichier backup.</param>
        /// <param name="entity">Entity concernee.</param>
        /// <exception cref="ArgumentNullException">
        /// Entity null.
        /// Stream null.
        /// </exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void LoadReport(IFileSetReader fileSetReader, FileSetPackageInfo entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            if (fileSetReader == null)
            {
                throw new ArgumentNullException("fileSetReader");
            }

            // This first search only decides whether any "IFM" node exists anywhere; the loop
            // below then locates one per top-level element.
            if (GetElement(entity.PhysicalContent, content => string.Equals(content.Name, "IFM", StringComparison.Ordinal)) != null)
            {
                FileSetElementInfo childElement = null;

                // Each top-level element's Content must be non-null, because GetElement throws
                // ArgumentNullException for a null collection and this call sits outside the try.
                foreach (var element in entity.PhysicalContent)
                {
                    // Only descendants are searched, not the top-level element itself, and only
                    // the first "IFM" match under each element is loaded.
                    childElement = GetElement(element.Content, content => string.Equals(content.Name, "IFM", StringComparison.Ordinal));

                    // Nodes whose internal name is not a file in the reader are skipped without
                    // error.
                    if (childElement != null && fileSetReader.ContainsFile(childElement.InternalName))
                    {
                        // Récupérer la description du report
                        Stream fileMemoryStream = null;

                        try
                        {
                            fileMemoryStream = new MemoryStream();
                            // The file is copied into memory first, so the report is parsed from
                            // an in-memory buffer rather than from the reader's own stream.
                            fileSetReader.GetFileStream(childElement.InternalName, fileMemoryStream);

                            // Rewinding is needed because copying leaves the position at the end,
                            // and reading from there would find no data.
                            fileMemoryStream.Seek(0, SeekOrigin.Begin);
                            using (var streamReader = new StreamReader(fileMemoryStream))
                            {
                                // The StreamReader now owns the memory stream and disposes it with
                                // itself; clearing the local keeps the finally block from
                                // disposing it a second time.
                                fileMemoryStream = null;

                                // The index counts only sections actually added, so if Fields is
                                // empty the DetailFields node gets index 0.
                                var index = 0;
                                var report = Report.LoadNative(streamReader.BaseStream);

                                childElement.ComplementInfos.Add(new ComplementInfo { Label = "ConditionText", Value = report.ConditionText });
                                // Any earlier children of the IFM node are discarded, so loading
                                // twice rebuilds the subtree instead of duplicating it.
                                childElement.Content = new Collection<FileSetElementInfo>();

                                if (report != null)
                                {
                                    if (report.Fields.Count > 0)
                                    {
                                        // A null namespace leaves top-level field names
                                        // unprefixed.
                                        childElement.Content.Add(CreateFields(report.Fields, null, index++));
                                    }

                                    if (report.DetailFields.Count > 0)
                                    {
                                        childElement.Content.Add(CreateFields(report.DetailFields, null, index++));
                                    }

                                    if (report.IterationChilds.Count > 0)
                                    {
                                        childElement.Content.Add(CreateIterations(report.IterationChilds, null, index++));
                                    }

                                    if (report.ArrayChilds.Count > 0)
                                    {
                                        childElement.Content.Add(CreateArrays(report.ArrayChilds, null, index++));
                                    }

                                    if (report.DetailChilds.Count > 0)
                                    {
                                        childElement.Content.Add(CreateDetails(report.DetailChilds, null, index++));
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // The stream is still set only when a failure happened before the
                            // reader took ownership, so the stream is disposed exactly once on
                            // every path.
                            if (fileMemoryStream != null)
                            {
                                fileMemoryStream.Dispose();
                            }
                        }
                    }
                }
            }
        }
    }
}
