namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        /// <summary>
        /// 表示のOff/On(OSD名表示・立体設置画角・バックライト補正などの Value。CAMERA_REGISTER_0013/0014 の行)
        /// </summary>
        public enum OffOn
        {
            OFF = 0,
            ON = 1,
        }
    }
}
