namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaのデコード種別(RecorderType)
    /// </summary>
    public enum ActiveXDecodeType
    {
        /// <summary>
        /// MPEG-4(カメラ)
        /// </summary>
        MPEG4_AF_AV = 0,
    }
}
