/*
 * Loads named screen size and layout strings from ScreenLayout.xml in the aplxml folder and
 * returns them by name. The singleton constructor runs Load, which rebuilds the list from the name
 * and value attributes of every constant element; GetAsStringList then returns the value of the
 * first entry with a matching name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 画面サイズ、配置定義保持情報
    /// </summary>
    public class ScreenInformation
    {
        private String _name;
        private String _value;

        /// <summary>
        /// 識別名
        /// </summary>
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// サイズ、配置
        /// </summary>
        public String Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// 画面サイズ、配置定義保持情報コンストラクタ
        /// </summary>
        /// <param name="name">識別名</param>
        /// <param name="value">サイズ、配置</param>
        public ScreenInformation(String name, String value)
        {
            _name = name;
            _value = value;
        }
    }

    /// <summary>
    /// 画面サイズ、配置定義管理クラス
    /// </summary>
    public class ScreenLayoutManager
    {
        private static object _syncRoot = new object();

        private XmlDocument _reader;
        private static ScreenLayoutManager _instance = null;

        private static string _fileName = GetApplicationXmlPath() + "\\" + "ScreenLayout.xml";
        /// <summary>
        /// Static list replaced by each Load, and null before the first one.
        /// </summary>
        private static List<ScreenInformation> _screenList = null;

        /// <summary>
        /// ScreenLayoutManagerのInstanceを返却
        /// </summary>
        public static ScreenLayoutManager Instance
        {
            get
            {
                // Double-checked lock: only the first caller builds the instance and runs Load,
                // and a constructor exception leaves _instance null so a later access retries.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new ScreenLayoutManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public static string XmlPathName
        {
            // シーケンスでコンフィグファイルの配置が変わるので対応が必要。20091106
            set { _fileName = value; }
            // A new path takes effect on the next Load call, not on an instance that was already
            // created.
            get { return _fileName; }
        }

        /// <summary>
        /// 定数定義読み込み
        /// </summary>
        public void Load()
        {
            _reader = new XmlDocument();
            // The list is replaced before the XML is read, so a failed reload leaves it empty and
            // does not keep the previous entries.
            _screenList = new List<ScreenInformation>();

            _reader.Load(_fileName);
            //取得要素のドキュメントを格納できるように取得要素のドキュメントのコピーを作る。2009.03.13
            XmlDocument xml = (XmlDocument)_reader.Clone();

            XmlNodeList nodes = xml.GetElementsByTagName("constant");

            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement node = (XmlElement)nodes.Item(i);
                {
                    // Repeated names are all stored, but GetAsStringList only ever returns the
                    // first of them.
                    ScreenInformation screen = new ScreenInformation(
                          node.GetAttribute("name")
                        , node.GetAttribute("value"));
                    _screenList.Add(screen);
                }
            }
        }

        /// <summary>
        /// 指定識別名設定情報取り出し
        /// </summary>
        /// <param name="key">識別名</param>
        /// <returns>指定識別名のサイズ、配置</returns>
        public string GetAsStringList(string key)
        {
            string retStr = null;
            // Exact, case-sensitive name match in XML order; null is returned when no entry
            // matches, for example for a name absent from the XML.
            foreach (var screen in _screenList)
            {
                if (screen.Name == key)
                {
                    retStr = screen.Value;
                    break;
                }
            }
            return retStr;
        }

        /// <summary>
        /// アセンブリのパスを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyPath()
        {
            string str = Assembly.GetExecutingAssembly().Location;
            // Same folder derivation as the other managers: the text before the last backslash of
            // the assembly location.
            int index = str.LastIndexOf('\\');
            return str.Substring(0, index);
        }

        /// <summary>
        /// アプリケーションxmlパスを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetApplicationXmlPath()
        {
            return GetAssemblyPath() + "\\" + "aplxml";
        }

        private ScreenLayoutManager()
        {
            // Constructing the instance reads the XML, so the first Instance access fails if
            // ScreenLayout.xml cannot be loaded.
            Load();
        }
    }
}
