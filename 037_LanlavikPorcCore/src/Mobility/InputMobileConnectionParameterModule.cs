using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Networks;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Mobility.InputMobileConnectionParameter;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;

namespace Lanlavik.Porc.Core.Mobility
{
	/// <summary>
	/// Description of InputMobileConnectionParameterModule.
	/// </summary>
	public class InputMobileConnectionParameterModule : POItemModule<MobileConnectionParameter, MobileConnectionParameterView>
	{
		/// <summary>
		/// Droit pour un client
		/// </summary>
		public static RightType FAHRightType
		{
			get
			{
				// Only the Client configuration gets read access here; every other configuration
				// gets no right at all.
				return ServiceProvider.Instance.CurrentConfigurationType == ConfigurationType.Client ? RightType.ReadOnly : RightType.None;
			}
		}
		
		/// <summary>
		/// Droit hors client
		/// </summary>
		public static RightType NotFAHRightType
		{
			get
			{
				// The reverse of FAHRightType: Client gets none, Server and StandAlone get read
				// access.
				return ServiceProvider.Instance.CurrentConfigurationType == ConfigurationType.Client ? RightType.None : RightType.ReadOnly;
			}
		}
		
		/// <summary>
		/// Droit hors client
		/// </summary>
		public static RightType NotFAHRightTypeReadWrite
		{
			get
			{
				return ServiceProvider.Instance.CurrentConfigurationType == ConfigurationType.Client ? RightType.None : RightType.ReadWrite;
			}
		}
		
		/// <summary>
		/// Récupère ou défini si la configuration est FAH ou non
		/// </summary>
		public static bool IsModeFAH
		{
			get
			{
				return ServiceProvider.Instance.CurrentConfigurationType == ConfigurationType.Client;
			}
		}
		
		/// <summary>
		/// Type de la configuration du poste
		/// </summary>
		public static ConfigurationType ConfigurationType
		{
			get
			{
				return ServiceProvider.Instance.CurrentConfigurationType;
			}
		}
		
		#region Add Properties
		/// <summary>
		/// Récupère ou défini le nom complet du fichier pour l'image temporaire
		/// </summary>
		private string _completeFileName { get; set; }
		
		/// <summary>
		/// Récupère l'image à afficher
		/// </summary>
		[DependOn("CurrentItem.Address")]
		public BitmapSource QRCodeImage
		{
			get
			{
				BitmapImage image = new BitmapImage();
				image.BeginInit();
				// The stream opens with FileShare.Delete and ReadWrite so the temp file can be
				// rewritten on an address change and deleted on close while an earlier image may
				// still hold it open.
				image.StreamSource = new FileStream(_completeFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
				// OnLoad reads the whole file into memory at EndInit, so the picture no longer
				// depends on the file once it is shown.
				image.CacheOption = BitmapCacheOption.OnLoad;
				image.EndInit();
				return image;
			}
		}
		#endregion
		
		/// <summary>
		/// Constructeur.
		/// </summary>
		public InputMobileConnectionParameterModule() : base(Lanlavik.Windows.Data.UIModuleBaseOptions.NotNotifyEditing)
		{
			// The handler is attached before MoveCurrentToFirst so the first move builds the
			// entity and its QR code.
			this.Manager.FirstExecuted += Manager_FirstExecuted;
			// Générer le nom du fichier
			SetQrCodePictureTempFileName();
			//Affiche l'élément principal
			Manager.MoveCurrentToFirst();
			//Affichage d'un qrcode en fonction de l'adresse saisit par l'utilisateur
			MobileConnectionParameterView.AddressProperty.Changed += AddressProperty_Changed;
		}
		
		/// <summary>
		/// Créé le nom du fichier pour le QrCode
		/// </summary>
		/// <returns>Résultat avec une liste d'erreurs</returns>
		private BusinessResult SetQrCodePictureTempFileName()
		{
			BusinessResult result = new BusinessResult();
			try
			{
				// GetTempFileName creates an empty file on disk; if it fails the name stays null
				// and the image cannot be written or read.
				_completeFileName = Path.GetTempFileName();
			}
			catch (IOException ex)
			{
				result.AddError(BusinessErrorKindsCore.ErrorMobility.QrCodePictureCreationFailed, "Core.Mobility.Errors.QrCodePictureCreationFailed\r\n" + ex.Message);
			}
			return result;
		}
		
		#region SetValue
		/// <summary>
		/// Fonction appelee si elle sur premier.
		///
		/// Cree le MobileConnectionParameter.
		/// </summary>
		/// <param see="sender"/>
		/// <param see="e"/>
		void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
		{
			this.CurrentEntity = new MobileConnectionParameter();
			CurrentEntity.ApplicationRadical = EnumHelper.GetResourceString(Application.Current.RadicalApplication);
			CurrentEntity.ApplicationVersion = Application.Current.ApplicationInfo.Version;
			CurrentEntity.SynchronisationVersion = Application.Current.ApplicationInfo.MobileSynchroVersion;
			CurrentEntity.Port = Application<POApplicationBase>.Current.ServiceLocationPort;
			
			// Récupère le nom du poste
			if (ConfigurationType == ConfigurationType.Server || ConfigurationType == ConfigurationType.StandAlone)
			{
				// On a Server or StandAlone workstation the service gives the computer name and
				// the mobility port, replacing the port taken from the local application just
				// above.
				MobileConnectionParameter connectionParameter = ServiceProviderHelper<IMobileConnectionParameterService>.Instance.GetComputerNameAndMobilityPort();
				CurrentEntity.ComputerName = connectionParameter.ComputerName;
				CurrentEntity.Port = connectionParameter.Port;
			}
			
			// Récupère l'adresse IP
			CurrentEntity.Address = Application<POApplicationBase>.Current.ServiceLocationAddress;
			// "localhost" cannot be reached from a mobile device, so it is replaced by the first
			// address the machine reports; with no address found, "localhost" stays in the QR
			// code.
			if (CurrentEntity.Address == "localhost")
			{
				// Récupère l'adresse IP v4
				List<IPAddressItem> iPAddresses = new List<IPAddressItem>();
				iPAddresses = Lanlavik.Porc.Common.Networks.NetworkHelper.GetIPAddresses();
				if (iPAddresses.Any())
				{
					CurrentEntity.Address = iPAddresses[0].IPAddress;
				}
			}
			
			//Génère l'image avec les informations saisies ou entrées
			GenerateQrCodePicture(CurrentEntity);
		}
		
		/// <summary>
		/// Génère QrCode si l'adresse change
		/// </summary>
		/// <param name="sender">Evenement</param>
		/// <param name="e">Type de l'event</param>
		void AddressProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MobileConnectionParameter, MobileConnectionParameterView, string> e)
		{
			// An empty address keeps the last generated image rather than encoding a code with no
			// address.
			if (!string.IsNullOrEmpty(e.CurrentValue))
			{
				GenerateQrCodePicture(e.EntityView.UpdatingEntity);
			}
		}
		#endregion
		
		/// <summary>
		/// Crée un fichier image correspondant aux paramètres de connexion
		/// </summary>
		/// <param name="connectionParameter">Paramètres de connexion</param>
		/// <returns>Résultat avec une liste d'erreurs</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions multiples")]
		private BusinessResult GenerateQrCodePicture(MobileConnectionParameter connectionParameter)
		{
			BusinessResult result = new BusinessResult();
			string toConvert = string.Empty;
			// Mode client
			if (IsModeFAH)
			{
				// In Client mode the port field stays empty but its separator is kept, so the
				// string always has five fields in the same order.
				toConvert = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};{1};;{2};{3}", connectionParameter.ComputerName, connectionParameter.Address, connectionParameter.ApplicationRadical, connectionParameter.ApplicationVersion);
			}
			else
			{
				// InvariantCulture keeps the port and version text the same whatever the
				// workstation's culture, so the mobile side always reads the same format.
				toConvert = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};{1};{2};{3};{4}", connectionParameter.ComputerName, connectionParameter.Address, connectionParameter.Port, connectionParameter.ApplicationRadical, connectionParameter.ApplicationVersion);
			}
			try
			{
				// Failures are returned in the result, not thrown; the image file keeps its
				// previous content.
				QrCodeHelper.CreateImageFromData(toConvert, _completeFileName, ImageFormat.Png);
			}
			catch (Exception ex)
			{
				result.AddError(BusinessErrorKindsCore.ErrorMobility.QrCodePictureCreationFailed, "Core.Mobility.Errors.QrCodePictureCreationFailed\r\n" + ex.Message);
			}
			return result;
		}
		
		/// <summary>
		/// Supprime le fichier image PNG temporaire
		/// </summary>
		/// <returns>Résultat avec une liste d'erreurs</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions multiples")]
		public BusinessResult DeleteQrCodePictureFile()
		{
			BusinessResult result = new BusinessResult();
			try
			{
				// The check avoids deleting when no file was ever created.
				if (File.Exists(_completeFileName))
				{
					File.Delete(_completeFileName);
				}
			}
			catch (Exception ex)
			{
				result.AddError(BusinessErrorKindsCore.ErrorMobility.QrCodePictureDeletionFailed, "Core.Mobility.Errors.QrCodePictureDeletionFailed\r\n" + ex.Message);
			}
			return result;
		}
		
		#region Libellés
		/// <summary>
		/// Récupère le libellé pour l'étape 1
		/// </summary>
		public static string StepTitle
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Mobility.InputMobileConnectionParameterForm.StepTitle", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"));
			}
		}
		
		/// <summary>
		/// Récupère le libellé pour l'étape 2
		/// </summary>
		public static string StepTwo
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Mobility.InputMobileConnectionParameterForm.StepTwo");
			}
		}
		
		/// <summary>
		/// Récupère le libellé pour l'étape 3
		/// </summary>
		public static string StartSynchro
		{
			get
			{
				return ApplicationResources.Instance.GetString("Core.Mobility.InputMobileConnectionParameterForm.StartSynchro", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"));
			}
		}
		#endregion
	}
}
