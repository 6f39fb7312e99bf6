/*
 * Builds the list of camera models that may be registered for a given recorder model and version,
 * read from SettingCameraData.xml in the application XML folder. Every Recorder element whose
 * ModelID and Version fit the request contributes its Camera children. Several matching entries
 * therefore add up, in document order. A missing file gives an empty result and a warning log.
 */
using System.IO;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 録画機の設定ファイルに登録できる映像機種データ（SettingCameraData.xml）を読むクラス
    /// &lt;SettingCameraData&gt;&lt;Recorder ModelID="" Version=""&gt;&lt;Camera ModelID="" ModelName="" Compression="" /&gt;...
    /// Version の無い Recorder はその機種の全バージョンに当てはまる。ファイルの無い場合は登録できる機種なし。
    /// </summary>
    public class SettingCameraData
    {
        /// <summary>データファイル名</summary>
        private const string DATA_FILE_NAME = "SettingCameraData.xml";

        /// <summary>
        /// 録画機の機種・バージョンの映像機種データを取得する
        /// </summary>
        /// <param name="recorderModelID">録画機の機種ID</param>
        /// <param name="version">録画機のバージョン</param>
        public PropEditorCameraData GetCameraData(int recorderModelID, string version)
        {
            PropEditorCameraData data = new PropEditorCameraData();
            string path = Path.Combine(ConstantManager.GetApplicationXmlPath(), DATA_FILE_NAME);
            // Returns the new, unfilled data object instead of throwing, so a missing file simply
            // means no registrable cameras.
            if (!File.Exists(path))
            {
                APLog.PrintEx("SettingCameraData", APLog.LogLevel.Warning, "file not found:" + path);
                return data;
            }
            foreach (XElement recorder in XDocument.Load(path).Root.Elements("Recorder"))
            {
                string recorderVersion = (string)recorder.Attribute("Version");
                // An entry with a missing or different ModelID is skipped, because a null int?
                // never equals the requested ID. A Version attribute, when present, must equal the
                // requested version exactly, by ordinal string comparison. Example: for model 5
                // and version "1.2", entries ModelID="5" and ModelID="5" Version="1.2" both match,
                // while ModelID="5" Version="1.0" is skipped.
                if ((int?)recorder.Attribute("ModelID") != recorderModelID || (recorderVersion != null && recorderVersion != version))
                {
                    continue;
                }
                foreach (XElement camera in recorder.Elements("Camera"))
                {
                    // A Camera element without ModelID gets 0. A missing ModelName or Compression
                    // stays null.
                    data.CameraDataList.Add(new CameraData
                    {
                        ModelID = (int?)camera.Attribute("ModelID") ?? 0,
                        ModelName = (string)camera.Attribute("ModelName"),
                        Compression = (string)camera.Attribute("Compression"),
                    });
                }
            }
            return data;
        }
    }
}
