namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの接続先種別(AxWebMedia.RecorderType)
    /// </summary>
    public enum RecorderType
    {
        /// <summary>
        /// 録画機の再生
        /// </summary>
        RecorderType2 = 2,
    }
}
