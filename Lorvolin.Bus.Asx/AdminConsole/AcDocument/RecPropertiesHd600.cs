/*
 * Defines the HD600 settings set by adding three entries to the base definitions: an NTP
 * time-adjust flag that defaults off, an NTP server address, and the unit's own IP address. The
 * unit's IP address is then registered through SetIpAddrId. The model name written to the file is
 * "HD600".
 */
using Lorvolin.Bus.AdminConsole.CmnUtility;

namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// HD600 共通の設定プロパティ
    /// </summary>
    public class RecPropertiesHd600 : RecProperties
    {
        /// <summary>本体 IP アドレスのプロパティID（保存ファイル名に使う）</summary>
        public const int RecIpAddress = 9100;

        /// <summary>
        /// ファイルに書く機種名
        /// </summary>
        public override string ModelName
        {
            get { return "HD600"; }
        }

        /// <summary>
        /// HD600 のプロパティ定義
        /// </summary>
        public override void InitFuncs(bool setDefault)
        {
            base.InitFuncs(setDefault);
            DefineBool(PropRecBase.IndexIDs.recHD_ntpTimeAdjust, false);
            DefineIpAddress(PropRecBase.IndexIDs.recHD_ntpSvrAddr, "192.168.0.1");
            DefineIpAddress(RecIpAddress, "192.168.0.250");
            // This registers RecIpAddress (9100), which is defined one line above, as the address
            // property, which its field comment ties to the saved file name.
            SetIpAddrId(RecIpAddress);
        }
    }
}
