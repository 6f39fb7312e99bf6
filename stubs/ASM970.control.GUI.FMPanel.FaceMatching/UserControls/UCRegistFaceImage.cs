// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCRegistFaceImage (face-image registration
// window of the face-matching panel, another product): a plain window holding the image and face position to register.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ASM970.control.GUI.FMPanel.FaceMatching.UserControls
{
    /// <summary>
    /// 顔画像登録ウィンドウ
    /// </summary>
    public class UCRegistFaceImage : Window
    {
        /// <summary>呼び出し元の画面の種別</summary>
        public int screenClass;
        /// <summary>登録する画像</summary>
        public ImageSource imgSrc;
        /// <summary>評価用か</summary>
        public bool evaluation;
        /// <summary>顔一覧から選んだか</summary>
        public bool bFaceSelectList;
        /// <summary>顔の位置</summary>
        public int facePos_x;
        public int facePos_y;
        public int facePos_w;
        public int facePos_h;

        /// <summary>
        /// 画像を表示する
        /// </summary>
        public void initializeWindow()
        {
            Content = new Image { Source = imgSrc };
        }
    }
}
