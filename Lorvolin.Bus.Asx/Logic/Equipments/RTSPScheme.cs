namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像のRTSPスキーム(AxWebMedia.RTSPScheme)
    /// </summary>
    public enum RTSPScheme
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
