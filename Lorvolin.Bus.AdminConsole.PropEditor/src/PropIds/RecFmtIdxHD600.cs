/*
 * Nine flat IDs, 47001 to 47009, in alphabetical name order, with every name ending in Ftp.
 */
namespace Lorvolin.Bus.AdminConsole.PropEditor
{
    /// <summary>
    /// RecFmtIdxHD600: 設定ページが使うプロパティID・値の定数（RecProperties / .BIN の ID 体系）
    /// </summary>
    public static class RecFmtIdxHD600
    {
        /// <summary>
        /// Being const, these values are compiled into their callers.
        /// </summary>
        public const int ManipulationFtp = 47001;
        public const int ModeFtp = 47002;
        public const int NtpSrvAdrFtp = 47003;
        public const int PasswordFtp = 47004;
        public const int PostSendAlmFtp = 47005;
        public const int PreSendAlmFtp = 47006;
        public const int SrvrDirAlmFtp = 47007;
        public const int UnitSendIntervalFtp = 47008;
        public const int UserNameFtp = 47009;
    }
}
