// Stand-in for Shell32.FolderItem of the Windows shell COM interop (Microsoft Shell Controls And Automation):
// an item of a Folder; the project only passes it back to Folder.GetDetailsOf.
namespace Shell32
{
    public interface FolderItem
    {
    }
}
