namespace Lorvolin.Bus.Asx.FW.DBAppLib
{
    /// <summary>
    /// カメラ映像の取得先（CameraModel.GetTarget）
    /// </summary>
    public enum equipmentGetTarget
    {
        /// <summary>カメラから取得</summary>
        CAMERA = 0,
        /// <summary>レコーダから取得</summary>
        RECORDER = 1,
        /// <summary>ストリーム3</summary>
        STREAM3 = 2,
        /// <summary>アプリ内部で自カメラとして扱う（横取り）</summary>
        AsEquipmentHijack = 3,
    }
}
