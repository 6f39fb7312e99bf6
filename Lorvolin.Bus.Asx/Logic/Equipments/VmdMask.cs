namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMDエリアのマスク(AxWebMedia.SetVMDAreaPattern)
    /// </summary>
    public enum VmdMask
    {
        /// <summary>
        /// マスクなし
        /// </summary>
        None = 0,
    }
}
