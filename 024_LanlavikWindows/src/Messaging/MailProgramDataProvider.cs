/*
 * Computes, once per provider instance, the mail clients offered for selection and the one chosen
 * by default. Both lazy properties go through GetMessagingClients. It returns the list and also
 * stores the chosen client in _defaultProgram, so reading either property fills both fields.
 */
using System.Collections.Generic;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Messaging;

namespace Lanlavik.Windows.Messaging
{
	public class MailProgramDataProvider : FullCachedBusinessDataProviderBase<MailProgramDataProvider, string, string>
	{
		#region Fields
		/// <summary>
		/// Transient-scope cache description with ordinary string equality; GetCacheDescription
		/// hands back this same instance on every call.
		/// </summary>
		private readonly CacheDescription<string, string> _cacheDescription = new CacheDescription<string, string>(ObjectScope.Transient, EqualityComparer<string>.Default);
		private List<string> _defaultMailPrograms;
		private string _defaultProgram;
		#endregion

		protected override CacheDescription<string, string> GetCacheDescription()
		{
			return this._cacheDescription;
		}

		public List<string> DefaultMailPrograms
		{
			get
			{
				if (_defaultMailPrograms == null)
				{
					_defaultMailPrograms = GetMessagingClients();
				}
				return _defaultMailPrograms;
			}
		}

		public string DefaultProgram
		{
			get
			{
				if (_defaultProgram == null)
				{
					// Reloads the list too, because _defaultProgram is only ever set inside
					// GetMessagingClients.
					_defaultMailPrograms = GetMessagingClients();
				}
				return _defaultProgram;
			}
		}

		private List<string> GetMessagingClients()
		{
			string defaultMessagingClient = string.Empty;
			List<string> defaultMailProgramsTemp = new List<string>();

			defaultMessagingClient = MessagingHelper.DefaultMessagingClient;

			if (!EnumerableHelper.IsNullOrEmpty(defaultMessagingClient))
			{
				// From here the variable holds the localized label, not the client name, and that
				// label is what may end up stored as the default program.
				defaultMessagingClient = FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.UseDefaultMessagingClient");
				defaultMailProgramsTemp.Add(defaultMessagingClient);
			}

			// Si Outlook est installé on met toujours présent dans la liste des clients possibles
			if (defaultMessagingClient != MessageManager.MicrosoftOutlook && OfficeHelperInternal.IsOutlookInstalled)
			{
				defaultMailProgramsTemp.Add(MessageManager.MicrosoftOutlook);
				defaultMessagingClient = MessageManager.MicrosoftOutlook;
			}

			this._defaultProgram = defaultMessagingClient;
			return defaultMailProgramsTemp;
		}

		#region Constructeurs
		#endregion
	}
}
