namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// 設定画面で共通に使う値
    /// </summary>
    public static class GLOBAL
    {
        /// <summary>全方位(魚眼)カメラのパンチルト種別(DeviceSettingAssistant.PanTiltMotorType.OMNIDIRECTIONAL)</summary>
        public const int PANTILT_FISHAEYE = (int)DeviceSettingAssistant.PanTiltMotorType.OMNIDIRECTIONAL;
    }
}
