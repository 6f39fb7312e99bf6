/*
 * Loads HDDSmartInfo.xml from an aplxml folder beside the executing assembly, once, into three
 * in-memory tables: named constants, per-model lists of HDD thresholds, and ID-to-item-name pairs.
 * The lazily created singleton reads the file in its private constructor, so the first access to
 * Instance does the file I/O, and any parse error surfaces there. Constants are stored as strings;
 * GetAsInt converts them, and GetValueFromElementKey falls back to a default when the value is out
 * of range. The dictionaries themselves are handed out by the properties, so all callers share the
 * same loaded tables.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Linq;

    /// <summary>
    /// HDD定数管理クラス
    /// </summary>
    public class HDDSmartInfoXmlManager
    {
        private static object _syncRoot = new object();
        private static HDDSmartInfoXmlManager _instance;
        /// <summary>
        /// Computed once, when the type is first initialized, so the file path stays fixed for the
        /// life of the process.
        /// </summary>
        private static string _fileName = GetApplicationXmlPath() + @"\HDDSmartInfo.xml";

        // 定数を格納する
        private Dictionary<string, string> _constants;

        /// <summary>
        /// Keyed by ModelName; each list keeps its ModelInfo entries in document order.
        /// </summary>
        private Dictionary<string, List<HDDModelInfo>> _hddModelInfoList;
        /// <summary>
        /// Keyed by the integer ID attribute of each Item element.
        /// </summary>
        private Dictionary<int, string> _idItemNameList;

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static HDDSmartInfoXmlManager Instance
        {
            get
            {
                // The outer test skips the lock once the instance exists. The inner test stops two
                // threads that both saw null from each loading the file.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new HDDSmartInfoXmlManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// HDDModelInfoListを取得する
        /// </summary>
        public Dictionary<string, List<HDDModelInfo>> HDDModelInfoList { get { return _hddModelInfoList; } }

        /// <summary>
        /// IdItemNameListを取得する
        /// </summary>
        public Dictionary<int, string> IdItemNameList { get { return _idItemNameList; } }

        /// <summary>
        /// keyに対応する値を文字列として返す
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>値</returns>
        public string GetAsString(string key)
        {
            // A missing key throws ArgumentException rather than returning any default.
            if (_constants.ContainsKey(key))
            {
                return _constants[key];
            }
            else
            {
                throw new ArgumentException("キー名:" + key + "は定数定義xmlに存在しない");
            }
        }

        /// <summary>
        /// keyに対応する値をintとして返す
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>値</returns>
        public int GetAsInt(string key)
        {
            string value = GetAsString(key);
            int retVal;

            // A signed value with surrounding spaces, such as " -5 ", parses. "5.0" or an empty
            // value throw ArgumentException.
            if (Int32.TryParse(value, out retVal))
            {
                return retVal;
            }

            throw new ArgumentException("キー名:" + key + " 値:" + value + "はint型へ変換できない");
        }

        /// <summary>
        /// 指定キーから定数値を取得し正しい定数値が定義されているかを判定し、戻り値を返す（intの場合）
        /// </summary>
        /// <param name="elementKey">要素名</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="def">デフォルト値</param>
        /// <returns>定数値、デフォルト値</returns>
        public int GetValueFromElementKey(string elementKey, int min, int max, int def)
        {
            int retVal = GetAsInt(elementKey);

            // Both bounds are inclusive. With min 1 and max 10, a value of 10 is kept and 11
            // becomes def. A missing or non-integer key still throws instead of returning def.
            if (retVal < min || max < retVal)
            {
                retVal = def;
            }

            return retVal;
        }

        /// <summary>
        /// 実行パスを返す
        /// </summary>
        /// <returns>実行パス文字列</returns>
        public static string GetAssemblyPath()
        {
            string assemblyPath = Assembly.GetExecutingAssembly().Location;
            int index = assemblyPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

            // Cuts off the file name at the last path separator (a backslash on Windows, a slash
            // under Mono here), so C:\app\x.dll gives C:\app.
            return assemblyPath.Substring(0, index);
        }

        /// <summary>
        /// アプリケーションXMLフォルダのパスを返す
        /// </summary>
        public static string GetApplicationXmlPath()
        {
            return GetAssemblyPath() + "\\aplxml";
        }

        /// <summary>
        /// HDDSmartInfoXmlManagerのコンストラクタ
        /// </summary>
        private HDDSmartInfoXmlManager()
        {
            // Load runs only here, so the file is never read again for the life of the instance.
            this.Load();
        }

        /// <summary>
        /// Load
        /// </summary>
        private void Load()
        {
            _constants = new Dictionary<string, string>();

            _hddModelInfoList = new Dictionary<string, List<HDDModelInfo>>();
            _idItemNameList = new Dictionary<int, string>();

            // 要素を取得  
            XElement root = XDocument.Load(_fileName).Element("root");
            // Each constant needs both a name and a value attribute. A missing attribute throws
            // NullReferenceException, and a repeated name throws ArgumentException from Add, which
            // aborts the whole load.
            foreach (XElement constant in root.Elements("constant"))
            {
                string name = constant.Attribute("name").Value;
                string value = constant.Attribute("value").Value;

                _constants.Add(name, value);
            }

            foreach (var HDDModelInfoList in root.Elements("HDDModelInfoList"))
            {
                foreach (var HDDModelInfo in HDDModelInfoList.Elements("HDDModelInfo"))
                {
                    string modelName = HDDModelInfo.Attribute("ModelName").Value;
                    List<HDDModelInfo> hddModelInfoOfModels= new List<HDDModelInfo>();
                    foreach (var ModelInfo in HDDModelInfo.Elements("ModelInfo"))
                    {
                        // int.Parse throws on a missing or non-numeric attribute, and that makes
                        // the singleton's construction fail.
                        var ID = int.Parse(ModelInfo.Attribute("ID").Value);
                        var threshold1 = int.Parse(ModelInfo.Attribute("Threshold1").Value);
                        var threshold2 = int.Parse(ModelInfo.Attribute("Threshold2").Value);
                        hddModelInfoOfModels.Add(new HDDModelInfo(ID, threshold1, threshold2));
                    }
                    // For a repeated ModelName the first list is kept, and later lists are dropped
                    // whole, not merged.
                    if (!_hddModelInfoList.ContainsKey(modelName))
                    {
                        _hddModelInfoList.Add(modelName, hddModelInfoOfModels);
                    }
                }
            }

            foreach (var IDItemNameList in root.Elements("IDItemNameList"))
            {
                foreach (var Item in IDItemNameList.Elements("Item"))
                {
                    var ID = int.Parse(Item.Attribute("ID").Value);
                    var itemName = Item.Attribute("ItemName").Value;
                    // Unlike model names, a repeated Item ID throws ArgumentException.
                    _idItemNameList.Add(ID, itemName);
                }
            }
        }
    }
}
