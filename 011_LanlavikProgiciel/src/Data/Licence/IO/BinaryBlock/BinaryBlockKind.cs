using System;
using System.Reflection;

namespace Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock
{
	/// <summary>
	/// Numbers are set explicitly. Single value kinds use 1 to 14 and Unknown is 255. Group and
	/// container kinds start at 257, so a group kind is never equal to a value kind. If these
	/// numbers are kept in licence files, changing one stops existing files from being read as
	/// before.
	/// </summary>
	internal enum BinaryBlockKind : int
	{
		/// <summary>
		/// Undefined kind of binary data block. Should not be used.
		/// </summary>
		Undefined = 0,

		///<summary>
		///Boolean data.
		///</summary>
		Bool = 1,

		///<summary>
		///Int32 data.
		///</summary>
		Int32 = 2,

		///<summary>
		///String data.
		///</summary>
		String = 3,

		///<summary>
		///Byte array data.
		///</summary>
		ByteArray = 4,

		///<summary>
		///DateTime data.
		///</summary>
		DateTime = 5,

		///<summary>
		///Nullable DateTime data.
		///</summary>
		NullableDateTime = 6,

		///<summary>
		///Double data.
		///</summary>
		Double = 7,

		///<summary>
		///Int64 data.
		///</summary>
		Int64 = 8,
		///<summary>
		///Decimal data.
		///</summary>
		Decimal = 9,

		///<summary>
		///Nullable boolean data.
		///</summary>
		NullableBool = 10,

		///<summary>
		///Nullable Int32 data.
		///</summary>
		NullableInt32 = 11,

		///<summary>
		///Nullable double data.
		///</summary>
		NullableDouble = 12,

		///<summary>
		///Nullable Int64 data.
		///</summary>
		NullableInt64 = 13,

		///<summary>
		///Nullable decimal data.
		///</summary>
		NullableDecimal = 14,

		///<summary>
		/// Unknown data block kind.
		///</summary>
		Unknown = 255,

		///<summary>
		/// Data block for licence information.
		///</summary>
		DataBlock = 257,
		///<summary>
		/// Header for the data block set.
		///</summary>
		Header = 258,
		///<summary>
		///Immutable data block group.
		///</summary>
		ImmutableData = 259,
		///<summary>
		/// Mutable data block group.
		///</summary>
		MutableData = 260,
		///<summary>
		/// Signature data block group.
		///</summary>
		SignedData = 261,
		///<summary>
		/// Contains the crypted block group data.
		///</summary>
		CryptedData = 262,


		/// <summary>
		/// Data block group containing the available modules.
		/// <para>The group will be composed of group of type Module.</para>
		///</summary>
		Modules = 263,

		/// <summary>
		/// Keeps information about a module a its state inside a group of modules.
		/// <para>Module is composed of three value blocks. First for the group name, the second
		/// for the module name and the third is the state with the values : allowed or undefined.</para>
		///</summary>
		Module = 264,


		///<summary>
		///Contains immutable information about the licence.
		///</summary>
		ImmutableInternalLicenceInformation = 265,
		///<summary>
		///Contains mutable information about the licence.
		///</summary>
		MutableInternalLicenceInformation = 266,

		///<summary>
		///Groups information about licence.
		///</summary>
		LicenceInformations = 267,

		///<summary>
		///Contains immutable informations about the domain.
		///</summary>
		DomainDescription = 268,

		///<summary>
		///Group data block about the available activities.
		///</summary>
		Activities = 269,

		///<summary>
		///Activity.
		///</summary>
		Activity = 270,

		/// <summary>
		/// Contains data about activation : begin date ,IP address, client identity and number of activations.
		/// </summary>
		Activation = 271,

		/// <summary>
		/// Contains informations about the system to lock the file.
		/// </summary>
		LockingData = 272,

		/// <summary>
		/// Contains terms of use.
		/// </summary>
		TermsOfUse = 273,

		/// <summary>
		/// Contient la date d'expiration de l'activation.
		/// </summary>
		ActivationExpirationInformation = 274,

		/// <summary>
		/// Contient les volumes.
		/// </summary>
		Volumes = 275,

		/// <summary>
		/// Contient un Volume.
		/// </summary>
		Volume = 276,

		/// <summary>
		/// Contient les volumes utilisés.
		/// </summary>
		UsedVolumesInformations = 277,

		/// <summary>
		/// Contient les volumes utilisés.
		/// </summary>
		UsedVolumes = 278,

		/// <summary>
		/// Contient un volume utilisés.
		/// </summary>
		UsedVolume = 279,
	}

	/// <summary>
	/// Receives a block's kind and its size; the size is an Int32, so it cannot go past
	/// int.MaxValue.
	/// </summary>
	internal delegate void BlockHandler(BinaryBlockKind kind, int size);

	/// <summary>
	/// Value types arrive boxed as object. A nullable kind with no value boxes to null, so test for
	/// null before casting by kind.
	/// </summary>
	internal delegate void ValueHandler(BinaryBlockKind kind, Object value);
}
