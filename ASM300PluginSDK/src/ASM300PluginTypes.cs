#nullable enable
namespace ASM300PluginSDK
{
    /// <summary>
    /// プラグイン標準日付様式
    /// </summary>
    public enum PluginSDKAsDateFormat
    {
        /// <summary>
        /// The numeric values are the fixed date format codes, so appending new members is fine but
        /// renumbering existing ones changes the meaning of stored values.
        /// </summary>
        Yyyymmdd = 0,
        Mmddyyyy = 1,
        Mmmddyyyy = 2,
        Ddmmyyyy = 3,
        Ddmmmyyyy = 4
    }

    /// <summary>
    /// 画面上の表示位置
    /// </summary>
    public enum PopupPosition{
        /// <summary>
        /// Left, Top, Right and Bottom are single bits, so corners are combined with OR, for
        /// example LeftTop is 0x0002 | 0x0001 = 0x0003; Default, 0, sets no bit.
        /// </summary>
        Default = 0x0000,
        Left = 0x0001,
        Top = 0x0002,
        Right = 0x0004,
        Bottom = 0x0008,
        LeftTop = 0x0002 | 0x0001,         //左上
        LeftBottom = 0x0008 | 0x0001,     //左下
        RightTop = 0x0004 | 0x0002,       //右上
        RightBottom = 0x0008 | 0x0004,    //右下
        /// <summary>
        /// Center, 0x0010, is a bit of its own and is not made from the side bits.
        /// </summary>
        Center = 0x0010
    }

    /// <summary>
    /// アラーム、イベントの種別
    /// </summary>
    public enum PopupType
    {
        /// <summary>
        /// The values are explicit so that the kind of popup keeps the same number when it is sent
        /// or saved.
        /// </summary>
        Alarm = 0,      //アラーム
        Event = 1,      //イベント
        Permanent = 2   //常時表示
    }

    /// <summary>
    /// アラーム、イベント表示音の種別
    /// </summary>
    public enum PopupSoundType
    {
        /// <summary>
        /// デフォルト音
        /// </summary>
        Default,
        /// <summary>
        /// ファイルを指定して再生
        /// </summary>
        File,
        /// <summary>
        /// 音声なし
        /// </summary>
        None
    }
}
