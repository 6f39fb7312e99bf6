namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// CGIの実行に対するインスタンスの処理ステータス
    /// </summary>
    public enum CommandStatus
    {
        /// <summary>
        /// 処理正常
        /// </summary>
        Ok = 0,
        /// <summary>
        /// 未実装
        /// </summary>
        NotImplemented = -1,
        /// <summary>
        /// 未対応
        /// </summary>
        NotPermitted = -2,
    }
}
