/*
 * Loads the external device table from ExternalDevice.xml in the aplxml folder beside the
 * executing assembly and answers lookups on it. The single instance is created on first use of
 * Instance, and its constructor runs Load, so the file is read and parsed once and any read or
 * format error surfaces from that first Instance access. Entries are kept in a SortedList keyed by
 * DeviceType; GetAsExDeviceInfo looks up by that key and GetAsExDeviceType scans the entries for a
 * catalog name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Interop;
using System.Xml;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// ExDeviceInfo情報管理クラス
    /// </summary>
    public class ExDeviceInfoManager
    {
        private XmlDocument _reader;
        private static ExDeviceInfoManager _instance = null;
        private static object _syncRoot = new object();

        /// <summary>
        /// ExDeviceInfoManagerのInstanceを返却
        /// </summary>
        public static ExDeviceInfoManager Instance
        {
            get
            {
                // If the constructor throws, _instance stays null and the next access tries to
                // load again.
                if (_instance == null)
                {
                    _instance = new ExDeviceInfoManager();
                }
                return _instance;
            }
        }

        // コンストラクタ
        private ExDeviceInfoManager()
        {
            Load();
        }

        // xmlファイル名
        private static string _fileName = GetApplicationXmlPath() + "\\" + "ExternalDevice.xml";

        // ExDeviceインフォメーション管理リスト
        private System.Collections.Generic.SortedList<int, ExDeviceInfoManager.ExDeviceInfo> _exDeviceInfoList;

        /// <summary>
        /// ExternalDeviceList
        /// </summary>
        public System.Collections.Generic.SortedList<int, ExDeviceInfoManager.ExDeviceInfo> ExDeviceInfoList
        {
            get { return _exDeviceInfoList; }
        }

        /// <summary>
        /// ExDeviceInfo情報取り出し
        /// </summary>
        /// <param name="key">ExDeviceInfo定数定義</param>
        /// <returns></returns>
        public ExDeviceInfo GetAsExDeviceInfo(int key)
        {
            // An unknown key is not an error: a default ExDeviceInfo comes back with ExDeviceType
            // 0, CatalogName null and Level Non.
            if (_exDeviceInfoList.ContainsKey(key) == true)
            {
                return _exDeviceInfoList[key];
            }
            else
            {
                ExDeviceInfo tmp = new ExDeviceInfo();
                return tmp;
            }
        }

        /// <summary>
        /// 外部デバイスの種別を取得する
        /// </summary>
        /// <param name="catalogName"></param>
        /// <returns></returns>
        public int GetAsExDeviceType(string catalogName)
        {
            // Iterates in ascending DeviceType order and returns the key of the first entry whose
            // catalog name equals the argument exactly, case included; -1 means no entry matched.
            foreach (var item in _exDeviceInfoList)
            {
                if (item.Value.CatalogName == catalogName)
                    return item.Key;
            }
            return -1;
        }

        #region "定義"

        /// <summary>
        /// ExDevice情報格納構造体
        /// </summary>
        public struct ExDeviceInfo
        {
            /// <summary>
            /// ExDeviceInfo is a value type, so what GetAsExDeviceInfo or the list indexer returns
            /// is a copy, and setting its properties does not change the stored entry.
            /// </summary>
            private int _exDeviceID;                                 // 外部接続機器ID
            private string _catalogName;                             // カタログ名称
            private ExDeviceLevel _level;                            // レベル

            /// <summary>
            /// 外部接続機器ID
            /// </summary>
            public int ExDeviceType
            {
                get { return _exDeviceID; }
                set { _exDeviceID = value; }
            }
            /// <summary>
            /// カタログ名称
            /// </summary>
            public string CatalogName
            {
                get { return _catalogName; }
                set { _catalogName = value; }
            }
            /// <summary>
            /// レベル
            /// </summary>
            public ExDeviceLevel Level
            {
                get { return _level; }
                set { _level = value; }
            }
        }


        /// <summary>
        /// 外部デバイスレベル定義
        /// </summary>
        public enum ExDeviceLevel
        {
            /// <summary>
            /// The LEVEL_ names are aliases with the same values 0 to 5 as Non to Five, so either
            /// spelling compares equal.
            /// </summary>
            Non = 0,
            One,
            Two,
            Three,
            Four,
            Five,
            LEVEL_NONE = Non,
            LEVEL_1 = One,
            LEVEL_2 = Two,
            LEVEL_3 = Three,
            LEVEL_4 = Four,
            LEVEL_5 = Five

        };
        #endregion // "定義"

        // -----------以下xmlの読み込み処理-------------

        private void Load()
        {
            APLog.Print("Fw", APLog.LogLevel.Info, "ExDeviceInfoManager.Load()");

            // リストを新生成
            _exDeviceInfoList = new System.Collections.Generic.SortedList<int, ExDeviceInfoManager.ExDeviceInfo>();

            _reader = new System.Xml.XmlDocument();

            // ExternalDevice.xmlの読み込み
            _reader.Load(_fileName);
            // Elements are read from a clone, while _reader keeps the document as loaded.
            XmlDocument xml = (XmlDocument)_reader.Clone();

            XmlNodeList nodes = xml.GetElementsByTagName("ExDevice");

            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement node = (XmlElement)nodes.Item(i);
                {
                    // Convert.ToInt32 throws FormatException for a DeviceType or Level that is not
                    // an integer, and that exception leaves Load and the constructor.
                    int extype = System.Convert.ToInt32(node.GetAttribute("DeviceType"));
                    string catalogName = node.GetAttribute("CatalogName");
                    // The inner conversion yields an int that the outer one returns unchanged; the
                    // enum cast does no range check, so a Level of 7 is stored as an unnamed
                    // ExDeviceLevel value.
                    ExDeviceLevel level = (ExDeviceLevel)Convert.ToInt32( System.Convert.ToInt32(node.GetAttribute("Level")));

                    var exDeviceInfo = new ExDeviceInfoManager.ExDeviceInfo();
                    exDeviceInfo.ExDeviceType = extype;
                    exDeviceInfo.CatalogName = catalogName;
                    exDeviceInfo.Level = level;

                    // Add throws ArgumentException when two elements share a DeviceType, so each
                    // DeviceType must be unique in the XML.
                    _exDeviceInfoList.Add(extype, exDeviceInfo);
                }
            }
        }

        /// <summary>
        /// アセンブリのパスを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyPath()
        {
            string str = Assembly.GetExecutingAssembly().Location;
            // Cuts the assembly location at its last backslash to get its folder, for example
            // ...\bin\X.dll becomes ...\bin; a location with no backslash gives -1, and Substring
            // then throws.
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

    }
}
