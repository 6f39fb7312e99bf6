namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// ダウンロード対象のカメラ
    /// </summary>
    public struct DOWNLOADCAMERA
    {
        /// <summary>機器ID</summary>
        public int EquipmentID;
        /// <summary>カメラID</summary>
        public int CameraID;
        /// <summary>カメラCH</summary>
        public int CameraCH;
        /// <summary>音声取得エラー(ASR500)</summary>
        public bool ASR500AudioError;
        /// <summary>選択状態(CHECKSTATE)</summary>
        public int CheckState;
    }
}
