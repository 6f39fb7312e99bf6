namespace Lorvolin.Bus.Asx.Gui.LiveIP
{
    /// <summary>
    /// LiveIP（asm300liveIP）と取り決めた値
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// 音声出力のミュート（_mute の値。LiveMonitorIP の ImageAreaUC と同じ 0: 解除、1: ミュート）
        /// </summary>
        public enum AUDIO_OUTPUT_MUTE
        {
            OFF = 0,
            ON = 1,
        }
    }
}
