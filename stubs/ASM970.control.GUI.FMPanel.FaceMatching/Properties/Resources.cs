// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.Properties.Resources (face-matching panel, another product):
// the culture its texts are shown in.
using System.Globalization;

namespace ASM970.control.GUI.FMPanel.FaceMatching.Properties
{
    /// <summary>
    /// 顔照合パネルの文字列リソース
    /// </summary>
    public class Resources
    {
        /// <summary>表示言語</summary>
        public static CultureInfo Culture { get; set; }
    }
}
