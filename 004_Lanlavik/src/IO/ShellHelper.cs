namespace Lanlavik.IO {
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.IO;
	using System.Security.Permissions;

	/// <summary>
	/// Opens files through the Windows shell, using the file's registered association.
	/// </summary>
	public static class ShellHelper {

		public static readonly String VerbDefault = "";
		public static readonly String VerbOpen = "open";
		public static readonly String VerbPrint = "print";
		public static readonly String VerbPrintTo = "printto";

		public static void OpenFileWithShell(String fileName) {
			OpenFileWithShell(fileName, VerbOpen);
		}

		public static void OpenFileWithShell(String fileName, String verb) {
			// A missing file or an empty name does nothing and raises no error.
			if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName)) {
				try {
					Process.Start(
						new ProcessStartInfo(fileName) {
							UseShellExecute = true,
							Verb = verb
						});
				} catch (Win32Exception ex) {
					// Si on veut pas associer ca veut dire que c'est pas un doc associé
					// on va demander avec quoi on l'ouvre
					if (ex.NativeErrorCode == 1155) { // ERROR_NO_ASSOCIATION
						// When the file type has no association, this shows the shell's "Open
						// with" dialog. Any other Win32 error is rethrown.
						Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + fileName);
					} else {
						throw;
					}
				}
			}
		}
	}
}
