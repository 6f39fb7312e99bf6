namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールのデコードモード(AxWebMedia.MPEG4DecMode)
    /// </summary>
    public enum MPEG4DecMode
    {
        /// <summary>
        /// 全フレーム
        /// </summary>
        PacketMPEG4 = 0,
    }
}
