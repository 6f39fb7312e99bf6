namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの音声モード(AxWebMedia.AudioMode)
    /// </summary>
    public enum AudioModeType
    {
        /// <summary>
        /// 音声なし
        /// </summary>
        AudioOFF = 0,
        /// <summary>
        /// 音声取得
        /// </summary>
        AudioPullBlank = 1,
    }
}
