namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMDエリアの最大数(AxWebMedia.VMDAreaMax)
    /// </summary>
    public enum VMDAreaMax
    {
        /// <summary>
        /// 1個まで
        /// </summary>
        IJKNA = 1,
        /// <summary>
        /// 2個まで
        /// </summary>
        QBE = 2,
    }
}
