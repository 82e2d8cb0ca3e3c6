/*
 * Rebuilds an InstalledLicence from a block-structured binary licence stream. The base reader
 * walks the blocks. When a block opens, HandlingBlock creates a fresh object for it. When the
 * block closes, HandledBlock dequeues the block's values from Values in the order they were
 * written and stores them on that object or on the licence. Partial objects such as the current
 * module, activity, domain, activation or volume live in fields between the open and close
 * callbacks, so the order of blocks in the stream decides what ends up where. The header's version
 * replaces the layout given to the constructor, and only version 1 is known.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence
{
    internal class LicenceReader : StructuredBinaryBlockReader
    {
        /// <summary>
        /// Created by Read before parsing and written by the close handlers, so it is null until
        /// Read runs.
        /// </summary>
        private InstalledLicence _licence;
        private Module _module;
        private ActivityCollection _activities;
        /// <summary>
        /// Filled by the Activity close handler; opening a Volume block sets it and _activities
        /// back to null.
        /// </summary>
        private Activity _activity;
        private DomainDescription _domainDescription;
        private Activation _activation;
        private Volume _volume;

        /// <summary>
        /// The layout for versionNumber is installed up front so the header block can be parsed;
        /// the header's own version number then replaces it.
        /// </summary>
        internal LicenceReader(System.IO.Stream stream, int versionNumber)
            : base(stream)
        {
            SetBlockStructure(versionNumber);
        }

        /// <summary>
        /// Lists the expected blocks in stream order, each with its nesting Level and whether it
        /// must be present.
        /// </summary>
        protected override BinaryBlockStructure[] GetBlockStructure(int version)
        {
            if (version == 1)
                return new BinaryBlockStructure[] {
                    // Bloc d'entete
                    new BinaryBlockStructure(){Level = 1, Kind = BinaryBlockKind.Header, Mandatory = true},
                    // Bloc non crypté
                    new BinaryBlockStructure(){Level = 1, Kind = BinaryBlockKind.ImmutableData, Mandatory = true},
                    // Bloc des données immutables cryptées
                    new BinaryBlockStructure(){Level = 2, Kind = BinaryBlockKind.CryptedData, Mandatory = true},
                    // Signature du bloc des données immutables cryptées
                    new BinaryBlockStructure(){Level = 3, Kind = BinaryBlockKind.SignedData, Mandatory = true},
                    // Informations sur la licence
                    new BinaryBlockStructure(){Level = 4, Kind = BinaryBlockKind.LicenceInformations, Mandatory = true},
                    // Informations sur le domaine
                    new BinaryBlockStructure(){Level = 5, Kind = BinaryBlockKind.DomainDescription, Mandatory = true},
                    // Activities
                    new BinaryBlockStructure(){Level = 5, Kind = BinaryBlockKind.Activities, Mandatory = true},
                    // Activity
                    new BinaryBlockStructure(){Level = 6, Kind = BinaryBlockKind.Activity, Mandatory = false},
                    // Modules
                    new BinaryBlockStructure(){Level = 4, Kind = BinaryBlockKind.Modules, Mandatory = true},
                    // Module
                    new BinaryBlockStructure(){Level = 5, Kind = BinaryBlockKind.Module, Mandatory = false},
                    // Volumes
                    new BinaryBlockStructure(){Level = 4, Kind = BinaryBlockKind.Volumes, Mandatory = false},
                    // Volume
                    new BinaryBlockStructure(){Level = 4, Kind = BinaryBlockKind.Volume, Mandatory = true},
                    // Bloc des information variables
                    new BinaryBlockStructure(){Level = 1, Kind = BinaryBlockKind.MutableData, Mandatory = true},
                    // Informations internes cryptées
                    new BinaryBlockStructure(){Level = 2, Kind = BinaryBlockKind.CryptedData, Mandatory = false},
                    // Information de l'activation
                    new BinaryBlockStructure() {Level = 3, Kind = BinaryBlockKind.Activation, Mandatory=false},
                    // Information de verrouillage
                    new BinaryBlockStructure() {Level = 3, Kind = BinaryBlockKind.LockingData, Mandatory=false}
                    };
            // Any version other than 1, including one read from a header, ends here, so a licence
            // in an unknown format fails to load rather than being read with the wrong layout.
            throw new Exception("Licence version not supported");
        }

        /// <summary>
        /// Called as a block opens: creates the empty object that the matching HandledBlock case
        /// fills, so each case there relies on this having run first for the same kind.
        /// </summary>
        internal override void HandlingBlock(BinaryBlockKind kind, int size)
        {
            base.HandlingBlock(kind, size);
            switch (kind)
            {
                case BinaryBlockKind.Module:
                    _module = new Module();
                    break;
                case BinaryBlockKind.DomainDescription:
                    _domainDescription = new DomainDescription();
                    break;
                case BinaryBlockKind.Activities:
                    _activities = new ActivityCollection();
                    break;
                case BinaryBlockKind.Activity:
                    _activity = new Activity();
                    break;
                case BinaryBlockKind.Activation:
                    _activation = new Activation();
                    break;
                // Dropping the current activity and activity list means Activity blocks read after
                // this point are no longer collected into a list.
                case BinaryBlockKind.Volume:
                    _volume = new Volume();
                    _activity = null;
                    _activities = null;
                    break;
            }
        }

        /// <summary>
        /// Called as a block closes: dequeues that block's values and moves them onto the object
        /// from HandlingBlock or onto the licence. Trailing fields are wrapped one by one, so a
        /// queue that runs out (InvalidOperationException) gives a default instead of failing.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Méthode de deserialisation d'une licence - Nombre de complexité non gênant")]
        internal override void HandledBlock(BinaryBlockKind kind, int size)
        {
            switch (kind)
            {
                case BinaryBlockKind.Module:
                    _module.Code = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    _licence.Modules.Add(_module);
                    break;
                case BinaryBlockKind.Header:
                    // The header's version selects the layout for the rest of the stream; an
                    // unsupported number throws from GetBlockStructure.
                    int version = Convert.ToInt32(Values.Dequeue(), CultureInfo.InvariantCulture);
                    SetBlockStructure(version);
                    break;
                // The DomainDescription and Activities blocks sit at level 5 under this level 4
                // block. Their values are therefore already in _domainDescription and _activities
                // when they are copied below.
                case BinaryBlockKind.LicenceInformations:
                    _licence.ClientId = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    _licence.ApplicationName = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    // A missing value, or a name that is not a ClientKind member
                    // (ArgumentException from Enum.Parse), yields Individual.
                    try
                    {
                        _licence.ClientKind = (ClientKind)Enum.Parse(typeof(ClientKind), Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture));
                    }
                    catch (InvalidOperationException)
                    {
                        _licence.ClientKind = ClientKind.Individual;
                    }
                    catch (ArgumentException)
                    {
                        _licence.ClientKind = ClientKind.Individual;
                    }
                    _licence.ExpirationDate = Convert.ToDateTime(Values.Dequeue(), CultureInfo.InvariantCulture);
                    // DateTime.MinValue encodes "no expiration date" and is stored as null.
                    if (_licence.ExpirationDate == DateTime.MinValue)
                        _licence.ExpirationDate = null;
                    _licence.ActivationRequired = Convert.ToBoolean(Values.Dequeue(), CultureInfo.InvariantCulture);
                    _licence.ProviderClientId = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    // Each remaining field has its own default when the queue is already empty.
                    // For example, a block ending after ProviderClientId gives IsInternalLicence
                    // true, a fixed LicenceId, IsDemo false, Country "fr", IsSecondaryLicence
                    // false, and empty Language and Product.
                    try
                    {
                        _licence.IsInternalLicence = Convert.ToBoolean(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    catch (InvalidOperationException)
                    {
                        _licence.IsInternalLicence = true;
                    }
                    try
                    {
                        _licence.LicenceId = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    catch (InvalidOperationException)
                    {
                        _licence.LicenceId = "55555";
                    }
                    try
                    {
                        _licence.IsDemo = Convert.ToBoolean(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    catch (InvalidOperationException)
                    {
                        _licence.IsDemo = false;
                    }
                    try
                    {
                        _licence.Country = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    catch (InvalidOperationException)
                    {
                        _licence.Country = "fr";
                    }
                    _licence.Domain = _domainDescription;
                    try
                    {
                        _licence.IsSecondaryLicence = Convert.ToBoolean(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    catch (InvalidOperationException)
                    {
                        _licence.IsSecondaryLicence = false;
                    }
                    try
                    {
                        _licence.Language = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    catch (InvalidOperationException)
                    {
                        _licence.Language = "";
                    }
                    try
                    {
                        _licence.Product = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    catch (InvalidOperationException)
                    {
                        _licence.Product = "";
                    }
                    // Activities gathered from the nested Activity blocks are copied one by one
                    // into the licence's own collection.
                    foreach (Activity activity in _activities)
                        _licence.Activities.Add(activity);
                    break;
                case BinaryBlockKind.DomainDescription:
                    _domainDescription.Id = Convert.ToInt32(Values.Dequeue(), CultureInfo.InvariantCulture);
                    _domainDescription.Name = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    break;
                // The activity is only added when an Activities list is open; after a Volume block
                // has started, _activities is null and the activity stays only in _activity.
                case BinaryBlockKind.Activity:
                    _activity.Code = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    if (_activities != null)
                        _activities.Add(_activity);
                    break;
                // Values come in the order Application, Date, Version, MaxAuthorizedVersion,
                // MachineId. The two versions are parsed from strings and normalised by the
                // Activation setters. MachineId is built from a byte array, which Guid requires to
                // be 16 bytes long.
                case BinaryBlockKind.Activation:
                    _activation.Application = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    _activation.Date = Convert.ToDateTime(Values.Dequeue(),
                        CultureInfo.InvariantCulture);
                    _activation.Version = new Version(Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture));
                    _activation.MaxAuthorizedVersion = new Version(Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture));
                    _activation.MachineId = new Guid((byte[])(Values.Dequeue()));
                    // Each Activation block overwrites LastActivation, so only the last one read
                    // is kept.
                    _licence.LastActivation = _activation;
                    break;
                // A missing date clears both date and reason; a date equal to DateTime.MinValue
                // means not locked.
                case BinaryBlockKind.LockingData:
                     try
                    {
                        _licence.LockingDate =  Convert.ToDateTime(Values.Dequeue(), CultureInfo.InvariantCulture);
                        if (_licence.LockingDate == DateTime.MinValue)
                            _licence.LockingDate = null;

                    }
                    catch (InvalidOperationException)
                    {
                        _licence.LockingDate = null;
                        _licence.LockingReason = "";
                    }
                    // The reason is read on its own, so a date with no reason after it still ends
                    // with an empty reason.
                    try
                    {
                        _licence.LockingReason = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    catch (InvalidOperationException)
                    {
                        _licence.LockingReason = "";
                    }
                    break;
                case BinaryBlockKind.TermsOfUse:
                     try
                     {
                         _licence.AcceptedTermsOfUse = Convert.ToBoolean(Values.Dequeue(), CultureInfo.InvariantCulture);
                     }
                     catch (InvalidOperationException)
                     {
                         _licence.AcceptedTermsOfUse = false;
                     }
                     break;
                // A MinValue date or a missing value both leave no activation expiration date.
                case BinaryBlockKind.ActivationExpirationInformation:
                     try
                     {
                         _licence.ActivationExpirationDate =  Convert.ToDateTime(Values.Dequeue(), CultureInfo.InvariantCulture);
                         if (_licence.ActivationExpirationDate == DateTime.MinValue)
                             _licence.ActivationExpirationDate = null;
                     }
                     catch (InvalidOperationException)
                     {
                         _licence.ActivationExpirationDate = null;
                     }
                     break;

                // Code and Value are converted before the volume is added. A non-numeric Value
                // (FormatException) or too few values therefore resets it through SetEmptyVolume,
                // and it is not added to Volumes.
                case BinaryBlockKind.Volume:
                    try
                    {
                        _volume.Code = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                        _volume.Value = Convert.ToInt32(Values.Dequeue(), CultureInfo.InvariantCulture);
                        _volume.Activity = _activity;
                        _licence.Volumes.Add(_volume);
                    }
                    catch (FormatException)
                    {
                        SetEmptyVolume();
                    }
                    catch (InvalidOperationException)
                    {
                        SetEmptyVolume();
                    }
                    break;
            }
            // Discards values the case did not consume, such as extra trailing fields or values of
            // a block kind with no case here, so the next block cannot dequeue them.
            Values.Clear();
            base.HandledBlock(kind, size);
        }
        /// <summary>
        /// Resets the current volume in place; it is neither added to nor removed from the licence.
        /// </summary>
        private void SetEmptyVolume()
        {
            _volume.Code = "";
            _volume.Activity = null;
            _volume.Value = 0;
        }

        internal override void HandleValue(BinaryBlockKind kind, object value)
        {
            base.HandleValue(kind, value);
        }

        /// <summary>
        /// The licence is created before Parse so the block handlers have a target; each call
        /// returns a new InstalledLicence.
        /// </summary>
        internal InstalledLicence Read()
        {
            _licence = new InstalledLicence();
            Parse();
            return _licence;
        }
    }
}
