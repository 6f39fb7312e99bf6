namespace Lorvolin.Bus.Asx.Gui.ASM300AP.LiveIP
{
    /// <summary>
    /// ライブ表示(asm300liveIP)へ渡す値
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// 音声出力のミュート（ResetSelNty の SetMuteNty で渡す）
        /// </summary>
        public enum AUDIO_OUTPUT_MUTE
        {
            OFF = 0,
            ON = 1,
        }
    }
}
