// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Pages.ThumbnailListWindow (face thumbnail list window of the
// face-matching panel, another product): a plain window holding the detected faces; a chosen face is handed back
// through the two callbacks.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Pages
{
    /// <summary>
    /// 顔画像の登録・表示の呼び出し(画像, 顔の位置 x, y, 幅, 高さ, 番号)
    /// </summary>
    public delegate bool FaceImageCall(ImageSource imageSource, int x, int y, int w, int h, int number);

    /// <summary>
    /// 顔サムネイル一覧ウィンドウ
    /// </summary>
    public class ThumbnailListWindow : Window
    {
        public ThumbnailListWindow(Collection<byte[]> imageList, Collection<float> scoreList, Collection<int> facePosX, Collection<int> facePosY,
            Collection<int> facePosW, Collection<int> facePosH, int searchMode)
        {
            ImageList = imageList;
            ScoreList = scoreList;
            FacePosX = facePosX;
            FacePosY = facePosY;
            FacePosW = facePosW;
            FacePosH = facePosH;
            SearchMode = searchMode;
        }

        public Collection<byte[]> ImageList { get; private set; }
        public Collection<float> ScoreList { get; private set; }
        public Collection<int> FacePosX { get; private set; }
        public Collection<int> FacePosY { get; private set; }
        public Collection<int> FacePosW { get; private set; }
        public Collection<int> FacePosH { get; private set; }
        public int SearchMode { get; private set; }

        /// <summary>顔画像の登録</summary>
        public FaceImageCall UCRegistFaceImageCall { get; set; }

        /// <summary>顔画像の表示</summary>
        public FaceImageCall UCSetFaceImageCall { get; set; }
    }
}
