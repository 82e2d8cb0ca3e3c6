/*
 * Activates an installed licence for this machine, either silently through the licence server or
 * by handing itself to the licence input form, which then calls back into this class.
 * ActivateLicence must run first, because it builds the install key that InstallKey, both Activate
 * overloads and the automated path all read. Either activation path decodes a received activation
 * key and rebuilds the key that this install key should get. It accepts the received key only when
 * the two hashes match, and then records the activation and saves the licence.
 * CheckRemainingActivableMachine fills the tolerance, previous-activation count and new-machine
 * fields, and the public read-only members return them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.IO;

namespace Lanlavik.Progiciel.Data.Licence.ActivationProcess
{
	/// <summary>
	/// Contains data and methods to protect a licence.
	/// </summary>
	public class ActivationProcessCore : IActivationProvider
	{
		#region Private Fields

		/// <summary>
		/// Supplies the licence, machine id, dates and server access, and is where activation
		/// results are saved. It is never null after construction.
		/// </summary>
		private IActivationProcessCoreData Data { get; set; }
		/// <summary>
		/// Built only by ActivateLicence from the licence id, machine id and application version.
		/// It stays null until that call.
		/// </summary>
		private InstallKey _installKey;
		private ActivationKey _activationKey;
		/// <summary>
		/// Filled only by CheckRemainingActivableMachine and returned by the parameterless
		/// CheckwillUseTolerance. It is false before that call.
		/// </summary>
		private bool _willUseTolerance;
		/// <summary>
		/// Filled by CheckRemainingActivableMachine and exposed as NumberOfPreviousActivations. It
		/// is zero until then.
		/// </summary>
		private int _numberOfPreviousActivation;
		/// <summary>
		/// Written by CheckRemainingActivableMachine as an out argument and not read anywhere in
		/// this class.
		/// </summary>
		private bool _activationOnNewMachine;

		#endregion // Private Fields

		#region Constructeur

		/// <summary>
		/// Initializes a new instance of the ActivationProcessCore class.
		/// </summary>
		/// <param name="data">Instance of <see cref="IActivationProcessCoreData"/> giving us informations
		/// about licence and other data needed during validation</param>
		public ActivationProcessCore(IActivationProcessCoreData data)
		{
			if (data == null)
				throw new ArgumentNullException("data");
			Data = data;
			// Records in the shared data that the protection process has reached the activation
			// stage.
			Data.CurrentStep = ProtectionStep.Activating;
		}

		#endregion //Constructeur

		#region IActivationProvider Members
		/// <summary>
		/// Activates the licence, depending of if the application is connected or not
		/// to the licence server, we show an activation form or activate it automatically.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public void ActivateLicence()
		{
			// LicenceId is parsed with the invariant culture, so a non-numeric id throws a
			// FormatException here before any activation is tried.
			_installKey = new InstallKey(
				Convert.ToInt32(Data.InstalledLicence.LicenceId, System.Globalization.CultureInfo.InvariantCulture),
				Data.MachineId, Data.ApplicationVersion);

			// Connected and optional goes to a silent attempt. Connected and mandatory, or not
			// connected, goes to the form.
			if (Data.IsConnected)
			{
				byte[] clientKey = _installKey.MachineIdHash;

				if (Data.ActivationRequired == ActivationRequired.Mandatory)
					// If activation is required show the licence form
					Data.LicenceInputProvider.Activation(this);
				else
				{
					// Else try a silent activation, show any error
					try
					{
						BusinessResult br;

						// A false result with a successful BusinessResult means the received key
						// did not match this install key, and nothing is traced in that case.
						if (!(AutomatedActivation(out br)))
							if (!br.IsSuccess)
								Trace.WriteLine(
									br.GetAllViolationMessages(), TraceLevel.Info);
					}
					catch (Exception ex)
					{
						// Any exception from the silent attempt is only traced at Info level, so
						// an optional activation never stops the application.
						Trace.WriteLine(
							FrameworkResources.Instance.GetString("Licence.Licence.AutomaticActivationFailed",
							                                           ex.Message,
							                                           ex.StackTrace),  TraceLevel.Info);
					}
				}
			}
			else
				// If application is not connected to the licence server, show the
				// licence activation form.
				Data.LicenceInputProvider.Activation(this);
		}

		/// <summary>
		/// Records the activation on the installed licence and persists it. Both activation paths
		/// call this only after the hash check has passed.
		/// </summary>
		private void UpdateLicenceWithActivationData(ActivationKey activationKey)
		{
			// Update Licence.LastActivation
			// Write the data in the database
			Activation activation = new Activation();
			activation.Application = Data.InstalledLicence.ApplicationName;
			activation.Date = Data.SystemDate;
			activation.MachineId = Data.MachineId;

			// The maximum authorized version comes from the received key, while the recorded
			// version is the one this install key was built with.
			activation.MaxAuthorizedVersion = activationKey.MaxAuthorizedVersion;
			activation.Version = _installKey.ApplicationVersion;

			Data.InstalledLicence.LastActivation = activation;
			// Clearing the deadline lets SetActivationExpirationDate compute a fresh one if a
			// later activation becomes mandatory again.
			Data.InstalledLicence.ActivationExpirationDate = null;
			Data.SaveLicence(Data.InstalledLicence);
		}

		/// <summary>
		/// Asks the server for an activation key for the encoded install key. It may also install a
		/// licence stream the server returns, then checks and applies the key. Server or install
		/// failures are merged into br, but a hash mismatch returns false with br still successful.
		/// </summary>
		private bool AutomatedActivation(out BusinessResult br)
		{
			br = new BusinessResult();

			// The server can return a licence document as a stream alongside the key bytes. That
			// stream is handled before the key is decoded.
			byte[] keyData = Data.GetActivationKey(_installKey.Key(), out Stream ms, out var br1);

			if (!(br1.IsSuccess))
			{
				br.Merge(br1);
				return false;
			}

			if (ms != null)
			{
				var sourceStream = new MemoryStream();
				StreamHelper.CopyStream(ms, sourceStream);
				// The server stream is copied into a memory stream and rewound so that
				// InstallLicence reads it from its first byte.
				sourceStream.Seek(0, SeekOrigin.Begin);
				var br2 = Data.InstallLicence(sourceStream);

				if (!br2.IsSuccess)
				{
					br.Merge(br2);
					return false;
				}
			}

			// Decoding does not verify the checksum byte. Acceptance rests only on the hash
			// comparison below.
			BaseKey.GetKey(out ActivationKey rcvKey, keyData);
			var activationKey =
				new ActivationKey(_installKey, rcvKey.MaxAuthorizedVersion, rcvKey.AllMachinesActivated, rcvKey.ExpirationDate);

			// The expected key is rebuilt from the local install key with the received version,
			// all-machines flag and expiry. A key produced for a different install key gives a
			// different hash and is refused.
			if (!(BaseKey.CompareByteArrays(
				rcvKey.ActivationKeyHash,
				activationKey.ActivationKeyHash)))
				return false;

			UpdateLicenceWithActivationData(rcvKey);
			return true;
		}

		/// <summary>
		/// Allows the licence forms to remind the activation expiration
		/// date to the user.
		/// </summary>
		public void SetActivationExpirationDate()
		{
			// A deadline is only needed when activation is mandatory. Optional or no activation
			// leaves the licence untouched.
			if ((Data.ActivationRequired != ActivationRequired.Mandatory))
				return;

			// It is set once and then kept across starts. For example, if the delay is 15 and
			// today is day D, the deadline becomes D+15 and later calls do not move it.
			if ((Data.InstalledLicence.ActivationExpirationDate == null))
			{
				// activation expiratios date has not been calculated, save it
				Data.InstalledLicence.ActivationExpirationDate =
					Data.SystemDate.AddDays(Data.WarningDelayBeforeActivation);
				Data.SaveLicence(Data.InstalledLicence);
			}
		}
		/// <summary>
		/// the date to which a valid activation must be installed.
		/// </summary>
		public DateTime? ActivationExpirationDate
		{
			get { return Data.InstalledLicence.ActivationExpirationDate; }
		}

		/// <summary>
		/// Indicates the number of previous activations.
		/// </summary>
		public int NumberOfPreviousActivations
		{
			get { return _numberOfPreviousActivation; }
		}

		/// <summary>
		/// Indicates the licence number of activations available
		/// </summary>
		public int TotalLicenceNumber
		{
			// Always returns zero.
			get { return 0; }
		}

		/// <summary>
		/// Indicates if the application is connected to the Web Service or not.
		/// </summary>
		public bool IsConnected
		{
			get { return Data.IsConnected; }
		}

		/// <summary>
		/// Get the encoded install key as an array of bytes.
		/// </summary>
		public byte[] InstallKey
		{
			// Throws a NullReferenceException if ActivateLicence has not yet built the install
			// key.
			get { return _installKey.Key(); }
		}

		/// <summary>
		/// Get and sets the encoded activation key as an array of bytes.
		/// </summary>
		/// <remarks>Only set the activation key, do not activate the licence</remarks>
		public byte[] ActivationKey
		{
			get
			{
				// Returns null until a key has been assigned through the setter.
				if (_activationKey == null)
					return null;
				else
					return _activationKey.Key();
			}
			// Decodes the key and keeps it without checking the checksum or the hash against the
			// install key, and without saving anything.
			set
			{
				// Set the activation key not activate the licence
				BaseKey.GetKey(out _activationKey, value);
			}
		}

		/// <summary>
		/// Splits a binary byte array in a array of strings.
		/// </summary>
		/// <param name="key">The array of bytes.</param>
		public string[] ToStrings(byte[] key)
		{
			return BaseKey.ToStrings(key);
		}

		/// <summary>
		/// Splits a binary byte array in a array of strings.
		/// </summary>
		/// <param name="keyParts">A array of strings representing the activation key.</param>
		public byte[] FromString(params string[] keyParts)
		{
			return BaseKey.FromStrings(keyParts);
		}

		/// <summary>
		/// Checks if the activation key given as an array of bytes is correct
		/// (valid in the sense that the activation key has been generate with the same value
		/// as this instance of ActivationProcessCore).
		/// </summary>
		/// <param name="activationKey">The array of bytes containing the activation key.</param>
		public bool CheckActivationKey(byte[] activationKey)
		{
			// Only the trailing checksum byte is checked, not whether the key belongs to this
			// machine. Activate performs that check.
			return BaseKey.Check(activationKey);
		}

		/// <summary>
		/// Indicates whether the licence checking the activation key will use the tolerance or not.
		/// </summary>
		/// <para>
		/// The tolerance (4 hours) allows a user to be active during 4 hours, even if the
		/// computer has changed. The user is then asked to activate the new version normally,
		/// but the user is not blocked.
		/// </para>
		/// <param name="activationKey">The array of bytes containing the activation key.</param>
		public bool CheckwillUseTolerance(byte[] activationKey)
		{
			// Reads the tolerance flag out of the given key bytes, independently of any server
			// check.
			return Lanlavik.Progiciel.Data.Licence.ActivationProcess.ActivationKey.CheckWillUseTolerance(activationKey);
		}
		/// <summary>
		/// Returns the tolerance decision stored by the last CheckRemainingActivableMachine call.
		/// </summary>
		public bool CheckwillUseTolerance()
		{
			return _willUseTolerance;
		}

		/// <summary>
		/// Activates the licence with the given activation key.
		/// </summary>
		/// <param name="key">Array of bytes containing the activation key.</param>
		/// <param name="br">Variable which will contain the results of the activation (true or false, and any error).</param>
		/// <returns>Returns true if the activation is successful, false otherwise.</returns>
		public bool Activate(byte[] key, out BusinessResult br)
		{
			// Same acceptance rule as the automated path. A key typed by the user is decoded, then
			// compared by hash with the key rebuilt from this machine's install key.
			BaseKey.GetKey(out ActivationKey rcvKey, key);
			var checkKey =
				new ActivationKey(_installKey, rcvKey.MaxAuthorizedVersion, rcvKey.AllMachinesActivated, rcvKey.ExpirationDate);

			if (BaseKey.CompareByteArrays(
				rcvKey.ActivationKeyHash,
				checkKey.ActivationKeyHash))
			{
				UpdateLicenceWithActivationData(rcvKey);
				br = new BusinessResult();
				return true;
			}
			else
			{
				br = new BusinessResult();
				// A mismatch leaves the licence unchanged and reports a machine-mismatch error for
				// the form to show.
				br.AddError(FrameworkBusinessErrorKinds.ProtectionRef.TechnicalBellatroLicenceError,"Licence.Licence.ActivationKeyMachineMismatch");
				return false;
			}
		}

		/// <summary>
		/// Try to activate the licence using the activation service
		/// available on the licence server.
		/// </summary>
		/// <param name="br">Variable which will contain the results of activation 
		/// (true or false, and any possible error).</param>
		/// <returns>Returns true if the activation is successful, false otherwise.</returns>
		public bool Activate(out BusinessResult br)
		{
			br = new BusinessResult();

			// The server path returns false without an error when the received key hash does not
			// match. Callers must check the return value as well as br.
			bool activated = AutomatedActivation(out BusinessResult br1);
			if (!br1.IsSuccess)
			{
				br.Merge(br1);
				return false;
			}
			else
				return activated;
		}

		/// <summary>
		/// Checks if the current machine is not exceeding the machine number
		/// allowed by the activation key.
		/// </summary>
		/// <param name="installKey">The array of bytes containing the activation key.</param>
		/// <param name="br">Variable which will contain the results of the check
		/// (true or false, and any possible error).</param>
		/// <returns>Returns true if the machine is correctly activable, false otherwise.</returns>
		public bool CheckRemainingActivableMachine(byte[] installKey, out BusinessResult br)
		{
			br = new BusinessResult();

			// The argument is an encoded install key. Only its machine-id hash is sent to the
			// server.
			BaseKey.GetKey(out InstallKey key, installKey);

			// The out values overwrite the fields behind NumberOfPreviousActivations and
			// CheckwillUseTolerance(), so those members reflect the most recent check.
			var retval = Data.CheckRemainingActivableMachine(
			                                                   Data.InstalledLicence.LicenceId,
			                                                   key.MachineIdHash,
			                                                   out _activationOnNewMachine,
			                                                   out _willUseTolerance,
			                                                   out _numberOfPreviousActivation,
			                                                   out var br1);

			if (!(br1.IsSuccess))
				br.Merge(br1);

			return retval;
		}
		#endregion
	}
}
