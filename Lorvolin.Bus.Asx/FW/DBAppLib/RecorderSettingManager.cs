using System;
using System.Collections.Generic;
using System.IO;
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
            RecorderSettingManager manager = new RecorderSettingManager();
            string path = Path.Combine(ConstantManager.GetApplicationXmlPath(), DATA_FILE_NAME);
            if (File.Exists(path))
            {
                try
                {
                    foreach (XElement recorder in XDocument.Load(path).Root.Elements("Recorder"))
                    {
                        string model = (string)recorder.Attribute("Model") ?? string.Empty;
                        HashSet<string> cameras = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        foreach (XElement camera in recorder.Elements("Camera"))
                        {
                            cameras.Add((string)camera.Attribute("Model") ?? string.Empty);
                        }
                        if (!manager._models.ContainsKey(model))
                        {
                            manager._models[model] = new List<KeyValuePair<string, HashSet<string>>>();
                        }
                        manager._models[model].Add(new KeyValuePair<string, HashSet<string>>((string)recorder.Attribute("Version"), cameras));
                    }
                }
                catch (Exception ex)
                {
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
            if (recorderModel == null || !_models.TryGetValue(recorderModel, out entries))
            {
                return true;
            }
            foreach (KeyValuePair<string, HashSet<string>> entry in entries)
            {
                if ((entry.Key == null || entry.Key == version) && entry.Value.Contains(cameraModel ?? string.Empty))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
