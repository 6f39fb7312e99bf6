namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 映像コントロールのH.264デコーダー種別(AxWebMedia.H264DecoderType)
    /// </summary>
    public enum H264DecoderType
    {
        /// <summary>
        /// WebMediaのデコーダー(既定)
        /// </summary>
        WEBMEDIA = 0,
        /// <summary>
        /// NTTのデコーダー
        /// </summary>
        NTT = 1,
    }
}
