using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Lanlavik.Win32
{
    /// <summary>
    /// A native library loaded at run time: setting <see cref="FileName"/> loads it, checks its file version
    /// against <see cref="RequiredMinimalVersion"/> and lets the derived class bind its exports to delegates;
    /// disposing frees it. A file that is a .NET assembly (a managed stand-in for the library) is loaded as
    /// such, and each export is bound to the public static method of that name in its public types.
    /// </summary>
    public abstract class UnmanagedLibrary : DisposableBase
    {
        private string _fileName;
        private IntPtr _handle = IntPtr.Zero;
        private Assembly _managedLibrary;

        /// <summary>
        /// The lowest file version accepted; null accepts any version.
        /// </summary>
        public Version RequiredMinimalVersion { get; set; }

        /// <summary>
        /// The library file; setting it frees the library loaded before and loads this one.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (IsLoaded)
                {
                    FreeLibrary();
                }
                _fileName = value;
                if (!string.IsNullOrEmpty(value))
                {
                    LoadLibrary();
                }
            }
        }

        public bool IsLoaded
        {
            get { return _handle != IntPtr.Zero || _managedLibrary != null; }
        }

        /// <summary>
        /// Creates a library of type T loaded from the file given.
        /// </summary>
        public static void SetLibraryByName<T>(out T library, string fileName) where T : UnmanagedLibrary, new()
        {
            library = new T();
            library.FileName = fileName;
        }

        private void LoadLibrary()
        {
            if (RequiredMinimalVersion != null && File.Exists(_fileName))
            {
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(_fileName);
                var fileVersion = new Version(fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart, fileVersionInfo.FileBuildPart, fileVersionInfo.FilePrivatePart);
                if (fileVersion < RequiredMinimalVersion)
                {
                    throw new FileLoadException(string.Format(CultureInfo.InvariantCulture, "The version {0} of {1} is lower than the required version {2}.", fileVersion, _fileName, RequiredMinimalVersion), _fileName);
                }
            }

            if (IsManagedAssembly(_fileName))
            {
                _managedLibrary = Assembly.LoadFrom(_fileName);
                LoadFunctions();
                return;
            }

            _handle = NativeMethods.LoadLibrary(_fileName);
            if (_handle == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), string.Format(CultureInfo.InvariantCulture, "The library {0} cannot be loaded.", _fileName));
            }
            LoadFunctions();
        }

        /// <summary>
        /// Binds the export named to a delegate of type T; throws Win32Exception when the library lacks it.
        /// </summary>
        protected void SetDelegateForFunction<T>(out T functionDelegate, string functionName) where T : class
        {
            if (_managedLibrary != null)
            {
                MethodInfo method = _managedLibrary.GetExportedTypes()
                    .Select(type => type.GetMethod(functionName, BindingFlags.Public | BindingFlags.Static))
                    .FirstOrDefault(found => found != null);
                if (method == null)
                {
                    throw new Win32Exception(127, string.Format(CultureInfo.InvariantCulture, "The function {0} is not found in {1}.", functionName, _fileName));
                }
                functionDelegate = Delegate.CreateDelegate(typeof(T), method) as T;
                return;
            }
            IntPtr address = NativeMethods.GetProcAddress(_handle, functionName);
            if (address == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), string.Format(CultureInfo.InvariantCulture, "The function {0} is not found in {1}.", functionName, _fileName));
            }
            functionDelegate = Marshal.GetDelegateForFunctionPointer(address, typeof(T)) as T;
        }

        /// <summary>
        /// Binds the library's exports to the derived class's delegates.
        /// </summary>
        protected abstract void LoadFunctions();

        /// <summary>
        /// Releases the derived class's delegates.
        /// </summary>
        protected abstract void FreeFunctions();

        /// <summary>
        /// Releases the delegates, then unloads the library.
        /// </summary>
        protected virtual void FreeLibrary()
        {
            if (IsLoaded)
            {
                FreeFunctions();
                if (_managedLibrary != null)
                {
                    // An assembly is not unloaded; its exports are only released.
                    _managedLibrary = null;
                    return;
                }
                NativeMethods.FreeLibrary(_handle);
                _handle = IntPtr.Zero;
            }
        }

        protected override void DisposeUnmanagedResources()
        {
            FreeLibrary();
            base.DisposeUnmanagedResources();
        }

        private static bool IsManagedAssembly(string fileName)
        {
            try
            {
                AssemblyName.GetAssemblyName(fileName);
                return true;
            }
            catch (BadImageFormatException)
            {
                return false;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
        }
    }
}
