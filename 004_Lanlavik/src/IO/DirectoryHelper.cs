namespace Lanlavik.IO {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.IO;
	using System.Security.Permissions;
	using System.Text;

	using Lanlavik.Diagnostics;
	using Lanlavik.Win32;

	/// <summary>
	/// Static helpers for temporary, shared and numbered folders and for comparing or deleting
	/// folder trees.
	/// </summary>
	public static class DirectoryHelper {

		private const int CSIDL_COMMON_DOCUMENTS = 0x002e;
		private const int CSIDL_COMMON_APPDATA = 0x0023;

		/// <summary>
		/// Returns the new folder path, or an empty string when the created folder does not report
		/// as existing.
		/// </summary>
		public static String CreateUniqueTempDirectory() {
			String path;

			do {
				// GetTempPath ends with a separator, so plain concatenation gives a valid child
				// path; the loop retries until a random name is free.
				path = Path.GetTempPath() + Path.GetRandomFileName();
			} while (Directory.Exists(path));

			DirectoryInfo result = Directory.CreateDirectory(path);
			if (result != null) {
				if (!result.Exists) {
					path = String.Empty;
				}
				result = null;
			}

			return path;
		}

		/// <summary>
		/// Compare files 
		/// Les répertoire à copier doivent avoir la même structure
		/// les fichiers de même nom et les sous-répertoires doivent être identiques (en débit de taille car non compris)
		/// </summary>
		/// <param name="pathA">répertoire A</param>
		/// <param name="pathB">répertoire B</param>
		public static bool CompareDirectories(String pathA, String pathB) {
			DirectoryInfo directoryA = new DirectoryInfo(pathA);
			DirectoryInfo directoryB = new DirectoryInfo(pathB);
			
			// 1°) Comparer le nombre de fichiers dans les 2 répertoires
			FileInfo[] filesA = directoryA.GetFiles("*.*", SearchOption.AllDirectories);
			FileInfo[] filesB = directoryB.GetFiles("*.*", SearchOption.AllDirectories);

			// Files are paired by their position in the two listings, not by name, so the result
			// relies on both enumerations returning the same relative order.
			if (filesA.Count() == filesB.Count()) {
				for (int i = 0; i <= (filesA.Count() - 1); i = i + 1) {
					// 2°) Comparer le contenu (contrôle bit à bit)
					if (!FilesCompare.BinaryCompare(filesA[i].FullName, filesB[i].FullName)) {
						return false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the Common Documents folder for all users.
		/// </summary>
		public static String CommonDocumentsDirectoryPath {
			get {
				StringBuilder path = new StringBuilder(260);
				String result = String.Empty;

				// The buffer holds 260 characters, matching MAX_PATH; a negative HRESULT leaves
				// the result empty instead of throwing.
				if (NativeMethods.SHGetFolderPath(IntPtr.Zero, CSIDL_COMMON_DOCUMENTS, IntPtr.Zero, 0, path) >= 0) {
					result = path.ToString();
					// The caller must hold path discovery permission for the returned path,
					// otherwise a SecurityException is thrown.
					new FileIOPermission(FileIOPermissionAccess.PathDiscovery, result).Demand();
				}
				return result;
			}
		}

		/// <summary>
		/// Gets the Common Application Data folder for all users.
		/// </summary>
		public static String CommonUsersDirectoryPath {
			get {
				StringBuilder path = new StringBuilder(260);
				String result = String.Empty;

				if (NativeMethods.SHGetFolderPath(IntPtr.Zero, CSIDL_COMMON_APPDATA, IntPtr.Zero, 0, path) >= 0) {
					result = path.ToString();
					new FileIOPermission(FileIOPermissionAccess.PathDiscovery, result).Demand();
				}
				return result;
			}
		}

		public static void Delete(String directoryPath) {
			Delete(directoryPath, false);
		}

		/// <summary>
		/// Returns false for a null or empty path or when the retry also fails; a missing folder
		/// counts as success.
		/// </summary>
		public static bool Delete(String directoryPath, bool recursive) {
			if (String.IsNullOrEmpty(directoryPath)) {
				return false;
			}

			bool result = true;
			try {
				if (Directory.Exists(directoryPath)) {
					Directory.Delete(directoryPath, recursive);
				}
			} catch (IOException ex) {
				if (Trace.CurrentTraceLevel == TraceLevel.Verbose) {
					Trace.Write(ex, TraceLevel.Error);
				}
				// On essaie de supprimer à nouveau dans le cas ou c'est du à un retard d'écriture sur disque
				try {
					if (Directory.Exists(directoryPath)) {
						Directory.Delete(directoryPath, recursive);
					}
				} catch (IOException) {
					result = false; // la suppression à échouée
				}
			}
			return result;
		}

		/// <summary>
		/// Generates a unique directory name by appending an index to the baseName.
		/// </summary>
		/// <param name="directoryBaseName">directory base name.</param>
		/// <returns>A unique directory name.</returns>
		public static String GenerateIncrementalDirectoryName(String directoryBaseName) {
			Requires.NotNull(directoryBaseName, "baseName");
			if (String.IsNullOrEmpty(directoryBaseName)) {
				throw new ArgumentException("baseName must not be empty");
			}

			// Trailing backslashes are removed, so "C:\Data\Out\" and "C:\Data\Out" give the same
			// base and parent.
			string finalName = directoryBaseName.TrimEnd('\\');
			// suffixName keeps the leading separator, e.g. "\Out" for "C:\Data\Out", and is
			// compared with the same slice of each sibling path.
			string path = Path.GetDirectoryName(finalName),
				   suffixName = finalName.Substring(path.Length),
				   generatedName = directoryBaseName; // hérite de la valeur initiale de directoryBaseName (dans le cas où le génération se passerait mal)

			if (!Directory.Exists(path)) {
				throw new ArgumentException("baseName must not be empty");
			}

			string[] directories = Directory.GetDirectories(path);

			// Stays -1 when neither the base nor any numbered variant exists, and the base name is
			// then returned unchanged.
			short maxIndexDirectory = -1;
			foreach (string directory in directories) {
				string suffixDirectory = directory.Substring(path.Length);

				if (suffixDirectory.Equals(suffixName)) {
					if (maxIndexDirectory < 0) {
						maxIndexDirectory = 0;
					}
				} else if (suffixDirectory.Contains(suffixName)) {
					// On vérifie qu'il y a exactement un '.'
					var pointIndex = suffixDirectory.LastIndexOf('.');
					// A name ending in a dot is skipped because there is no index after it.
					if ((pointIndex > -1) && !suffixDirectory.EndsWith(".", StringComparison.Ordinal)) {
						if ((suffixDirectory.Remove(pointIndex).Equals(suffixName))) {
							short index;
							// Only indexes that fit in Int16 count; a suffix such as ".99999" is
							// ignored.
							if (Int16.TryParse(suffixDirectory.Substring(pointIndex + 1), out index)) {
								if (index > maxIndexDirectory) {
									maxIndexDirectory = index;
								}
							}
						}
					}
				}
			}

			// Example: with "Out" and "Out.3" present, the result is "...\Out.4"; with only "Out"
			// present, it is "...\Out.1".
			if (maxIndexDirectory >= 0) {
				++maxIndexDirectory;
				generatedName = finalName + "." + maxIndexDirectory;
			}

			return generatedName;
		}
	}
}
