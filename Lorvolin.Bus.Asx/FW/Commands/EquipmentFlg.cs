namespace Lorvolin.Bus.Asx.FW.Commands
{
    /// <summary>
    /// 機器参照フラグ
    /// </summary>
    enum EquipmentFlg
    {
        /// <summary>
        /// 機器参照カメラを使用しない。
        /// </summary>
        NOT_USE_EQUIPMENT = 0,      // 機器参照カメラを使用しない

        /// <summary>
        /// 機器参照カメラを使用する。
        /// </summary>
        USE_EQUIPMENT,              // 機器参照カメラを使用する。

        /// <summary>
        /// 機器参照親カメラを使用する。
        /// </summary>
        USE_PARENT_EQUIPMENT,       // 機器参照親カメラを使用する。
    };
}
