namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaの認証モード(SetUserAuth)
    /// </summary>
    public enum ActiveXAutorization
    {
        /// <summary>
        /// 認証なし
        /// </summary>
        NoAuth = 0,
    }
}
