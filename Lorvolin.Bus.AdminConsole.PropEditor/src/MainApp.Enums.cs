namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// アプリケーション種別
    /// </summary>
    public enum OtherAppIds 
    { 
        None = -1,
        AdminNd300,
        AdminNd200,
        Download,
        Upload,
        /// <summary>
        /// Count of the real entries, for sizing arrays; None at -1 is not counted.
        /// </summary>
        NoOfItems        ///< 配列要素数取得用
    }

    /// <summary>アクションの種類</summary>
    public enum ActionMode
    {
        PSSCT,              ///< PSS記録カメラ設定
        PSICT,              ///< PSI記録カメラ設定
        ASM,                ///< アラーム/SCMOTIONモード
        Debug,              ///< デバッグ
    }

    /// <summary>
    /// 終了状態
    /// </summary>
    public enum MainRetCode
    {
        /// <summary>
        /// The numbers in the comments follow the implicit enum order, so new codes must go at the
        /// end to keep existing values unchanged.
        /// </summary>
        Ok = 0,            ///<  0:正常終了
        Canceled,          ///<  1:ユーザによるキャンセル
        Err,               ///<  2:一般的なエラー
        ErrBadParm,        ///<  3:無効なパラメータが指定された
        ErrSystem,         ///<  4:システムエラー
        ErrBrokenSomeSystemFile,  ///<  5: システム壊れの可能性がある
        ErrReadWordFile,   ///<  6: デフォルトのワード
        ErrAppToBeClosed,  ///<  7: 終了しようとしている（mutexに掛からない）
        ErrCreateDirectory,///<  8: ディレクトリ作成に失敗
        ErrXmlPropEditor,  ///<  9: PropEditor.xmlが取得できない
        ErrXmlPropEditorColor,///< 10: PropEditor.color.xmlが取得できない
        ErrXmlPropEditorColorRead,///< 11: PropEditor.color.xmlの読み込みに失敗
        ErrNotFoundPath,    ///< 12: 編集対象のパスが見つからない
        ErrMustOverride,    ///<  13: このクラスのオーバーライド対象コードを持たないイベントが生成された
    }

    /// <summary>
    /// エラーコード
    /// </summary>
    internal enum ErrWordId
    {
        /// <summary>
        /// These values are word IDs in the message table, not sequential codes; ErrPopupTitle is
        /// used as a title ID for error popups.
        /// </summary>
        Dummy    = 0,
        // コモンメッセージで使用
        ErrPopupTitle         = 110212002,
        // 独自のメッセージID(コモンメッセージ以外)
        ErrFailOpenFile     = 140000201, //args : file name, read mode
        ErrBinaryRead       = 3011001,//エラー　起動時にバイナリの読み込みに失敗した
        ErrBinaryConbert    = 4000986,
    }
}
