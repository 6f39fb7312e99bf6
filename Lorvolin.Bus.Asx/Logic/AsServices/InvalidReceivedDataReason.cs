namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// 受信データを無効と判定した理由
    /// </summary>
    public enum InvalidReceivedDataReason
    {
        /// <summary>形式不正</summary>
        BadFormat,
        /// <summary>該当する機器がない</summary>
        NoMatchEquipment,
        /// <summary>カテゴリ不正</summary>
        BadCategory,
        /// <summary>メッセージID不正</summary>
        BadMessageId,
        /// <summary>FMサーバーの運用モード不一致</summary>
        MismatchFMOperationMode,
        /// <summary>無効化(NOP)対象のアラーム</summary>
        NopAlarm
    }
}
