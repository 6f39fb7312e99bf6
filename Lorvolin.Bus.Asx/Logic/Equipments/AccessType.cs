namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像コントロールの接続方法(AxWebMedia.AccessType)
    /// </summary>
    public enum AccessType
    {
        /// <summary>
        /// 直接接続
        /// </summary>
        AccessTypeDirect = 1,
        /// <summary>
        /// プロキシ経由(HTTPのみ)
        /// </summary>
        AccessTypeHttpOnly = 2,
    }
}
