/*
 * Holds one device's connection, login, time-zone, SummerOn/SummerOff and Terminal settings, along
 * with its cameras in a SortedList of CameraModel keyed by int. The copy constructor assigns every
 * property from a source and gives the copy its own camera list, copying each camera through
 * CameraModel's copy constructor; Clone returns such a copy. Editing a clone's values or cameras
 * therefore leaves the original unchanged. A property added to the class must also be assigned in
 * the copy constructor, or clones will carry its default value.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 装置(録画機・カメラ)情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class EquipmentModel : ICloneable
    {
        /// <summary>
        /// The type of Authentication comes from FW.CgiLib's HTTP connection layer, and the copy
        /// constructor assigns it directly.
        /// </summary>
        public Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType Authentication { get; set; }
        public int AutoTracking { get; set; }
        public string BaseCatalogName { get; set; }
        /// <summary>
        /// Starts as an empty list, not null. SortedList keeps entries in ascending key order, so
        /// enumeration returns cameras by key, and Add with a key already present throws
        /// ArgumentException. The setter can still replace the list, even with null, and the copy
        /// constructor handles a null list.
        /// </summary>
        public SortedList<int, CameraModel> CameraList { get; set; } = new SortedList<int, CameraModel>();
        public string CatalogName { get; set; }
        public string DispCatalogName { get; set; }
        public int EquipmentId { get; set; }
        public string EquipmentLoginId { get; set; }
        public string EquipmentLoginPass { get; set; }
        public string EquipmentName { get; set; }
        /// <summary>
        /// EquipmentType is a plain int; nothing in this class ties it to EquipmentTypeCodes, so
        /// any int can be stored.
        /// </summary>
        public int EquipmentType { get; set; }
        public int FailoverMode { get; set; }
        public int FourStreamMode { get; set; }
        public int FtpPortNo { get; set; }
        public int HttpPortNo { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// The two LiveResolutionScreen values are independent ints with no range checks.
        /// </summary>
        public int LiveResolutionScreen1 { get; set; }
        public int LiveResolutionScreen4 { get; set; }
        public string MacAddress { get; set; }
        /// <summary>
        /// Security and SslFlag are separate bools, and setting one does not change the other.
        /// </summary>
        public bool Security { get; set; }
        public bool SslFlag { get; set; }
        /// <summary>
        /// Ten SummerOn/SummerOff pairs, numbered 1 to 10 and declared in text order (1, 10, 2 and
        /// so on). As DateTime? values, each can be null, which is distinct from every date,
        /// DateTime.MinValue included.
        /// </summary>
        public DateTime? SummerOffDateTime1 { get; set; }
        public DateTime? SummerOffDateTime10 { get; set; }
        public DateTime? SummerOffDateTime2 { get; set; }
        public DateTime? SummerOffDateTime3 { get; set; }
        public DateTime? SummerOffDateTime4 { get; set; }
        public DateTime? SummerOffDateTime5 { get; set; }
        public DateTime? SummerOffDateTime6 { get; set; }
        public DateTime? SummerOffDateTime7 { get; set; }
        public DateTime? SummerOffDateTime8 { get; set; }
        public DateTime? SummerOffDateTime9 { get; set; }
        public DateTime? SummerOnDateTime1 { get; set; }
        public DateTime? SummerOnDateTime10 { get; set; }
        public DateTime? SummerOnDateTime2 { get; set; }
        public DateTime? SummerOnDateTime3 { get; set; }
        public DateTime? SummerOnDateTime4 { get; set; }
        public DateTime? SummerOnDateTime5 { get; set; }
        public DateTime? SummerOnDateTime6 { get; set; }
        public DateTime? SummerOnDateTime7 { get; set; }
        public DateTime? SummerOnDateTime8 { get; set; }
        public DateTime? SummerOnDateTime9 { get; set; }
        /// <summary>
        /// Sixty-four nullable longs: for each Terminal number from 1 to 32 there is one Camera164
        /// value and one Camera65_128 value, declared in text order. Null stays distinct from 0,
        /// and the copy constructor carries it over as null.
        /// </summary>
        public long? Terminal10Camera164 { get; set; }
        public long? Terminal10Camera65_128 { get; set; }
        public long? Terminal11Camera164 { get; set; }
        public long? Terminal11Camera65_128 { get; set; }
        public long? Terminal12Camera164 { get; set; }
        public long? Terminal12Camera65_128 { get; set; }
        public long? Terminal13Camera164 { get; set; }
        public long? Terminal13Camera65_128 { get; set; }
        public long? Terminal14Camera164 { get; set; }
        public long? Terminal14Camera65_128 { get; set; }
        public long? Terminal15Camera164 { get; set; }
        public long? Terminal15Camera65_128 { get; set; }
        public long? Terminal16Camera164 { get; set; }
        public long? Terminal16Camera65_128 { get; set; }
        public long? Terminal17Camera164 { get; set; }
        public long? Terminal17Camera65_128 { get; set; }
        public long? Terminal18Camera164 { get; set; }
        public long? Terminal18Camera65_128 { get; set; }
        public long? Terminal19Camera164 { get; set; }
        public long? Terminal19Camera65_128 { get; set; }
        public long? Terminal1Camera164 { get; set; }
        public long? Terminal1Camera65_128 { get; set; }
        public long? Terminal20Camera164 { get; set; }
        public long? Terminal20Camera65_128 { get; set; }
        public long? Terminal21Camera164 { get; set; }
        public long? Terminal21Camera65_128 { get; set; }
        public long? Terminal22Camera164 { get; set; }
        public long? Terminal22Camera65_128 { get; set; }
        public long? Terminal23Camera164 { get; set; }
        public long? Terminal23Camera65_128 { get; set; }
        public long? Terminal24Camera164 { get; set; }
        public long? Terminal24Camera65_128 { get; set; }
        public long? Terminal25Camera164 { get; set; }
        public long? Terminal25Camera65_128 { get; set; }
        public long? Terminal26Camera164 { get; set; }
        public long? Terminal26Camera65_128 { get; set; }
        public long? Terminal27Camera164 { get; set; }
        public long? Terminal27Camera65_128 { get; set; }
        public long? Terminal28Camera164 { get; set; }
        public long? Terminal28Camera65_128 { get; set; }
        public long? Terminal29Camera164 { get; set; }
        public long? Terminal29Camera65_128 { get; set; }
        public long? Terminal2Camera164 { get; set; }
        public long? Terminal2Camera65_128 { get; set; }
        public long? Terminal30Camera164 { get; set; }
        public long? Terminal30Camera65_128 { get; set; }
        public long? Terminal31Camera164 { get; set; }
        public long? Terminal31Camera65_128 { get; set; }
        public long? Terminal32Camera164 { get; set; }
        public long? Terminal32Camera65_128 { get; set; }
        public long? Terminal3Camera164 { get; set; }
        public long? Terminal3Camera65_128 { get; set; }
        public long? Terminal4Camera164 { get; set; }
        public long? Terminal4Camera65_128 { get; set; }
        public long? Terminal5Camera164 { get; set; }
        public long? Terminal5Camera65_128 { get; set; }
        public long? Terminal6Camera164 { get; set; }
        public long? Terminal6Camera65_128 { get; set; }
        public long? Terminal7Camera164 { get; set; }
        public long? Terminal7Camera65_128 { get; set; }
        public long? Terminal8Camera164 { get; set; }
        public long? Terminal8Camera65_128 { get; set; }
        public long? Terminal9Camera164 { get; set; }
        public long? Terminal9Camera65_128 { get; set; }
        /// <summary>
        /// TimeZone and TimeZoneType are independent ints next to the TimeZoneArea string, and
        /// nothing here keeps the three consistent.
        /// </summary>
        public bool TimeSync { get; set; }
        public int TimeZone { get; set; }
        public string TimeZoneArea { get; set; }
        public int TimeZoneType { get; set; }
        public bool UseFtpFlag { get; set; }
        public bool UseHttpFlag { get; set; }
        public string VersionNo { get; set; }
        /// <summary>
        /// Members take 0 to 4 in declaration order, NW_CAMERA 0 through FISHEYE 4, so comparing
        /// one with EquipmentType needs a cast.
        /// </summary>
        public enum EquipmentTypeCodes { NW_CAMERA, NW_CAMERA_LENS, FM_SERVER, VIDEO_INSIGHT, FISHEYE }

        /// <summary>
        /// デフォルトコンストラクタです
        /// </summary>
        public EquipmentModel()
        {
        }

        /// <summary>
        /// コピーコンストラクタです
        /// </summary>
        public EquipmentModel(EquipmentModel source)
        {
            // A null source throws ArgumentNullException naming "source" before any property is
            // set, so no partly filled copy is produced.
            if (source == null)
                throw (new System.ArgumentNullException("source"));

            // Assignments follow declaration order, except that the camera list is rebuilt rather
            // than shared; ints, bools and nullable values are copied by value.
            this.Authentication = source.Authentication;
            this.AutoTracking = source.AutoTracking;
            this.BaseCatalogName = source.BaseCatalogName;
            // A null CameraList in the source is skipped, so the copy keeps the empty list from
            // the property initializer: a source with CameraList set to null yields a copy whose
            // CameraList.Count is 0.
            if (source.CameraList != null)
            {
                // The copy gets a fresh list, so adding or removing cameras on it leaves the
                // source's list unchanged; the new list uses the default int ordering.
                this.CameraList = new SortedList<int, CameraModel>();
                // Entries arrive in the source's ascending key order, and keys are unique there,
                // so Add never meets a duplicate. Each camera is copied through CameraModel's copy
                // constructor, which throws on null, so null entries are kept as null instead. For
                // example, key 1 holding a camera and key 3 holding null give a copy with a new
                // camera at 1 and null at 3.
                foreach (KeyValuePair<int, CameraModel> pair in source.CameraList)
                    this.CameraList.Add(pair.Key, pair.Value == null ? null : new CameraModel(pair.Value));
            }
            this.CatalogName = source.CatalogName;
            this.DispCatalogName = source.DispCatalogName;
            this.EquipmentId = source.EquipmentId;
            // The login strings are shared with the source, since strings cannot change in place;
            // reassigning them on either object does not affect the other.
            this.EquipmentLoginId = source.EquipmentLoginId;
            this.EquipmentLoginPass = source.EquipmentLoginPass;
            this.EquipmentName = source.EquipmentName;
            this.EquipmentType = source.EquipmentType;
            this.FailoverMode = source.FailoverMode;
            this.FourStreamMode = source.FourStreamMode;
            this.FtpPortNo = source.FtpPortNo;
            this.HttpPortNo = source.HttpPortNo;
            this.IPAddress = source.IPAddress;
            this.LiveResolutionScreen1 = source.LiveResolutionScreen1;
            this.LiveResolutionScreen4 = source.LiveResolutionScreen4;
            this.MacAddress = source.MacAddress;
            this.Security = source.Security;
            this.SslFlag = source.SslFlag;
            // The ten SummerOff values and then the ten SummerOn values follow the declaration's
            // text order; each DateTime? is copied by value, null included.
            this.SummerOffDateTime1 = source.SummerOffDateTime1;
            this.SummerOffDateTime10 = source.SummerOffDateTime10;
            this.SummerOffDateTime2 = source.SummerOffDateTime2;
            this.SummerOffDateTime3 = source.SummerOffDateTime3;
            this.SummerOffDateTime4 = source.SummerOffDateTime4;
            this.SummerOffDateTime5 = source.SummerOffDateTime5;
            this.SummerOffDateTime6 = source.SummerOffDateTime6;
            this.SummerOffDateTime7 = source.SummerOffDateTime7;
            this.SummerOffDateTime8 = source.SummerOffDateTime8;
            this.SummerOffDateTime9 = source.SummerOffDateTime9;
            this.SummerOnDateTime1 = source.SummerOnDateTime1;
            this.SummerOnDateTime10 = source.SummerOnDateTime10;
            this.SummerOnDateTime2 = source.SummerOnDateTime2;
            this.SummerOnDateTime3 = source.SummerOnDateTime3;
            this.SummerOnDateTime4 = source.SummerOnDateTime4;
            this.SummerOnDateTime5 = source.SummerOnDateTime5;
            this.SummerOnDateTime6 = source.SummerOnDateTime6;
            this.SummerOnDateTime7 = source.SummerOnDateTime7;
            this.SummerOnDateTime8 = source.SummerOnDateTime8;
            this.SummerOnDateTime9 = source.SummerOnDateTime9;
            // Sixty-four Terminal assignments, one pair for each terminal from 1 to 32 in text
            // order. When a Terminal property is added or removed, its line here must change too,
            // or the copy gets null for it.
            this.Terminal10Camera164 = source.Terminal10Camera164;
            this.Terminal10Camera65_128 = source.Terminal10Camera65_128;
            this.Terminal11Camera164 = source.Terminal11Camera164;
            this.Terminal11Camera65_128 = source.Terminal11Camera65_128;
            this.Terminal12Camera164 = source.Terminal12Camera164;
            this.Terminal12Camera65_128 = source.Terminal12Camera65_128;
            this.Terminal13Camera164 = source.Terminal13Camera164;
            this.Terminal13Camera65_128 = source.Terminal13Camera65_128;
            this.Terminal14Camera164 = source.Terminal14Camera164;
            this.Terminal14Camera65_128 = source.Terminal14Camera65_128;
            this.Terminal15Camera164 = source.Terminal15Camera164;
            this.Terminal15Camera65_128 = source.Terminal15Camera65_128;
            this.Terminal16Camera164 = source.Terminal16Camera164;
            this.Terminal16Camera65_128 = source.Terminal16Camera65_128;
            this.Terminal17Camera164 = source.Terminal17Camera164;
            this.Terminal17Camera65_128 = source.Terminal17Camera65_128;
            this.Terminal18Camera164 = source.Terminal18Camera164;
            this.Terminal18Camera65_128 = source.Terminal18Camera65_128;
            this.Terminal19Camera164 = source.Terminal19Camera164;
            this.Terminal19Camera65_128 = source.Terminal19Camera65_128;
            this.Terminal1Camera164 = source.Terminal1Camera164;
            this.Terminal1Camera65_128 = source.Terminal1Camera65_128;
            this.Terminal20Camera164 = source.Terminal20Camera164;
            this.Terminal20Camera65_128 = source.Terminal20Camera65_128;
            this.Terminal21Camera164 = source.Terminal21Camera164;
            this.Terminal21Camera65_128 = source.Terminal21Camera65_128;
            this.Terminal22Camera164 = source.Terminal22Camera164;
            this.Terminal22Camera65_128 = source.Terminal22Camera65_128;
            this.Terminal23Camera164 = source.Terminal23Camera164;
            this.Terminal23Camera65_128 = source.Terminal23Camera65_128;
            this.Terminal24Camera164 = source.Terminal24Camera164;
            this.Terminal24Camera65_128 = source.Terminal24Camera65_128;
            this.Terminal25Camera164 = source.Terminal25Camera164;
            this.Terminal25Camera65_128 = source.Terminal25Camera65_128;
            this.Terminal26Camera164 = source.Terminal26Camera164;
            this.Terminal26Camera65_128 = source.Terminal26Camera65_128;
            this.Terminal27Camera164 = source.Terminal27Camera164;
            this.Terminal27Camera65_128 = source.Terminal27Camera65_128;
            this.Terminal28Camera164 = source.Terminal28Camera164;
            this.Terminal28Camera65_128 = source.Terminal28Camera65_128;
            this.Terminal29Camera164 = source.Terminal29Camera164;
            this.Terminal29Camera65_128 = source.Terminal29Camera65_128;
            this.Terminal2Camera164 = source.Terminal2Camera164;
            this.Terminal2Camera65_128 = source.Terminal2Camera65_128;
            this.Terminal30Camera164 = source.Terminal30Camera164;
            this.Terminal30Camera65_128 = source.Terminal30Camera65_128;
            this.Terminal31Camera164 = source.Terminal31Camera164;
            this.Terminal31Camera65_128 = source.Terminal31Camera65_128;
            this.Terminal32Camera164 = source.Terminal32Camera164;
            this.Terminal32Camera65_128 = source.Terminal32Camera65_128;
            this.Terminal3Camera164 = source.Terminal3Camera164;
            this.Terminal3Camera65_128 = source.Terminal3Camera65_128;
            this.Terminal4Camera164 = source.Terminal4Camera164;
            this.Terminal4Camera65_128 = source.Terminal4Camera65_128;
            this.Terminal5Camera164 = source.Terminal5Camera164;
            this.Terminal5Camera65_128 = source.Terminal5Camera65_128;
            this.Terminal6Camera164 = source.Terminal6Camera164;
            this.Terminal6Camera65_128 = source.Terminal6Camera65_128;
            this.Terminal7Camera164 = source.Terminal7Camera164;
            this.Terminal7Camera65_128 = source.Terminal7Camera65_128;
            this.Terminal8Camera164 = source.Terminal8Camera164;
            this.Terminal8Camera65_128 = source.Terminal8Camera65_128;
            this.Terminal9Camera164 = source.Terminal9Camera164;
            this.Terminal9Camera65_128 = source.Terminal9Camera65_128;
            // The remaining time, FTP/HTTP and version fields complete the copy; together with the
            // lines above they cover every property the class declares.
            this.TimeSync = source.TimeSync;
            this.TimeZone = source.TimeZone;
            this.TimeZoneArea = source.TimeZoneArea;
            this.TimeZoneType = source.TimeZoneType;
            this.UseFtpFlag = source.UseFtpFlag;
            this.UseHttpFlag = source.UseHttpFlag;
            this.VersionNo = source.VersionNo;
        }

        /// <summary>
        /// ディープクローンを返します
        /// </summary>
        public object Clone()
        {
            // Returns object to satisfy ICloneable, so callers cast the result back to
            // EquipmentModel; the result matches the copy constructor's, cameras included.
            return new EquipmentModel(this);
        }
    }
}
