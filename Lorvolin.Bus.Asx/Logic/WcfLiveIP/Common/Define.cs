namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Common
{
    /// <summary>
    /// LiveIP との通知で使う定義
    /// </summary>
    public static class Define
    {
        /// <summary>
        /// 画面のモード（SetSeqModeNty の値: 0 グループ、3 シーケンス）
        /// </summary>
        public enum CAM_MODE
        {
            SEQ = 3,
        }
    }
}
