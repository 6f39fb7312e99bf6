namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 機器の種類(ImageInfo.equipmentType の値)
    /// </summary>
    public static class EquipmentKind
    {
        /// <summary>レコーダー</summary>
        public const int Recorder = 0;
        /// <summary>カメラ</summary>
        public const int Camera = 1;
        /// <summary>ポート(エンコーダーのポート)</summary>
        public const int Port = 2;
    }
}
