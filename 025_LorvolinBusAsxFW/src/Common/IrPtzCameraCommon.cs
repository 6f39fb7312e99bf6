namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// IR PTZ カメラかどうかを判定するクラス（品番は定数定義 IrPtzCameraModel の一覧、カンマ区切り。定数定義にない場合はなし）
    /// </summary>
    public static class IrPtzCameraCommon
    {
        /// <summary>
        /// 引数カメラが IR PTZ カメラの場合、trueを返す
        /// </summary>
        public static bool IsIrPtzCameraCommon(string catalogName)
        {
            return Fixed5MCameraCommon.IsListed("IrPtzCameraModel", catalogName);
        }
    }
}
