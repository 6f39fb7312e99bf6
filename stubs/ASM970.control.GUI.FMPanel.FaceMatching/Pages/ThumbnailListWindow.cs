// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Pages.ThumbnailListWindow (face thumbnail list window of the
// face-matching panel, another product): a plain window; the operator client keeps one per tab.
using System.Windows;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Pages
{
    /// <summary>
    /// 顔サムネイル一覧ウィンドウ
    /// </summary>
    public class ThumbnailListWindow : Window
    {
    }
}
