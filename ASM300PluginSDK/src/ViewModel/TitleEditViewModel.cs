/*
 * Declares the handler signature for events that pass TitleEditEventArgs data.
 */
using System.Windows;

#nullable enable
namespace ASM300PluginSDK.ViewModel
{
    public delegate void TitleEditEventHandler(object sender, TitleEditEventArgs e);
}
