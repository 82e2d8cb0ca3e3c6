namespace Lanlavik.Data.Package
{
    /// <summary>
    /// A container being generated or restored: its description and the folder holding its files.
    /// </summary>
    public class Container
    {
        /// <summary>Initializes a container over its folder.</summary>
        public Container(ContainerDescription description, string path)
        {
            Description = description;
            Path = path;
        }

        /// <summary>Description of the container.</summary>
        public ContainerDescription Description { get; private set; }

        /// <summary>Folder holding the files of the container.</summary>
        public string Path { get; private set; }
    }
}
