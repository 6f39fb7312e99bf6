/*
 * Shared enums for system administration settings; the destination enum gives four of its members
 * a second name with the same underlying value.
 */
namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// システム管理の共通定義
    /// </summary>
    public class SystemAdmin
    {
        /// <summary>
        /// テレビ方式
        /// </summary>
        public enum TelevisionEncodingTypes
        {
            NTSC,
            PAL,
        }

        /// <summary>
        /// 仕向先（JPN/IP/OTH/EXP は NX 系の呼び名）
        /// </summary>
        public enum CountryDestinationTypes
        {
            Japan,
            Foreign,
            EtherCas,
            China,
            AdminConsole,
            /// <summary>
            /// The aliases add no new values: JPN equals Japan (0) and EXP equals China (3), so a
            /// comparison cannot tell the two names apart.
            /// </summary>
            JPN = Japan,
            OTH = Foreign,
            IP = EtherCas,
            EXP = China,
        }
    }
}
