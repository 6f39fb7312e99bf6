using System.Windows;
using System.Windows.Controls;

#nullable enable
namespace ASM300PluginSDK.CustomControl
{
    /// <summary>
    /// Signature that click handlers for the search button must match.
    /// </summary>
    public delegate void SearchButtonClickEventHandler(object sender, SearchButtonClickEventArgs e);
}
