namespace Lorvolin.Bus.Asx.Logic.Define
{
    /// <summary>
    /// 機器の定義
    /// </summary>
    public class EquipmentDefinition
    {
        /// <summary>
        /// 機器の種別(EquipmentModel.EquipmentType の値: 0 レコーダー、1 カメラ)
        /// </summary>
        public enum EquipmentType
        {
            RECORDER = 0,
            CAMERA = 1,
        }
    }
}
