namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD操作の有効/無効(AxWebMedia.VmdEnable)
    /// </summary>
    public enum VmdEnableMode
    {
        /// <summary>
        /// 無効
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// 有効
        /// </summary>
        Valid = 1,
    }
}
