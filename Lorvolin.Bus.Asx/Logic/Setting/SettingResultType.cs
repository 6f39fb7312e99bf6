namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 設定処理の結果（SqlMaintenance.Result と同じ値）
    /// </summary>
    public enum SettingResultType
    {
        /// <summary>設定成功</summary>
        SUCCEED_SET = 0,
        /// <summary>設定失敗</summary>
        ERROR_SET = 1,
    }
}
