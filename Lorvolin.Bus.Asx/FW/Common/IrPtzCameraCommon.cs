namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// IR付きPTZカメラ判定(機種名は定数定義 IrPtzCameraName の一覧(カンマ区切り)。定数定義にない場合はなし)
    /// </summary>
    public static class IrPtzCameraCommon
    {
        /// <summary>
        /// IR付きPTZカメラか
        /// </summary>
        public static bool IsIrPtzCameraCommon(string modelName)
        {
            return MultiSensorCameraCommon.IsListed("IrPtzCameraName", modelName);
        }
    }
}
