/*
 * Supplies the mail providers that a user can pick when setting up messaging, each with its SMTP
 * server, security type, authentication flag and display resources. MessagingProvider is the
 * record, serialized through its DataMember properties. MessagingProviderDataProvider builds a
 * fixed list in code instead of reading storage and hands it to its cached base class under a
 * Global cache scope. MessagingParameterView looks entries up by Id to prefill its server
 * settings.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using ObjectScope = Lanlavik.ComponentModel.ObjectScope;

// ReSharper disable CheckNamespace
namespace Lanlavik.Windows.Messaging
{
    /// <summary>
    /// Serialized through its DataMember properties; Foreground has no DataMember attribute, so
    /// data contract serialization skips it.
    /// </summary>
    [DataContract]
    public class MessagingProvider
	{
		/// <summary>
		/// Marked as the key; it is the Guid that MessagingParameterView passes to KeyToEntity.
		/// </summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		[DataMember]
		public String Label { get; set; }

		[DataMember]
		public String SmtpServerAddress { get; set; }

		[DataMember]
		public SecurityType SecurityType { get; set; }

		[DataMember]
		public bool AuthenticationRequired { get; set; }

		/// <summary>
		/// Resource name of the icon shown for the provider; these entries use "IconeBoxFlat",
		/// "IconeCloudFlat" or "IconeCloudBoxFlat".
		/// </summary>
		[DataMember]
		public String IconResourceName { get; set; }

		/// <summary>
		/// Brush resource name for the label; several entries never set it, so it stays null for
		/// them.
		/// </summary>
		public String Foreground { get; set; }
	}

    /// <summary>
    /// Keyed by Guid; provides the cache description and the entities through the two overrides
    /// below.
    /// </summary>
    public class MessagingProviderDataProvider : FullCachedBusinessDataProviderBase<MessagingProviderDataProvider, Guid, MessagingProvider>
    {
        /// <summary>
        /// Static, so every instance hands the base class the same description, with Global scope.
        /// </summary>
        private static readonly CacheDescription<Guid, MessagingProvider> _messagingProviderCacheDescription = new CacheDescription<Guid, MessagingProvider>(ObjectScope.Global);

        protected override CacheDescription<Guid, MessagingProvider> GetCacheDescription()
        {
            return _messagingProviderCacheDescription;
        }

        /// <summary>
        /// Builds the provider list in code, with no storage access, and wraps it in a
        /// BusinessResult.
        /// </summary>
        protected override BusinessResult<System.Collections.Generic.IEnumerable<MessagingProvider>> LoadEntities()
        {
            return CreateProviderList();
        }


        /// <summary>
        /// The list depends only on the application's targeted country: when it is "fr" the six
        /// country-specific entries come first, followed by the five entries added for every
        /// country, giving 11 entries for "fr" and 5 otherwise.
        /// </summary>
        private static BusinessResult<System.Collections.Generic.IEnumerable<MessagingProvider>> CreateProviderList()
        {
            var providerList = new System.Collections.Generic.List<MessagingProvider>();

            // Read from the current application, cast to ApplicationBase.
            string targetedCountry = ((ApplicationBase) ApplicationBase.Current).ApplicationTargetedCountry;

            // Case-insensitive, so "FR" and "fr" both add the country-specific entries.
            if (targetedCountry.Equals("fr", StringComparison.OrdinalIgnoreCase))
            {
                providerList.Add(new MessagingProvider()
                                      {
                                          Id = new Guid("CCD5FA0C-7928-4BA8-81B4-6A4A356B75C0"),
                                          Label = "Orange / Wanadoo",
                                          SecurityType = SecurityType.Ssl,
                                          SmtpServerAddress = "smtp.orange.fr",
                                          AuthenticationRequired = true,
                                          IconResourceName = "IconeBoxFlat",
                                          Foreground = "ColorBrush173",
                                      });
                providerList.Add(new MessagingProvider()
                                      {
                                          Id = new Guid("5B6A4C66-5781-47FE-B1EC-6C7453735865"),
                                          Label = "SFR / Neuf Telecom",
                                          SecurityType = SecurityType.Ssl,
                                          SmtpServerAddress = "smtp.sfr.fr",
                                          AuthenticationRequired = true,
                                          IconResourceName = "IconeBoxFlat",
                                          Foreground = "ColorBrush174",
                                      });
                providerList.Add(new MessagingProvider
                                      {
                                          Id = new Guid("F722F354-5DE7-458F-8CD6-577690E93947"),
                                          Label = "Bouygues Telecom",
                                          SecurityType = SecurityType.Tls,
                                          SmtpServerAddress = "smtp.bbox.fr",
                                          AuthenticationRequired = true,
                                          IconResourceName = "IconeBoxFlat",
                                          Foreground = "ColorBrush175",
                                      });
                providerList.Add(new MessagingProvider
                                      {
                                          Id = new Guid("A0A2D07C-E63D-4D5F-9B61-91C3FAAB3F22"),
                                          Label = "Free",
                                          SecurityType = SecurityType.Ssl,
                                          SmtpServerAddress = "smtp.free.fr",
                                          AuthenticationRequired = true,
                                          IconResourceName = "IconeBoxFlat",
                                          Foreground = "ColorBrush176",
                                      });
                // This entry sets no Foreground, so its value stays null.
                providerList.Add(new MessagingProvider()
                                      {
                                          Id = new Guid("2B8393E9-64FA-420A-8152-90A99A19DA24"),
                                          Label = "Numéricable",
                                          SecurityType = SecurityType.Tls,
                                          SmtpServerAddress = "smtp.numericable.fr",
                                          AuthenticationRequired = true,
                                          IconResourceName = "IconeBoxFlat",
                                      });
                providerList.Add(new MessagingProvider
                                      {
                                          Id = new Guid("78CE1B0C-ECD0-4504-A4B8-19594E560B01"),
                                          Label = "OVH",
                                          SecurityType = SecurityType.Ssl,
                                          SmtpServerAddress = "ssl0.ovh.net",
                                          AuthenticationRequired = true,
                                          IconResourceName = "IconeBoxFlat",
                                          Foreground = "ColorBrush207",
                                      });
            }

            // Added for every targeted country; every entry from here on, like those above,
            // requires authentication.
            providerList.Add(new MessagingProvider
                                  {
                                      Id = new Guid("582F0FFA-881C-43AC-9C08-33E4E5B54634"),
                                      Label = "Google (Gmail)",
                                      SecurityType = SecurityType.Tls,
                                      SmtpServerAddress = "smtp.gmail.com",
                                      AuthenticationRequired = true,
                                      IconResourceName = "IconeCloudFlat",
                                  });
            providerList.Add(new MessagingProvider
                                  {
                                      Id = new Guid("8D1CA256-A93A-4888-871F-63D525B8C132"),
                                      Label = "Yahoo !",
                                      SecurityType = SecurityType.Ssl,
                                      SmtpServerAddress = "smtp.mail.yahoo.com",
                                      AuthenticationRequired = true,
                                      IconResourceName = "IconeCloudFlat",
                                      Foreground = "ColorBrush178",
                                  });
            providerList.Add(new MessagingProvider
                                  {
                                      Id = new Guid("39E397AE-57CD-415A-A63B-8E16952F722D"),
                                      Label = "AOL",
                                      SecurityType = SecurityType.Tls,
                                      SmtpServerAddress = "smtp.aol.com",
                                      AuthenticationRequired = true,
                                      IconResourceName = "IconeCloudFlat",
                                  });
            providerList.Add(new MessagingProvider
                                  {
                                      Id = new Guid("559CD401-DEFA-4333-8D76-E9F57CAA420D"),
                                      Label = "Hotmail / Outlook.com",
                                      SecurityType = SecurityType.Tls,
                                      SmtpServerAddress = "smtp.live.com",
                                      AuthenticationRequired = true,
                                      IconResourceName = "IconeCloudFlat",
                                      Foreground = "ColorBrush179",
                                  });
            // Always the last entry; its Id is the one
            // MessagingParameterView.IsAdvancedParametersPanelOpen tests, its label comes from
            // localized resources, and with no SmtpServerAddress set, choosing it copies a null
            // server address into the view.
            providerList.Add(new MessagingProvider
                                  {
                                      Id = new Guid("0CAE4C89-FC9C-4744-9610-030B1E8F25F0"),
                                      Label = LocalizedResourceManager.GetString("Messaging.MessagingConfigurationWizardForm.OtherMessagingProvider"),
                                      SecurityType = SecurityType.Ssl,
                                      AuthenticationRequired = true,
                                      IconResourceName = "IconeCloudBoxFlat",
                                  });

            // Only Value is set on the result, and the list keeps the order in which entries were
            // added.
            return new BusinessResult<System.Collections.Generic.IEnumerable<MessagingProvider>> { Value = providerList};
        }
    }
}
