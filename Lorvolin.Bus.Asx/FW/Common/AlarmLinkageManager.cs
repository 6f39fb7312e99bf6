/*
 * Loads the alarm-linkage definition XML from the application XML folder into a map from alarm
 * type ID to its info: name, option, IVMD ID and equipment list. It also resolves display names
 * for face-matching alarms from that map. The single instance is created lazily under a lock and
 * reads the file in its constructor. Load is public and can run again later to replace the map. A
 * missing file gives an empty map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// アラーム連動の異常種別定義（alarmlinkage.xml）を管理するクラス
    /// 異常種別ID → 異常種別情報（名称、対象機器種別、オプション種別）を持ちます。
    /// 定義ファイルが無い場合は空の一覧になります。
    /// </summary>
    public class AlarmLinkageManager
    {
        private const string FILE_NAME = "alarmlinkage.xml";

        /// <summary>
        /// Null until Instance is first read. The null check and the creation both happen under
        /// _lock, so concurrent first callers still get one shared instance.
        /// </summary>
        private static AlarmLinkageManager _instance;

        private static readonly object _lock = new object();

        /// <summary>
        /// Load never edits this map in place; it replaces the whole dictionary. A caller that
        /// already took the previous dictionary through AlrarmLinkageInfoList keeps the old
        /// entries.
        /// </summary>
        private Dictionary<int, AlarmInfo> _alrarmLinkageInfoList = new Dictionary<int, AlarmInfo>();

        private AlarmLinkageManager()
        {
            // The file is parsed during construction. An exception from the parse reaches the
            // first Instance caller and leaves _instance null, so the next access tries again.
            Load(Path.Combine(ConstantManager.GetApplicationXmlPath(), FILE_NAME));
        }

        /// <summary>
        /// インスタンスを取得します。（初回に定義ファイルを読み込みます）
        /// </summary>
        public static AlarmLinkageManager Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new AlarmLinkageManager();
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// 異常種別ID → 異常種別情報の一覧
        /// </summary>
        public Dictionary<int, AlarmInfo> AlrarmLinkageInfoList
        {
            get { return _alrarmLinkageInfoList; }
        }

        /// <summary>
        /// 定義ファイルを読み込みます。
        /// &lt;alarm id="" name="" option="None|Face|ForeignOnly|Discovery" ivmd=""&gt;&lt;equipment type="" dispchild="" catalog="" /&gt;&lt;/alarm&gt;
        /// </summary>
        /// <param name="path">定義ファイルのパス</param>
        public void Load(string path)
        {
            // Entries are collected in a local dictionary that is assigned only at the end. A
            // parse error partway through therefore leaves the previously loaded map in place.
            Dictionary<int, AlarmInfo> list = new Dictionary<int, AlarmInfo>();
            if (File.Exists(path))
            {
                foreach (XElement alarm in XDocument.Load(path).Root.Elements("alarm"))
                {
                    AlarmInfo info = new AlarmInfo();
                    // The explicit int conversion throws when id is missing or not an integer, and
                    // that aborts the whole load.
                    info.AlarmID = (int)alarm.Attribute("id");
                    info.AlarmName = (string)alarm.Attribute("name");
                    // An ivmd attribute that is absent becomes 0.
                    info.IvmdUserDefinedId = (int?)alarm.Attribute("ivmd") ?? 0;
                    // Enum.Parse here is case-sensitive and throws on text that is not an
                    // OptionType name. An absent option attribute means None.
                    info.Option = alarm.Attribute("option") == null
                        ? AlarmInfo.OptionType.None
                        : (AlarmInfo.OptionType)Enum.Parse(typeof(AlarmInfo.OptionType), (string)alarm.Attribute("option"));
                    foreach (XElement equipment in alarm.Elements("equipment"))
                    {
                        // dispchild defaults to false when absent, and catalog stays null when
                        // absent. type is required in the same way as id.
                        info.EquipmentTypeList.Add(new AlarmEquipmentInfo
                        {
                            EquipmentType = (int)equipment.Attribute("type"),
                            DispChild = (bool?)equipment.Attribute("dispchild") ?? false,
                            Catalog = (string)equipment.Attribute("catalog"),
                        });
                    }
                    // A repeated id overwrites the earlier entry, so the last alarm element with
                    // that ID wins.
                    list[info.AlarmID] = info;
                }
            }
            _alrarmLinkageInfoList = list;
            // The count is logged even when the file does not exist; it shows 0 then.
            APLog.Print("AlarmLinkageManager.Load", APLog.LogLevel.Information, "Count=" + list.Count);
        }

        /// <summary>
        /// 顔照合アラームの表示名を取得します。
        /// 認識モード（0 以外）が顔照合の異常種別として定義されていればその名称、無ければメッセージのままです。
        /// </summary>
        /// <param name="message">アラームメッセージ</param>
        /// <param name="mode">認識モード（顔照合でないアラームは 0）</param>
        /// <returns>表示するアラーム名</returns>
        public string GetFaceAlarmName(string message, int mode)
        {
            AlarmInfo info;
            // Mode 0 always returns the message. For example, suppose mode 5 is defined with
            // Option Face and a non-empty name: that name is returned. If mode 5 has Option None,
            // has an empty name, or is not defined, the message is returned unchanged.
            if (mode != 0
                && _alrarmLinkageInfoList.TryGetValue(mode, out info)
                && info.Option == AlarmInfo.OptionType.Face
                && !string.IsNullOrEmpty(info.AlarmName))
            {
                return info.AlarmName;
            }
            return message;
        }
    }
}
