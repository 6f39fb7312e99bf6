namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// テキスト変換時の添字・値の表示形式（RecStructData.Format1/Format2、-1 は形式なし）
    /// </summary>
    public enum eConvertType
    {
        /// <summary>
        /// NONE is -1 so that the -1 default in RecStructData reads as "no format".
        /// </summary>
        NONE = -1,
        /// <summary>
        /// The remaining values count up from 0 in declaration order. Inserting or reordering
        /// members changes the integers held in Format1 and Format2.
        /// </summary>
        CAMERA_NO0 = 0,         //!< カメラ番号（0始まり）
        CAMERA_NO00,            //!< "カメラ" + 番号（0始まり）
        CAMERA_NO1,             //!< 値がカメラ番号（0始まり）
        CAMERA_CB,              //!< カメラ番号（0 は無し）
        CAMERA_GROUP4,          //!< 4分割カメラグループ
        CAMERA_SITE_NO,         //!< 現地カメラ番号
        CAMTYPE,                //!< カメラ種別
        PORT0,                  //!< ポート番号（0始まり）
        ALARM_INPUT,            //!< アラーム入力
        CMD,                    //!< コマンド
        COLOR_DIVISION,         //!< 色区分
        DETAIL_DAYSREC,         //!< 日数録画
        DETAIL_SPOT_EVENT,      //!< スポットイベント
        HM1,                    //!< 時分
        YMDHM,                  //!< 年月日時分
        NETWORK_PORT,           //!< ネットワークポート
        NETWORK_PORT_NV3,       //!< ネットワークポート（NV300）
        NETWORK_PORT_NX4,       //!< ネットワークポート（NX400）
        PASSWD,                 //!< パスワード（伏字）
        SCREEN_SEL,             //!< 画面選択
        SCREEN_SELCP,           //!< 画面選択（CP）
        SCREEN_SELDG,           //!< 画面選択（DG）
        SCREEN_SELFUNC,         //!< 画面選択（機能）
        USERLEVEL,              //!< ユーザーレベル
        USERLEVEL_ND4,          //!< ユーザーレベル（ND400）
    }
}
