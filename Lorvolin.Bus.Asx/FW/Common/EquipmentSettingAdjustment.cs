/*
 * Eagerly created singleton that answers whether a model name is in the NotTurnOffStreamCameraName
 * list, handing the lookup to MultiSensorCameraCommon.IsListed.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 機器設定の調整対象の機種判定(機種名は定数定義 NotTurnOffStreamCameraName の一覧(カンマ区切り)。定数定義にない場合はなし)
    /// </summary>
    public class EquipmentSettingAdjustment
    {
        private static readonly EquipmentSettingAdjustment _instance = new EquipmentSettingAdjustment();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static EquipmentSettingAdjustment Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The private constructor keeps _instance, created when the type is initialised, as the
        /// only object.
        /// </summary>
        private EquipmentSettingAdjustment()
        {
        }

        /// <summary>
        /// ストリームをOFFにしない(1/1s 以下にしない)機種か
        /// </summary>
        public bool CheckNotTurnOffStream(string modelName)
        {
            return MultiSensorCameraCommon.IsListed("NotTurnOffStreamCameraName", modelName);
        }
    }
}
