using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Lanlavik.Zenrolin.Common;
using Lanlavik.Resources;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary />
    public class FileSetElementInfoView : EntityViewBase<FileSetElementInfo>
    {
        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FileSetElementInfo, FileSetElementInfoView> FileSetElementInfoViewInstance =
            new EntityInstanceProperty<FileSetElementInfo, FileSetElementInfoView>();

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string InternalName
        {
            get { return GetValue(InternalNameProperty); }
            set { SetValue(InternalNameProperty, value); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FileSetElementInfo, FileSetElementInfoView, string> InternalNameProperty =
            new EntityValueProperty<FileSetElementInfo, FileSetElementInfoView, string>("InternalName");

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FileSetElementInfo, FileSetElementInfoView, string> NameProperty =
            new EntityValueProperty<FileSetElementInfo, FileSetElementInfoView, string>("Name");

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ComplementInfoView> ComplementInfos
        {
            get { return GetValue(ComplementInfosProperty); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<FileSetElementInfo, FileSetElementInfoView, ComplementInfo, ComplementInfoView> ComplementInfosProperty =
            new EntityListProperty<FileSetElementInfo, FileSetElementInfoView, ComplementInfo, ComplementInfoView>("ComplementInfos");

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? IndexInPackage
        {
            get { return GetValue(IndexInPackageProperty); }
            set { SetValue(IndexInPackageProperty, value); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FileSetElementInfo, FileSetElementInfoView, int?> IndexInPackageProperty =
            new EntityValueProperty<FileSetElementInfo, FileSetElementInfoView, int?>("IndexInPackage");

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FileSetElementInfoView> Content
        {
            get { return GetValue(ContentProperty); }
        }

        /// <summary />
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<FileSetElementInfo, FileSetElementInfoView, FileSetElementInfo, FileSetElementInfoView> ContentProperty =
            new EntityListProperty<FileSetElementInfo, FileSetElementInfoView, FileSetElementInfo, FileSetElementInfoView>("Content");
    }
}
