/*
 * Reads the display order of POS search conditions from POS_SearchConditionLineup.xml in the
 * aplxml folder beside the executing assembly. One lazily created instance is handed out through
 * Instance. The order itself lives in a static SortedList that GetLineupInfo rebuilds on each call
 * and LineupList returns. Each enabled SearchCondition element adds its list order as key and its
 * main item as value, so walking the list yields items in display order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    public class SearchConditionLineupManager
    {
        #region Field
        private XmlDocument _reader = null;
        private static SearchConditionLineupManager _instance = null;
        private static object _syncRoot = new object();
        /// <summary>
        /// Static, so every caller sees the list from the most recent GetLineupInfo call, and null
        /// before the first one.
        /// </summary>
        private static SortedList<int, int> _lineupList;

        /// <summary>
        /// Built once, when the type is first used, from the assembly location.
        /// </summary>
        private static string _fileName = GetApplicationXmlPath() + "\\POS_SearchConditionLineup.xml";
        
        #endregion Field

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SearchConditionLineupManager()
        {
        }
        #endregion Constructor

        #region Property
        public static SearchConditionLineupManager Instance
        {
            get
            {
                // Double-checked lock: the inner test stops two threads that both saw null from
                // creating two instances.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new SearchConditionLineupManager();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// リストの並び順
        /// </summary>
        public SortedList<int, int> LineupList
        {
            get { return _lineupList; }
        }
        #endregion Property

        #region Method

        /// <summary>
        /// 検索条件リストの並び順の情報を取得する
        /// </summary>
        /// <param name="culture">言語設定</param>
        /// <returns>検索条件リストの並び順の情報</returns>
        public SortedList<int, int> GetLineupInfo(string culture)
        {
            _reader = new XmlDocument();
            // Reset before loading, so a failed load leaves an empty list rather than the previous
            // one.
            _lineupList = new SortedList<int, int>();
            string fileName = _fileName;
            try
            {
                _reader.Load(fileName);
                XmlNodeList nodes = ((XmlDocument)(_reader.Clone())).GetElementsByTagName("SearchCondition");
                SortedList<int, int> rt = new SortedList<int, int>();

                for (int i = 0; i < nodes.Count; i++)
                {
                    XmlElement element = (XmlElement)nodes.Item(i); ;

                    int type;
                    int number;
                    int enable;

                    // An element counts only if all three attributes parse as integers, Enable is
                    // 1, and ListOfOrder lies in 1..1024 and is not yet taken. For two enabled
                    // elements with ListOfOrder="3", the first one wins; ListOfOrder="0" is
                    // skipped.
                    if (int.TryParse(element.GetAttribute("MainItem"), out type) &&
                        int.TryParse(element.GetAttribute("ListOfOrder"), out number) &&
                        int.TryParse(element.GetAttribute("Enable"), out enable) &&
                        enable == 1 &&
                        !rt.ContainsKey(number) &&
                        number >= 1 && number <= 1024)
                    {
                        rt.Add(number, type);
                    }
                }



                // The list is swapped in only after every element has been checked.
                _lineupList = rt;
            }
            catch (Exception ex)
            {
                // Load and parse errors are logged at Config level, and the empty list is
                // returned.
                APLog.Print(this.GetType().Assembly.GetName().Name, APLog.LogLevel.Config, "SearchConditionLineupManager.GetLineupInfo() Main = " + ex.Message + ", StackTrace = " + ex.StackTrace);
            }
            return _lineupList;
        }

        /// <summary>
        /// AssemblyDllのパスをルートに相対パスを返す。
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyPath()
        {
            //dllの存在する場所を取得
            string paths = System.Reflection.Assembly.GetExecutingAssembly().Location;

            //最後のフォルダデリミタを取り除く
            int last = paths.LastIndexOf('\\');
            // Cuts at the last backslash. For example, "C:\App\bin\X.dll" gives "C:\App\bin".
            return paths.Substring(0, last);
        }

        /// <summary>
        /// AssemblyDllのパスをルートに相対パスを返す
        /// </summary>
        /// <returns></returns>
        public static string GetApplicationXmlPath()
        {
            return GetAssemblyPath() + "\\aplxml";
        }

        #endregion Method
    }
}
