/*
 * Answers questions about recorders from XML files in the application XML folder. Initialize loads
 * DeviceModelData.xml into a map from recorder model to (version, camera models) entries; the map
 * decides whether a recorder supports a camera model and which version number is the newest
 * listed. RecorderSettingResolution.xml is read lazily through ResolutionSetting on the first
 * resolution query and cached on that instance. The query methods then filter it by recorder id,
 * resolution id, record id, camera model, version, compression and stream. Initialize swaps in a
 * fresh instance, so the resolution file is read again after it; until Initialize runs, Instance
 * holds an empty manager that treats every camera as supported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.DBAppLib
{
    /// <summary>
    /// レコーダ機種ごとの対応カメラ機種（DeviceModelData.xml）を管理するクラス
    /// &lt;DeviceModelData&gt;&lt;Recorder Model="NX400" Version="..."&gt;&lt;Camera Model="S1131"/&gt;...&lt;/Recorder&gt;&lt;/DeviceModelData&gt;
    /// </summary>
    public class RecorderSettingManager
    {
        /// <summary>データファイル名</summary>
        private const string DATA_FILE_NAME = "DeviceModelData.xml";

        /// <summary>
        /// Starts as an empty manager so Instance is never null before Initialize; Initialize
        /// replaces it with a whole new object rather than refilling this one.
        /// </summary>
        private static RecorderSettingManager _instance = new RecorderSettingManager();

        /// <summary>レコーダ機種 → 対応カメラ機種（バージョンは Version 属性のある行のみ区別）</summary>
        private readonly Dictionary<string, List<KeyValuePair<string, HashSet<string>>>> _models =
            new Dictionary<string, List<KeyValuePair<string, HashSet<string>>>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>インスタンス</summary>
        public static RecorderSettingManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// DeviceModelData.xml を読み込む
        /// </summary>
        public static void Initialize()
        {
            // The data is built on a separate object and published only at the end, so callers of
            // Instance see either the old map or the new one, never one being filled.
            RecorderSettingManager manager = new RecorderSettingManager();
            string path = Path.Combine(ConstantManager.GetApplicationXmlPath(), DATA_FILE_NAME);
            // A missing file leaves the new manager empty, which makes IsSupportModel return true
            // for every query and GetRecorderLastVersion return 0.
            if (File.Exists(path))
            {
                try
                {
                    foreach (XElement recorder in XDocument.Load(path).Root.Elements("Recorder"))
                    {
                        // A Recorder without a Model attribute is stored under the empty string;
                        // likewise a Camera without Model adds the empty string, which
                        // IsSupportModel matches for a null camera model.
                        string model = (string)recorder.Attribute("Model") ?? string.Empty;
                        HashSet<string> cameras = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        foreach (XElement camera in recorder.Elements("Camera"))
                        {
                            cameras.Add((string)camera.Attribute("Model") ?? string.Empty);
                        }
                        // Repeated Recorder elements for one model, e.g. one per version, append
                        // entries to the same list instead of replacing it.
                        if (!manager._models.ContainsKey(model))
                        {
                            manager._models[model] = new List<KeyValuePair<string, HashSet<string>>>();
                        }
                        manager._models[model].Add(new KeyValuePair<string, HashSet<string>>((string)recorder.Attribute("Version"), cameras));
                    }
                }
                catch (Exception ex)
                {
                    // A parse error is only logged; the entries read before the error stay, and
                    // the manager is still published below.
                    APLog.PrintEx("RecorderSettingManager.Initialize", APLog.LogLevel.ERROR, path + " ex=" + ex);
                }
            }
            _instance = manager;
        }

        /// <summary>
        /// レコーダ機種・バージョンがカメラ機種に対応しているか。
        /// データにレコーダ機種の記載が無い場合は制限なし（対応）とします。
        /// </summary>
        public bool IsSupportModel(string recorderModel, string version, string cameraModel)
        {
            List<KeyValuePair<string, HashSet<string>>> entries;
            // A null or unlisted recorder model means no restriction, so the answer is true.
            if (recorderModel == null || !_models.TryGetValue(recorderModel, out entries))
            {
                return true;
            }
            foreach (KeyValuePair<string, HashSet<string>> entry in entries)
            {
                // An entry applies if it has no version or its version equals the given one
                // exactly (case-sensitive); e.g. with entries (2.0,{C1}) and (no version,{C2}),
                // asking version 1.0 for C1 gives false and for C2 gives true.
                if ((entry.Key == null || entry.Key == version) && entry.Value.Contains(cameraModel ?? string.Empty))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// レコーダ機種の対応データにある最新バージョンを取得する（記載の無い場合は0）
        /// </summary>
        public double GetRecorderLastVersion(string recorderModel)
        {
            List<KeyValuePair<string, HashSet<string>>> entries;
            double last = 0;
            if (recorderModel != null && _models.TryGetValue(recorderModel, out entries))
            {
                foreach (KeyValuePair<string, HashSet<string>> entry in entries)
                {
                    double version;
                    // Versions are parsed as invariant numbers and compared numerically, so 2.9
                    // beats 2.10 (which is 2.1); null or unparsable versions are skipped, and 0 is
                    // returned when none parse.
                    if (double.TryParse(entry.Key, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out version) && version > last)
                    {
                        last = version;
                    }
                }
            }
            return last;
        }


        #region 録画解像度設定（RecorderSettingResolution.xml）

        /// <summary>録画解像度設定ファイル名</summary>
        private const string RESOLUTION_FILE_NAME = "RecorderSettingResolution.xml";

        /// <summary>録画解像度設定（未読込はnull）</summary>
        private RecorderSettingResolution _resolutionSetting;

        /// <summary>
        /// 録画解像度設定を取得する（初回に読み込む。ファイルの無い場合はnull）
        /// </summary>
        private RecorderSettingResolution ResolutionSetting
        {
            get
            {
                // The result is cached only once it is loaded; a missing file returns null and is
                // checked, and logged, again on every call.
                if (_resolutionSetting == null)
                {
                    string path = Path.Combine(ConstantManager.GetApplicationXmlPath(), RESOLUTION_FILE_NAME);
                    if (!File.Exists(path))
                    {
                        APLog.PrintEx("RecorderSettingManager", APLog.LogLevel.ERROR, "file not found:" + path);
                        return null;
                    }
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        // A deserialization error is not caught here and propagates to the query
                        // method that asked.
                        _resolutionSetting = (RecorderSettingResolution)new XmlSerializer(typeof(RecorderSettingResolution)).Deserialize(fs);
                    }
                }
                return _resolutionSetting;
            }
        }

        /// <summary>
        /// レコーダーが録画解像度設定の対象か
        /// </summary>
        private bool IsTargetRecorder(RecorderSettingResolution setting, int recorder)
        {
            // A null setting or any missing level of the id list counts as not a target, so every
            // query below returns null for that recorder.
            return setting != null && setting.recorderidlist != null && setting.recorderidlist.recorderid != null &&
                setting.recorderidlist.recorderid.Any(r => r.id == recorder);
        }

        /// <summary>
        /// 解像度IDから録画パラメータを取得する（無い場合はnull）
        /// </summary>
        public recparameter GetRecParameterByResolutionId(int recorder, int resolutionid, string version)
        {
            RecorderSettingResolution setting = ResolutionSetting;
            if (!IsTargetRecorder(setting, recorder) || setting.recparametertable == null || setting.recparametertable.recparameter == null)
            {
                return null;
            }
            // The first parameter with a matching resolution id wins; none matching gives null.
            return setting.recparametertable.recparameter.FirstOrDefault(p => p.resolutionid == resolutionid);
        }

        /// <summary>
        /// 録画IDから録画パラメータを取得する（無い場合はnull）
        /// </summary>
        public recparameter GetRecParameterByRecId(int recorder, int recid, string version)
        {
            RecorderSettingResolution setting = ResolutionSetting;
            if (!IsTargetRecorder(setting, recorder) || setting.recparametertable == null || setting.recparametertable.recparameter == null)
            {
                return null;
            }
            // The same lookup as by resolution id, but keyed on recid.
            return setting.recparametertable.recparameter.FirstOrDefault(p => p.recid == recid);
        }

        /// <summary>
        /// レコーダー・バージョン・カメラ機種の解像度情報の一覧を取得する（無い場合はnull）
        /// バージョンの一致するカメラ一覧を先に、バージョン指定の無い一覧を後に探す。
        /// </summary>
        public List<resolutioninfo> GetRecorderCompress(int recorderid, string model, string version)
        {
            RecorderSettingResolution setting = ResolutionSetting;
            if (!IsTargetRecorder(setting, recorderid) || setting.cameralist == null)
            {
                return null;
            }
            // Lists whose version equals the argument are searched before lists with no version,
            // so a version-specific entry overrides the general one; within each group the file
            // order decides.
            foreach (cameralist cameras in setting.cameralist.Where(c => c.version == version).Concat(setting.cameralist.Where(c => string.IsNullOrEmpty(c.version))))
            {
                // A list without model entries is skipped rather than failing; the camera name
                // must match exactly, case included.
                modelinfolist info = cameras.modelinfolist == null ? null : cameras.modelinfolist.FirstOrDefault(m => m.cameraname == model);
                if (info != null)
                {
                    // A known model without a resolution list gives an empty list rather than
                    // null, so callers can tell a known model with no resolutions from an unknown
                    // one.
                    return info.resolutionlist ?? new List<resolutioninfo>();
                }
            }
            return null;
        }

        /// <summary>
        /// レコーダー・バージョン・カメラ機種の、圧縮方式・ストリームの解像度情報の一覧を取得する（無い場合はnull）
        /// </summary>
        public List<resolutioninfo> GetRecorderResolution(int recorderid, string model, int comp, string version, int stream)
        {
            List<resolutioninfo> list = GetRecorderCompress(recorderid, model, version);
            // The result is a new list, empty if nothing has that compression and stream, and null
            // only when the model lookup itself fails.
            return list == null ? null : list.Where(r => r.comp == comp && r.stream == stream).ToList();
        }

        #endregion
    }
}
