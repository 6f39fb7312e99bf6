namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// データベースメンテナンスの処理結果（ApplyOldDatabase の戻り値 ErrorInformation と同じ値）
    /// </summary>
    public enum MaintenanceRet
    {
        /// <summary>正常</summary>
        Success = 0,
        /// <summary>ファイルエラー（データベースを開けない）</summary>
        DBOpenError = 11,
        /// <summary>サービス停止エラー</summary>
        ServiceStopError = 2,
        /// <summary>データベースのバージョン不一致</summary>
        DBVersionError = 15,
        /// <summary>設定の不一致</summary>
        SettingDifferenceError = 16,
        /// <summary>データベースを復元した（サービスは起動しない）</summary>
        DatabaseRestore = 5,
        /// <summary>機器データを削除した</summary>
        EquipmentDataCheckError = 17,
        /// <summary>中断</summary>
        Abort = 14,
    }
}
