/*
 * Stands in as an IScannerService that does no device work: CheckConfiguration and Scan each
 * return a result holding a single ScannerNotImplemented error, so callers get a failed result
 * rather than an exception.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.DocumentManagement.Scanner;
using Lanlavik.Data.Internal;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	public sealed class InternalScannerForNotImplemented : IScannerService
	{
		/// <summary>
		/// Identifier under which ScannerHelper registers this type with the service registry.
		/// </summary>
		public const string DescriptionId = "ScannerServiceForNotImplemented";

		public InternalScannerForNotImplemented()
		{
		}

		private static BusinessResult CheckConfiguration()
		{
			BusinessResult result = new BusinessResult();
			result.AddError(BusinessErrorKinds.DocumentManagementRef.ScannerNotImplemented, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.ScannerNotImplemented");
			return result;
		}

		private static BusinessResult<IEnumerable<string>> Scan()
		{
			BusinessResult<IEnumerable<string>> result = new BusinessResult<IEnumerable<string>>();
			result.AddError(BusinessErrorKinds.DocumentManagementRef.ScannerNotImplemented, ResourceTypes.ServerLabel, "DocumentManagement.Scanner.ScannerNotImplemented");
			return result;
		}

		#region IScannerService Members
		BusinessResult IScannerService.CheckConfiguration()
		{
			return CheckConfiguration();
		}

		BusinessResult<IEnumerable<string>> IScannerService.Scan()
		{
			return Scan();
		}
		#endregion
	}
}
