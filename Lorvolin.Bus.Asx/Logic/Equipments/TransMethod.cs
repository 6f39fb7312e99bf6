namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの通信方法(AxWebMedia.TransMethod)
    /// </summary>
    public enum TransMethod
    {
        /// <summary>
        /// TCP(通常設定)
        /// </summary>
        TransMethodTCP = 0,
    }
}
