namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaの補間モード(InterpolationMode)
    /// </summary>
    public enum ActiveXInterpolationMode
    {
        /// <summary>
        /// 縮小(ハーフトーン無効)
        /// </summary>
        Contraction = 0,
        /// <summary>
        /// ハーフトーン有効
        /// </summary>
        HalfTone = 5,
    }
}
