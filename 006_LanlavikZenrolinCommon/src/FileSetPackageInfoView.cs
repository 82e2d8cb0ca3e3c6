using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Lanlavik.Data;
using Lanlavik.Data.Package;
using Lanlavik.IO;
using Lanlavik.Zenrolin.Common;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Zenrolin.Common
{
    public class FileSetPackageInfoView : EntityViewBase<FileSetPackageInfo>
    {
        #region View Properties

        /// <summary />
        public TypeViewerControl TypeViewerControl
        {
            get;
            set;
        }

        /// <summary />
        public ContainerRootDescription ContainerRootDescription
        {
            get;
            private set;
        }

        /// <summary />
        public FileSetElementInfoView SelectedElement
        {
            get { return GetValue(SelectedElementProperty); }
            set { SetValue(SelectedElementProperty, value); }
        }

        /// <summary />
        public static readonly ViewValueProperty<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfoView> SelectedElementProperty =
            new ViewValueProperty<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfoView>("SelectedElement");

        /// <summary />
        public FileSetElementInfoView SelectedContent
        {
            get { return GetValue(SelectedContentProperty); }
            set { SetValue(SelectedContentProperty, value); }
        }

        /// <summary />
        public static readonly ViewValueProperty<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfoView> SelectedContentProperty =
            new ViewValueProperty<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfoView>("SelectedContent");

        /// <summary />
        public string SelectedElementContent
        {
            get { return this.GetValue(SelectedElementContentProperty); }
            set { this.SetValue(SelectedElementContentProperty, value); }
        }

        /// <summary />
        public static readonly ViewBase<FileSetPackageInfo>.ViewValueProperty<FileSetPackageInfoView, string> SelectedElementContentProperty =
            new ViewBase<FileSetPackageInfo>.ViewValueProperty<FileSetPackageInfoView, string>("SelectedElementContent");

        /// <summary />
        public RightType DisplayContentRights
        {
            get { return this.GetValue(DisplayContentRightsProperty); }
            set { this.SetValue(DisplayContentRightsProperty, value); }
        }

        /// <summary />
        public static readonly ViewBase<FileSetPackageInfo>.ViewValueProperty<FileSetPackageInfoView, RightType> DisplayContentRightsProperty =
            new ViewBase<FileSetPackageInfo>.ViewValueProperty<FileSetPackageInfoView, RightType>("DisplayContentRights");

        /// <summary />
        public string DisplayedContent
        {
            get { return this.GetValue(DisplayedContentProperty); }
            set { this.SetValue(DisplayedContentProperty, value); }
        }

        /// <summary />
        public static readonly ViewBase<FileSetPackageInfo>.ViewValueProperty<FileSetPackageInfoView, string> DisplayedContentProperty =
            new ViewBase<FileSetPackageInfo>.ViewValueProperty<FileSetPackageInfoView, string>("DisplayedContent");

        /// <summary />
        public FileSetElementInfo DisplayedElement
        {
            get { return this.GetValue(DisplayedElementProperty); }
            set { this.SetValue(DisplayedElementProperty, value); }
        }

        /// <summary />
        public static readonly ViewBase<FileSetPackageInfo>.ViewValueProperty<FileSetPackageInfoView, FileSetElementInfo> DisplayedElementProperty =
            new ViewBase<FileSetPackageInfo>.ViewValueProperty<FileSetPackageInfoView, FileSetElementInfo>("DisplayedElement");

        #endregion

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FileSetPackageInfo, FileSetPackageInfoView> FileSetPackageInfoViewInstance =
            new EntityInstanceProperty<FileSetPackageInfo, FileSetPackageInfoView>();

        #region Properties

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PathFile
        {
            get { return GetValue(PathFileProperty); }
            set { SetValue(PathFileProperty, value); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FileSetPackageInfo, FileSetPackageInfoView, string> PathFileProperty =
            new EntityValueProperty<FileSetPackageInfo, FileSetPackageInfoView, string>("PathFile");

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public long? SizeFile
        {
            get { return GetValue(SizeFileProperty); }
            set { SetValue(SizeFileProperty, value); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FileSetPackageInfo, FileSetPackageInfoView, long?> SizeFileProperty =
            new EntityValueProperty<FileSetPackageInfo, FileSetPackageInfoView, long?>("SizeFile");

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FileSetElementInfoView> PhysicalContent
        {
            get { return GetValue(PhysicalContentProperty); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfo, FileSetElementInfoView> PhysicalContentProperty =
            new EntityListProperty<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfo, FileSetElementInfoView>("PhysicalContent");

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FileSetElementInfoView> LogicalContent
        {
            get { return GetValue(LogicalContentProperty); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfo, FileSetElementInfoView> LogicalContentProperty =
            new EntityListProperty<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfo, FileSetElementInfoView>("LogicalContent");

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ComplementInfoView> ComplementInfos
        {
            get { return GetValue(ComplementInfosProperty); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<FileSetPackageInfo, FileSetPackageInfoView, ComplementInfo, ComplementInfoView> ComplementInfosProperty =
            new EntityListProperty<FileSetPackageInfo, FileSetPackageInfoView, ComplementInfo, ComplementInfoView>("ComplementInfos");

        #endregion

        static FileSetPackageInfoView()
        {
            FileSetPackageInfoViewInstance.Initialized += FileSetPackageInfoViewInstance_Initialized;
            SelectedElementProperty.Changed += SelectedElementProperty_Changed;
            SelectedContentProperty.Changed += SelectedContentProperty_Changed;
        }

        private static void SelectedContentProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfoView> e)
        {
            if (e.EntityView.DisplayContentRights != RightType.Undefined
                && e.EntityView.SelectedContent != null)
            {
                ExtractElement(e.EntityView, e.EntityView.SelectedContent);
            }
        }

        private static void SelectedElementProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FileSetPackageInfo, FileSetPackageInfoView, FileSetElementInfoView> e)
        {
            if (e.EntityView.DisplayContentRights != RightType.Undefined 
                && e.EntityView.SelectedElement != null 
                && e.EntityView.TypeViewerControl == TypeViewerControl.DefaultViewer)
            {
                FileSetPackageInfoView.ExtractElement(e.EntityView, e.EntityView.SelectedElement);
            }
        }

        private static void ExtractElement(FileSetPackageInfoView view, FileSetElementInfoView element)
        {
            if (element != null && view != null)
            {
                using (var reader = FileSetHelper.CreateFileSetReader(view.PathFile))
                {
                    Stream stream = null;
                    try
                    {
                        stream = new MemoryStream();

                        reader.GetFileStream(element.InternalName, stream);
                        stream.Seek(0, SeekOrigin.Begin);

                        switch (view.TypeViewerControl)
                        {
                            default:
                                {
                                    using (StreamReader sr = new StreamReader(stream))
                                    {
                                        stream = null;
                                        view.DisplayedContent = sr.ReadToEnd();
                                    }

                                    break;
                                }
                        }
                    }
                    catch (Exception)
                    {
                        view.DisplayedContent = null;
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Dispose();
                        }
                    }
                }
            }
        }

        private static void FileSetPackageInfoViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<FileSetPackageInfo, FileSetPackageInfoView> e)
        {
            e.EntityView.DisplayContentRights = RightType.Undefined;

            FileSetElementInfoView reportDescriptionModel = e.EntityView.PhysicalContent.FirstOrDefault(content => string.Equals(content.Name, "DescriptionModel", StringComparison.Ordinal));
            if (reportDescriptionModel != null)
            {
                if (HasElement(e.EntityView.PhysicalContent, elementItem => elementItem.Name.Equals("IFM", StringComparison.Ordinal)
                    || elementItem.Name.Equals("XRD", StringComparison.Ordinal)
                    || elementItem.InternalName.IndexOf("RES", StringComparison.Ordinal) > 1))
                {
                    e.EntityView.TypeViewerControl = TypeViewerControl.ReportViewer;
                }
                else
                {
                    e.EntityView.TypeViewerControl = TypeViewerControl.GenericPackageViewer;
                    e.EntityView.DisplayContentRights = RightType.All;
                }
            }
            else
            {
                e.EntityView.TypeViewerControl = TypeViewerControl.DefaultViewer;
                e.EntityView.DisplayContentRights = RightType.All;
            }
        }

        /// <summary>
        /// return true if there is an element that matches a condition
        /// </summary>
        /// <param name="views">get all views.</param>
        /// <param name="match">get the conditon to match.</param>
        /// <returns>yes if an element matched the condition.</returns>
        private static bool HasElement(IEnumerable<FileSetElementInfoView> views, Predicate<FileSetElementInfoView> match)
        {
            foreach (FileSetElementInfoView elementView in views)
            {
                if (match(elementView))
                {
                    return true;
                }

                if (elementView.Content != null && HasElement(elementView.Content, match))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Release resources in the Package viewer
        /// </summary>
        /// <param name="packageInfoView">the actual package viewer.</param>
        public static void UnLoadPackage(FileSetPackageInfoView packageInfoView)
        {
            packageInfoView.TypeViewerControl = TypeViewerControl.UndefinedViewer;
            packageInfoView.ContainerRootDescription = null;
            packageInfoView.SelectedElement = null;
            packageInfoView.IsReadOnly = false;
        }
    }
}
