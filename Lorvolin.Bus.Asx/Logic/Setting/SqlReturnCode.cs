namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// サービス・SQL処理の戻り値
    /// </summary>
    public enum SqlReturnCode
    {
        /// <summary>正常</summary>
        Ok = 0,
        /// <summary>異常（サービスの開始・停止に失敗）</summary>
        DbUnknownError = 2,
    }
}
