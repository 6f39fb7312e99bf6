/*
 * Carries the id, catalog name, version, time information and camera keys of one piece of
 * equipment; EquipmentManager stores these and later turns them into an IEquipment in Load.
 */
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 機器のキー情報(EquipmentManager.Loadで機器を作成する元)
    /// </summary>
    public class EquipmentKey
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="catalogName">カタログ名</param>
        /// <param name="version">バージョン</param>
        /// <param name="timeInfo">時刻情報</param>
        /// <param name="cameras">配下のカメラ</param>
        public EquipmentKey(int equipmentId, string catalogName, string version, TimeInfo timeInfo, Collection<CameraKey> cameras)
        {
            EquipmentId = equipmentId;
            CatalogName = catalogName;
            Version = version;
            TimeInfo = timeInfo;
            // A null camera list becomes an empty collection, so EquipmentManager can loop over
            // Cameras without a null check; the private setters fix every value after
            // construction.
            Cameras = cameras ?? new Collection<CameraKey>();
        }

        /// <summary>機器ID</summary>
        public int EquipmentId { get; private set; }

        /// <summary>カタログ名</summary>
        public string CatalogName { get; private set; }

        /// <summary>バージョン</summary>
        public string Version { get; private set; }

        /// <summary>時刻情報</summary>
        public TimeInfo TimeInfo { get; private set; }

        /// <summary>配下のカメラ</summary>
        public Collection<CameraKey> Cameras { get; private set; }
    }
}
