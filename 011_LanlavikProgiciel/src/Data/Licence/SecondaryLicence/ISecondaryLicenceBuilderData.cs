/*
 * Supplies a source installed licence, an integer expiration delay and the system date.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Licence.SecondaryLicence
{
	public interface ISecondaryLicenceBuilderData
	{
		InstalledLicence GetSourceLicence();

		int SecondaryLicenceExpirationDelay { get; }

		DateTime SystemDate { get; }
	}
}
