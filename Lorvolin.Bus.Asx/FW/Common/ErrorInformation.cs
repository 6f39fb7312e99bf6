namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// データベース読込・移行処理の戻り値
    /// </summary>
    public enum ErrorInformation
    {
        /// <summary>正常</summary>
        RETVALUE_SUCCEED = 0,
        /// <summary>ファイルエラー（読めない・壊れている）</summary>
        RETVALUE_FILEERROR = 1,
        /// <summary>ファイルの競合（退避できない）</summary>
        RETVALUE_CONFLICTFILE = 3,
        /// <summary>読込の取消</summary>
        RETVALUE_LOADCANCEL = 4,
        /// <summary>移行の致命的エラー</summary>
        RETVALUE_PARAMETERSET1 = 11,
        /// <summary>移行不要：保存データをそのまま取り込む</summary>
        RETVALUE_PARAMETERSET4 = 14,
        /// <summary>保存データのバージョンが新しい</summary>
        RETVALUE_PARAMETERSET5 = 15,
        /// <summary>保存データのバージョンが不明</summary>
        RETVALUE_PARAMETERSET6 = 16,
        /// <summary>機器データを削除した</summary>
        RETVALUE_PARAMETERSET7 = 17,
    }
}
