using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.Linq;
using DiagnosticSynchro.Entities;
using DiagnosticSynchro.Properties;
using Ionic.Zip;
using DiagnosticSynchro.Tools;
using System.Windows;
using Microsoft.Win32;
using System.Web.Script.Serialization;

namespace DiagnosticSynchro.Managers
{
	/// <summary>
	/// Classe regroupant l'ensemble des vérification effectuées par DiagnosticSynchro
	/// </summary>
	[DesignerCategory("Code")]
	public static class ChecksManager
	{
		// Constantes
		private const string BonjourServiceName = "Bonjour Service";

		private const string SQLServerServiceName = "MSSQL$IP";
		/// <summary>
		/// Renvoi l'IP externe de la machine
		/// </summary>
		public static string PublicIPAddress
		{
			get;
			set;
		}

		#region Méthodes pivots

		/// <summary>
		/// Teste techniquement si un port est ouvert en essayant de le joindre
		/// </summary>
		/// <param name="ipAddress">IP à tester </param>
		/// <param name="portNumber">Port à tester</param>
		/// <returns>TRUE si le port peut être joint, FALSE sinon</returns>
		private static bool TryConnectToPort(string ipAddress, int portNumber)
		{
			// ReceiveTimeout only bounds reads, so Connect can still wait for the operating
			// system's own connect timeout; any exception, not just a refused connection, is
			// reported as a closed port.
			var client = new TcpClient();
			try
			{
				client.ReceiveTimeout = 10000;
				client.Connect(ipAddress, portNumber);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Teste techniquement si un port est disponible en essayant d'écouter dessus
		/// </summary>
		/// <param name="ipAddress">IP à tester </param>
		/// <param name="portNumber">Port à tester</param>
		/// <returns>TRUE si l'écoute a pu démarrer, FALSE sinon</returns>
		private static bool TryListenToPort(string ipAddress, int portNumber)
		{
			string ip = ipAddress;
			int port = portNumber;


			// Only the first address the resolver returns is tried, so a host name with several
			// addresses tests just one of them, and an unresolvable name throws here, outside the
			// try block.
			IPAddress ipp = Dns.GetHostAddresses(ip)[0];

			try
			{
				// The listener is never stopped, so the port stays bound for the life of the
				// process and a second call on the same port returns false.
				TcpListener listener = new TcpListener(ipp, port);
				listener.Start();
				return true;
			}
			catch (SocketException)
			{
				return false;
			}

		}

		/// <summary>
		/// Méthode permettant de vérifier si un service Windows donné est en fonctionnement
		/// </summary>
		/// <param name="serviceName">Nom technique du service</param>
		/// <returns>TRUE si le service est en fonctionnement, FALSE si il ne l'est pas ou s'il n'est pas
		/// installé.</returns>
		private static bool CheckRunningService(string serviceName)
		{
			bool returnValue = false;

			// Service names are compared exactly and case-sensitively, and a service that is
			// installed but stopped, paused or starting counts the same as an absent one.
			ServiceController[] services = ServiceController.GetServices();
			if (services != null)
			{
				foreach (ServiceController service in services)
				{
					if (service.ServiceName == serviceName && service.Status == ServiceControllerStatus.Running)
					{
						returnValue = true;
					}
				}
			}

			return returnValue;
		}
		#endregion


		#region Méthodes de récupération des informations

		private static string GetExternalIp()
		{
			try
			{
				var client = new ExtendedWebClient();
				// The trimmed body is cached in PublicIPAddress only on success; on failure the
				// property keeps its previous value while the caller receives the no-connection
				// text.
				PublicIPAddress = client.DownloadString("http://icanhazip.com").Trim();

				return PublicIPAddress;
			}
			catch
			{
				return Resources.NoInternetConnection;
			}
		}

		/// <summary>
		/// Récupère l'adresse IP de toutes les interfaces réseau
		/// </summary>
		/// <returns>Une liste de descriptions comportant pour chaque interface réseau son nom,
		/// son type de connexion et son adresse IPv4</returns>
		private static List<string> GetLocalIPv4ForInterfaces()
		{
			var ipv4AddressesList = new List<string>();
			foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				// Only interfaces that are up and neither loopback nor of unknown type are listed,
				// and only their IPv4 addresses; an interface with several IPv4 addresses gives
				// one line per address.
				if (networkInterface.OperationalStatus == OperationalStatus.Up
					&& networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback
					&& networkInterface.NetworkInterfaceType != NetworkInterfaceType.Unknown)
				{
					foreach (UnicastIPAddressInformation ipInformation in networkInterface.GetIPProperties().UnicastAddresses)
					{
						if (ipInformation.Address.AddressFamily == AddressFamily.InterNetwork)
						{
							ipv4AddressesList.Add(
								networkInterface.Description
								+ " / " + networkInterface.NetworkInterfaceType.ToString()
								+ " / "
	+ ipInformation.Address.ToString());
						}
					}
				}
			}

			return ipv4AddressesList;
		}

		#endregion

		#region Méthodes de vérification technique

		/// <summary>
		/// Méthode principale de vérification.
		/// Vérifie l'ouverture du port passé en paramètre 
		/// </summary>
		/// <param name="ipAddress">Adresse externe de l'entreprise à tester</param>
		/// <param name="portNumber">Port à tester</param>
		/// <param name="applicationName">Application ciblée par le test de synchronisation</param>
		/// <param name="serviceVersion">Version du service ciblé par le test de synchronisation</param>
		/// <param name="testMethodPath">Méthode du service remplissant la tâche de test de synchronisation</param>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckSynchroWithPort(string ipAddress,
																						int portNumber,
																						string applicationName,
																						string serviceVersion,
																						string testMethodPath)
		{
			var checkControlViewModel = new CheckControlViewModel();

			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = string.Format(Resources.CheckSynchroWithPort, portNumber);

				{
					// The URL ends in the current long time string, so each call hits a distinct
					// path, which keeps an intermediate cache from answering.
					string url = GetServiceURL(ipAddress, portNumber.ToString(), applicationName, serviceVersion, testMethodPath);

					try
					{
						var request = (HttpWebRequest)WebRequest.Create(url);
						request.Method = "GET";
						// Requesting gzip and enabling automatic decompression go together; the
						// header alone would leave a compressed body undecoded.
						request.AutomaticDecompression = DecompressionMethods.GZip;
						request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip");
						// GetResponse throws a WebException for 4xx and 5xx statuses, so in
						// practice the else branch only sees other non-200 successes such as 204
						// or 3xx codes left unfollowed.
						var responseStatus = (HttpWebResponse)request.GetResponse();

						// Le check est validé si le statut HTTP renvoyé par la réponse est 200
						if (responseStatus.StatusCode == HttpStatusCode.OK)
						{
							checkControlViewModel.IsApproved = true;
						}
						else
						{
							checkControlViewModel.IsApproved = false;
						}
					}
					catch (Exception)
					{
						checkControlViewModel.IsApproved = false;
					}

					checkControlViewModel.ResultVisibility = Visibility.Visible;
						// ResultText is appended to rather than assigned, so any text already
						// present on the model stays in front of the result.
						if (checkControlViewModel.IsApproved) checkControlViewModel.ResultText += Resources.Success; else checkControlViewModel.ResultText += Resources.Failed;
				}
			}

			return checkControlViewModel;
		}

		private static string GetServiceURL(string iPAddress, string port, string applicationName, string versionNumber, string testMethodPath)
		{
			return "http://" + iPAddress + ":" + port + "/" + applicationName + "_" + versionNumber + string.Format(testMethodPath+"/{0}", DateTime.Now.ToLongTimeString());
		}

		#region Méthodes de vérification des répertoires installés par le produit

		/// <summary>
		/// Méthode de vérification des droits de lecture et écriture des répertoires où sont installés les sources
		/// du produit.
		/// </summary>
		/// <param name="foldersToCheck">List des dossiers à tester.</param>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckDirectoriesRights(List<string> foldersToCheck)
		{
			var checkControlViewModel = new CheckControlViewModel();
			if (checkControlViewModel != null)
			{
				bool tempResult = true;
				checkControlViewModel.CheckLabel = Resources.CheckDirectoriesRights;
				checkControlViewModel.DetailList.Clear();
				// A missing folder is listed in the details but does not make the check fail; only
				// an existing folder without full control does.
				foreach (string folder in foldersToCheck)
				{
					var hasFullControl = false;
		            if (Directory.Exists(folder))
		            {
						checkControlViewModel.ResultVisibility = Visibility.Visible;

						// Only explicit and inherited Allow rules whose identity is the user, owner
						// or a group SID of the current token are considered, and Deny rules are
						// ignored.
						var currentIdentity = WindowsIdentity.GetCurrent();
						var currentSids = currentIdentity.Groups.Select(g => g.Value).Concat(new[] { currentIdentity.User.Value, currentIdentity.Owner.ToString() }).ToList();
						var authorisationsRule = Directory.GetAccessControl(folder).GetAccessRules(true, true, typeof(SecurityIdentifier)).Cast<System.Security.AccessControl.FileSystemAccessRule>()
							.Where(x => currentSids.Contains(x.IdentityReference.Value)
								&& x.AccessControlType == System.Security.AccessControl.AccessControlType.Allow);
						foreach (var authorisationRule in authorisationsRule)
						{
							// The whole FullControl mask must be present; a rule granting read and
							// write without the other bits does not pass.
							var test = (authorisationRule.FileSystemRights & FileSystemRights.FullControl) == FileSystemRights.FullControl;
							if (test)
								hasFullControl = true;
						}

						var message = hasFullControl ? Resources.Yes : Resources.No;
						checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = Path.GetFileName(folder) + " : " + message }); 
			
						if (!hasFullControl)
							tempResult = false;

					}
					else
					{
						checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = Path.GetFileName(folder) + " : " + Resources.DirectoryNotFound });
					   
					}
				}
				checkControlViewModel.IsApproved = tempResult;
			}
			return checkControlViewModel;
		}


		#endregion

		#region Méthodes de vérification UAC, Proxy, Services

		/// <summary>
		/// Méthode de vérification de l'état du service "UAC"
		/// </summary>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckUAC()
		{
			var checkControlViewModel = new CheckControlViewModel();

			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.CheckUAC;

				try
				{
					var key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\System");
					if (key != null)
					{

						// The unboxing cast throws NullReferenceException when a value is absent
						// and InvalidCastException when it is not a DWORD, and only
						// SecurityException is caught here.
						var promptOnSecuredDesktop = (int)key.GetValue("PromptOnSecureDesktop");
						var usePassword = (int)key.GetValue("ConsentPromptBehaviorAdmin");

						// The check is approved only when both values are 0, meaning elevation
						// neither prompts nor uses the secure desktop; that state is shown as UAC
						// not active.
						checkControlViewModel.IsApproved = promptOnSecuredDesktop == 0 && usePassword == 0;
						checkControlViewModel.ResultVisibility = Visibility.Visible;

						if (checkControlViewModel.IsApproved) checkControlViewModel.ResultText = Resources.NotActive; else checkControlViewModel.ResultText = Resources.Activated;
					}
					else
					{
						checkControlViewModel.ResultText = Resources.RegistryKeyNotFound;
					}
				}
				catch (System.Security.SecurityException securityException)
				{
					checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = securityException.Message });
				}
			}

			return checkControlViewModel;
		}

		/// <summary>
		/// Méthode de vérification de l'état du proxy du poste de travail. Le proxy doit être désactivé.
		/// </summary>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckProxy()
		{
			var checkControlViewModel = new CheckControlViewModel();
			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.CheckProxy;

				// GetProxy returns the destination URI itself when no proxy applies, so equality
				// with the probe URI, including its trailing slash, means no proxy is configured
				// for that address.
				checkControlViewModel.IsApproved = WebRequest.DefaultWebProxy.GetProxy(new Uri("http://www.example.com")).ToString() == "http://www.example.com/";

				if (checkControlViewModel.IsApproved) checkControlViewModel.ResultText = Resources.NotActive; else checkControlViewModel.ResultText = Resources.Activated;
				checkControlViewModel.ResultVisibility = Visibility.Visible;
			}

			return checkControlViewModel;
		}

		/// <summary>
		/// Méthode de vérification de l'état du service applicatif Prefixe-XX.YY (XX le numero de version ; YY indique la version majeure du service)
		/// </summary>
		/// <param name="applicationServiceName">Nom de l'application</param>
		/// <param name="applicationVersion">Version de l'application récupérée sur le poste de travail</param>
		/// <param name="applicationServicePrefix">Prefix du service de syncho (technique)</param>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckApplicationService(string applicationServiceName,
																					string applicationVersion,
																					string applicationServicePrefix)
		{
			var checkControlViewModel = new CheckControlViewModel();
			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.CheckApplicationService;

				checkControlViewModel.DetailList.Clear();
				if (String.IsNullOrEmpty(applicationServiceName))
				{
					checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = Resources.Error });
				}

				else
				{
					ServiceController[] services = ServiceController.GetServices();

					string[] splitAppVersion = applicationVersion.Split(new[] { '.' });
					// The last dot-separated component of the version is dropped to build the name
					// prefix. For example prefix Sync and version 12.3.4 give Sync-12.3 and match
					// Sync-12.3.x services. A version without dots gives just "Sync-", which
					// matches every service with that prefix.
					string technicalVersion = applicationServicePrefix + "-" + string.Join(".", splitAppVersion, 0, splitAppVersion.Length - 1); 
					
					if (services != null)
					{
						foreach (ServiceController service in services)
						{
							if (service.ServiceName.StartsWith(technicalVersion))
							{
								checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = service.ServiceName + " : " + service.Status.ToString() });

								// With several matching services the last one enumerated decides
								// the result, so one stopped service can hide an earlier running
								// one, and the reverse.
								checkControlViewModel.IsApproved = service.Status == ServiceControllerStatus.Running;
							}
						}
					}

					if (!checkControlViewModel.DetailList.Any())
					{
						checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = applicationServiceName + " : " + Resources.NotActive });
						checkControlViewModel.IsApproved = false;
					}

					checkControlViewModel.ResultVisibility = Visibility.Visible;
					if (checkControlViewModel.IsApproved) checkControlViewModel.ResultText = Resources.Activated; else checkControlViewModel.ResultText = Resources.NotActive;
				}
			}

			return checkControlViewModel;
		}

		/// <summary>
		/// Méthode de vérification de l'état du service SQLServer
		/// </summary>
		/// <returns>Un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckSQLServerService()
		{
			var checkControlViewModel = new CheckControlViewModel();
			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.CheckSQLServerService;
				checkControlViewModel.DetailList.Clear();
				ServiceController[] services = ServiceController.GetServices();
				if (services != null)
				{
					foreach (ServiceController service in services)
					{
						if (service.ServiceName.StartsWith(SQLServerServiceName))
						{
							checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = service.ServiceName + " : " + service.Status.ToString() });
						}
					}
				}

				// Any installed instance whose name begins with the prefix approves the check,
				// whether it is running or not.
				checkControlViewModel.IsApproved = checkControlViewModel.DetailList.Any();
				checkControlViewModel.ResultVisibility = Visibility.Visible;
				if (checkControlViewModel.IsApproved) checkControlViewModel.ResultText = Resources.Activated; else checkControlViewModel.ResultText = Resources.NotActive;
			}

			return checkControlViewModel;
		}

		/// <summary>
		/// Méthode de vérification de l'état du service BonjourService (Apple)
		/// </summary>
		/// <returns>Un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckBonjourService()
		{
			var checkControlViewModel = new CheckControlViewModel();
			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.CheckBonjourService;

				checkControlViewModel.ResultVisibility = Visibility.Visible;

				checkControlViewModel.IsApproved = CheckRunningService(BonjourServiceName);
				if (checkControlViewModel.IsApproved) checkControlViewModel.ResultText = Resources.Activated; else checkControlViewModel.ResultText = Resources.NotActive;
			}

			return checkControlViewModel;
		}

		#endregion

		#region Méthodes de récupération des informations

		#region Informations sur les adresses IP

		/// <summary>
		/// Méthode de vérification et d'affichage des adresses IP interne du poste de travail
		/// </summary>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel GetLocalIpAddresses()
		{
			var checkControlViewModel = new CheckControlViewModel();
			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.GetLocalIPAdresses;

				checkControlViewModel.DetailList.Clear();
				foreach (string ip in ChecksManager.GetLocalIPv4ForInterfaces())
				{
					checkControlViewModel.DetailList.Add(new CheckControlDetail
					{
						Label = ip,
					});
				}
			}

			return checkControlViewModel;
		}

		/// <summary>
		/// Méthode de vérification et d'affichage de l'adresse IP externe 
		/// </summary>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel GetPublicIpAddress()
		{
			var checkControlViewModel = new CheckControlViewModel();

			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.GetPublicIPAdress;

				checkControlViewModel.DetailList.Clear();
				checkControlViewModel.DetailList.Add(new CheckControlDetail
				{
					Label = ChecksManager.GetExternalIp(),
				});
			}

			return checkControlViewModel;
		}

		#endregion

		#region Informations sur le type de réseau
		/// <summary>
		/// Méthode de vérification du type de réseau
		/// </summary>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckNetworkCategory()
		{
			var checkControlViewModel = new CheckControlViewModel();

			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.CheckNetworkType;

				checkControlViewModel.DetailList.Clear();

				try
				{
					// Only connected networks are enumerated; the COM call may throw COMException,
					// which is not caught here.
					var networkListManager = new NETWORKLIST.NetworkListManager().GetNetworks(NETWORKLIST.NLM_ENUM_NETWORK.NLM_ENUM_NETWORK_CONNECTED).Cast<NETWORKLIST.INetwork>();

					foreach (var netWork in networkListManager)
					{
						string connectionName = netWork.GetName();
						NETWORKLIST.NLM_NETWORK_CATEGORY connectionCategory = netWork.GetCategory();

						if (connectionCategory == NETWORKLIST.NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PRIVATE)
						{
							checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = netWork.GetName() + " : " + Resources.Private });
						}
						else if (connectionCategory == NETWORKLIST.NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PUBLIC)
						{
							checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = netWork.GetName() + " : " + Resources.Public });
						}
						else if (connectionCategory == NETWORKLIST.NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_DOMAIN_AUTHENTICATED)
						{
							checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = netWork.GetName() + " : " + Resources.Domain });
						}
					}
				}
				catch (System.Security.SecurityException securityException)
				{
					checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = securityException.Message });
				}
			}
			return checkControlViewModel;
		}
		#endregion

		#region Vérification connexion internet

		/// <summary>
		/// Méthode permettant de vérifier si le poste de travail est connecté à internet
		/// </summary>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckConnection()
		{
			var checkControlViewModel = new CheckControlViewModel();
			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.CheckConnection;

				try
				{
					using (var client = new WebClient())
					{
						using (client.OpenRead("http://www.google.com"))
						{
							checkControlViewModel.IsApproved = true;
							checkControlViewModel.ResultText = Resources.Active;
						}
					}
				}
				catch
				{
					checkControlViewModel.IsApproved = false;
					checkControlViewModel.ResultText = Resources.NotActive;
				}
				checkControlViewModel.ResultVisibility = Visibility.Visible;
			}

			return checkControlViewModel;
		}
		#endregion

		#region Vérification de la connexion aux serveurs cibles

		/// <summary>
		/// Méthode permettant de tester la connexion à un ensemble d'adresses données en effectuant un ping
		/// </summary>
		/// <param name="addressesToPing">Liste des adresses à pinger</param>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel PingAddresses(List<string> addressesToPing)
		{
			var checkControlViewModel = new CheckControlViewModel();

			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.PingAddresses;

				int totalSucces = 0;

				try
				{
					foreach (string address in addressesToPing)
					{
						try
						{
						// The resolved address is never used; a failed resolution or ping marks
						// only this address as failed.
						var ipAdress = Dns.GetHostEntry(address).AddressList[0];

						if (ChecksManager.PingAdress(address).Status == IPStatus.Success)
						{
							checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = address + " : " + Resources.Success });
							totalSucces++;
						}
						else
						{
							checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = address + " : " + Resources.Failed });
						}
						}
						catch
						{
							checkControlViewModel.DetailList.Add(new CheckControlDetail { Label = address + " : " + Resources.Failed });
						}
					}

					// Approval requires every address to succeed; an empty list is approved
					// because 0 equals 0.
					if (addressesToPing.Count == totalSucces) checkControlViewModel.IsApproved = true;
				}
				catch
				{
					checkControlViewModel.IsApproved = false;
					checkControlViewModel.ResultText = Resources.Error;
				}
				checkControlViewModel.ResultVisibility = Visibility.Visible;
			}
			return checkControlViewModel;
		}

		/// <summary>
		/// Méthode permettant de tester la connexion à un ensemble d'adresses données en effectuant un pseudo Get HTML
		/// </summary>
		/// <param name="httpAddresses">Liste des adresses digne d'intérêt</param>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel RequestHttpAddresses(List<string> httpAddresses)
		{
			var checkControlViewModel = new CheckControlViewModel();
			if (checkControlViewModel != null)
			{
				checkControlViewModel.CheckLabel = Resources.HttpAddresses;

				try
				{
					foreach (string address in httpAddresses)
					{
						var detail = new CheckControlDetail();
						// The check is never approved here; it only reports each address's status
						// in the details.
						detail.Label = address + " : ";

						var request = (HttpWebRequest)WebRequest.Create(address);

						request.Method = "GET";

						try
						{
							// The response is never disposed, so its connection stays held until
							// collected, which can stall later requests to the same host once the
							// per-host connection limit is reached.
							var response = (HttpWebResponse)request.GetResponse();
							detail.Label += "OK";
						}
						catch (WebException ex)
						{
							var response = (HttpWebResponse)ex.Response;
							if (response != null)
								detail.Label += (int)response.StatusCode + " - " + response.StatusCode.ToString();
							else
								detail.Label += ex.Status.ToString();
						}
						checkControlViewModel.DetailList.Add(detail);
					}

				}
				catch
				{
					checkControlViewModel.IsApproved = false;
					checkControlViewModel.ResultText = Resources.Error;
				}
			}
			return checkControlViewModel;
		}

		/// <summary>
		/// Envoi un ping sur une adresse IP donnée
		/// </summary>
		/// <param name="IPAddress">Adresse IP</param>
		/// <returns>La réponse ping associée</returns>
		public static PingReply PingAdress(string IPAddress)
		{
			var ping = new Ping();
			var pingOptions = new PingOptions();

			// DontFragment with a 32-byte payload keeps the echo request small enough not to
			// fragment on any standard path.
			pingOptions.DontFragment = true;

			string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
			byte[] buffer = Encoding.ASCII.GetBytes(data);

			// Each attempt waits up to 4000 ms; with one initial send and up to 3 retries a dead
			// host costs about 16 seconds.
			PingReply pingReply = ping.Send(IPAddress, 4000, buffer, pingOptions);

			int retry = 0;

			while (pingReply.Status != IPStatus.Success && retry < 3)
			{
				pingReply = ping.Send(IPAddress, 4000, buffer, pingOptions);
				retry++;
			}

			return pingReply;
		}
		#endregion

		#region Récupération des points d'entrée syncho

		/// <summary>
		/// Effectue une requête sur l'application directory service pour récupérer les adresses et configurations externes de l'application synchro
		/// </summary>
		/// <param name="applicationDirectoryServiceAddress">Adresse de l'application directory service</param>
		/// <param name="applicationServicePrefix">Prefix du service de synchro (technique)</param>
		/// <param name="syncServices">Liste des services de synchro</param>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel GetAppDirServices(string applicationDirectoryServiceAddress,
																				string applicationServicePrefix,
																				out List<string> syncServices)
		{
			var checkControlViewModel = new CheckControlViewModel();
			checkControlViewModel.CheckLabel = Resources.ServicesReferencedISAD;

			syncServices = new List<string>();

			var addr = "http://" + applicationDirectoryServiceAddress + "/IS-AD/RestApplicationDirectoryDeployment/"
					+ "Lanlavik.ServiceModel.ApplicationDirectory.IRestApplicationDirectoryServiceV1.svc/"
					+ "GetServiceHostApplications/" + applicationServicePrefix;

			try
			{
				var request = (HttpWebRequest)WebRequest.Create(addr);
				request.Method = "GET";
				request.AutomaticDecompression = DecompressionMethods.GZip;
				request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip");

				using (var st = (HttpWebResponse)request.GetResponse())
				{
					if (st.StatusCode == HttpStatusCode.OK)
					{
						using (var sr = new StreamReader(st.GetResponseStream(), Encoding.ASCII))
						{
							// The body is decoded as ASCII, so any non-ASCII characters in the
							// JSON are replaced before parsing.
							var syncroAppDirInfo = Lanlavik.ServiceModel.Web.JsonHelper.Deserialize<List<AppDirService>>(sr.ReadToEnd(), out bool correctDeserialization, out string errorMessage)
								.OrderBy(i => i.ApplicationVersion);

							if (correctDeserialization)
							{
								// The service name is the second slash-separated segment of the
								// first point of access. For example host/SyncSvc/x gives SyncSvc.
								// An entry with no points of access or no slash throws and fails
								// the whole check.
								syncServices = syncroAppDirInfo.Select(i => i.PointsOfAccess.ElementAt(0).Address.Split(new[] { '/' })[1]).ToList();
								
								checkControlViewModel.DetailList = new ObservableCollection<CheckControlDetail>(syncServices.Select(i => new CheckControlDetail { Label = i }));
							}
						}

						// A 200 response approves the check even when deserialization fails and
						// the list stays empty.
						checkControlViewModel.IsApproved = true;
					}
				}
			}
			catch (Exception)
			{
				checkControlViewModel.IsApproved = false;
			}

			return checkControlViewModel;
		}

		public static CheckControlDetailWithInfo CheckIsContextSupported(string domainId, string dataSetLabel, string clientId, string language, string fahServiceAddress, string syncServiceAddress, string applicationServicePrefix)
		{
			var checkControlDetail = new CheckControlDetailWithInfo();
			checkControlDetail.Label = syncServiceAddress;
			checkControlDetail.IsApproved = false;
			
			string requeteIsContextSupported = ConstructionRequeteIsContextSupported(syncServiceAddress, fahServiceAddress, domainId, dataSetLabel, clientId, language, applicationServicePrefix);

			checkControlDetail.IsApproved = IsContextSupported(requeteIsContextSupported);

			return checkControlDetail;
		}

		#endregion

		#region Contrôle compatibilité syncho poste de travail
		private static string ConstructionRequeteIsContextSupported(string addr, string fahServiceAddress, string domainId, string dataSetLabel, string clientId, string language, string applicationServicePrefix)
		{
			// The sync service address becomes the first path segment under the FAH service host.
			var requeteIsContextSupported = string.Format("http://{0}/{1}/ToolsWebHttpDeploymentExternal/Lanlavik.Progiciel.ServiceModel.IRestExternalServiceManagerV1.svc/IsContextSupported?", fahServiceAddress, addr);

			// Each parameter is appended only when non-null, each with a trailing ampersand, so
			// the URL may end in & or ? when later ones are absent.
			if (applicationServicePrefix != null)
				requeteIsContextSupported += string.Format("radicalApplication={0}&", applicationServicePrefix);

			if (language != null)
				requeteIsContextSupported += string.Format("language={0}&", language);

			if (clientId != null)
				requeteIsContextSupported += string.Format("clientId={0}&", clientId);

			if (domainId != null)
				requeteIsContextSupported += string.Format("domainId={0}&", domainId);

			if (dataSetLabel != null)
				requeteIsContextSupported += string.Format("dataSetLabel={0}", dataSetLabel.Replace(' ', '%'));

			return requeteIsContextSupported;
		}

		private static bool IsContextSupported(string requeteIsContextSupported)
		{
			bool returnedValue = false;

			try
			{
				var request = (HttpWebRequest)WebRequest.Create(requeteIsContextSupported);
				request.Method = "GET";
				request.AutomaticDecompression = DecompressionMethods.GZip;
				request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip");

				using (var st = (HttpWebResponse)request.GetResponse())
				{
					// Le check est validé si le statut HTTP renvoyé par la réponse est 200
					if (st.StatusCode == HttpStatusCode.OK)
					{
						string reponse = string.Empty;

						using (var sr = new StreamReader(st.GetResponseStream()))
						{
							reponse = sr.ReadToEnd();
						}

						// Only a body that parses as a Boolean counts; any other body, a non-200
						// status or any exception gives false.
						bool.TryParse(reponse, out returnedValue);
					}
				}
			}
			catch (Exception)
			{
			}

			return returnedValue;
		}
		#endregion

		#region Contrôle plage de versions flux syncho
		/// <summary>
		/// Contrôle si les plages de butées de version de flux sont identiques sur tous les services actifs de l'application
		/// </summary>
		/// <param name="syncServices">Liste des services de synchro actifs</param>
		/// <param name="fahServiceAddress">Adresse du service FAH GlobalService</param>
		/// <param name="synchroTestMethod">Méthode de travail GlobalService</param>
		/// <returns>un CheckControlViewModel contenant le resultat detaillé de l'opération pour affichage dans l'UI</returns>
		public static CheckControlViewModel CheckServerSynchroVersionsRange(List<string> syncServices, string fahServiceAddress, string synchroTestMethod)
		{
			var checkControlViewModel = new CheckControlViewModel();
			checkControlViewModel.CheckLabel = Resources.StreamVersionRangeHandledByService;
			// Approval is set up front and never changed; failures only appear as text in the
			// detail lines.
			checkControlViewModel.IsApproved = true;

			checkControlViewModel.DetailList = new ObservableCollection<CheckControlDetail>();

			foreach (string service in syncServices)
			{
				var detail = new CheckControlDetail();
				detail.Label = service + " : ";

				string returnValue = string.Empty;

				try
				{
					// The tick count as the last segment makes each URL distinct, so responses are
					// not served from a cache.
					string url = string.Format("http://{0}/{1}/{2}/{3}/",
																						fahServiceAddress,
																						service, 
																						synchroTestMethod,
																						DateTime.Now.Ticks);

					var request = (HttpWebRequest)WebRequest.Create(url);
					request.Method = "GET";
					request.AutomaticDecompression = DecompressionMethods.GZip;
					request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip");

					using (var response = (HttpWebResponse)request.GetResponse())
					{
						if (response.StatusCode == HttpStatusCode.OK)
						{
							using (var sr = new StreamReader(response.GetResponseStream()))
							{
								returnValue = sr.ReadToEnd();

								// An empty body becomes an explicit no-version message so that no
								// detail line ends at the colon.
								if (returnValue == string.Empty)
									returnValue = Resources.NoVersionAvailable;
							}
						}
					}
				}
				catch (Exception)
				{
					returnValue = Resources.ErrorDuringRetrievalOfFluxRange;
				}
				finally
				{
					detail.Label += returnValue;
					checkControlViewModel.DetailList.Add(detail);
				}
			}
			return checkControlViewModel;
		}

		#endregion
		#endregion

		#endregion
	}

	/// <summary>
	/// Surcharge de WebClient permettant de modifier le delai d'attente de réponse des appels HTTP GET :
	/// Send a GET request to the specified resource.(String) can be called with a dynamically created 
	/// timeout value
	/// </summary>
	public class ExtendedWebClient : WebClient
	{
		/// <summary>
		/// Attribut dynamique de Timeout
		/// </summary>
		public int Timeout { get; set; }

		/// <summary>
		/// Timeout par défaut (10 secondes)
		/// </summary>
		public ExtendedWebClient()
			: this(10000) { }

		/// <summary>
		/// Timeout dynamique
		/// </summary>
		/// <param name="timeout">Timeout passé en paramètre</param>
		public ExtendedWebClient(int timeout)
		{
			this.Timeout = timeout;
		}

		/// <summary>
		/// Surcharge de la création de WebRequest, prise en compte du Timeout custom
		/// </summary>
		/// <param name="address">URL du WebService cible</param>
		/// <returns>La WebRequest associée au WebService</returns>
		protected override WebRequest GetWebRequest(Uri address)
		{
			var result = base.GetWebRequest(address);
			if (result != null)
			{
				// Timeout is in milliseconds and is applied to every request this client creates,
				// so changing the property affects later calls only.
				result.Timeout = this.Timeout;
			}
			return result;
		}
	}
}
