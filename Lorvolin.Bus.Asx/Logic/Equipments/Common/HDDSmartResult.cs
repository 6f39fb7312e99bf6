namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// HDD SMART情報取得結果（ashddInfo.db の GET_INFO_RESULT に数値で記録される）
    /// </summary>
    public enum HDDSmartResult
    {
        /// <summary>正常</summary>
        Success = 0,
        /// <summary>通信エラー</summary>
        Error = 1,
        /// <summary>CGIアクセスエラー</summary>
        CgiAccessErr = 2,
        /// <summary>応答内容エラー</summary>
        ResponseErr = 3,
        /// <summary>実行エラー</summary>
        ExecutionError = 4,
        /// <summary>情報取得リスト構築による強制削除</summary>
        FAIL_GET_INFO_LIST_IF_CONSTRUCTION = 5,
        /// <summary>対象機器リスト登録失敗による強制削除</summary>
        RegisteredListForcedDeletion = 6
    }
}
