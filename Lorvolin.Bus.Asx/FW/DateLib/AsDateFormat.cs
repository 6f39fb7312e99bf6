namespace Lorvolin.Bus.Asx.FW.DateLib
{
    /// <summary>
    /// 時刻表記形式
    /// </summary>
    public enum AsDateFormat
    {
        /// <summary>
        /// 「YYYY/MM/DD」形式。
        /// </summary>
        Yyyymmdd,

        /// <summary>
        /// 「MM/DD/YYYY」形式。
        /// </summary>
        Mmddyyyy,

        /// <summary>
        /// 「MMM/DD/YYYY」形式。
        /// </summary>
        Mmmddyyyy,

        /// <summary>
        /// 「DD/MM/YYYY」形式。
        /// </summary>
        Ddmmyyyy,

        /// <summary>
        /// 「DD/MMM/YYYY」形式。
        /// </summary>
        Ddmmmyyyy,

        /// <summary>
        /// 「YYYY年MM月DD日」形式。
        /// </summary>
        JP_YYYYMMDD,

        /// <summary>
        /// 「MM月DD日YYYY年」形式。
        /// </summary>
        JP_MMDDYYYY,

        /// <summary>
        /// 他の版の呼び名
        /// </summary>
        YYYYMMDD = Yyyymmdd,
        MMDDYYYY = Mmddyyyy,
        DDMMYYYY = Ddmmyyyy,
        // 他の版の呼び名（区切りはスラッシュ）
        SlashYYYYMMDD = Yyyymmdd, SlashMMDDYYYY = Mmddyyyy, SlashDDMMMYYYY = Ddmmyyyy,
        SlashDDMMMYYYYendMMM = Ddmmmyyyy, MROYYYYMMDD = Mmmddyyyy,
        // カメラの日付表示形式の呼び名（スラッシュ区切りは SlashYYYYMMDD と同じ）
        MM_dd_yyyy = Mmddyyyy, dd_MM_yyyy = Ddmmyyyy, yyyy_MM_dd = JP_YYYYMMDD, YYYYMMDD_SLASH = Yyyymmdd,
    }
}
