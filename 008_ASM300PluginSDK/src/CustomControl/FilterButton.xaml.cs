using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

#nullable enable
namespace ASM300PluginSDK.CustomControl
{
    /// <summary>
    /// Signature that click handlers for the filter button must match.
    /// </summary>
    public delegate void FilterButtonClickEventHandler(object sender, FilterButtonClickEventArgs e);
}
