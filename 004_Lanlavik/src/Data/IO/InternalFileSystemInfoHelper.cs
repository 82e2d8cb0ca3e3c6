using System.Collections.Generic;
using System.IO;

namespace Lanlavik.Data.IO
{
    /// <summary>
    /// Holds the service that does the file-system operations on <typeparamref name="TInfo"/> items: a
    /// <typeparamref name="TDefaultService"/> unless another one is registered.
    /// </summary>
    public static class InternalFileSystemInfoHelper<TInfo, TService, TDefaultService>
        where TInfo : FileSystemInfo
        where TService : class, IFileSystemInfoService<TInfo>
        where TDefaultService : TService, new()
    {
        private static TService _service = new TDefaultService();

        /// <summary>Gets the service in use.</summary>
        internal static TService Service
        {
            get { return _service; }
        }

        /// <summary>Uses a new <typeparamref name="TRegisteredService"/> from now on.</summary>
        public static void RegisterService<TRegisteredService>() where TRegisteredService : TService, new()
        {
            _service = new TRegisteredService();
        }

        /// <summary>Uses the default service again.</summary>
        public static void RegisterDefaultService()
        {
            _service = new TDefaultService();
        }

        /// <summary>Succeeds when the item exists.</summary>
        public static BusinessResult CheckExists(TInfo info)
        {
            return _service.CheckExists(info);
        }

        /// <summary>Succeeds when both name the same item.</summary>
        public static BusinessResult CheckEquals(TInfo info1, TInfo info2)
        {
            return _service.CheckEquals(info1, info2);
        }

        /// <summary>Deletes the items of those paths; the failures of all are merged.</summary>
        public static BusinessResult Delete(IEnumerable<string> fullNames)
        {
            var result = new BusinessResult();
            if (fullNames == null)
            {
                return result;
            }
            foreach (string fullName in fullNames)
            {
                result.Merge(_service.Delete(fullName));
            }
            return result;
        }
    }
}
