namespace Lorvolin.Bus.AdminConsole.ErrCode
{
    /// <summary>
    /// プロパティ操作の結果コード
    /// </summary>
    public static class Result
    {
        /// <summary>正常</summary>
        public const int ENUM_IM_OK = 0;

        /// <summary>
        /// エラー種別（RecProperties の戻り値）
        /// </summary>
        public enum ID
        {
            /// <summary>
            /// OK stays tied to ENUM_IM_OK, so both read 0.
            /// </summary>
            OK = ENUM_IM_OK,
            /// <summary>
            /// Later members count up from 1: INDEX_RANGE_ERR is 2 and OPTION_ERR is 10. Inserting
            /// a member shifts every value after it.
            /// </summary>
            INVALID_PROPERTY_ID = 1,        //!< 未定義のプロパティID
            INDEX_RANGE_ERR,                //!< 配列添字が範囲外
            VALUE_RANGE_ERR,                //!< 値が範囲外
            VALUE_FORMAT_ERR,               //!< 数値として読めない
            STRING_LENGTH_ERR,              //!< 文字数超過
            IPADDRESS_VALUE_ERR,            //!< IPアドレス不正
            NO_SPECIFIED_HOST_VALUE_ERR,    //!< ホスト未指定
            HOST_NAME_ERR,                  //!< ホスト名不正
            TEXT_PROPERTY_ERR,              //!< テキスト入力属性の取得失敗
            OPTION_ERR,                     //!< 選択肢の取得失敗
        }
    }
}
