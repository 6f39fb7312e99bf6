// Stand-in for Dragablz.TabEmptiedResponse (outside WPF library).
namespace Dragablz
{
    public enum TabEmptiedResponse
    {
        CloseWindowOrLayoutBranch,
    }
}
