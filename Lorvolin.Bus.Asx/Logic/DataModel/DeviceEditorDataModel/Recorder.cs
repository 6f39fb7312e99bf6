/*
 * Holds recorder channel-mode values as an enum nested in a static class; the numbering goes 0, 2,
 * 3, so no member equals 1.
 */
namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// レコーダーの設定値
    /// </summary>
    public static class Recorder
    {
        /// <summary>
        /// レコーダーのチャンネルモード（レコーダーの AdvancedSettingViewModel.FourStreamMode の値。製品の値ではない（README））
        /// </summary>
        public enum RecorderMode
        {
            NORMAL = 0,
            DUAL_CHANNEL = 2,
            TRIPLE_CHANNEL = 3,
        }
    }
}
