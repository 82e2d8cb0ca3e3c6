using System;
using System.Linq.Expressions;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;

using System.CodeDom.Compiler;


using Lanlavik.Porc.Core.Specific.Lorratro;
using Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter;

namespace Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter
{
    public partial class LorratroPartnershipStaticParameterView
    {
        /// <summary>
        /// Identifies the <see cref="LorratroPartnershipStaticParameterViewInstance"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView> LorratroPartnershipStaticParameterViewInstance = new EntityInstanceProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView>();


        /// <summary>
        /// Identifies the <see cref="LorratroBreedRepositoryIdProperty"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        
        public static readonly EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, Guid> LorratroBreedRepositoryIdProperty = new EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, Guid>("LorratroBreedRepositoryId");

        /// <summary>
        /// Identifies the <see cref="DukeRepositoryBreedIdProperty"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, Guid> DukeRepositoryBreedIdProperty = new EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, Guid>("DukeRepositoryBreedId");

        /// <summary>
        /// Identifies the <see cref="AllBreedsExportFilenameProperty"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        
        public static readonly EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String> AllBreedsExportFilenameProperty = new EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String>("AllBreedsExportFilename");

        /// <summary>
        /// Identifies the <see cref="OnlyDukeExportFilenameProperty"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String> OnlyDukeExportFilenameProperty = new EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String>("OnlyDukeExportFilename");


        /// <summary>
        /// Identifies the <see cref="FTPServerAddressProperty"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        
        public static readonly EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String> FTPServerAddressProperty = new EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String>("FTPServerAddress");

        /// <summary>
        /// Identifies the <see cref="FTPServerLogOnProperty"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String> FTPServerLogOnProperty = new EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String>("FTPServerLogOn");

        /// <summary>
        /// Identifies the <see cref="FTPServerPasswordProperty"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        
        public static readonly EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String> FTPServerPasswordProperty = new EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, String>("FTPServerPassword");

        /// <summary>
        /// Identifies the <see cref="FTPServerUseSSLProperty"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, Nullable<Boolean>> FTPServerUseSSLProperty = new EntityValueProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, Nullable<Boolean>>("FTPServerUseSSL");

        /// <summary>
        /// Identifies the <see cref="IntervalsProperty"/> property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        
        public static readonly EntityListPrimitiveProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, Int32> IntervalsProperty = new EntityListPrimitiveProperty<LorratroPartnershipStaticParameter, LorratroPartnershipStaticParameterView, Int32>("Intervals");
    }
}
