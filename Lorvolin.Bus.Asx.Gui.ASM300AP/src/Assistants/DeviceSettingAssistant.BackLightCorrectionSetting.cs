namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// 逆光補正(カメラ設定の BLC の値。Off の時 HLC=1 は HighLight。HighLight は製品の値ではない。README)
        /// </summary>
        public enum BackLightCorrectionSetting
        {
            Off = 0,
            On = 1,
            HighLight = 2,
        }
    }
}
