/*
 * Declares a business result session, with calls to open and close it and to check one result for
 * pending work.
 */
using System.Windows.Threading;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
	internal interface IBusinessResultContext
	{
		bool IsBusinessResultSession { get; }
		void BeginBusinessResultSession();
		void EndBusinessResultSession();
		bool CheckBusinessResultsPending(Lanlavik.Data.BusinessResult businessResult);
	}
}
