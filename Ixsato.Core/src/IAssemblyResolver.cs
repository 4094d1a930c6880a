/*
 * Contract that adds and removes directory paths, reporting success, and lists the current paths.
 */
namespace Ixsato.Core
{
    public interface IAssemblyResolver
    {
        bool AddDirectoryPath(string directoryPath);
        bool RemoveDirectoryPath(string directoryPath);
        string[] DirectoryPaths { get; }
    }
}
