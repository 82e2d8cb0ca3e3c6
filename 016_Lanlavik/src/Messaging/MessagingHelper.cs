/*
 * Finds the default mail client name in the Windows registry and offers small messaging helpers.
 * One gives an HTML edit right based on an account's type. The other looks up a MessagingParameter
 * by id and reports a not-found error through a BusinessResult. The registry lookup tries the
 * current user hive first and falls back to the local machine hive.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanlavik.Data.Messaging;
using Microsoft.Win32;

namespace Lanlavik.Messaging
{
	public static class MessagingHelper
	{
		#region Properties
		/// <summary>
		/// Returns an empty string when neither hive names a mail client, and a non-empty
		/// current-user value always wins over the machine-wide one.
		/// </summary>
		public static string DefaultMessagingClient
		{
			get
			{
				string defaultMessagingClient = string.Empty;
                defaultMessagingClient = GetDefaultMessagingClientFromregistryKey(Registry.CurrentUser);
				if (string.IsNullOrEmpty(defaultMessagingClient))
				{
					defaultMessagingClient = GetDefaultMessagingClientFromregistryKey(Registry.LocalMachine);
				}
				return defaultMessagingClient;
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Reads the unnamed default value of SOFTWARE\Clients\Mail under the given root, but only
		/// after finding a subkey named Mail, in any letter case, under SOFTWARE\Clients. It
		/// returns an empty string when a key is missing or the value is null.
		/// </summary>
		private static string GetDefaultMessagingClientFromregistryKey(RegistryKey registryKey)
		{
			string defaultMessagingClient = string.Empty;

			RegistryKey messagingClientsKey = registryKey.OpenSubKey(@"SOFTWARE\Clients", false);
			if (messagingClientsKey != null)
			{
				string[] messagingClients = messagingClientsKey.GetSubKeyNames();
				if (messagingClients != null && messagingClients.Any() && messagingClients.FirstOrDefault(x => string.Equals(x, "Mail", StringComparison.OrdinalIgnoreCase)) != null)
				{
					// The parent key is closed before the child key is opened, and the else branch
					// closes it on the other path.
					messagingClientsKey.Close();
					RegistryKey messagingMailClientKey = registryKey.OpenSubKey(@"SOFTWARE\Clients\Mail", false);
					if (messagingMailClientKey != null)
					{
						try
						{
							object value = messagingMailClientKey.GetValue(string.Empty);
							if (value != null)
							{
								defaultMessagingClient = value.ToString();
							}
						}
						finally
						{
							messagingMailClientKey.Close();
						}
					}
				}
				else
				{
					messagingClientsKey.Close();
				}
			}
			return defaultMessagingClient;
		}

		/// <summary>
		/// Any account type other than Outlook gets RightType.All. An Outlook account gets All only
		/// when MessageManager.IsHtmlAuthorizedWithClientToUse approves it, otherwise ReadOnly.
		/// </summary>
		public static Lanlavik.Rights.RightType GetHtmlEditRight(MessagingParameter currentMessagingAccountParameter)
		{
			Requires.NotNull(currentMessagingAccountParameter, "currentMessagingAccountParameter");

			return currentMessagingAccountParameter.AccountType != AccountType.Outlook || MessageManager.IsHtmlAuthorizedWithClientToUse(currentMessagingAccountParameter) ? Lanlavik.Rights.RightType.All : Lanlavik.Rights.RightType.ReadOnly;
		}

		public static Lanlavik.Data.BusinessResult GetMessagingParameterByMessagingParameterId(Guid messagingParameterId, out MessagingParameter messagingParameter)
		{
			Lanlavik.Data.BusinessResult businessResults = new Lanlavik.Data.BusinessResult();
			messagingParameter = null;

			ComponentModel.ObjectContext context = new ComponentModel.ObjectContext((object)null);

			Lanlavik.Data.BusinessResult<MessagingParameter> getMessageParameterResult = context.InstanceFor(MessageManager.messagingParametersDataProviderDescriptionInternal).GetMessagingParameter(messagingParameterId);

			// Check BR
			if (!getMessageParameterResult.IsSuccess || getMessageParameterResult.Value == null)
			{
				// On failure the provider's own errors are not merged, so the caller sees only the
				// IdParameterNotFound error and a null messagingParameter.
				businessResults.AddError(Data.BusinessErrorKinds.Message.IdParameterNotFound, Lanlavik.Data.Internal.ResourceTypes.Framework, "Messaging.Common.IdParameterNotFound");
			}
			else
			{
				businessResults.Merge(getMessageParameterResult);
				messagingParameter = getMessageParameterResult.Value;
			}

			return businessResults;
		}
		#endregion
	}
}
