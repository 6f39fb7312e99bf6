namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// ヒートマップファイルの設定情報
    /// </summary>
    public class HeatmapData
    {
        /// <summary> 言語 </summary>
        public string Language { get; set; }

        /// <summary> カレンダーの言語 </summary>
        public string LanguageChange { get; set; }

        /// <summary> 日付表示形式 </summary>
        public int DateFormat { get; set; }

        /// <summary> 24時間表示 </summary>
        public bool Hour24Format { get; set; }

        /// <summary> SSLポリシーモード </summary>
        public int SslPlocyMode { get; set; }

        /// <summary> カメラ情報 </summary>
        public HeatmapCameraData[] Camera { get; set; }
    }
}
