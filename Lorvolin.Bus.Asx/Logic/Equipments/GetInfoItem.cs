/*
 * Holds a device's reply to an info query: its MAC address, model name, software and hardware
 * versions, and optional capability flags and extension lists. The constructor fills the fixed
 * fields and starts the lists empty, and callers then set the optional members.
 */
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 機器情報(GetInfo)
    /// </summary>
    public class GetInfoItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="macAddress">MACアドレス</param>
        /// <param name="catalogName">機種名</param>
        /// <param name="version">ソフトウェアバージョン</param>
        /// <param name="hardwareVersion">ハードウェアバージョン</param>
        public GetInfoItem(string macAddress, string catalogName, string version, string hardwareVersion)
        {
            MacAddress = macAddress;
            CatalogName = catalogName;
            // All three names start equal to the catalog name passed in; each has a public setter,
            // so callers can later change one without affecting the others.
            DispCatalogName = catalogName;
            BaseCatalogName = catalogName;
            Version = version;
            HardwareVersion = hardwareVersion;
            // Both lists start empty rather than null, so callers can add to them or enumerate
            // them at once, unless a setter later replaces one.
            ExtFunctions = new Collection<string>();
            ExtApps = new Collection<string>();
        }

        /// <summary>
        /// MacAddress, Version and HardwareVersion can only be set in the constructor.
        /// </summary>
        public string MacAddress { get; private set; }

        /// <summary>
        /// Crop4stream starts false, AIPrivacyGuard starts 0 and MaxFps starts null until a caller
        /// sets them.
        /// </summary>
        public string CatalogName { get; set; }

        public string DispCatalogName { get; set; }

        public string BaseCatalogName { get; set; }

        public string Version { get; private set; }

        public string HardwareVersion { get; private set; }

        /// <summary>
        /// 4ストリーム切出し対応
        /// </summary>
        public bool Crop4stream { get; set; }

        /// <summary>
        /// AIプライバシーガード
        /// </summary>
        public int AIPrivacyGuard { get; set; }

        /// <summary>
        /// 拡張機能
        /// </summary>
        public Collection<string> ExtFunctions { get; set; }

        /// <summary>
        /// 拡張アプリ
        /// </summary>
        public Collection<string> ExtApps { get; set; }

        /// <summary>
        /// 最大フレームレート(応答に無い場合はnull)
        /// </summary>
        public int? MaxFps { get; set; }
    }
}
