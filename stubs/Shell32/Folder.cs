// Stand-in for Shell32.Folder of the Windows shell COM interop (Microsoft Shell Controls And Automation):
// the members the project calls. A folder comes only from the shell's "Shell.Application" object
// (Shell.NameSpace); where that object does not exist (Mono) no folder is made.
namespace Shell32
{
    public interface Folder
    {
        /// <summary>The item of the folder with the given file name.</summary>
        FolderItem ParseName(string bName);

        /// <summary>The text of detail column iColumn (size, type, title, ...) of an item.</summary>
        string GetDetailsOf(object vItem, int iColumn);
    }
}
