/*
 * Reads name/value pairs from an XML file in the application XML folder and serves them as
 * integers. The single shared instance is built on first access under a lock, so concurrent first
 * calls get the same object. If construction throws, _instance stays null and the next access
 * tries again. A missing file leaves the table empty, so every key reads as 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// PC-MOR定義xml（aplxml\PcMorInfo.xml）の値を返す
    /// </summary>
    public class PcMorInfoManager
    {
        private const string FILE_NAME = "PcMorInfo.xml";
        private static PcMorInfoManager _instance = null;
        private static object _syncRoot = new object();
        private Dictionary<string, string> _values;

        /// <summary>
        /// PcMorInfoManagerのInstanceを返却
        /// </summary>
        public static PcMorInfoManager Instance
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PcMorInfoManager();
                    }
                    return _instance;
                }
            }
        }

        private PcMorInfoManager()
        {
            _values = new Dictionary<string, string>();

            // 定義ファイルが無い場合は値なし（0）として扱う
            string path = Path.Combine(ConstantManager.GetApplicationXmlPath(), FILE_NAME);
            if (!File.Exists(path))
            {
                return;
            }
            XElement root = XDocument.Load(path).Element("root");
            foreach (XElement item in root.Elements("constant"))
            {
                // Each constant element needs both a name and a value attribute. A repeated name
                // keeps the value of its last occurrence, because the indexer overwrites earlier
                // entries.
                _values[item.Attribute("name").Value] = item.Attribute("value").Value;
            }
        }

        /// <summary>
        /// keyに対応する値をintとして返す
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>値（無い、または数値でない場合0）</returns>
        public int GetValueToInt(string key)
        {
            string value;
            int retVal;
            // Int32.TryParse uses the current culture and allows surrounding whitespace. So " 7 "
            // gives 7, while "3.5", "abc" or a missing key give 0. A null key makes TryGetValue
            // throw.
            if (_values.TryGetValue(key, out value) && Int32.TryParse(value, out retVal))
            {
                return retVal;
            }
            return 0;
        }
    }
}
