/*
 * Reads the camera elimination XML once, on first access through a Lazy instance. It keeps only
 * Model rows whose Lineup attribute equals the running lineup's enum name, storing them as a map
 * from model name to value. A missing file leaves the map empty. A read or parse error is logged,
 * not thrown, and keeps whatever rows were stored before the failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// ラインナップごとに機器検索の結果から除く機種（CameraEliminate.xml）を管理する。
    /// &lt;CameraEliminate&gt;&lt;Model Name="..." Lineup="ASM300" Value="0"/&gt;&lt;/CameraEliminate&gt;
    /// 動作中のラインナップ（ConstantManager.Lineup）の行だけを読む。ファイルの無い場合は除く機種なし。
    /// </summary>
    public class CameraEliminateManager
    {
        private const string DATA_FILE_NAME = "CameraEliminate.xml";

        /// <summary>
        /// Lazy in its default mode is thread-safe, so the constructor runs at most once even when
        /// several threads reach Instance together.
        /// </summary>
        private static readonly Lazy<CameraEliminateManager> _instance = new Lazy<CameraEliminateManager>(() => new CameraEliminateManager());

        /// <summary>機種名 → 値（"0" は表示しない）</summary>
        private readonly Dictionary<string, string> _lineupList = new Dictionary<string, string>(StringComparer.Ordinal);

        private CameraEliminateManager()
        {
            string path = Path.Combine(ConstantManager.GetApplicationXmlPath(), DATA_FILE_NAME);
            if (!File.Exists(path))
            {
                return;
            }
            try
            {
                foreach (XElement model in XDocument.Load(path).Root.Elements("Model"))
                {
                    // Ordinal comparison against the enum name. For example, Lineup="ASM300"
                    // matches only when ConstantManager.Lineup is ASM300. Rows without a Lineup
                    // attribute never match.
                    if ((string)model.Attribute("Lineup") == ConstantManager.Lineup.ToString())
                    {
                        // A missing Name becomes the empty-string key, and a missing Value becomes
                        // "1". A repeated Name keeps the last row's value.
                        _lineupList[(string)model.Attribute("Name") ?? string.Empty] = (string)model.Attribute("Value") ?? "1";
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("CameraEliminateManager", APLog.LogLevel.ERROR, path + " ex=" + ex);
            }
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        public static CameraEliminateManager Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// 動作中のラインナップの機種名 → 値（"0" は機器検索の結果に表示しない）
        /// </summary>
        public Dictionary<string, string> LineupList
        {
            get { return _lineupList; }
        }
    }
}
