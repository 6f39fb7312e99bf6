namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// インターネットモードの配信方式(値は製品の値ではない。README)
        /// </summary>
        public enum InternetModeItem
        {
            UDPMode = 0,
            TCPMode = 1,
        }
    }
}
