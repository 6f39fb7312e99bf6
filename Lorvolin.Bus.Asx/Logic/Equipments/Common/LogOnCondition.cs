namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// レコーダーへのログオン契機
    /// </summary>
    public enum LogOnCondition
    {
        /// <summary>
        /// 一般(再生など)
        /// </summary>
        General = 0,
        /// <summary>
        /// 簡易(ライブ表示)
        /// </summary>
        SimpleMode = 1,
        /// <summary>
        /// ストリーム停止
        /// </summary>
        StreamStop = 2,
        /// <summary>
        /// プリセット呼出し
        /// </summary>
        COND_PRESET_SET = 3,
    }
}
