namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの電子ズーム(AxWebMedia.EleZoom)
    /// </summary>
    public enum ElecreZoom
    {
        /// <summary>
        /// 録画機映像の最大倍率(8倍)
        /// </summary>
        RecorderZoomMax = 3,
    }
}
