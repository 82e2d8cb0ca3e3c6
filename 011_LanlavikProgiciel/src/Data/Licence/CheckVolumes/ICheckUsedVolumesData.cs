/*
 * Internal contract exposing a settable used-volumes record and installed licence.
 */
namespace Lanlavik.Progiciel.Data.Licence.CheckVolumes
{
	internal interface ICheckUsedVolumesData
	{
		UsedVolumesData UsedVolumesData { get; set; }
		InstalledLicence Licence { get; set; }
	}
}
