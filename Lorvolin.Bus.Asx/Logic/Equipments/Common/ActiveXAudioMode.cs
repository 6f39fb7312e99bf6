namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaの音声モード(AudioMode)
    /// </summary>
    public enum ActiveXAudioMode
    {
        /// <summary>
        /// 音声未対応
        /// </summary>
        NotSupported = 0,
        /// <summary>
        /// 音声対応
        /// </summary>
        BeSupported = 1,
    }
}
