using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Specific.Lorratro;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter
{
    /// <summary>
    /// Supports user interface interaction with <see cref="Lanlavik.Porc.Core.Specific.Lorratro.LorratroPartnershipStaticParameter"/>
    /// </summary>
    [ConfigurableEntityCodeDomView]
    public partial class LorratroPartnershipStaticParameterView : PartnershipStaticParameterView<LorratroPartnershipStaticParameter>
    {
        /// <summary>
        /// Gets or sets the LorratroBreedRepository property value reference.
        /// </summary>
        [ConfigurableEntityViewProperty]
        public Guid LorratroBreedRepositoryId
        {
            // Stored as a bare Guid, so an unset reference reads as the empty Guid rather than
            // null.
            get { return GetValue<Guid>(LorratroBreedRepositoryIdProperty); }
            set { SetValue<Guid>(LorratroBreedRepositoryIdProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the DukeRepositoryBreed property value reference.
        /// </summary>
        [ConfigurableEntityViewProperty]
        public Guid DukeRepositoryBreedId
        {
            get { return GetValue<Guid>(DukeRepositoryBreedIdProperty); }
            set { SetValue<Guid>(DukeRepositoryBreedIdProperty, value); }
        }


        /// <summary>
        /// Gets or sets the AllBreedsExportFilename property value.
        /// </summary>
        [ConfigurableEntityViewProperty]
        public String AllBreedsExportFilename
        {
            // Export file names are held as free text; no rule on this view checks their format.
            get { return GetValue<String>(AllBreedsExportFilenameProperty); }
            set { SetValue<String>(AllBreedsExportFilenameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the OnlyDukeExportFilename property value.
        /// </summary>
        [ConfigurableEntityViewProperty]
        public String OnlyDukeExportFilename
        {
            get { return GetValue<String>(OnlyDukeExportFilenameProperty); }
            set { SetValue<String>(OnlyDukeExportFilenameProperty, value); }
        }

        
        /// <summary>
        /// Gets or sets the FTPServerAddress property value.
        /// </summary>
        [ConfigurableEntityViewProperty]
        public String FTPServerAddress
        {
            // Address, logon and password are plain strings on the view and are read and written
            // as entered.
            get { return GetValue<String>(FTPServerAddressProperty); }
            set { SetValue<String>(FTPServerAddressProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the FTPServerLogOn property value.
        /// </summary>
        [ConfigurableEntityViewProperty]
        public String FTPServerLogOn
        {
            get { return GetValue<String>(FTPServerLogOnProperty); }
            set { SetValue<String>(FTPServerLogOnProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the FTPServerPassword property value.
        /// </summary>
        [ConfigurableEntityViewProperty]
        public String FTPServerPassword
        {
            // The password is kept in clear text in the view's value store, like the other
            // settings.
            get { return GetValue<String>(FTPServerPasswordProperty); }
            set { SetValue<String>(FTPServerPasswordProperty, value); }
        }

        /// <summary>
        /// Gets or sets the FTPServerUseSSL property value.
        /// </summary>
        [ConfigurableEntityViewProperty]
        public Nullable<Boolean> FTPServerUseSSL
        {
            // Nullable so that an unset flag stays distinct from an explicit false.
            get { return GetValue<Nullable<Boolean>>(FTPServerUseSSLProperty); }
            set { SetValue<Nullable<Boolean>>(FTPServerUseSSLProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Intervals property value.
        /// </summary>
        [ConfigurableEntityViewProperty]
        [Windows.Data.Map.Map(Direction = Lanlavik.Windows.Data.Map.Direction.Out)]
        public IList<Int32> Intervals
        {
            // The list instance itself is stored, so changing its items in place does not go
            // through the setter.
            get { return GetValue<IList<Int32>>(IntervalsProperty); }
            set { SetValue<IList<Int32>>(IntervalsProperty, value); }
        }
    }
}
