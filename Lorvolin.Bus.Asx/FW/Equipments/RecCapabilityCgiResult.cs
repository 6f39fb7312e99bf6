namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 録画機能読み込みCGIの結果種別
    /// </summary>
    public enum RecCapabilityCgiResult
    {
        /// <summary>
        /// リクエスト未実施
        /// </summary>
        NoOperation,
        /// <summary>
        /// リクエスト成功
        /// </summary>
        Ok,
        /// <summary>
        /// リクエスト失敗(ステータスコードがOK以外または、情報取得エラー)
        /// </summary>
        Ng,
        /// <summary>
        /// 情報不正
        /// </summary>
        FormatError,
        /// <summary>
        /// 他の版の呼び名
        /// </summary>
        OK = Ok
    }
}
