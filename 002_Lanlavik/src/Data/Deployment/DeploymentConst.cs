namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// Names shared by the deployment's setup packages and the updater's repository.
    /// </summary>
    public static class DeploymentConst
    {
        /// <summary>Extension of a setup package file (a zip file set holding its description).</summary>
        public const string SetupPackageExtention = ".dplx";

        /// <summary>Extension of the checksum file kept beside a package (package path + this).</summary>
        public const string SetupCheckSumExtention = ".md5";

        /// <summary>Folder of the updater's package repository, under the services parameters folder.</summary>
        public const string RepositoryFolder = "Repository";
    }
}
