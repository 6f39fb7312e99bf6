namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// ヒートマップファイルのカメラ情報
    /// </summary>
    public class HeatmapCameraData
    {
        /// <summary> カメラ番号 </summary>
        public int No { get; set; }

        /// <summary> 表示名 </summary>
        public string Name { get; set; }

        /// <summary> IPアドレス </summary>
        public string IpAddress { get; set; }

        /// <summary> HTTPポート番号 </summary>
        public int Port { get; set; }

        /// <summary> SSL使用 </summary>
        public bool Ssl { get; set; }

        /// <summary> ユーザ名 </summary>
        public string User { get; set; }

        /// <summary> パスワード </summary>
        public string Pass { get; set; }

        /// <summary> ヒートマップ </summary>
        public bool HeatmapEnable { get; set; }

        /// <summary> ヒートマップ[時間] </summary>
        public bool HeatmapMetaDataHourEnable { get; set; }

        /// <summary> 動体カウント </summary>
        public bool PeopleCountEnable { get; set; }

        /// <summary> 動体カウント[時間] </summary>
        public bool PeopleCountMetaDataHourEnable { get; set; }
    }
}
