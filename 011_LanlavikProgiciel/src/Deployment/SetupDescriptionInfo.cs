/*
 * Describes setup packages for deployment. SetupDescriptionInfo pairs a package description with
 * its file location, how to run it and its child packages. ParamUpdateState tracks one package's
 * install state and last error.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Lanlavik.Progiciel.Deployment
{
	public class ParamUpdateState
	{
		public SetupDescriptionInfo ParamPackageDescription { get; set; }
		public string LastError { get; set; }
		public Lanlavik.Data.Deployment.ControllableUpdateState InstallState { get; set; }
	}
	public class SetupDescriptionInfo
	{
		public Lanlavik.Data.Deployment.SetupDescription Description { get; set; }
		public SetupFileLocation FileLocationInfo { get; set; }
		public string ExecutablePath { get; set; }
		public string Options { get; set; }

		public bool IsPatchCarrier
		{
			get
			{
				// True only when the description is non-null, has type StandardPackage and has at
				// least one child package; an empty child list gives false.
				if (this.Description == null)
					return false;
				return this.Description.PackageDataType == Lanlavik.Data.Deployment.SetupPackageType.StandardPackage && this.PackagesDescriptions.Any();
			}
		}

		readonly List<SetupDescriptionInfo> _packagesDescriptions = new List<SetupDescriptionInfo>();
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		public List<SetupDescriptionInfo> PackagesDescriptions
		{
			get { return this._packagesDescriptions; }
		}
	}

	public class SetupFileLocation
	{
		public string Address { get; set; }
		public FileTransferProtocol Protocol { get; set; }
	}
}
