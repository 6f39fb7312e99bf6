namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMDエリアの状態(AxWebMedia.SetVMDAreaPattern)
    /// </summary>
    public enum VmdStatus
    {
        /// <summary>
        /// オフ
        /// </summary>
        Off = 0,
        /// <summary>
        /// オン
        /// </summary>
        On = 1,
    }
}
