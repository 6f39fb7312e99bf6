/*
 * Keeps three tables: catalog definitions read from EquipmentType.xml (catalog name to version to
 * EquipmentType), static key records added by callers (equipment id to EquipmentKey), and the live
 * equipment objects that Load builds from those keys (equipment id to IEquipment). Callers fill
 * the keys with ClearEquipmentKeyList and AddEquipmentKey and then call Load, after which
 * QueryCommand, GetInfo and the video-control methods reach the equipment by id. A camera id is
 * accepted wherever equipment is looked up and is resolved to the equipment whose key lists that
 * camera. The catalog file is read once, when Instance is first used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 機器管理クラス
    /// </summary>
    /// <remarks>
    /// 機種定義(EquipmentType.xml: カタログ名、バージョン、機種の情報)と、機器のキー情報(AddEquipmentKey)、
    /// Loadでキー情報から作成した機器(機器ID → IEquipment、機種の情報"Class"のクラス)を持つ。
    /// </remarks>
    public class EquipmentManager
    {
        /// <summary>
        /// Guards only the lazy creation of the single instance; the dictionaries are locked on
        /// themselves.
        /// </summary>
        private static readonly object _syncRoot = new object();
        private static EquipmentManager _instance = null;

        /// <summary>
        /// 機種定義ファイル
        /// </summary>
        private static string _fileName = ConstantManager.GetApplicationXmlPath() + "\\EquipmentType.xml";

        // 機種定義(キー:カタログ名、値:バージョン → 機種)
        private readonly Dictionary<string, Dictionary<string, EquipmentType>> _types =
            new Dictionary<string, Dictionary<string, EquipmentType>>(StringComparer.OrdinalIgnoreCase);

        // 機器(キー:機器ID)
        private readonly Dictionary<int, IEquipment> _equipments = new Dictionary<int, IEquipment>();

        // 機器のキー情報(キー:機器ID)
        private static readonly Dictionary<int, EquipmentKey> _equipmentKeys = new Dictionary<int, EquipmentKey>();

        /// <summary>
        /// システムに接続する機器の種別(EquipmentModel.EquipmentTypeの値)
        /// </summary>
        public enum SystemConnectType
        {
            /// <summary>顔照合サーバ</summary>
            FacematchingServer = 9,
        }

        /// <summary>
        /// 機器の種別(EquipmentModel.EquipmentType、DBEquipmentType の値)
        /// </summary>
        public static class TypeValue
        {
            /// <summary>録画機</summary>
            public const int DVAR = (int)Logic.Equipments.DBEquipmentType.Recorder;
            /// <summary>エッジ装置</summary>
            public const int EDGE = (int)Logic.Equipments.DBEquipmentType.Edge;
            /// <summary>エンコーダー(NES300A)</summary>
            public const int NES300A = (int)Logic.Equipments.DBEquipmentType.Encoder;
        }

        /// <summary>
        /// EquipmentManagerのInstanceを返却
        /// </summary>
        public static EquipmentManager Instance
        {
            get
            {
                // Double-checked creation: only the first caller builds the instance, which also
                // reads the catalog file.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new EquipmentManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 機種定義ファイル名
        /// </summary>
        public static string XmlPathName
        {
            // Takes effect only if set before Instance is first read, because the file is read
            // once in the constructor.
            set { _fileName = value; }
            get { return _fileName; }
        }

        private EquipmentManager()
        {
            LoadEquipmentTypes();
        }

        /// <summary>
        /// 登録された機器(キー:機器ID)
        /// </summary>
        public Dictionary<int, IEquipment> Equipments
        {
            // The live dictionary itself is returned; Load and the lookups lock on this same
            // object.
            get { return _equipments; }
        }

        /// <summary>
        /// 機種定義を読み込む
        /// &lt;EquipmentTypes&gt;&lt;EquipmentType CatalogName="" Version=""&gt;&lt;Info Name="" Value="" /&gt;...
        /// </summary>
        private void LoadEquipmentTypes()
        {
            // A missing file only logs a warning and leaves the catalog empty.
            if (!File.Exists(_fileName))
            {
                APLog.Print("ASM300", APLog.LogLevel.Warning, "EquipmentManager.LoadEquipmentTypes() file not found:" + _fileName);
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(_fileName);
            // GetElementsByTagName finds EquipmentType elements at any depth, and Info elements
            // anywhere below each one.
            foreach (XmlElement typeElement in doc.GetElementsByTagName("EquipmentType"))
            {
                Dictionary<string, string> info = new Dictionary<string, string>();
                foreach (XmlElement infoElement in typeElement.GetElementsByTagName("Info"))
                {
                    // A repeated Info name keeps the last value.
                    info[infoElement.GetAttribute("Name")] = infoElement.GetAttribute("Value");
                }
                string catalogName = typeElement.GetAttribute("CatalogName");
                Dictionary<string, EquipmentType> versions;
                if (!_types.TryGetValue(catalogName, out versions))
                {
                    versions = new Dictionary<string, EquipmentType>();
                    _types[catalogName] = versions;
                }
                // Catalog names compare case-insensitively but versions case-sensitively; a
                // repeated catalog and version pair replaces the earlier definition.
                versions[typeElement.GetAttribute("Version")] = new EquipmentType(catalogName, info) { Version = typeElement.GetAttribute("Version") };
            }
        }

        /// <summary>
        /// カタログ名とバージョンから機種を取得する
        /// (バージョンの定義が無ければそのカタログ名の最初の定義、カタログ名の定義も無ければ情報の空な機種)
        /// </summary>
        public EquipmentType GetEquipmentType(string catalogName, string version = null)
        {
            Dictionary<string, EquipmentType> versions;
            if (catalogName != null && _types.TryGetValue(catalogName, out versions))
            {
                EquipmentType type;
                // Without an exact version match, the first definition the dictionary enumerates
                // for that catalog is used, not the nearest version.
                if (version != null && versions.TryGetValue(version, out type))
                {
                    return type;
                }
                foreach (EquipmentType first in versions.Values)
                {
                    return first;
                }
            }
            // An unknown or null catalog gives a new EquipmentType with no info on each call,
            // never null.
            return new EquipmentType(catalogName, null);
        }

        /// <summary>
        /// 機器種別(機種の情報"Type": Recorder、Camera など)の機種の一覧を取得する
        /// </summary>
        /// <param name="typeName">機器種別</param>
        public System.Collections.ObjectModel.Collection<EquipmentType> FindEquipmentTypeCollection(string typeName)
        {
            System.Collections.ObjectModel.Collection<EquipmentType> types = new System.Collections.ObjectModel.Collection<EquipmentType>();
            foreach (Dictionary<string, EquipmentType> versions in _types.Values)
            {
                foreach (EquipmentType type in versions.Values)
                {
                    // Both sides are compared case-insensitively; each catalog and version pair
                    // can appear once in the result.
                    if (string.Equals(type.GetInfo("Type"), typeName, StringComparison.OrdinalIgnoreCase))
                    {
                        types.Add(type);
                    }
                }
            }
            return types;
        }

        /// <summary>
        /// 機器の型名からカタログ名を探す
        /// </summary>
        /// <param name="modelName">機器の型名(カタログ名、または機種の情報"ModelName")</param>
        /// <param name="exactMatch">true:完全一致のみ false:型名がカタログ名で始まるものも探す</param>
        /// <returns>カタログ名(無い場合はnull)</returns>
        public string FindCatalogName(string modelName, bool exactMatch)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                return null;
            }
            string found = null;
            foreach (KeyValuePair<string, Dictionary<string, EquipmentType>> pair in _types)
            {
                foreach (EquipmentType type in pair.Value.Values)
                {
                    // An exact match on the catalog name or on its ModelName info returns at once,
                    // even after a prefix candidate was found.
                    if (string.Equals(pair.Key, modelName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(type.GetInfo("ModelName"), modelName, StringComparison.OrdinalIgnoreCase))
                    {
                        return pair.Key;
                    }
                }
                // 前方一致は最も長いカタログ名を採る
                if (!exactMatch && modelName.StartsWith(pair.Key, StringComparison.OrdinalIgnoreCase)
                    && (found == null || found.Length < pair.Key.Length))
                {
                    // E.g. for model AB1234X with catalogs AB1 and AB12 and no exact match, AB12
                    // is kept whatever the enumeration order.
                    found = pair.Key;
                }
            }
            // null when exactMatch is true and nothing matched exactly, or when no catalog name is
            // a prefix.
            return found;
        }

        /// <summary>
        /// 機器の情報を取得する
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="name">情報名</param>
        /// <returns>値(機器が無い場合はnull)</returns>
        public string GetInfo(int equipmentId, string name)
        {
            return GetInfo(equipmentId, name, null);
        }

        /// <summary>
        /// 機器の情報を取得する
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="name">情報名</param>
        /// <param name="additionalInfo">付加情報</param>
        /// <returns>値(機器が無い場合はnull)</returns>
        public string GetInfo(int equipmentId, string name, object additionalInfo = null)
        {
            IEquipment equipment;
            // Only the lookup is locked; the equipment's own GetInfo runs outside the lock.
            lock (_equipments)
            {
                if (!_equipments.TryGetValue(equipmentId, out equipment))
                {
                    return null;
                }
            }
            return equipment.GetInfo(name, additionalInfo);
        }

        /// <summary>
        /// ASR500 の時差を分に変換する（ASR500 は時差を符号付きの時分 hhmm で持つ: 900 は +9:00、-330 は -3:30）
        /// </summary>
        /// <param name="timeZone">ASR500 の時差(hhmm)</param>
        /// <returns>時差(分)</returns>
        public static int GetEquipmentTimeZoneASR500(int timeZone)
        {
            // Integer division and remainder keep the sign, so 900 gives 9*60+0 = 540 and -330
            // gives -180 + -30 = -210.
            return timeZone / 100 * 60 + timeZone % 100;
        }

        /// <summary>
        /// 機器のローカル日時を機器の日時にする
        /// (機器のキー情報の時刻情報を使い、キー情報の無い機器はこのPCのタイムゾーン)
        /// </summary>
        /// <param name="equipmentId">機器ID(カメラIDは配下の機器)</param>
        /// <param name="localTime">機器のローカル日時</param>
        public static AsDateTime ToAsDateTime(int equipmentId, DateTime localTime)
        {
            // The id is tried as an equipment id first, then as a camera id through its parent.
            EquipmentKey key = GetEquipmentKey(equipmentId) ?? GetEquipmentKey(GetParentEquipmentId(equipmentId));
            if (key == null || key.TimeInfo == null)
            {
                // Without a key or time info, the time is taken as this PC's local time and
                // converted with this PC's time zone.
                return new AsDateTime(localTime);
            }
            // The key's TimeInfo decides summer time for this local time, and FromLocalTime then
            // converts to GMT.
            return AsDateTime.FromLocalTime(localTime, key.TimeInfo.TimeZone, key.TimeInfo.IsSummertime(localTime));
        }

        #region 機器のキー情報

        /// <summary>
        /// 機器のキー情報を全て消す
        /// </summary>
        public static void ClearEquipmentKeyList()
        {
            lock (_equipmentKeys)
            {
                _equipmentKeys.Clear();
            }
        }

        /// <summary>
        /// 機器のキー情報を追加する(同じ機器IDは置き換える)
        /// </summary>
        public static void AddEquipmentKey(EquipmentKey key)
        {
            lock (_equipmentKeys)
            {
                // Keys are static and shared by all instances; a later key for the same id
                // replaces the earlier one, and Equipments does not change until Load runs again.
                _equipmentKeys[key.EquipmentId] = key;
            }
        }

        private static EquipmentKey GetEquipmentKey(int equipmentId)
        {
            lock (_equipmentKeys)
            {
                EquipmentKey key;
                return _equipmentKeys.TryGetValue(equipmentId, out key) ? key : null;
            }
        }

        /// <summary>
        /// 機器IDがキー情報にあるか
        /// </summary>
        public static bool IsValidEquipmentId(int equipmentId)
        {
            // Checks the key table only, not whether Load created an equipment for the id.
            return GetEquipmentKey(equipmentId) != null;
        }

        /// <summary>
        /// カメラIDから配下の機器IDを取得する(カメラでないIDはそのまま返す)
        /// </summary>
        public static int GetParentEquipmentId(int id)
        {
            lock (_equipmentKeys)
            {
                // A linear search over all keys and their cameras; the first equipment listing the
                // camera id wins.
                foreach (EquipmentKey key in _equipmentKeys.Values)
                {
                    foreach (CameraKey camera in key.Cameras)
                    {
                        if (camera.CameraId == id)
                        {
                            return key.EquipmentId;
                        }
                    }
                }
            }
            // An id not found as a camera is returned unchanged, so callers can pass either kind
            // of id.
            return id;
        }

        /// <summary>
        /// 機器の配下のカメラのキー情報を取得する(無い場合はnull)
        /// </summary>
        public static CameraKey GetCameraKeyFromId(int equipmentId, int cameraId)
        {
            EquipmentKey key = GetEquipmentKey(equipmentId);
            if (key != null)
            {
                // Only the cameras of that one equipment are searched, so a camera under another
                // equipment gives null.
                foreach (CameraKey camera in key.Cameras)
                {
                    if (camera.CameraId == cameraId)
                    {
                        return camera;
                    }
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// 機器のキー情報から機器を作成する(機種の情報"Class"のクラスを作り、Loadを呼ぶ。クラスの無い機種は作らない)
        /// </summary>
        public void Load()
        {
            List<EquipmentKey> keys;
            lock (_equipmentKeys)
            {
                // The keys are copied first, so the key lock is released before any equipment is
                // built and the two locks are not held together here.
                keys = new List<EquipmentKey>(_equipmentKeys.Values);
            }
            lock (_equipments)
            {
                // All existing equipment objects are dropped and rebuilt from the keys; if
                // creating or loading one throws, the dictionary keeps only what was built before
                // it.
                _equipments.Clear();
                foreach (EquipmentKey key in keys)
                {
                    EquipmentType type = GetEquipmentType(key.CatalogName, key.Version);
                    // The class name must name a type in this assembly; an empty name, or one that
                    // cannot be found, gives null and the key is skipped with a warning.
                    Type componentType = string.IsNullOrEmpty(type.GetInfo("Class")) ? null : typeof(EquipmentManager).Assembly.GetType(type.GetInfo("Class"));
                    if (componentType == null)
                    {
                        APLog.Print("ASM300", APLog.LogLevel.Warning, "EquipmentManager.Load() no class for catalog:" + key.CatalogName);
                        continue;
                    }
                    // The class needs a public parameterless constructor and must implement
                    // IEquipment, or this line throws.
                    IEquipment equipment = (IEquipment)Activator.CreateInstance(componentType);
                    // The equipment receives its id, its catalog definition and the key's version
                    // before it becomes visible in Equipments.
                    equipment.Load(key.EquipmentId, type, key.Version);
                    _equipments[key.EquipmentId] = equipment;
                }
            }
        }

        private IEquipment FindEquipment(int id)
        {
            // Holds the equipment lock while GetParentEquipmentId takes the key lock, so those two
            // locks nest in this order.
            lock (_equipments)
            {
                IEquipment equipment;
                // 機器IDはその機器(カメラIDと番号が重なっても)、それ以外はカメラの配下の機器
                return _equipments.TryGetValue(id, out equipment) || _equipments.TryGetValue(GetParentEquipmentId(id), out equipment) ? equipment : null;
            }
        }

        /// <summary>
        /// 機器(カメラIDは配下の機器)のコマンドを取得する
        /// </summary>
        public CommandInfo QueryCommand(int id, string name)
        {
            return QueryCommand(id, name, null);
        }

        /// <summary>
        /// 機器(カメラIDは配下の機器)のコマンドを取得する
        /// </summary>
        public CommandInfo QueryCommand(int id, string name, IQueryParameter queryParameter)
        {
            IEquipment equipment = FindEquipment(id);
            // An unknown id yields a NotImplemented result with no command instead of null.
            return equipment == null ? new CommandInfo(null, CommandStatus.NotImplemented) : equipment.QueryCommand(name, queryParameter);
        }

        /// <summary>
        /// 機器の映像コントロール(ActiveX)を作成する(機器が無い場合はnull)
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="type">映像コーデック方式(型番)</param>
        /// <param name="dewarpCheckResult">WarpDewarpライセンスチェック結果</param>
        public IVideoActiveX NewVideoActiveX(int equipmentId, int cameraId, string type, bool dewarpCheckResult)
        {
            IEquipment equipment = FindEquipment(equipmentId);
            // A camera id is also accepted in place of equipmentId, since FindEquipment falls back
            // to the parent equipment.
            return equipment == null ? null : equipment.NewVideoActiveX(cameraId, type, dewarpCheckResult);
        }

        /// <summary>
        /// 映像コントロールのイベントを機器に追加する
        /// </summary>
        public void AddActiveXEvent(IVideoActiveX activeX, int equipmentId, int cameraId)
        {
            IEquipment equipment = FindEquipment(equipmentId);
            if (equipment != null)
            {
                equipment.AddActiveXEvent(activeX, cameraId);
            }
        }

        /// <summary>
        /// 映像コントロールのイベントを機器から削除する
        /// </summary>
        public void DeleteActiveXEvent(IVideoActiveX activeX, int equipmentId, int cameraId)
        {
            IEquipment equipment = FindEquipment(equipmentId);
            if (equipment != null)
            {
                equipment.DeleteActiveXEvent(activeX, cameraId);
            }
        }

        /// <summary>
        /// 機器(カメラIDは配下の機器)がコマンドを持つか
        /// </summary>
        public bool IsQueryCommand(int id, string name, IQueryParameter queryParameter = null)
        {
            IEquipment equipment = FindEquipment(id);
            // false when no equipment matches the id.
            return equipment != null && equipment.IsQueryCommand(name, queryParameter);
        }

        /// <summary>
        /// 機器の情報を型を指定して取得する
        /// </summary>
        public T GetInfo<T>(int equipmentId, string name)
        {
            string value = GetInfo(equipmentId, name, null);
            // Missing equipment or a null value gives default(T), e.g. 0 for int; a value that
            // cannot be converted throws.
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 機器のバージョン文字列から数値部分(例: "V3.10-Rd" → "3.10")を取り出す(数値が無ければそのまま)
        /// </summary>
        public static string AdjustVersion(string version)
        {
            if (version == null)
            {
                return null;
            }
            // Takes the first run of digits with at most one decimal part: 1.2.3 gives 1.2, V10
            // gives 10, and a string with no digit is returned as it is.
            Match match = Regex.Match(version, @"\d+(\.\d+)?");
            return match.Success ? match.Value : version;
        }
    }
}
