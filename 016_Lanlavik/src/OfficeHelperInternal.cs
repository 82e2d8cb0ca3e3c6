/*
 * Uses the Windows registry to detect whether Excel and Outlook are installed and whether
 * Outlook's file major version is above 12, caching each answer in a nullable field after it is
 * first computed. The static constructor tries to load an extra assembly from the application base
 * directory. Mail sending is routed through two internal static events: the public Execute and
 * CanExecute methods build event args, raise the event, and read back what the handlers wrote into
 * those args. Without a subscriber, sending does nothing and CanExecute reports false.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Microsoft.Win32;

namespace Lanlavik
{
	internal static class OfficeHelperInternal
	{
		#region Constants

		private const string AppPathsRegKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths";

		#endregion

		#region Fields

		/// <summary>
		/// Stays null until IsExcelInstalled is first read, after which reads return the cached
		/// value without touching the registry.
		/// </summary>
		private static bool? _isExcelInstalled;

		private static bool? _isOutlookInstalled;

		private static bool? _isOutlookMoreRecentThanOffice2007;

		#endregion

		#region Constructors

		/// <summary>
		/// Runs once before the first static member is used, so the load is attempted once unless
		/// IsOfficeAssemblyLoaded is set back to null and LoadOfficeAssembly is called again.
		/// </summary>
		static OfficeHelperInternal()
		{
			LoadOfficeAssembly();
		}

		#endregion

		#region Properties

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static bool IsExcelInstalled
		{
			get
			{
				if (!_isExcelInstalled.HasValue)
				{
					try
					{
						// The class key under HKEY_CLASSES_ROOT decides the answer. The App Paths
						// lookup decides only if opening that key throws, and either result is
						// cached.
						using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("Excel.Application"))
						{
							_isExcelInstalled = key != null;
						}
					}
					catch (Exception)
					{
						_isExcelInstalled = !string.IsNullOrEmpty(GetOfficeComponentPath(OfficeComponent.Excel));
					}
				}
				return _isExcelInstalled.Value;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static bool IsOutlookInstalled
		{
			get
			{
				if (!_isOutlookInstalled.HasValue)
				{
					try
					{
						using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("Outlook.Application"))
						{
							_isOutlookInstalled = key != null;
						}
					}
					catch (Exception)
					{
						_isOutlookInstalled = !string.IsNullOrEmpty(GetOfficeComponentPath(OfficeComponent.Outlook));
					}
				}
				return _isOutlookInstalled.Value;
			}
		}

		/// <summary>
		/// The answer is not cached while Outlook is absent. Once Outlook is installed, a missing
		/// or unreadable executable path gives version 0, so the cached answer is false. For
		/// example, a file major version of 16 gives true and 12 gives false.
		/// </summary>
		internal static bool IsOutlookMoreRecentThanOffice2007
		{
			get
			{
				if (!IsOutlookInstalled) return false;
				if (!_isOutlookMoreRecentThanOffice2007.HasValue)
				{
					_isOutlookMoreRecentThanOffice2007 = GetOfficeComponentMajorVersion(OfficeComponent.Outlook) > 12;
				}
				return _isOutlookMoreRecentThanOffice2007.Value;
			}
		}

		internal static bool? IsOfficeAssemblyLoaded { get; set; }

		#endregion

		#region Methods

		[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFile")]
		internal static void LoadOfficeAssembly()
		{
			// Later calls do nothing once a result is recorded, and a missing file is remembered
			// as false and not retried.
			if (!IsOfficeAssemblyLoaded.HasValue)
			{
				string officeAssemblyPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZALNETRO.Windows.Office.dll");
				if (File.Exists(officeAssemblyPath))
				{
					Assembly.LoadFile(officeAssemblyPath);
					IsOfficeAssemblyLoaded = true;
				}
				else
				{
					IsOfficeAssemblyLoaded = false;
				}
			}
		}

		#endregion

		#region Events

		#region OutlookSendMail (Internal)

		[Browsable(false)]
		internal static event EventHandler<OutlookSendMailEventArgs> OutlookSendMailExecuteInternal;

		/// <summary>
		/// Sends a mail using the client email Microsoft Outlook.
		/// </summary>
		/// <param name="sender">Sender of the action for which this method is called.</param>
		/// <param name="mailContent">The mail content to send.</param>
		/// <param name="displayMessagingWindows">True to display any microsoft outlook message window displaying, otherwise false.</param>
		/// <returns>The business result of the operation.</returns>
		public static BusinessResult OutlookSendMailExecute(object sender, Message mailContent, bool displayMessagingWindows)
		{
			var businessResults = new BusinessResult();
			// With no subscriber the returned result is empty. Every handler receives the same
			// args instance, so all their errors collect in e.BusinessResult before it is merged.
			if (OutlookSendMailExecuteInternal != null)
			{
				OutlookSendMailEventArgs e = new OutlookSendMailEventArgs(mailContent, displayMessagingWindows);
				OutlookSendMailExecuteInternal(sender, e);
				businessResults.Merge(e.BusinessResult);
			}
			return businessResults;
		}

		#endregion

		#region OutlookSendMailCanExecute (Internal)

		[Browsable(false)]
		internal static event EventHandler<OutlookSendMailCanExecuteEventArgs> OutlookSendMailCanExecuteInternal;

		/// <summary>
		/// Checks if a mail can be send using the client email Microsoft Outlook.
		/// </summary>
		/// <param name="sender">Sender of the action for which this method is called.</param>
		/// <param name="mailContent">The mail content to send.</param>
		/// <param name="displayMessagingWindows">True to display any microsoft outlook message window displaying, otherwise false.</param>
		/// <returns>True if the sending may be done, otherwise false.</returns>
		public static bool OutlookSendMailCanExecute(object sender, Message mailContent, bool displayMessagingWindows)
		{
			// The answer is whatever CanExecute holds after all handlers have run, so with several
			// subscribers the last one to set it wins.
			if (OutlookSendMailCanExecuteInternal != null)
			{
				OutlookSendMailCanExecuteEventArgs e = new OutlookSendMailCanExecuteEventArgs(mailContent, displayMessagingWindows);
				OutlookSendMailCanExecuteInternal(sender, e);
				return e.CanExecute;
			}

			return false;
		}

		#endregion

		#endregion

		#region Internals

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private static string GetOfficeComponentPath(OfficeComponent officeComponent)
		{
			string officeComponentName = string.Empty;
			// An enum value without a case leaves the executable name empty.
			switch (officeComponent)
			{
				case OfficeComponent.Word:
					{
						officeComponentName = "winword.exe";
						break;
					}
				case OfficeComponent.Excel:
					{
						officeComponentName = "excel.exe";
						break;
					}
				case OfficeComponent.PowerPoint:
					{
						officeComponentName = "powerpnt.exe";
						break;
					}
				case OfficeComponent.Outlook:
					{
						officeComponentName = "outlook.exe";
						break;
					}
			}

			string path = string.Empty;
			try
			{
				// The App Paths entry for an executable holds its full path in the key's unnamed
				// default value. The per-user hive is read first, and the machine hive only when
				// that gave nothing.
				var key = Registry.CurrentUser.OpenSubKey(AppPathsRegKey + @"\" + officeComponentName, false);
				if (key != null)
				{
					path = key.GetValue(string.Empty).ToString();
					key.Close();
				}

				if (string.IsNullOrEmpty(path))
				{
					key = Registry.LocalMachine.OpenSubKey(AppPathsRegKey + @"\" + officeComponentName, false);
					if (key != null)
					{
						path = key.GetValue(string.Empty).ToString();
						key.Close();
					}
				}
			}
			catch (Exception)
			{ }

			// Any exception during the reads is swallowed, so callers get an empty string rather
			// than an error when no path was obtained.
			return path;
		}

		internal static int GetOfficeComponentMajorVersion(OfficeComponent officeComponent)
		{
			var path = GetOfficeComponentPath(officeComponent);
			// File.Exists rejects a registered path whose file is gone. In that case, as for an
			// empty path, 0 is returned, which is never greater than 12.
			if (!string.IsNullOrEmpty(path) && File.Exists(path))
			{
				var version = FileVersionInfo.GetVersionInfo(path);
				return version.FileMajorPart;
			}
			return 0;
		}

		#endregion
	}

	#region Classes

	#region OutlookSendMailEventArgs

	/// <summary>
	/// Carries the mail and the display flag to the handlers and collects their outcome in
	/// BusinessResult. The parameterless constructor leaves all three fields at their defaults,
	/// including a null BusinessResult.
	/// </summary>
	internal class OutlookSendMailEventArgs : EventArgs
	{
		#region Fields

		private readonly Message _mailContent;
		private readonly bool _displayMessagingWindows;
		private readonly BusinessResult _internalBusinessResults;

		#endregion

		#region Constructors

		public OutlookSendMailEventArgs() { }

		public OutlookSendMailEventArgs(Message mailContent, bool displayMessagingWindows)
		{
			_mailContent = mailContent;
			_displayMessagingWindows = displayMessagingWindows;
			_internalBusinessResults = new BusinessResult();
		}

		#endregion

		#region Properties

		public Message MailContent
		{
			get { return _mailContent; }
		}

		public bool DisplayMessagingWindows

		{
			get { return _displayMessagingWindows; }
		}

		public BusinessResult BusinessResult
		{
			get { return _internalBusinessResults; }
		}

		#endregion
	}

	#endregion

	#region OutlookSendMailCanExecuteEventArgs

	internal class OutlookSendMailCanExecuteEventArgs : OutlookSendMailEventArgs
	{
		#region Constructor

		public OutlookSendMailCanExecuteEventArgs() { }

		public OutlookSendMailCanExecuteEventArgs(Message mailContent, bool displayMessagingWindows)
			: base(mailContent, displayMessagingWindows) { }

		#endregion

		#region Properties

		/// <summary>
		/// DefaultValue is only metadata. The auto-property starts false because that is the bool
		/// default.
		/// </summary>
		[DefaultValue(false)]
		public bool CanExecute { get; set; }

		#endregion
	}

	#endregion
	#endregion
}
