// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCRegistFaceImage (face-image registration
// window of the face-matching panel, another product): a plain window; the operator client keeps one per tab.
using System.Windows;

namespace ASM970.control.GUI.FMPanel.FaceMatching.UserControls
{
    /// <summary>
    /// 顔画像登録ウィンドウ
    /// </summary>
    public class UCRegistFaceImage : Window
    {
    }
}
