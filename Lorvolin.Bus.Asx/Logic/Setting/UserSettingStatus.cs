namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// ユーザー設定の処理結果
    /// </summary>
    public enum UserSettingStatus
    {
        /// <summary>正常</summary>
        Normal = 0,
        /// <summary>データなし</summary>
        SettingDataNothing = 1,
        /// <summary>設定データ異常（ユーザーID重複など）</summary>
        SettingDataError = 2,
    }
}
