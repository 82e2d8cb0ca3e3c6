namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Compares two versions of one resource of a repository
    /// </summary>
    /// <typeparam name="T">Resource type</typeparam>
    public interface IResourceComparer<T>
    {
        /// <summary>
        /// Compares the old version <paramref name="x"/> with the new version <paramref name="y"/>
        /// </summary>
        ComparerResult Compare(T x, T y);
    }
}
