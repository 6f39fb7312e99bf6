/*
 * Holds fisheye camera definitions read from FishEyeCamera.xml and answers model capability
 * questions by catalog name. The singleton's constructor runs Load, which resets every collection
 * and then fills them from the FishEyeCameraInfo, DefaultMicLinkage, MicLinkageInfo, constant,
 * DewarpEnableCamera and SinglePTZRestrictedCamera elements. Most checks match by substring: a
 * catalog name qualifies when it contains a listed model text, so display names carrying extra
 * words still match. The 5m and 9m checks use fixed lists in code instead of the XML, and the
 * recording check also consults RecCapabilityInfoManager. Load can be called again after
 * XmlPathName changes to reread another XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 魚眼カメラ定義保持情報
    /// </summary>
    public class FishEyeCameraInfomation
    {
        /// <summary>
        /// Model text and fisheye type taken from one FishEyeCameraInfo element; Load creates one
        /// per element and adds it to FishEyeInfoList.
        /// </summary>
        private string _dispCatalog;
        private int _type;

        /// <summary>
        /// 機種名
        /// </summary>
        public string DispCatalog
        {
            get { return _dispCatalog; }
            set { _dispCatalog = value; }
        }

        /// <summary>
        /// 魚眼カメラタイプ
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dispCatalogName"></param>
        /// <param name="type"></param>
        public FishEyeCameraInfomation(string dispCatalogName, int type)
        {
            _dispCatalog = dispCatalogName;
            _type = type;
        }
    }

    /// <summary>
    /// 魚眼カメラに対するラインリニア初期情報
    /// </summary>
    public class FishEyeCameraMicLinkageInformation
    {
        /// <summary>
        /// Model text and mic/line linkage value taken from one MicLinkageInfo element, matched by
        /// substring in IsMicLinkableCamera.
        /// </summary>
        private string _dispCatalog;
        private int _type;

        /// <summary>
        /// 機種名
        /// </summary>
        public string DispCatalog
        {
            get { return _dispCatalog; }
            set { _dispCatalog = value; }
        }

        /// <summary>
        /// マイク、ラインの同時再生の初期値
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dispCatalogName"></param>
        /// <param name="type"></param>
        public FishEyeCameraMicLinkageInformation(string dispCatalogName, int type)
        {
            _dispCatalog = dispCatalogName;
            _type = type;
        }
    }

    /// <summary>
    /// 魚眼カメラ定義管理クラス
    /// </summary>
    public class FishEyeCameraManager
    {
        /// <summary>
        /// 4ストリームモード(EquipmentModel/CameraModel.FourStreamMode の値。Logic.Setting.FourStreamModeType と同じ値)
        /// </summary>
        public enum FourStreamModeType
        {
            /// <summary>4ストリームなし</summary>
            NONE = 0,
            /// <summary>1台のカメラを4ストリーム(4チャンネル)で登録</summary>
            ONE_CAMERA_FOUR_STREAM = 1,
        }

        /// <summary>
        /// Marker text whose presence in a name makes IsOfflineFishEyeName, and through it
        /// IsRecCapabilityFisheyeCamera, return true.
        /// </summary>
        private const string OFFLINE_FISHEYE = "garsaVik_Manual_FISHEYE";
        private static object _syncRoot = new object();

        private XmlDocument _reader;
        private static FishEyeCameraManager _instance = null;

        private static string _fileName = GetApplicationXmlPath() + "\\FishEyeCamera.xml";
        /// <summary>
        /// These lists and the default linkage are static, yet Load, an instance method, reassigns
        /// them, and they are read back through instance properties.
        /// </summary>
        private static List<FishEyeCameraInfomation> _fCamList = null;
        /// <summary>
        /// Load sets this to MicLineLinkage.on before reading the XML.
        /// </summary>
        private static int _defMicLink = 1;
        private static List<FishEyeCameraMicLinkageInformation> _fCamMicLinkList = null;

        // 定数定義用（キー：定数名、値：値）
        Dictionary<string, string> _constants;

        /// <summary>
        /// Model texts from DewarpEnableCamera elements, matched by substring in
        /// CheckDewarpEnableCamera.
        /// </summary>
        private List<string> _dewarpEnableCameraList;


        /// <summary>
        /// FishEyeCameraManagerのInstanceを返却
        /// </summary>
        public static FishEyeCameraManager Instance
        {
            get
            {
                // The outer check avoids locking once the instance exists; the inner one, under
                // the lock, keeps two racing threads from both constructing. If Load throws in the
                // constructor, _instance stays null and the next access retries.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new FishEyeCameraManager();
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
            // A new path is only read by the next Load; if Instance was already used, the
            // constructor has loaded the old path, so Load must be called after setting it.
            get { return _fileName; }
        }

        /// <summary>
        /// 機種名、魚眼カメラタイプ構造体
        /// </summary>
        public List<FishEyeCameraInfomation> FishEyeInfoList
        {
            get
            {
                return _fCamList;
            }
        }

        /// <summary>
        /// デフォルトのマイクリニア
        /// 0:poffで同時録音できない / 1:onで同時録音できる（マイクのデジポンでマイクとラインの録音可否を制御する）
        /// </summary>
        public int DefaultMicLinkage
        {
            get
            {
                return _defMicLink;
            }
        }

        /// <summary>
        /// マイクとラインの同時録が 有効で機種の扱い
        /// 0:マイク、ラインの同時録を不可とする機種（型式）一覧
        /// </summary>
        public List<FishEyeCameraMicLinkageInformation> MicLinkageInfoList
        {
            get
            {
                return _fCamMicLinkList;
            }
        }

        /// <summary>
        /// 魚眼カメラ情報のマイクリニア可否処理
        /// </summary>
        /// <param name="dispCatalogName">カタログ名＋機種名</param>
        /// <returns>true：可、false：否（魚眼以外も含める）</returns>
        public bool IsMicLinkableCamera(string dispCatalogName)
        {
            // Starts from the XML-wide default, where anything other than MicLineLinkage.off means
            // linkable, so names with no specific entry follow DefaultMicLinkage.
            bool ret = false;

            // default
            if (this.DefaultMicLinkage != (int)Common.ConstantManager.MicLineLinkage.off)
            {
                ret = true;
            }

            // unique declaration
            foreach (FishEyeCameraMicLinkageInformation micLinkInfo in this.MicLinkageInfoList)
            {
                // The first entry in XML order whose model text occurs in the name decides and
                // stops the scan; for example, with entries X41 (off) and then X4171 (on), the
                // name X4171 contains X41 and yields false.
                if (dispCatalogName.Contains(micLinkInfo.DispCatalog))
                {
                    if (micLinkInfo.Type != (int)Common.ConstantManager.MicLineLinkage.off)
                    {
                        ret = true;
                        break;
                    }
                    else
                    {
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 5m全天球カメラ処理
        /// </summary>
        /// <param name="dispCatalogName">カタログ名</param>
        /// <returns>true:5m全天球である、　false:5m全天球ではない</returns>
        public bool Is5mFisheyeCamera(string dispCatalogName)
        {
            // 着脱PTZ接続での機器フルネーム判定の場合は対象外
            if (Regex.IsMatch(dispCatalogName, @"[a-zA-Z]\d{5,}"))
            {
                // A letter followed by five or more digits anywhere in the name, such as B65300,
                // marks a full equipment name and is rejected before the list check.
                return false;
            }

            var fisheye5m = new List<string> { "S4150", "S4550", "S4550L", "S4550LM", "S4151", "S4551", "S4551L", "S4156", "S4556", "X4556" };
            // True when any listed model occurs in the name, for example "S4551L" contains S4551;
            // a name containing X45560 is already excluded by the digit rule above.
            return fisheye5m.Where(data => dispCatalogName.Contains(data)).Count() > 0;
        }

        /// <summary>
        /// 9m X-Series 全天球カメラ処理
        /// </summary>
        /// <param name="dispCatalogName">カタログ名</param>
        /// <returns>true:9m Max_X-Series全天球である、　false:9m Max_X-Series全天球ではない</returns>
        public bool Is9mXSeriesFisheyeCamera(string dispCatalogName)
        {
            // 着脱PTZ接続での機器フルネーム判定の場合は対象外
            if (Regex.IsMatch(dispCatalogName, @"[a-zA-Z]\d{5,}"))
            {
                // Same full-name exclusion as in Is5mFisheyeCamera.
                return false;
            }

            var fisheye9m = new List<string> { "X4171", "X4170", "X4571", "X4571L", "X4571LM",
                "X4172", "X4173", "X4573", "X4573L", "S4176", "S4576", "X4576" };
            // Substring match against the twelve models listed, with S4176 and S4576 included
            // alongside the X models; the 5m and 9m lists share no entry.
            return fisheye9m.Where(data => dispCatalogName.Contains(data)).Count() > 0;
        }

        /// <summary>
        /// 録画機能ありの魚眼カメラかどうかの判定
        /// </summary>
        /// <param name="dispCatalogName">カタログ名称</param>
        /// <returns>true：録画機能あり場合、false：録画機能なし場合</returns>
        public bool IsRecCapabilityFisheyeCamera(string dispCatalogName)
        {
            // The recording capability table is consulted first; a name it does not match still
            // counts when it carries the offline fisheye marker.
            if (RecCapabilityInfoManager.Instance.ContainsValue(dispCatalogName, "RC002", "2", null))
            {
                return true;
            }

            // オフライン処理での魚眼の場合
            if (IsOfflineFishEyeName(dispCatalogName))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 単体と同等のPTZ操作制限を行う機種の場合の処理
        /// </summary>
        /// <param name="dispCatalogName">カタログ名称</param>
        /// <returns>単Pan,Tilt制限の場合true、そうでない場合false</returns>
        public bool IsSinglePTZRestrictedCamera(string dispCatalogName)
        {
            // True when the name contains any SinglePTZRestrictedCamera text loaded from the XML,
            // and false when none were loaded.
            return _singlePTZRestrictedCameraList.Any(name => dispCatalogName.Contains(name));
        }

        /// <summary>
        /// オフライン処理での魚眼の名称の場合
        /// </summary>
        /// <param name="name">カタログ名称</param>
        /// <returns>オフライン魚眼名称有りの場合true、そうでない場合false</returns>
        public bool IsOfflineFishEyeName(string name)
        {
            // Null or empty names are false; otherwise this is a case-sensitive substring search
            // for the marker.
            if (!string.IsNullOrEmpty(name) && name.Contains(OFFLINE_FISHEYE))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 定数定義読み込み
        /// </summary>
        public void Load()
        {
            // Every collection is replaced or cleared before the XML is read, so repeated calls do
            // not accumulate entries, but an XML that fails to load or parse leaves them empty or
            // partly filled.
            _reader = new XmlDocument();
            _fCamList = new List<FishEyeCameraInfomation>();
            _defMicLink = (int)Common.ConstantManager.MicLineLinkage.on;
            _fCamMicLinkList = new List<FishEyeCameraMicLinkageInformation>();
            _constants = new Dictionary<string, string>();
            _dewarpEnableCameraList = new List<string>();
            _singlePTZRestrictedCameraList.Clear();

            _reader.Load(_fileName);
            // Reading is done on a clone, and _reader keeps the loaded document untouched.
            XmlDocument xml = (XmlDocument)_reader.Clone();

            //get "FishEyeCameraInfo"
            XmlNodeList nodes = xml.GetElementsByTagName("FishEyeCameraInfo");
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement node = (XmlElement)nodes.Item(i);
                {
                    // int.Parse throws FormatException for a non-numeric Type, here and in the
                    // next two loops, and stops Load at that element.
                    FishEyeCameraInfomation fEyeInfo = new FishEyeCameraInfomation(
                          node.GetAttribute("DispCatalogName")
                        , int.Parse(node.GetAttribute("Type")));
                    _fCamList.Add(fEyeInfo);
                }
            }

            // get "DefaultMicLinkage"
            nodes = xml.GetElementsByTagName("DefaultMicLinkage");
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement node = (XmlElement)nodes.Item(i);
                {
                    // Each element overwrites the value, so only the last DefaultMicLinkage
                    // counts; without any, the on value set above remains.
                    _defMicLink = int.Parse(node.GetAttribute("Type"));
                }
            }

            // get "MicLinkageInfo"
            nodes = xml.GetElementsByTagName("MicLinkageInfo");
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement node = (XmlElement)nodes.Item(i);
                {
                    FishEyeCameraMicLinkageInformation micLinkInfo = new FishEyeCameraMicLinkageInformation(
                          node.GetAttribute("DispCatalogName")
                        , int.Parse(node.GetAttribute("Type")));
                    // Kept in XML order, which is the order IsMicLinkableCamera tests them.
                    _fCamMicLinkList.Add(micLinkInfo);
                }
            }

            nodes = xml.GetElementsByTagName("constant");

            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement node = (XmlElement)nodes.Item(i);
                {
                    string key = node.GetAttribute("name");
                    string value = node.GetAttribute("value");
                    // Dictionary.Add throws ArgumentException on a repeated constant name, so each
                    // name must be unique.
                    _constants.Add(key, value);
                }
            }
            nodes = xml.GetElementsByTagName("DewarpEnableCamera");

            for (int i = 0; i < nodes.Count; i++)
            {
                XmlElement node = (XmlElement)nodes.Item(i);
                {
                    string dispCatalogName = node.GetAttribute("DispCatalogName");
                    // Duplicates are kept and do not change the result of CheckDewarpEnableCamera.
                    _dewarpEnableCameraList.Add(dispCatalogName);
                }
            }

            // Load uncontrolled pan and tilt operation and pull-down display camera names
            var singlePTZRestrictedCameraNames = xml.GetElementsByTagName("SinglePTZRestrictedCamera");

            for (int i = 0; i < singlePTZRestrictedCameraNames.Count; i++)
            {
                if (singlePTZRestrictedCameraNames.Item(i) is XmlElement node)
                {
                    // The list is cleared at the start of Load, so only the current names remain.
                    _singlePTZRestrictedCameraList.Add(node.GetAttribute("DispCatalogName"));
                }
            }
        }

        // 単PAN、TILT、ヘッドコンディション領域指定操作制御カメラ名前リスト
        private List<string> _singlePTZRestrictedCameraList = new List<string>();

        /// <summary>
        /// value が定数定義に存在するか検査
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>true:定義有　false:定義無</returns>
        public bool CheckKey(string key)
        {
            // Tests a constant name from the XML, not a value.
            return _constants.ContainsKey(key);
        }

        /// <summary>
        /// 文字列として値を読み出す
        /// </summary>
        /// <param name="key">キー名</param>
        /// <returns>値の文字列表現</returns>
        public string GetAsString(string key)
        {
            // A missing key throws ArgumentException instead of returning null; call CheckKey
            // first when absence is expected.
            if (_constants.ContainsKey(key) == true)
            {
                return _constants[key];
            }
            throw new ArgumentException("キー名:" + key + "は定数定義xmlに存在しない");
        }


        /// <summary>
        /// int型として値を読み出す
        /// </summary>
        /// <param name="key">キー名</param>
        /// <returns>値のint表現</returns>
        public int GetAsInt(string key)
        {
            int result;
            string strValue = GetAsString(key);
            // Int32.TryParse accepts surrounding whitespace and a leading sign, so "12" gives 12
            // while "1.5" ends in the exception below.
            if (Int32.TryParse(strValue, out result))
            {
                return result;
            }
            throw new ArgumentException("キー名:" + key + " 値:" + strValue + "はint型へ変換できない");
        }

        /// <summary>
        /// float型として値を読み出す
        /// </summary>
        /// <param name="key">キー名</param>
        /// <returns>値のfloat表現</returns>
        public float GetAsFloat(string key)
        {
            float result;
            string strValue = GetAsString(key);
            // float.TryParse follows the current culture, so which decimal separator it accepts in
            // a value such as 0.5 depends on the thread's culture settings.
            if (float.TryParse(strValue, out result))
            {
                return result;
            }
            throw new ArgumentException("キー名:" + key + " 値:" + strValue + "はfloat型へ変換できない");
        }


        /// <summary>
        /// デワープ可能なカメラかどうかを判定する
        /// </summary>
        /// <param name="key">判定したい文字列</param>
        /// <returns>
        /// true：デワープ可能である
        /// false：デワープ可能ではない</returns>
        public bool CheckDewarpEnableCamera(string key)
        {
            bool result = false;

            // Stops at the first listed model text found inside key; with an empty list the result
            // stays false.
            foreach (var dispCatalogName in _dewarpEnableCameraList)
            {
                if (key.Contains(dispCatalogName) == true)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// アセンブリのパスを取得する
        /// </summary>
        /// <returns></returns>
        public static string GetAssemblyPath()
        {
            string str = Assembly.GetExecutingAssembly().Location;
            // Folder part of the assembly location, cut at the last backslash, as in
            // ExDeviceInfoManager.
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

        private FishEyeCameraManager()
        {
            // Load runs here, so the first Instance access reads the XML and throws if it is
            // missing or malformed.
            Load();
        }
    }
}
