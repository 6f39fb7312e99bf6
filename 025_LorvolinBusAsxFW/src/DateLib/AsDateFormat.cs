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
        Ddmmmyyyy
    }
}
