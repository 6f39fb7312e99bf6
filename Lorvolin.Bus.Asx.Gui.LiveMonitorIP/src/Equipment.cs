using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// 機器の区分
    /// </summary>
    public static class Equipment
    {
        /// <summary>
        /// 製品系列(ConstantManager.Lineup の値)
        /// </summary>
        public enum LineType
        {
            /// <summary>300系</summary>
            N300 = ConstantManager.LineupValue.ASM300,
            /// <summary>290系</summary>
            N290 = ConstantManager.LineupValue.ASM290,
        }

        /// <summary>
        /// 機器の種別(EquipmentModel.EquipmentType の値)
        /// </summary>
        public enum EquipmentType
        {
            /// <summary>レコーダー</summary>
            Recorder = EquipmentKind.Recorder,
            /// <summary>カメラ</summary>
            Camera = EquipmentKind.Camera,
            /// <summary>レコーダー・カメラ両方</summary>
            Both = 3,
            /// <summary>メディアコンバーター</summary>
            MediaConverter = 4,
            /// <summary>EV系ゲートウェイ</summary>
            EvZG = 5,
        }
    }
}
