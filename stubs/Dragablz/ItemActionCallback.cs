// Stand-in for Dragablz.ItemActionCallback (outside WPF library).
namespace Dragablz
{
    public delegate void ItemActionCallback(ItemActionCallbackArgs<TabablzControl> args);
}
