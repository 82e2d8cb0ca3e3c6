/*
 * Licence protection stages, stored in ICheckLicenceData.CurrentStep, with values 0 to 4.
 */
namespace Lanlavik.Progiciel.Data.Licence
{
	public enum ProtectionStep
	{
		Undefined = 0,
		CheckingActivationRequired = 1,
		Activating = 2,
		Checking = 3,
		Deactivation = 4
	}
}
