// Stand-in for MahApps.Metro.IconPacks.PackIconMaterialKind (outside WPF library): callers give the
// kind by its number.
namespace MahApps.Metro.IconPacks
{
    public enum PackIconMaterialKind
    {
        None = 0,
    }
}
