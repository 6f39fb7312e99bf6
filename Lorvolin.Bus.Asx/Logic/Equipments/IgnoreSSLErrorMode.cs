namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// SSL証明書エラーの扱い(AxWebMedia.IgnoreSSLError)
    /// </summary>
    public enum IgnoreSSLErrorMode
    {
        /// <summary>
        /// 無認証を許可しない
        /// </summary>
        NOTIgnore = 0,
        /// <summary>
        /// 無認証を許可する
        /// </summary>
        Ignore = 1,
    }
}
