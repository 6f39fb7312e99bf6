// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.TimelineIconContextMenuEventArgs (face-matching panel, another
// product): a context-menu click on a timeline face icon ("this face to list 1/2"); the handler marks it handled.
using System.Windows;

namespace ASM970.control.GUI.FMPanel.FaceMatching
{
    /// <summary>
    /// タイムラインの顔アイコンのコンテキストメニュー操作
    /// </summary>
    public class TimelineIconContextMenuEventArgs : RoutedEventArgs
    {
    }
}
