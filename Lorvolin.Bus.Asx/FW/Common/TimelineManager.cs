/*
 * Loads Timeline.xml from the aplxml folder beside the executing assembly into a dictionary from
 * name to value. Every "constant" element in the file adds one entry. Instance creates the single
 * object lazily, and its constructor runs Load. The typed getters all go through GetAsString,
 * which throws ArgumentException for an unknown key, and then parse the value; a parse failure
 * also throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;


namespace Lorvolin.Bus.Asx.FW.Common
{
    public class TimelineManager
    {
        /// <summary>
        /// Lock object shared by the double-checked creation in Instance.
        /// </summary>
        private static object _syncRoot = new object();

        /// <summary>
        /// タイムライン定義xmlファイルのパス
        /// </summary>
        private static string _fileName = GetApplicationXmlPath() + "\\Timeline.xml";

        /// <summary>
        /// Keeps the document from the last Load; the entries are read from a clone of it.
        /// </summary>
        private XmlDocument _reader;

        /// <summary>
        /// TimelineManagerクラスのインスタンス
        /// </summary>
        private static TimelineManager _timelineManager;

       private Dictionary<string, string> _timelineTable;
       
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private TimelineManager()
        {
            // If Load throws, for example because the file is missing or the XML is malformed, the
            // exception leaves Instance and the singleton stays null. The next access then tries
            // again.
            Load();
        }

        /// <summary>
        /// タイムライン定義の読み取り
        /// </summary>
        public void Load()
        {
            //定数格納連想配列初期化
            _timelineTable = new Dictionary<string, string>(); 

            //定数定義XMLを開く
            _reader = new XmlDocument();
            // The path is fixed when the type is first used. XmlDocument.Load throws when the file
            // cannot be read or parsed.
            _reader.Load(_fileName);

            // 定数定義データの読み込み
            XmlDocument doc = (XmlDocument)_reader.Clone();
            // Elements named constant are matched at any depth in the document.
            XmlNodeList nodes = doc.GetElementsByTagName("constant");

            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement xe = (XmlElement)nodes.Item(i);
                string key = xe.GetAttribute("name");
                string value = xe.GetAttribute("value");
                // An element without a name attribute is stored under the empty key. A repeated
                // name throws ArgumentException, which leaves only the entries added before it.
                _timelineTable.Add(key, value);
            }
        }

        /// <summary>
        /// 文字列として定数値を返す
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetAsString(string key)
        {
            if (_timelineTable.ContainsKey(key))
            {
                return _timelineTable[key];
            }
            else
            {
                throw new ArgumentException("キー名:" + key + "は定数定義xmlに存在しない");
            }
        }

        /// <summary>
        /// 整数(int)として定数値を返す
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetAsInt(string key)
        {
            string tmpStr = GetAsString(key);
            int tmpInt;
            // Int32.TryParse uses the current culture and allows surrounding whitespace. "300"
            // gives 300, while "3.5" throws.
            if (Int32.TryParse(tmpStr, out tmpInt))
            {
                return tmpInt;
            }
            else
            {
                throw new ArgumentException("キー名:" + key + " 値:" + tmpStr + "はint型へ変換できない");
            }
        }

        /// <summary>
        /// 真偽値(bool)として定数値を返す
        /// '1'はtrue それ以外はfalse
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool GetAsBool(string key)
        {
            // Only the exact text "1" is true; "true", "01" or " 1" all return false.
            if (GetAsString(key) == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// DateTimeとして定数値を返す
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DateTime GetAsDateTime(string key)
        {
            string tmpStr = GetAsString(key);
            DateTime tmpDateTime;
            // Parsing uses the current culture, so the same text can be read differently on
            // machines with different regional settings.
            if (DateTime.TryParse(tmpStr, out tmpDateTime))
            {
                return tmpDateTime;
            }
            else
            {
                throw new ArgumentException("キー名:" + key + " 値:" + tmpStr + "はDateTime型へ変換できない");
            }
        }

        /// <summary>
        /// TimeSpanとして定数値を返す
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TimeSpan GetAsTimeSpan(string key)
        {
            string tmpStr = GetAsString(key);
            TimeSpan tmpTimeSpan;
            // "00:05:00" gives five minutes, and a bare number such as "5" is read as five days.
            if (TimeSpan.TryParse(tmpStr, out tmpTimeSpan))
            {
                return tmpTimeSpan;
            }
            else
            {
                throw new ArgumentException("キー名:" + key + " 値:" + tmpStr + "はTimeSpan型へ変換できない");
            }
        }

        public static TimelineManager Instance
        {
            get
            {
                // The outer check skips the lock once the object exists. The inner check ensures
                // that only one thread constructs the object and loads the file.
                if (_timelineManager == null)
                {
                    lock (_syncRoot)
                    {
                        if (_timelineManager == null)
                        {
                            _timelineManager = new TimelineManager();
                        }
                    }
                }
                return _timelineManager;
            }
        }


        /// <summary>
        /// 実行中のアセンブリが格納されたフォルダのパスを取得する。
        /// パスの最後には"\"を含まない
        /// </summary>
        /// <returns>アセンブリのパス</returns>
        public static string GetAssemblyPath()
        {
            string pathAssembly = Assembly.GetExecutingAssembly().Location;
            int last = pathAssembly.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

            // Cuts at the last directory separator, so a location ending in \bin\A.dll gives \bin.
            // An assembly with an empty Location has no separator, and Substring then throws.
            return pathAssembly.Substring(0, last);
        }

        public static string GetApplicationXmlPath()
        {
            // Used by the static path field above, so it runs when the type is first used.
            return GetAssemblyPath() + "\\aplxml";
        }
    }
}
