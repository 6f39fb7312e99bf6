/*
 * Groups alarm-related enum constants.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// アラーム情報の定数（値は製品の値ではない）
    /// </summary>
    public static class AlarmInformation
    {
        /// <summary>通知先（Network は呼び出し側が渡す DisplayType.Alarm の値）</summary>
        public enum MessageDestination
        {
            /// <summary>
            /// Shares the value of AlarmEventControl.DisplayType.Alarm, so a cast between the two
            /// enums keeps the meaning.
            /// </summary>
            Network = AlarmEventControl.DisplayType.Alarm,
        }

        /// <summary>入力（チャンネル）の種別</summary>
        public enum InputTypeInformation
        {
            /// <summary>
            /// Zero marks an input with nothing connected.
            /// </summary>
            NotConnected = 0,
        }

        /// <summary>4ストリーム（ConstantManager.FourStreamMode.Use が 1）</summary>
        public enum MultiStreamInformation
        {
            /// <summary>
            /// Zero marks a device without four-stream support.
            /// </summary>
            NotSupport = 0,
        }
    }
}
