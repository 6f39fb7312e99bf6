namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// フィッシュアイのデコードの有効、無効値
    /// </summary>
    public enum FishEye1PtzDecodeEnabledValue
    {
        /// <summary>
        /// 1x/2x/4x/8x
        /// </summary>
        Standard = 0,
        /// <summary>
        /// 1x/4x
        /// </summary>
        Center,
        /// <summary>
        /// 1x/2x
        /// </summary>
        Overall
    };
}
