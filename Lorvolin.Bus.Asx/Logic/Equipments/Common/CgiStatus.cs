namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 制御CGIの送信結果(ControlCgiSenderのエラー番号)
    /// </summary>
    public enum CgiStatus
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        NORMAL_TERMINATION = 0,
    }
}
