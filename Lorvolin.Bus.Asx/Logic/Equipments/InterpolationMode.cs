namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの補間方法(AxWebMedia.InterpolationMode)
    /// </summary>
    public enum InterpolationMode
    {
        /// <summary>
        /// 最近傍(ハーフトーン無効)
        /// </summary>
        NearestNeighbor = 0,
        /// <summary>
        /// 面積平均(ハーフトーン有効)
        /// </summary>
        AreaAverage = 5,
    }
}
