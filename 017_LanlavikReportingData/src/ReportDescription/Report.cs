/*
 * Defines the root container of a report description and the ways to obtain one. LoadNative parses
 * an .ifm file or a stream through ReportDataDescriptionLoader, while Load and Save round-trip the
 * whole object graph with BinaryFormatter. GetGlobalLeft and GetGlobalTop turn a
 * container-relative position into a report-relative one by adding the offsets of every container
 * above the element. Both stop at the Report itself, so the report's own Left and Top are never
 * added.
 */
namespace Lanlavik.Reporting.Data.ReportDescription
{
    using Lanlavik.Reporting.Data.ReportDescription.Internal;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    [Serializable]
    public class Report : ContainerBase
    {
        /// <summary>
        /// Created with the report and readonly, so the collection instance is never replaced; its
        /// contents change only through Fields' internal Add and Clear.
        /// </summary>
        private readonly Fields _detailFields;
        public Fields DetailFields
        {
            get
            {
                return this._detailFields;
            }
        }

        public static Report LoadNative(string path)
        {
            // Existence is checked before the extension, so a missing file with the wrong
            // extension is reported as not found.
            if (!File.Exists(path))
            {
                throw new ReportingDataException("The Native Report file was not found.");
            }
            if (!path.EndsWith(".ifm", StringComparison.OrdinalIgnoreCase))
            {
                throw new ReportingDataException("The Native Report file have not the good extension.");
            }
            // FileShare.ReadWrite lets the file open while others have it open for writing; the
            // stream is disposed once the report is built.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return LoadNative(stream);
            }
        }

        public static Report LoadNative(Stream stream)
        {
            // Reading Length needs a seekable stream, and a zero-length stream is rejected before
            // any loader is created.
            if ((stream == null) || (stream.Length <= 0L))
            {
                throw new ReportingDataException("The Native Report stream can not be null or empty.");
            }
            ReportDataDescriptionLoader loader = new ReportDataDescriptionLoader();
            return loader.CreateReport(stream);
        }

        public static Report Load(string path)
        {
            if (!File.Exists(path))
            {
                throw new ReportingDataException("The .NET Report file was not found.");
            }
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return Load(stream);
            }
        }

        public static Report Load(Stream stream)
        {
            if ((stream == null) || (stream.Length <= 0L))
            {
                throw new ReportingDataException("The .NET Report stream can not be null or empty.");
            }
            // Rewinding lets a stream already read from, or just written by Save, be deserialized
            // from its start.
            stream.Seek(0L, SeekOrigin.Begin);
            BinaryFormatter formatter = new BinaryFormatter();
            return (Report)formatter.Deserialize(stream);
        }

        public void Save(string path)
        {
            // FileMode.Create truncates an existing file, and FileShare.None keeps others from
            // opening it while the report is written.
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                this.Save(stream);
            }
        }

        public void Save(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            // SetLength(0) discards old content so a shorter serialization leaves no trailing
            // bytes. After writing, the position returns to 0, so the same stream can be passed
            // straight to Load.
            stream.SetLength(0L);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, this);
            stream.Seek(0L, SeekOrigin.Begin);
        }

        public static int GetGlobalLeft(ReportElement element)
        {
            int left = 0;
            if (element == null)
            {
                return left;
            }
            // A container starts from 0 because it is itself the first parent visited by the loop
            // below, which adds its Left.
            ContainerBase parent = element as ContainerBase;
            if (parent == null)
            {
                Field field = element as Field;
                if (field != null)
                {
                    // A field directly inside a container contributes only its own Left. Inside an
                    // array or detail, that block's Left is added and the walk continues from the
                    // block's Parent. Example: a field at Left 5 in an array at Left 20, whose
                    // Parent is a container at Left 100 under the Report, gives 5 + 20 + 100 =
                    // 125.
                    parent = field.Parent as ContainerBase;
                    if (parent != null)
                    {
                        left = element.Left;
                    }
                    else
                    {
                        IterationArray array = field.Parent as IterationArray;
                        if (array != null)
                        {
                            parent = array.Parent as ContainerBase;
                            left = element.Left;
                            left += array.Left;
                        }
                        else
                        {
                            IterationDetail detail = field.Parent as IterationDetail;
                            if (detail != null)
                            {
                                parent = detail.Parent as ContainerBase;
                                left = element.Left;
                                left += detail.Left;
                            }
                        }
                    }
                }
                else
                {
                    // An array or detail passed directly starts from its own Left. Any other
                    // non-container element leaves left at 0 and parent null, so the result is 0.
                    IterationArray elementArray = element as IterationArray;
                    if (elementArray != null)
                    {
                        parent = elementArray.Parent as ContainerBase;
                        left = elementArray.Left;
                    }
                    else
                    {
                        IterationDetail elementDetail = element as IterationDetail;
                        if (elementDetail != null)
                        {
                            parent = elementDetail.Parent as ContainerBase;
                            left = elementDetail.Left;
                        }
                    }
                }
            }
            // Climbs until the Report or a null parent is reached. Each Parent above a container
            // is cast to ContainerBase, so it must be one.
            while ((parent != null) && !(parent is Report))
            {
                left += parent.Left;
                parent = (ContainerBase)parent.Parent;
            }
            return left;
        }

        /// <summary>
        /// Mirrors GetGlobalLeft using Top. Example: a detail at Top 40 inside a container at Top
        /// 300 directly under the Report gives 340, and a field at Top 10 inside that detail gives
        /// 350.
        /// </summary>
        public static int GetGlobalTop(ReportElement element)
        {
            int top = 0;
            if (element == null)
            {
                return top;
            }
            ContainerBase parent = element as ContainerBase;
            if (parent == null)
            {
                Field field = element as Field;
                if (field != null)
                {
                    parent = field.Parent as ContainerBase;
                    if (parent != null)
                    {
                        top = element.Top;
                    }
                    else
                    {
                        IterationArray array = field.Parent as IterationArray;
                        if (array != null)
                        {
                            parent = array.Parent as ContainerBase;
                            top = element.Top;
                            top += array.Top;
                        }
                        else
                        {
                            IterationDetail detail = field.Parent as IterationDetail;
                            if (detail != null)
                            {
                                parent = detail.Parent as ContainerBase;
                                top = element.Top;
                                top += detail.Top;
                            }
                        }
                    }
                }
                else
                {
                    IterationArray elementArray = element as IterationArray;
                    if (elementArray != null)
                    {
                        parent = elementArray.Parent as ContainerBase;
                        top = elementArray.Top;
                    }
                    else
                    {
                        IterationDetail elementDetail = element as IterationDetail;
                        if (elementDetail != null)
                        {
                            parent = elementDetail.Parent as ContainerBase;
                            top = elementDetail.Top;
                        }
                    }
                }
            }
            while ((parent != null) && !(parent is Report))
            {
                top += parent.Top;
                parent = (ContainerBase)parent.Parent;
            }
            return top;
        }

        /// <summary>
        /// Internal, so outside callers obtain reports through Load or LoadNative rather than
        /// constructing them.
        /// </summary>
        internal Report(string objName)
            : base(objName)
        {
            this._detailFields = new Fields();
        }
    }
}
