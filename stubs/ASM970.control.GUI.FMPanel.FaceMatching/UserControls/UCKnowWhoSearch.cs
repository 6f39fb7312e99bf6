// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCKnowWhoSearch (face search panel of the
// face-matching panel, another product): only its KnowWhoData, the face position of an image handed to the panel.
using System.Windows.Controls;

namespace ASM970.control.GUI.FMPanel.FaceMatching.UserControls
{
    /// <summary>
    /// 顔検索パネル
    /// </summary>
    public class UCKnowWhoSearch : UserControl
    {
        /// <summary>
        /// 画像の顔の位置
        /// </summary>
        public class KnowWhoData
        {
            public KnowWhoData(string x, string y, string w, string h)
            {
                X = x;
                Y = y;
                W = w;
                H = h;
            }

            public string X { get; private set; }
            public string Y { get; private set; }
            public string W { get; private set; }
            public string H { get; private set; }
        }
    }
}
