namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 音声のRTSPスキーム(AxWebMedia.RTSPSchemeAudio)
    /// </summary>
    public enum RTSPSchemeAudio
    {
        /// <summary>
        /// rtsp
        /// </summary>
        RTSPSchemeRTSP = 0,
        /// <summary>
        /// rtsps
        /// </summary>
        RTSPSchemeRTSPS = 1,
    }
}
