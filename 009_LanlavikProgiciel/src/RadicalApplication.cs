/*
 * Assigns each application radical a fixed integer code in three separate ranges: 0 to 27 without
 * gaps, 99 to 109, and 200. Because the enum is public and every member has an explicit number, a
 * number stored or exchanged elsewhere maps back to the same radical only as long as no member is
 * renumbered. Each capitalised member carries a suppression of casing rule CA1709; those
 * attributes only affect static code analysis, not runtime behaviour.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel
{
	/// <summary>
	/// Définit les différents radicaux associés à une application, ces radicaux sont utilisés
	/// dans le nom des bases de données pour identifier l'origine des tables
	/// </summary>
	public enum RadicalApplication 
	{
		/// <summary>
		/// Zero is the default value of the enum, so an uninitialised field reads as NONE. The
		/// members None and NotDefined declared at the end are aliases of this same value: they
		/// always compare equal, and Enum.Parse of any of the three names yields 0. ToString on 0
		/// may return any one of the three names, so code must not rely on a particular spelling
		/// when formatting it.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "NONE")]
		NONE =  0,
        /// <summary>
        /// Codes 1 to 27 run contiguously; a new member in this block must take an unused number,
        /// since reusing one would make two radicals indistinguishable once converted to int.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "MF")]
        MF	= 	1,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XX")]
        XX	= 	2,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CO")]
        CO	= 	3,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GC")]
        GC	= 	4,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PA")]
        PA	= 	5,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PV")]
        PV	= 	6,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "MG")]
        MG	= 	7,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PL")]
        PL	= 	8,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PR")]
        PR	= 	9,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GT")]
        GT	= 	10,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GI")]
        GI	= 	11,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "MC")]
        MC	= 	12,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IC")]
        IC	= 	13,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GD")]
        GD	= 	14,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CV")]
        CV	= 	15,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SP")]
        SP	= 	16,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SC")]
        SC	= 	17,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SU")]
        SU	= 	18,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CM")]
        CM	= 	19,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "MO")]
        MO	= 	20,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PM")]
        PM	= 	21,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PO")]
        PO	= 	22,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TN")]
        TN	= 	23,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "TC")]
        TC	= 	24,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SD")]
        SD	= 	25,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CP")]
        CP	= 	26,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "BP")]
        BP	= 	27,
        /// <summary>
        /// Numbering jumps from 27 to 99 here, so values 28 to 98 have no name; such an int still
        /// casts to this enum without error, but Enum.IsDefined returns false for it and ToString
        /// gives its digits.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IM")]
        IM  =   99,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IP")]
        IP  =   100,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "JA")]
        JA  =   101,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "JB")]
        JB  =   102,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AP")]
        AP  =   103,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "VC")]
        VC  =   104,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PC")]
        PC  =   105,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "CC")]
        CC  =   106,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AD")]
        AD  =   107,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "EP")]
        EP  =   108,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "MS")]
        MS  =   109,
        /// <summary>
        /// Highest code, set apart at 200 after the block ending at 109; values 110 to 199 are
        /// undefined in the same way as the earlier gap.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "KP")]
        KP  =   200,
		/// <summary>Aucun (nom des appelants).</summary>
		None = NONE,
		/// <summary>Non défini (nom des appelants).</summary>
		NotDefined = NONE,
	}
}
