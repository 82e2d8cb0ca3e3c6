using Lanlavik.Data;

namespace Lanlavik.Progiciel.Deployment
{
	/// <summary>
	/// Protocol with which a file is sent.
	/// </summary>
	public enum FileTransferProtocol
	{
		/// <summary>
		/// The file is sent by copying it into the targeted directory.
		/// </summary>
		File,
		/// <summary>
		/// The targetted station will get the file from the specified location. If the location
		/// is an extranet documentation URL, the station will first try to get it from the intranet documentation location.
		/// </summary>
		Redirect,
		/// <summary>
		/// The file is sent by copying its content into the targeted file.
		/// </summary>
		Stream,
		/// <summary>
		/// The file is downloaded from a http resource
		/// </summary>
		FileByHttp,
		Local = File,
		WcfStream = Stream,
		Http = FileByHttp,
		/// <summary>
		/// The answer is a redirection read from an INI file, not a file to fetch.
		/// </summary>
		Ini = 4,
		/// <summary>
		/// The file is downloaded from an FTP server.
		/// </summary>
		Ftp = 5,
		FTP = Ftp
	}
}
