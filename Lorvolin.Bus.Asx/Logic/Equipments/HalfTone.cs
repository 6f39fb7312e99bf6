namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ハーフトーン設定(IVideoActiveX.HalfTone)
    /// </summary>
    public enum HalfTone
    {
        /// <summary>
        /// 有効
        /// </summary>
        HalftoneOn = 1,
    }
}
