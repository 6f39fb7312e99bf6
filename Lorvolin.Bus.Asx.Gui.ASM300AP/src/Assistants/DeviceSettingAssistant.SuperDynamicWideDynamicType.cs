namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// スーパーダイナミック/ワイドダイナミック(カメラ設定 sd の値)
        /// </summary>
        public enum SuperDynamicWideDynamicType
        {
            off = 0,
            on = 1,
        }
    }
}
