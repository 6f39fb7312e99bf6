namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// 親機器の分類ID(GetRecorderModelIDForSetBin の値と比べる)。
        /// どの値も GetRecorderModelIDForSetBin の返さない値で、製品の値ではない(README)。
        /// </summary>
        public enum CSClassificationID
        {
            /// <summary>
            /// The values run consecutively from 30000 to 30015 and are compared by number, so a
            /// new member needs an unused value.
            /// </summary>
            CAMERA_IP = 30000,
            REC_DVR = 30001,
            REC_IP = 30002,
            HARD_DVR = 30003,
            HARD_IP = 30004,
            AMOS_HARD_R10 = 30005,
            AMOS_REC_PRO = 30006,
            AMOS_REC_ENT = 30007,
            AMOS_HARD_E10 = 30008,
            AMOS_LICW1000 = 30009,
            AMOS_LICW2000 = 30010,
            AMOS_MVAS2016_R10 = 30011,
            AMOS_MVAS2016_R20 = 30012,
            AMOS_MVAS2021_R10 = 30013,
            AMOS_MVAS2021_R20 = 30014,
            AMOS_MVAS2016_R10_USEDPREV = 30015,
        }
    }
}
