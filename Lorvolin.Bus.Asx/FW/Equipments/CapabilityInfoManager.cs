/*
 * Keeps two in-memory tables of device capability entries, keyed by model name plus a firmware
 * version cut to a configured number of decimals. The stored table is loaded from a saved XML file
 * and an application XML file. The pending table is filled from CGI responses through AddTemp or
 * from a replacement file. Update merges pending into stored using version, real-name and priority
 * rules, then writes the saved file. The query methods look in the pending table first and then
 * the stored one, by exact key, name prefix or substring, and read values parsed from "key=value"
 * text. JoinFile packs backup files and the capability file behind a fixed-width ASCII header, and
 * SplitFile unpacks that layout and older ones, trying the newest format first; one static lock
 * serializes the public methods.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// ケーパビリティ情報管理クラス
    /// </summary>
    public class CapabilityInfoManager
        {
        /// <summary>
        /// ASM300_V1.00 ケーパビリティバックアップファイル開始キー
        /// </summary>
        private const string _startKeyASM300V100 = "ASM300V100BACKUP";

        /// <summary>
        /// ASM300_V1.70 ケーパビリティバックアップファイル開始キー
        /// </summary>
        private const string _startKeyASM300V170 = "ASM300V170BACKUP";

        /// <summary>
        /// ASM300_V3.10 ケーパビリティバックアップファイル開始キー
        /// </summary>
        private const string _startKeyASM300V310 = "ASM300V310BACKUP";

        /// <summary>
        /// ASM300_V7.60 ケーパビリティバックアップファイル開始キー
        /// </summary>
        private const string _startKeyASM300V760 = "ASM300V760BACKUP";

        /// <summary>
        /// 仕様統一後V1.40 ケーパビリティバックアップファイル開始キー
        /// </summary>
        private const string _startKeyASM200V140 = "ASM200V140BACKUP";

        /// <summary>
        /// ASM200 ケーパビリティバックアップファイル開始キー
        /// </summary>
        private const string _startKeyASM200 = "ASM200BACKUP";

        /// <summary>
        /// ASM100 ケーパビリティバックアップファイル開始キー
        /// </summary>
        private const string _startKeyASM100 = "ASM100BACKUP";

        /// <summary>
        /// ASM200 レポートデータファイル開始キー
        /// </summary>
        private const string _startKeyASM200V110B = "ASM200REPORT";

        /// <summary>
        /// バージョンゼロ埋め 5桁
        /// </summary>
        private const string _versionDigit = "00000";

        /// <summary>
        /// XMLゼロ埋め 10桁
        /// </summary>
        private const string _sizeDigit = "0000000000";

        /// <summary>
        /// ASM300_V1.70以降のXMLとバックアップゼロ埋め 15桁
        /// </summary>
        private const string _sizeDigitV170 = "000000000000000";

        /// <summary>
        /// SQLサーバーのバージョンの個数(仕様統一後)
        /// </summary>
        private const int SQLSERVER_VERSION_NUM = 4;

        /// <summary>
        /// SQLサーバーのバージョンのゼロ埋め(仕様統一後)
        /// </summary>
        private const string _sqlserverVersionDigit = "00000";

        /// <summary>
        /// バックアップのテンポラリ
        /// </summary>
        private const string _tempBackupExtension = ".tempBak";

        /// <summary>
        /// xmlのテンポラリ
        /// </summary>
        private const string _tempXmlExtension = ".tempXml";

        /// <summary>
        /// xmlのテンポラリ
        /// </summary>
        private const string _tempXmlExtension2 = ".tempXml2";

        /// <summary>
        /// カメラ名とバージョンの区切り文字
        /// </summary>
        private const string _delimiter = "<delimiter>";
        /// <summary>
        /// Strips trailing uppercase letters, e.g. "ABC100AB" becomes "ABC100". Used so that model
        /// variants differing only by a letter suffix compare equal.
        /// </summary>
        private const string SUFFIX_PATTERN = @"[A-Z]*$";

        /// <summary>
        /// SQLバージョン(最新)
        /// </summary>
        private static string[] _sqlVer;

        /// <summary>
        /// SQLバージョン(バックアップ)
        /// </summary>
        private static string[] _sqlVerBackup;
        #region 各ケースのヘッダーサイズ
        /// <summary>
        /// Header sizes for the older formats: start key length + 20 version characters + a
        /// 10-digit size. For ASM100 that is 12 + 20 + 10 = 42.
        /// </summary>
        private readonly int _headerSizeASM100 = _startKeyASM100.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigit.Length;
        /// <summary>
        /// ASM200 backup header: a 12-character key plus 20 version characters plus a 10-digit
        /// size, 12 + 20 + 10 = 42, the same total as ASM100.
        /// </summary>
        private readonly int _headerSizeASM200 = _startKeyASM200.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigit.Length;
        /// <summary>
        /// The ASM200 report header has the same layout, 12 + 20 + 10 = 42, and differs from the
        /// ASM200 backup only in its key text.
        /// </summary>
        private readonly int _headerSizeASM200V110B = _startKeyASM200V110B.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigit.Length;
        /// <summary>
        /// The V1.40 header adds a second block of four 5-digit SQL Server version fields after the
        /// size: 16 + 20 + 10 + 20 = 66.
        /// </summary>
        private readonly int _headerSizeASM200V140 = _startKeyASM200V140.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigit.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM;
        /// <summary>
        /// ASM300 V1.00 keeps the older 10-digit size but has a 16-character key: 16 + 20 + 10 =
        /// 46.
        /// </summary>
        private readonly int _headerSizeASM300V100 = _startKeyASM300V100.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigit.Length;
        /// <summary>
        /// From V1.70 on, the sizes are 15 digits wide. V1.70 carries two sizes: 16 + 20 + 30 = 66.
        /// </summary>
        private readonly int _headerSizeASM300V170 = _startKeyASM300V170.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigitV170.Length + _sizeDigitV170.Length;
        /// <summary>
        /// V3.10 carries four 15-digit sizes (16 + 20 + 60 = 96). V7.60 carries five (16 + 20 + 75
        /// = 111).
        /// </summary>
        private readonly int _headerSizeASM300V310 = _startKeyASM300V310.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigitV170.Length * 4;
        /// <summary>
        /// JoinFile writes only this newest layout, and StartSplitV760 reads exactly this many
        /// bytes back as the header.
        /// </summary>
        private readonly int _headerSizeASM300V760 = _startKeyASM300V760.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigitV170.Length * 5;
#endregion
        /// <summary>
        /// 排他制御用オブジェクト
        /// </summary>
        private static object _syncRoot = new object();

        /// <summary>
        /// ケーパビリティ情報ファイル名(保存先)
        /// </summary>
        private static string _fileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300", "\\garsaVik\\ASM300") + "\\capabilityinfo.xml";

        /// <summary>
        /// ケーパビリティ情報ファイル名(アプリケーション)
        /// </summary>
        private static string _fileNameB = ConstantManager.GetApplicationXmlPath() + "\\capabilityinfo.xml";

        /// <summary>
        /// ケーパビリティ情報管理クラスのシングルトンオブジェクト
        /// </summary>
        private static CapabilityInfoManager _capabilityManager;

        /// <summary>
        /// 復元前のケーパビリティ情報(ケーパビリティ名、ファームバージョンをキーとした辞書型)
        /// </summary>
        private Dictionary<string, CapabilityInfoItem> _xmlInfoDictionary;
        /// <summary>
        /// 追加される前のケーパビリティ情報(ケーパビリティ名、ファームバージョンをキーとした辞書型)
        /// </summary>
        private Dictionary<string, CapabilityInfoItem> _xmlInfoDictionaryTemp;

        /// <summary>
        /// バージョンの桁数
        /// </summary>
        private int _digit;

        /// <summary>
        /// 同一機種の場合に識別する文字列
        /// </summary>
        private string[] _excludeChars = { "WV-", "DG-", "**-", "WJ-", "BB-", "RP-", "*" };

        /// <summary>
        ///     機種名の重複の優先度レベル
        /// </summary>
        private enum PriorityLevel
        {
            /// <summary>
            ///     Level 1
            /// </summary>
            Level1 = 0,

            /// <summary>
            ///     Level 2
            /// </summary>
            Level2 = 1,

            /// <summary>
            ///     Level 3
            /// </summary>
            Level3 = 2,
        }

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private CapabilityInfoManager()
        {
            // Both tables start empty and nothing is read from disk until Load runs, so any query
            // made before Load finds nothing.
            _xmlInfoDictionary = new Dictionary<string, CapabilityInfoItem>();
            _xmlInfoDictionaryTemp = new Dictionary<string, CapabilityInfoItem>();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~CapabilityInfoManager()
        {
        }
        #endregion
        #region メソッド（公開）

        #region Load
        /// <summary>
        /// Capabilityのデータを読み込む
        /// </summary>
        public void Load()
        {
            // Load holds the shared lock for its whole run, so no query or merge on another thread
            // can see the tables while they are being rebuilt.
            lock (_syncRoot)
            {
                MethodBase currentMethod = MethodBase.GetCurrentMethod();
                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.LV0, "Start");
                try
                {
                    // 一応初期化。
                    _xmlInfoDictionary.Clear();
                    // The pending table is emptied too, so Load drops any entries added by AddTemp
                    // that Update has not merged yet. The version-digit setting read below must be
                    // set before LoadFile runs, because MakeKey cuts the version of every key with
                    // it.
                    _xmlInfoDictionaryTemp.Clear();

                    //バージョン桁数の設定読込
                    _digit = ConstantManager.Instance.GetAsInt("CapabilityVersionDigit");

                    // 退避ファイルと、プログラムをインストールしたユーザーにxml書き込み権が無い場合、アプリケーションフォルダに配置されたケーパビリティファイルを新規読込する
                    _xmlInfoDictionary = LoadFile(_fileName, _fileNameB);
                    // ケーパビリティを名前で重複チェック
                    CheckDuplication();
                }
                catch (Exception ex)
                {
                    // Any failure, for example from reading the digit setting or from
                    // CheckDuplication, is only logged. The tables stay as far as they got, which
                    // can mean empty after the Clear calls above.
                    APLog.PrintEx(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.Fatal, "ex=" + ex.ToString());
                }
                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.LV0, "End");
            }
        }

        /// <summary>
        /// Capabililtyのデータを読み込む
        /// </summary>
        /// <param name="fileName">ケーパビリティ情報が格納されているファイル名</param>
        /// <returns>ケーパビリティ情報[key: 機種名 + 区切り文字 + バージョン, value: 行情報]</returns>
        private Dictionary<string, CapabilityInfoItem> LoadFile(string fileName)
        {
            // This overload reads a single file and is used by ChangeCapabilityFile for a
            // replacement file. It returns an empty dictionary when the file is missing or
            // unreadable, because the exception is logged and swallowed.
            Dictionary<string, CapabilityInfoItem> dic = new Dictionary<string, CapabilityInfoItem>();
            FileStream fs = null;

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(CapabilityInfoItem[]));
                // The file is opened read-only. A missing file throws FileNotFoundException, which
                // ends up in the catch below.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                CapabilityInfoItem[] cardInfoItem = (CapabilityInfoItem[])xs.Deserialize(fs);
                foreach (CapabilityInfoItem item in cardInfoItem)
                {
                    // On a duplicate key the first entry is kept and later ones are ignored.
                    string key = MakeKey(item.Name, item.Version);
                    if (!dic.ContainsKey(key))
                    {
                        // ConvertedData is rebuilt from Data on every load, so the parsed
                        // key/value table always matches the raw CGI text. An item whose Data is
                        // null makes SplitString throw, which ends the loop and keeps only the
                        // items added before it.
                        item.ConvertedData = SplitString(item.Data);
                        dic.Add(key, item);
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.LoadFile() ★ex=" + ex.ToString());
            }
            finally
            {
                if (fs != null)
                {
                    // The stream is closed in finally, so the file is released whether
                    // deserializing succeeds or fails.
                    fs.Close();
                }
            }

            return dic;
        }

        /// <summary>
        /// Capabililtyのデータを読み込む
        /// </summary>
        /// <param name="fileNameA">ケーパビリティ情報が格納されているファイル名（保存先）</param>
        /// <param name="fileNameB">ケーパビリティ情報が格納されているファイル名（アプリケーション）</param>
        /// <returns>ケーパビリティ情報[key: 機種名 + 区切り文字 + バージョン, value: 行情報]</returns>
        private Dictionary<string, CapabilityInfoItem> LoadFile(string fileNameA, string fileNameB)
        {
            // The saved file is read first and the application file second, into one list. Because
            // the merge below keeps the first item per key, a saved entry wins over an application
            // entry with the same name and version. Each file has its own try, so a missing saved
            // file still lets the application file load, and the result is empty only if both
            // fail.
            Dictionary<string, CapabilityInfoItem> dic = new Dictionary<string, CapabilityInfoItem>();
            List<CapabilityInfoItem> cardInfoItemList = new List<CapabilityInfoItem>();
            FileStream fs = null;

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(CapabilityInfoItem[]));
                fs = new FileStream(fileNameA, FileMode.Open, FileAccess.Read);
                cardInfoItemList.AddRange(new List<CapabilityInfoItem>((CapabilityInfoItem[])xs.Deserialize(fs)));
            }
            catch (Exception ex)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.LoadFile() ★ex=" + ex.ToString());
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            FileStream fe = null;

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(CapabilityInfoItem[]));
                // The application copy is read even when the saved file loaded, so models that are
                // not in the saved file are still available.
                fe = new FileStream(fileNameB, FileMode.Open, FileAccess.Read);
                cardInfoItemList.AddRange(new List<CapabilityInfoItem>((CapabilityInfoItem[])xs.Deserialize(fe)));
            }
            catch (Exception ex)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.LoadFile() ★ex=" + ex.ToString());
            }
            finally
            {
                if (fe != null)
                {
                    fe.Close();
                }
            }

            try
            {
                // This loop has its own try, separate from the file reads above. An item that
                // throws stops the loop, and the items added before it are kept.
                foreach (CapabilityInfoItem item in cardInfoItemList)
                {
                    string key = MakeKey(item.Name, item.Version);
                    if (!dic.ContainsKey(key))
                    {
                        item.ConvertedData = SplitString(item.Data);
                        dic.Add(key, item);
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.LoadFile() ★ex=" + ex.ToString());
            }
            return dic;
        }
        #endregion

        /// <summary>
        /// シングルトンパターンでインスタンスを返す
        /// </summary>
        public static CapabilityInfoManager Instance
        {
            get
            {
                if (_capabilityManager == null)
                {
                    // Double-checked creation under the shared lock. Load must still be called
                    // separately to fill the data.
                    lock (_syncRoot)
                    {
                        if (_capabilityManager == null)
                        {
                            _capabilityManager = new CapabilityInfoManager();
                        }
                    }
                }
                return _capabilityManager;
            }
        }

        /// <summary>
        /// ケーパビリティ情報フィアル名
        /// </summary>
        public static string FileName
        {
            // Full path of the saved capability file under the common application data folder.
            // Load reads it, Update writes it, and JoinFile packs it.
            get { return _fileName; }
        }

        /// <summary>
        /// Path of the copy in the application xml folder. Load uses it only as its second source
        /// and never writes to it.
        /// </summary>
        public static string FileNameBase
        {
            get { return _fileNameB; }
        }

        /// <summary>
        /// SQLServerのバージョン
        /// </summary>
        public static string[] SQLServerVersion
        {
            // Set only by StartSplit when it unpacks a V1.40 backup, and null until then. Each
            // slot holds a 5-digit string or null.
            get { return _sqlVer; }
        }

        /// <summary>
        /// SQLServerのバージョン(バックアップ)
        /// </summary>
        public static string[] SQLServerVersionBackup
        {
            // Also set only on the V1.40 path. It is null when the backup header has no readable
            // version fields.
            get { return _sqlVerBackup; }
        }

        #region ケーパビリティ情報追加
        /// <summary>
        /// ケーパビリティ情報を追加
        /// </summary>
        /// <param name="dispCatalogName">カメラ名</param>
        /// <param name="version">ファームバージョン</param>
        /// <param name="data">CGIの戻り値</param>
        public void AddTemp(string dispCatalogName, string version, string data, string realName = "")
        {
            // Only the pending table changes here. Nothing reaches the stored table or the disk
            // until Update merges it.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Add()");
                // キー作成
                string key = MakeKey(dispCatalogName, version);

                // キーが存在するかチェック
                if (_xmlInfoDictionaryTemp.ContainsKey(key))
                {
                    // 存在する場合は、そのキーの値を削除
                    _xmlInfoDictionaryTemp.Remove(key);
                }

                // The real name is normalized the same way CheckRealName normalizes its argument,
                // so the two can later be compared exactly. Example: "WV-ABC100X" loses its
                // leading W, V and - and then its trailing X, giving "ABC100".
                var fixedRealName = string.Empty;
                // A null or empty realName falls back to the display name.
                if (string.IsNullOrEmpty(realName))
                {
                    fixedRealName = dispCatalogName;
                }
                else
                {
                    fixedRealName = realName;
                }
                foreach (string str in _excludeChars)
                {
                    fixedRealName = fixedRealName.TrimStart(str.ToCharArray());
                }
                // A name made only of uppercase letters is removed entirely by this replacement.
                // The real name is then empty, which GetDuplicationPriority treats as Level1.
                fixedRealName = Regex.Replace(fixedRealName, SUFFIX_PATTERN, "");

                // 再度追加し直す。
                CapabilityInfoItem item = new CapabilityInfoItem();
                // Name keeps the display name as given and Version keeps the uncut version text,
                // while the dictionary key uses the version as cut by MakeKey.
                item.Name = dispCatalogName;
                item.RealName = fixedRealName;
                item.Version = version;
                item.Data = data;
                // The data is parsed now so that searches can read ConvertedData without parsing
                // again. A null data makes SplitString throw inside the lock, after the old entry
                // for this key has already been removed, so nothing is added.
                item.ConvertedData = SplitString(data);
                _xmlInfoDictionaryTemp.Add(key, item);
            }
        }
        #endregion

        #region ケーパビリティ情報削除（新規追加機器用）
        /// <summary>
        /// ケーパビリティ情報削除（新規追加機器用）
        /// </summary>
        /// <param name="dispCatalogName">カメラ名</param>
        /// <param name="version">ファームバージョン</param>
        public void Delete(string dispCatalogName, string version)
        {
            // Unlike DeleteTemp, this removes the exact key from both tables, but only in memory.
            // The saved file changes only when Update next writes it.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Delete()");
                // キー作成
                string key = MakeKey(dispCatalogName, version);

                // キーが存在するかチェック
                if (_xmlInfoDictionaryTemp.ContainsKey(key))
                {
                    // 存在する場合は、そのキーの値を削除
                    _xmlInfoDictionaryTemp.Remove(key);
                }

                //最新情報から削除
                if (_xmlInfoDictionary.ContainsKey(key))
                {
                    _xmlInfoDictionary.Remove(key);
                }
            }
        }
        #endregion

        /// <summary>
        /// ケーパビリティ情報テンポラリ削除
        /// </summary>
        public void DeleteTemp()
        {
            // Clears every pending entry and leaves the stored table alone. The count test only
            // skips clearing a table that is already empty.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Delete()");
                if (_xmlInfoDictionaryTemp.Count > 0)
                {
                    _xmlInfoDictionaryTemp.Clear();
                }
            }
        }

        #region ケーパビリティファイル情報更新
        /// <summary>
        /// ケーパビリティインフォメーションファイルを更新する
        /// </summary>
        public bool Update()
        {
            // The lock is held across both the merge and the file write, so no other thread sees
            // the merged table before it is saved. The nested Update call takes the same lock
            // again, which a reentrant C# lock allows.
            lock (_syncRoot)
            {
                Dictionary<string, CapabilityInfoItem> newXmlInfoDictionary = null;
                string fileName = null;
                // On success, fileName is always the saved path and the dictionary is the live
                // stored table, not a copy.
                bool retCode = Update(out fileName, out newXmlInfoDictionary);
                if (retCode)
                {
                    try
                    {
                        // The merged dictionary is written in full, overwriting the saved file
                        // with FileMode.Create.
                        CapabilityInfoItem[] items = new CapabilityInfoItem[newXmlInfoDictionary.Count];
                        int count = 0;
                        // The values are copied into the array in enumeration order, which becomes
                        // the element order in the saved XML.
                        foreach (KeyValuePair<string, CapabilityInfoItem> kvp in newXmlInfoDictionary)
                        {
                            items[count++] = kvp.Value;
                        }

                        //ファイルにトランザクション書き込み
                        XmlSerializer xs = new XmlSerializer(typeof(CapabilityInfoItem[]));
                        // FileMode.Create truncates an existing file, so the saved file ends up
                        // holding exactly the merged entries. If writing fails, the in-memory
                        // merge has already happened, so memory and disk differ and false is
                        // returned.
                        FileStream tFs = new FileStream(fileName, FileMode.Create);
                        xs.Serialize(tFs, items);
                        tFs.Close();
                    }
                    catch (Exception)
                    {
                        // The exception is not logged here, so the false result is the only sign
                        // that the write failed.
                        retCode = false;
                    }
                }
                return retCode;
            }
        }

        /// <summary>
        /// ケーパビリティインフォメーションファイルを更新する
        /// </summary>
        public bool Update(out string fileName, out Dictionary<string, CapabilityInfoItem> xmlInfoDictionary)
        {
            // Merges the pending entries into the stored table without writing anything. The
            // parameterless Update, and through it ChangeCapabilityFile, call this and then save.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Update() Start");
                try
                {
                    // The counts taken before and after the merge are not used for the result.
                    int oldCount = _xmlInfoDictionary.Count;

                    // 最新情報にバックアップ情報を追加する
                    CheckXmlInfo();

                    // 重複チェック
                    foreach (KeyValuePair<string, CapabilityInfoItem> kvp in _xmlInfoDictionaryTemp)
                    {
                        string dispKey;
                        float version;
                        // CheckXmlInfo above has already cut the pending table to one entry per
                        // display name and dropped keys that SplitKey rejects. Each name is
                        // therefore compared with the stored table at most once, and this split
                        // always succeeds.
                        if (SplitKey(kvp.Key, out dispKey, out version))
                        {
                            // GetXmlVersion returns the stored version for this exact display
                            // name, or -1 when there is none, so a model not yet stored never
                            // counts as special here.
                            float preVersion = GetXmlVersion(dispKey);
                            // For the special models at version 9.00 or above in the stored data,
                            // the stored entry is removed and the new entry is added by the code
                            // after the loop, whatever its version.
                            if (CheckSpecialDispCatalogName(dispKey, preVersion))
                            {
                                foreach (KeyValuePair<string, CapabilityInfoItem> xmlKVP in _xmlInfoDictionary)
                                {
                                    string xmlDispKey;
                                    float xmlVersion;
                                    if (SplitKey(xmlKVP.Key, out xmlDispKey, out xmlVersion))
                                    {
                                        if (dispKey == xmlDispKey)
                                        {
                                            // Removing inside the foreach is followed immediately
                                            // by break, so the enumerator is never advanced after
                                            // the dictionary changes.
                                            _xmlInfoDictionary.Remove(xmlKVP.Key);
                                            break;
                                        }
                                    }
                                }
                                // ここでContunueする
                                continue;
                            }
                            // Only names that are not special reach this scan. For special names,
                            // the continue above skips both this scan and the add step after it,
                            // so the stored entry is removed and this pending entry is not added.
                            foreach (KeyValuePair<string, CapabilityInfoItem> xmlKVP in _xmlInfoDictionary)
                            {
                                string xmlDispKey;
                                float xmlVersion;
                                if (SplitKey(xmlKVP.Key, out xmlDispKey, out xmlVersion))
                                {
                                    // After Load or an earlier Update, CheckDuplication leaves at
                                    // most one stored entry per display name, so the first match
                                    // found here is the only one.
                                    if (dispKey == xmlDispKey)
                                    {
                                        // A different real name under the same display name means
                                        // another device, so the stored entry is replaced
                                        // regardless of version.
                                        if (kvp.Value.RealName != xmlKVP.Value.RealName)
                                        {
                                            _xmlInfoDictionary.Remove(xmlKVP.Key);
                                            break;
                                        }

                                        // A stored entry with an equal or higher version is kept,
                                        // and the new one is added alongside it only if its key
                                        // differs. CheckDuplication later keeps only the highest
                                        // version per name.
                                        if (version > xmlVersion)
                                        {
                                            _xmlInfoDictionary.Remove(xmlKVP.Key);
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                        // Example: stored A at 2.0 and pending A at 1.0 with the same real name.
                        // The stored entry stays and A at 1.0 is added here. In whichever order
                        // CheckDuplication then meets the two entries, it keeps 2.0.
                        if (!_xmlInfoDictionary.ContainsKey(kvp.Key))
                        {
                            _xmlInfoDictionary.Add(kvp.Key, kvp.Value);
                        }
                        else
                        {
                            // When the exact key already exists, the entry is replaced only if the
                            // PTZ support value differs. Otherwise the stored data wins.
                            const string KEYATTR_PTZ = "video_server.cam_ctrl.ptz.supported";
                            string[] arrayDataOld;
                            string[] arrayDataNew;
                            // Search(Dictionary, ...) splits each value on commas, and only the
                            // first part is compared. If either entry lacks the PTZ key, the
                            // stored entry stays.
                            if (Search(_xmlInfoDictionary[kvp.Key].ConvertedData, KEYATTR_PTZ, out arrayDataOld) && Search(kvp.Value.ConvertedData, KEYATTR_PTZ, out arrayDataNew))
                            {
                                if (arrayDataOld[0] != arrayDataNew[0])
                                {
                                    // Remove and then Add puts the pending item in place under the
                                    // same key.
                                    _xmlInfoDictionary.Remove(kvp.Key);
                                    _xmlInfoDictionary.Add(kvp.Key, kvp.Value);
                                }
                            }
                        }
                    }

                    // 重複チェック
                    CheckDuplication();

                    int newCount = _xmlInfoDictionary.Count;
                    // The temporary entries are consumed by the merge, so a second Update call
                    // does nothing new.
                    _xmlInfoDictionaryTemp.Clear();

                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Update() End");
                    fileName = _fileName;
                    // The caller gets the live stored table. Later calls that rebuild it, such as
                    // Load or CheckDuplication, assign a new dictionary, so a reference held by
                    // the caller stops showing later changes.
                    xmlInfoDictionary = _xmlInfoDictionary;
                    return true;
                }

                catch (Exception ex)
                {
                    // On an exception the pending table is not cleared, and the stored table keeps
                    // any removals and additions already made. A later call merges again against
                    // that partial state.
                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Update() ★ex=" + ex.ToString());
                    fileName = null;
                    xmlInfoDictionary = null;
                    return false;
                }
            }
        }
        #endregion
        /// <summary>
        /// ケーパビリティ情報を同一機種毎に上位機種を判断する
        /// </summary>
        private void CheckXmlInfo()
        {
            // Builds a new pending table with one entry per display name. It walks the current
            // pending entries in order, and each one challenges the entry already kept for its
            // name; the result replaces _xmlInfoDictionaryTemp.
            Dictionary<string, CapabilityInfoItem> tempDic = new Dictionary<string, CapabilityInfoItem>();

            foreach (KeyValuePair<string, CapabilityInfoItem> tempKvp in _xmlInfoDictionaryTemp)
            {
                bool isDuplication = false;
                string tempDispKey;
                float tempVersion;
                // Pending keys that SplitKey rejects, such as keys whose version does not start
                // with a digit, are not carried over and never reach the merge.
                if (SplitKey(tempKvp.Key, out tempDispKey, out tempVersion))
                {
                    foreach (KeyValuePair<string, CapabilityInfoItem> xmlKVP in tempDic)
                    {
                        string xmlDispKey;
                        float xmlVersion;
                        if (SplitKey(xmlKVP.Key, out xmlDispKey, out xmlVersion))
                        {
                            if (tempDispKey == xmlDispKey)
                            {
                                isDuplication = true;
                                // Lower enum values win. On equal priority, Level1 entries keep
                                // the higher version, and other levels let the later entry in the
                                // temporary dictionary replace the earlier one.
                                PriorityLevel tempPriority = this.GetDuplicationPriority(tempKvp.Value.Name, tempKvp.Value.RealName);
                                PriorityLevel xmlPriority = this.GetDuplicationPriority(xmlKVP.Value.Name, xmlKVP.Value.RealName);

                                // Example: the kept "Cam1" has real name "XYZ" (Level2), and a new
                                // "Cam1" has real name "Cam", which is contained in the name
                                // (Level1). Level1 is the lower value, so the new entry replaces
                                // the kept one whatever their versions.
                                if (xmlPriority == tempPriority)
                                {
                                    if (tempPriority == PriorityLevel.Level1)
                                    {
                                        // Between two Level1 entries the higher version wins. At
                                        // an equal version, the entry already kept stays.
                                        if (tempVersion > xmlVersion)
                                        {
                                            // The removal and add inside the foreach are safe only
                                            // because of the break that follows.
                                            tempDic.Remove(xmlKVP.Key);
                                            tempDic.Add(tempKvp.Key, tempKvp.Value);
                                        }
                                    }
                                    else
                                    {
                                        tempDic.Remove(xmlKVP.Key);
                                        tempDic.Add(tempKvp.Key, tempKvp.Value);
                                    }
                                }
                                else if (tempPriority < xmlPriority)
                                {
                                    tempDic.Remove(xmlKVP.Key);
                                    tempDic.Add(tempKvp.Key, tempKvp.Value);
                                }

                                break;
                            }
                        }
                    }
                    if (!isDuplication)
                    {
                        tempDic.Add(tempKvp.Key, tempKvp.Value);
                    }
                }
            }

            // The field is replaced rather than updated in place, so any reference to the old
            // pending table no longer reflects it.
            _xmlInfoDictionaryTemp = tempDic;
        }

        /// <summary>
        ///     最新情報と操作端末のケーパビリティ情報で機種名が被ったときの優先度合いを返す
        /// </summary>
        /// <param name="name">機種名</param>
        /// <param name="realName">実機種名</param>
        /// <returns><see cref="PriorityLevel"/></returns>
        /// <remarks>
        /// 機種名で実機種名を含む場合が Level 1 
        /// 実機種名と機種名が異なる場合が Level 2
        /// 上記以外が Level 3
        /// </remarks>
        private PriorityLevel GetDuplicationPriority(string name, string realName)
        {
            PriorityLevel ret;
            // An empty realName is contained in any name, so an empty real name always gives
            // Level1, never Level3. A null realName throws here.
            if (name.Contains(realName))
            {
                ret = PriorityLevel.Level1;
            }
            else
            {
                if (!string.IsNullOrEmpty(realName))
                {
                    ret = PriorityLevel.Level2;
                }
                else
                {
                    ret = PriorityLevel.Level3;
                }
            }
            return ret;
        }

        #region ケーパビリティ情報検索
        /// <summary>
        /// CGIの戻り値を文字列で分けて辞書化した物を返す
        /// </summary>
        /// <param name="cgiRetStr">CGIの戻り値</param>
        /// <returns>文字列で分けて辞書化</returns>
        internal static Dictionary<string, string> SplitString(string cgiRetStr)
        {
            // Called on every load and every AddTemp. The result becomes ConvertedData, which
            // every subKey search reads.
            Dictionary<string, string> dic = new Dictionary<string, string>();

            string[] delimiter = new string[] { "\r\n", "\n" };
            string[] delimiter2 = new string[] { "=" };
            // Lines are split on CRLF or LF, and each "key=value" is trimmed. The first occurrence
            // of a key wins. A value that itself contains "=" keeps only the part before the
            // second "=". Lines without a value are dropped.
            foreach (string data in cgiRetStr.Split(delimiter, StringSplitOptions.RemoveEmptyEntries))
            {
                // RemoveEmptyEntries also drops empty pieces between equal signs. So "k==v" gives
                // k = "v", and "=5" leaves a single piece and is dropped.
                string[] keyvalue = data.Split(delimiter2, StringSplitOptions.RemoveEmptyEntries);
                if (keyvalue.Length >= 2)
                {
                    if (!dic.ContainsKey(keyvalue[0].Trim()))
                    {
                        dic.Add(keyvalue[0].Trim(), keyvalue[1].Trim());
                    }
                }
            }
            // The result is never null. An input with no "key=value" lines gives an empty table,
            // while a null input throws.
            return dic;
        }

        /// <summary>
        /// 機器のケーパビリティ情報を検索する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="version">ファームバージョン情報</param>
        /// <returns>true 存在 false 存在なし</returns>
        public bool Search(string dispCatalogName, string version)
        {
            // Only the exact key matches, so the version is first cut by MakeKey. With a two-digit
            // setting, "2.345" and "2.34" find the same entry. The pending table is checked before
            // the stored one, and a hit in either gives true.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Search()");
                // キー作成
                string key = MakeKey(dispCatalogName, version);

                // キーが存在するかチェック
                if (_xmlInfoDictionaryTemp.ContainsKey(key))
                {
                    return true;
                }
                else if (_xmlInfoDictionary.ContainsKey(key))
                {
                    return true;
                }

                // 無ければfalse
                return false;
            }
        }

        /// <summary>
        /// 機器のケーパビリティ情報を検索する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <returns>true 存在 false 存在なし</returns>
        public bool Search(string dispCatalogName)
        {
            // Matches any version of the name. The key built with a null version is
            // "name<delimiter>", so the delimiter stops "ABC" from matching a stored "ABC1".
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Search()");
                // キー作成
                string key = MakeKey(dispCatalogName, null);

                // キーが存在するかチェック
                foreach (string str in _xmlInfoDictionaryTemp.Keys)
                {
                    // The length test keeps Substring from throwing on keys shorter than the
                    // prefix.
                    if (str.Length >= key.Length)
                    {
                        string str2 = str.Substring(0, key.Length);
                        if (key == str2)
                        {
                            return true;
                        }
                    }
                }

                foreach (string str in _xmlInfoDictionary.Keys)
                {
                    if (str.Length >= key.Length)
                    {
                        string str2 = str.Substring(0, key.Length);
                        if (key == str2)
                        {
                            return true;
                        }
                    }
                }
                // 無ければfalse
                return false;
            }
        }

        /// <summary>
        /// 機器のケーパビリティ情報を検索する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="version">ファームバージョン情報</param>
        /// <param name="subKey">サブキー</param>
        /// <returns>true 存在 false 存在なし</returns>
        public bool Search(string dispCatalogName, string version, string subKey)
        {
            // Names are compared after the same leading character sets are stripped from both the
            // argument and each key. Any version of the name matches, because the key is built
            // with a null version and compared as a prefix.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Search()");

                string tempName = dispCatalogName;
                // TrimStart removes any of the characters in each prefix string, not the prefix as
                // a whole. So "WV-" strips every leading W, V or -, in any order.
                foreach (string str in _excludeChars)
                {
                    tempName = tempName.TrimStart(str.ToCharArray());
                }

                // キー作成
                string key = MakeKey(tempName, null);
                string tempKey = string.Empty;

                // キーが存在するかチェック
                foreach (string str in _xmlInfoDictionaryTemp.Keys)
                {
                    tempKey = str;
                    foreach (string str2 in _excludeChars)
                    {
                        tempKey = tempKey.TrimStart(str2.ToCharArray());
                    }

                    // Example: the argument "WV-ABC" trims to "ABC". A stored key
                    // "ABC<delimiter>1.0" is unchanged by trimming and starts with
                    // "ABC<delimiter>", so it matches.
                    if (tempKey.Length >= key.Length)
                    {
                        string str2 = tempKey.Substring(0, key.Length);
                        if (key == str2)
                        {
                            if (_xmlInfoDictionaryTemp[str].ConvertedData.ContainsKey(subKey))
                            {
                                return true;
                            }
                            // Only the first key whose trimmed form matches is examined in each
                            // dictionary. A missing subKey there ends the search in that
                            // dictionary.
                            break;
                        }
                    }
                }

                // The stored table is searched even when a pending entry matched the name but
                // lacked subKey.
                foreach (string str in _xmlInfoDictionary.Keys)
                {
                    tempKey = str;
                    foreach (string str2 in _excludeChars)
                    {
                        tempKey = tempKey.TrimStart(str2.ToCharArray());
                    }

                    if (tempKey.Length >= key.Length)
                    {
                        string str2 = tempKey.Substring(0, key.Length);
                        if (key == str2)
                        {
                            if (_xmlInfoDictionary[str].ConvertedData.ContainsKey(subKey))
                            {
                                return true;
                            }
                            break;
                        }
                    }
                }
                // 無ければfalse
                return false;
            }
        }

        /// <summary>
        /// 機器のケーパビリティ情報を検索する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="version">ファームバージョン情報</param>
        /// <param name="subKey">サブキー</param>
        /// <returns>true 存在 false 存在なし</returns>
        public bool SearchContainsSubKey(string dispCatalogName, string version, string subKey)
        {
            // Works like the prefix search above, but without trimming the name, and subKey only
            // has to occur inside a data key. For example, subKey "ptz" finds
            // "video_server.cam_ctrl.ptz.supported".
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Search()");
                // キー作成
                string key = MakeKey(dispCatalogName, null);

                // キーが存在するかチェック
                foreach (string str in _xmlInfoDictionaryTemp.Keys)
                {
                    if (str.Length >= key.Length)
                    {
                        string str2 = str.Substring(0, key.Length);
                        if (key == str2)
                        {
                            foreach (string subkey in _xmlInfoDictionaryTemp[str].ConvertedData.Keys)
                            {
                                // A partial subKey match is enough: any data key containing subKey
                                // counts.
                                if (subkey.Contains(subKey))
                                {
                                    return true;
                                }
                            }
                            break;
                        }
                    }
                }

                // As with the pending table, only the first stored key with the name prefix is
                // examined.
                foreach (string str in _xmlInfoDictionary.Keys)
                {
                    if (str.Length >= key.Length)
                    {
                        string str2 = str.Substring(0, key.Length);
                        if (key == str2)
                        {
                            foreach (string subkey in _xmlInfoDictionary[str].ConvertedData.Keys)
                            {
                                if (subkey.Contains(subKey))
                                {
                                    return true;
                                }
                            }
                            break;
                        }
                    }
                }
                // 無ければfalse
                return false;
            }
        }


        /// <summary>
        /// 機器のケーパビリティ情報を検索する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="version">ファームバージョン情報</param>
        /// <param name="subKey">サブキー</param>
        /// <param name="arrayData">配列格納する戻り値</param>
        /// <returns>true 存在 false 存在なし</returns>
        public bool Search(string dispCatalogName, string version, string subKey, out string[] arrayData)
        {
            // Returns the comma-split value of subKey from the first entry whose key starts with
            // "name<delimiter>", trying the pending table first. When the result is false,
            // arrayData is null.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Search()");
                arrayData = null;
                // キー作成
                string key = MakeKey(dispCatalogName, null);

                bool existFlg = false;
                string hitKey = null;

                // キーが存在するかチェック
                foreach (string str in _xmlInfoDictionaryTemp.Keys)
                {
                    if (str.Length >= key.Length)
                    {
                        string str2 = str.Substring(0, key.Length);
                        if (key == str2)
                        {
                            hitKey = str;
                            existFlg = true;
                            break;
                        }
                    }
                }

                if (existFlg)
                {
                    // If the pending entry lacks subKey, the search still moves on to the stored
                    // table instead of failing.
                    if (_xmlInfoDictionaryTemp[hitKey].ConvertedData.ContainsKey(subKey))
                    {
                        string data = _xmlInfoDictionaryTemp[hitKey].ConvertedData[subKey];
                        // The value is split on commas with each part trimmed. An empty value
                        // gives a single empty string and still returns true.
                        arrayData = data.Split(new char[] { ',' });
                        // Example: "1, 2 ,3" becomes "1", "2", "3". The trimmed strings are
                        // written back into the same array.
                        for (int i = 0; i < arrayData.Length; i++)
                        {
                            arrayData[i] = arrayData[i].Trim();
                        }
                        return true;
                    }
                }

                arrayData = null;
                // キーが存在するかチェック
                existFlg = false;
                hitKey = null;

                foreach (string str in _xmlInfoDictionary.Keys)
                {
                    if (str.Length >= key.Length)
                    {
                        string str2 = str.Substring(0, key.Length);
                        if (key == str2)
                        {
                            hitKey = str;
                            existFlg = true;
                            break;
                        }
                    }
                }
                if (existFlg)
                {
                    if (_xmlInfoDictionary[hitKey].ConvertedData.ContainsKey(subKey))
                    {
                        string data = _xmlInfoDictionary[hitKey].ConvertedData[subKey];
                        arrayData = data.Split(new char[] { ',' });
                        for (int i = 0; i < arrayData.Length; i++)
                        {
                            arrayData[i] = arrayData[i].Trim();
                        }
                        return true;
                    }
                }
                // 無ければfalse
                return false;
            }
        }

        /// <summary>
        /// Uses the same two-stage lookup as the array Search, but the name only has to occur
        /// somewhere in the key, so "ABC" also hits "XABC1&lt;delimiter&gt;2.0". When several keys
        /// contain the name, the first in enumeration order is used.
        /// </summary>
        public bool FuzzySearch(string dispCatalogName, string subKey, out string[] arrayData)
        {
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.FuzzySearch()");
                arrayData = null;

                bool existFlg = false;
                string hitKey = null;

                // キーが存在するかチェック
                foreach (string str in _xmlInfoDictionaryTemp.Keys)
                {
                    // A substring match against the whole key, so the name can also match the
                    // delimiter or version text of a key. The first hit in dictionary order is
                    // used.
                    if (str.Contains(dispCatalogName))
                    {
                        hitKey = str;
                        existFlg = true;
                        break;
                    }
                }

                if (existFlg)
                {
                    if (_xmlInfoDictionaryTemp[hitKey].ConvertedData.ContainsKey(subKey))
                    {
                        string data = _xmlInfoDictionaryTemp[hitKey].ConvertedData[subKey];
                        arrayData = data.Split(new char[] { ',' });
                        // 負荷軽減のため、nullチェックのみ行う
                        if (arrayData != null)
                        {
                            for (int i = 0; i < arrayData.Length; i++)
                            {
                                arrayData[i] = arrayData[i].Trim();
                            }
                            return true;
                        }
                    }
                }

                arrayData = null;
                // キーが存在するかチェック
                existFlg = false;
                hitKey = null;

                foreach (string str in _xmlInfoDictionary.Keys)
                {
                    if (str.Contains(dispCatalogName))
                    {
                        hitKey = str;
                        existFlg = true;
                        break;
                    }
                }
                if (existFlg)
                {
                    if (_xmlInfoDictionary[hitKey].ConvertedData.ContainsKey(subKey))
                    {
                        string data = _xmlInfoDictionary[hitKey].ConvertedData[subKey];
                        arrayData = data.Split(new char[] { ',' });
                        if (arrayData != null)
                        {
                            for (int i = 0; i < arrayData.Length; i++)
                            {
                                arrayData[i] = arrayData[i].Trim();
                            }
                            return true;
                        }
                    }
                }
                // 無ければfalse
                return false;
            }
        }

        /// <summary>
        /// Returns a set of values rather than one value. Every data key of the first matching
        /// entry that contains subKey adds its comma-split parts, each kept once, in enumeration
        /// order. Example: keys "a.x" = "1,2" and "a.y" = "2,3" with subKey "a." give 1, 2, 3.
        /// </summary>
        public bool ContainsSearch(string dispCatalogName, string subKey, out List<string> valueList)
        {
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.FuzzySearch()");
                // The output is always a new list and never null, even when the result is false.
                valueList = new List<string>();

                bool existFlg = false;
                string hitKey = null;

                // キーが存在するかチェック
                foreach (string str in _xmlInfoDictionaryTemp.Keys)
                {
                    if (str.Contains(dispCatalogName))
                    {
                        hitKey = str;
                        existFlg = true;
                        break;
                    }
                }

                if (existFlg)
                {

                    foreach (string key in _xmlInfoDictionaryTemp[hitKey].ConvertedData.Keys)
                    {
                        if (key.Contains(subKey))
                        {
                            string data = _xmlInfoDictionaryTemp[hitKey].ConvertedData[key];
                            string[] array = data.Split(new char[] { ',' });
                            if (array != null)
                            {
                                for (int i = 0; i < array.Length; i++)
                                {
                                    array[i] = array[i].Trim();
                                }
                            }

                            foreach (string str in array)
                            {
                                // List.Contains keeps the result free of duplicates across keys.
                                // An empty value adds one empty string and still counts toward
                                // success.
                                if (!valueList.Contains(str))
                                {
                                    valueList.Add(str);
                                }
                            }
                        }
                    }

                    // The stored entries are tried only when the temporary entries have no match
                    // or no value under a matching key. The results are never combined.
                    if (valueList.Count > 0)
                    {
                        return true;
                    }
                }

                valueList = new List<string>();
                // キーが存在するかチェック
                existFlg = false;
                hitKey = null;

                foreach (string str in _xmlInfoDictionary.Keys)
                {
                    if (str.Contains(dispCatalogName))
                    {
                        hitKey = str;
                        existFlg = true;
                        break;
                    }
                }
                if (existFlg)
                {
                    foreach (string key in _xmlInfoDictionary[hitKey].ConvertedData.Keys)
                    {
                        if (key.Contains(subKey))
                        {
                            string data = _xmlInfoDictionary[hitKey].ConvertedData[key];
                            string[] array = data.Split(new char[] { ',' });
                            if (array != null)
                            {
                                for (int i = 0; i < array.Length; i++)
                                {
                                    array[i] = array[i].Trim();
                                }
                            }

                            foreach (string str in array)
                            {
                                if (!valueList.Contains(str))
                                {
                                    valueList.Add(str);
                                }
                            }

                        }
                    }

                    if (valueList.Count > 0)
                    {
                        return true;
                    }
                }

                // 無ければfalse
                return false;
            }
        }
        /// <summary>
        /// 機器のケーパビリティ情報を検索する
        /// </summary>
        /// <param name="capabilityDictionary">ケーパビリティの辞書型</param>
        /// <param name="subKey">サブキー</param>
        /// <param name="arrayData">配列格納する戻り値</param>
        /// <returns>true 存在 false 存在なし</returns>
        public bool Search(Dictionary<string, string> capabilityDictionary, string subKey, out string[] arrayData)
        {
            // Works on any table the caller supplies, such as an item's ConvertedData, and reads
            // no shared state. Update calls it while it already holds the lock.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Search()");
                arrayData = null;
                // Here subKey must equal a data key exactly, unlike SearchContainsSubKey and
                // ContainsSearch.
                if (capabilityDictionary.ContainsKey(subKey))
                {
                    string data = capabilityDictionary[subKey];
                    arrayData = data.Split(new char[] { ',' });
                    for (int i = 0; i < arrayData.Length; i++)
                    {
                        arrayData[i] = arrayData[i].Trim();
                    }
                    return true;
                }

                // 無ければfalse
                return false;
            }
        }
        #endregion

        #region リサイズタイプチェック処理
        /// <summary>
        /// 機器のケーパビリティ情報を検索する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="version">ファームバージョン情報</param>
        /// <returns>true 存在 false 存在なし</returns>
        public bool CheckResolutionDispType(string dispCatalogName, string version)
        {
            // Looks at the first entry whose key starts with the name prefix, pending table first.
            // Any data key that contains the resolution key counts, and a pending entry without a
            // match falls through to the stored one.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.CheckResolutionDispType()");

                string subKey = "video_server.image.jpeg.resolution_each_mode";
                // キー作成
                string key = MakeKey(dispCatalogName, null);

                bool existFlg = false;
                string hitKey = null;

                // キーが存在するかチェック
                foreach (string str in _xmlInfoDictionaryTemp.Keys)
                {
                    if (str.Length >= key.Length)
                    {
                        string str2 = str.Substring(0, key.Length);
                        if (key == str2)
                        {
                            hitKey = str;
                            existFlg = true;
                            break;
                        }
                    }
                }

                if (existFlg)
                {
                    // Example: "640x480,800x600" passes and "640x480,1280x720" does not, since
                    // both substrings are needed in the same value.
                    foreach (var kvp in _xmlInfoDictionaryTemp[hitKey].ConvertedData)
                    {
                        // A model counts when the resolution data contains both "640" and "800" as
                        // substrings.
                        if (kvp.Key.Contains(subKey) && kvp.Value.Contains("640") && kvp.Value.Contains("800"))
                        {
                            return true;
                        }
                    }
                }

                // キーが存在するかチェック
                existFlg = false;
                hitKey = null;

                foreach (string str in _xmlInfoDictionary.Keys)
                {
                    if (str.Length >= key.Length)
                    {
                        string str2 = str.Substring(0, key.Length);
                        if (key == str2)
                        {
                            hitKey = str;
                            existFlg = true;
                            break;
                        }
                    }
                }

                if (existFlg)
                {
                    foreach (var kvp in _xmlInfoDictionary[hitKey].ConvertedData)
                    {
                        if (kvp.Key.Contains(subKey) && kvp.Value.Contains("640") && kvp.Value.Contains("800"))
                        {
                            return true;
                        }
                    }
                }
                // 無ければfalse
                return false;
            }
        }
        #endregion

        #region ケーパビリティ情報をディクショナリーで取得
        /// <summary>
        /// ケーパビリティ情報をディクショナリーで取得
        /// </summary>
        /// <returns>ケーパビリティ情報のディクショナリー</returns>
        public Dictionary<string, CapabilityInfoItem> GetCapabilityInfoAll()
        {
            // Returns the live stored table, not a copy. The lock covers only fetching the
            // reference, so callers that read the table later do so outside the lock.
            lock (_syncRoot)
            {
                // 機種名 - CapabilityInfoItem
                return _xmlInfoDictionary;
            }
        }
        #endregion
        #region ケーパビリティファイル結合
        /// <summary>
        /// ケーパビリティファイルを結合する
        /// </summary>
        /// <param name="backupPath">バックアップファイル</param>
        /// <param name="xmlPath">ケーパビリティファイル</param>
        /// <returns>true 処理成功 false 処理失敗</returns>
        public bool JoinFile(string backupPath, string backupPath2, string backupPath3, string backupPath4, string xmlPath)
        {
            // Packs four backup files, the saved capability file and an optional xml into one file
            // at backupPath, which StartSplitV760 can later take apart. All four backups must
            // exist, because each is opened with FileMode.Open. A missing one throws, and the
            // method returns false.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.JoinFile()");
                string tempRestore = null;
                FileStream ofs = null;
                FileStream dfs = null;
                FileStream dfs2 = null;
                FileStream ddfs = null;
                FileStream dfsR = null;
                FileStream fs = null;
                FileStream xfs = null;

                // 保存先にcapabilityファイルが無いなら終了
                if (!File.Exists(_fileName))
                {
                    // With no saved capability file there is nothing to pack, so the backups are
                    // left as they are and true is returned.
                    return true;
                }

                try
                {
                    // tempbakに保持
                    tempRestore = Path.ChangeExtension(backupPath, _tempBackupExtension);

                    // FileShare.ReadWrite lets the backups be opened even while another handle has
                    // them open for reading or writing.
                    dfs = new FileStream(backupPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    dfs2 = new FileStream(backupPath2, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    ddfs = new FileStream(backupPath3, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    dfsR = new FileStream(backupPath4, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    // The saved capability file is opened read-only with the default sharing, so
                    // opening fails while another handle has it open for writing.
                    fs = new FileStream(_fileName, FileMode.Open, FileAccess.Read);

                    if (File.Exists(xmlPath))
                    {
                        xfs = new FileStream(xmlPath, FileMode.Open, FileAccess.Read);
                    }


                    // 書き込みバックアップファイル作成
                    ofs = new FileStream(tempRestore, FileMode.Create, FileAccess.Write);

                    // ヘッダー書き込み
                    FileVersionInfo ver = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
                    string MajorPart = ver.FileMajorPart.ToString(_versionDigit);
                    string MinorPart = ver.FileMinorPart.ToString(_versionDigit);
                    string BuildPart = ver.FileBuildPart.ToString(_versionDigit);
                    string PrivatePart = ver.FilePrivatePart.ToString(_versionDigit);

                    // 冗長になるが、まとめると見にくくなるので書き方変えます。
                    string backupSizeString = dfs.Length.ToString(_sizeDigitV170);
                    string backupSizeString2 = dfs2.Length.ToString(_sizeDigitV170);
                    string backupSizeStringServer = ddfs.Length.ToString(_sizeDigitV170);
                    string backupSizeStringR = dfsR.Length.ToString(_sizeDigitV170);
                    // Each length is padded to 15 digits. StartSplitV760 parses the lengths with
                    // int.TryParse, so a block larger than int.MaxValue bytes cannot be read back.
                    string xmlSize = fs.Length.ToString(_sizeDigitV170);

                    // Header layout for the packed file: start key (16 chars), four 5-digit
                    // version parts of the entry assembly (20 chars), then five 15-digit sizes in
                    // the order backup4, backup3, backup2, backup, capability file. Total 16 + 20
                    // + 75 = 111 chars, which must equal _headerSizeASM300V760 because
                    // StartSplitV760 reads exactly that many bytes back.
                    string headerString = _startKeyASM300V760 + MajorPart + MinorPart + BuildPart + PrivatePart + backupSizeStringR + backupSizeStringServer + backupSizeString2 + backupSizeString + xmlSize;
                    // Every header character is ASCII, so the byte count equals the 111-character
                    // length the reader expects.
                    byte[] headerByte = System.Text.Encoding.ASCII.GetBytes(headerString);
                    ofs.Write(headerByte, 0, headerByte.Length);
                    int bit;

                    //順番は上記ヘッダから、下の順で書き込みが必要。

                    //バックアップファイル4書き込み
                    while ((bit = dfsR.ReadByte()) != -1)
                    {
                        ofs.WriteByte((byte)bit);
                    }
                    //バックアップファイル3書き込み
                    while ((bit = ddfs.ReadByte()) != -1)
                    {
                        ofs.WriteByte((byte)bit);
                    }

                    // バックアップファイル2書き込み
                    while ((bit = dfs2.ReadByte()) != -1)
                    {
                        ofs.WriteByte((byte)bit);
                    }

                    bit = 0;
                    //バックアップファイル書き込み
                    while ((bit = dfs.ReadByte()) != -1)
                    {
                        ofs.WriteByte((byte)bit);
                    }

                    // ケーパビリティファイル書き込み
                    while ((bit = fs.ReadByte()) != -1)
                    {
                        ofs.WriteByte((byte)bit);
                    }

                    // The optional xml has no size field in the header. The reader takes it as
                    // everything left after the last sized block, so it must stay the final block
                    // written.
                    if (xfs != null)
                    {
                        // ケーパビリティ書き込み
                        while ((bit = xfs.ReadByte()) != -1)
                        {
                            ofs.WriteByte((byte)bit);
                        }
                    }

                    // 各FS閉じる
                    ofs.Close();
                    fs.Close();

                    if (xfs != null)
                    {
                        xfs.Close();
                    }

                    dfs.Close();
                    dfs2.Close();
                    ddfs.Close();
                    dfsR.Close();

                    // 各FSヌルに
                    ofs = null;
                    fs = null;
                    xfs = null;
                    dfs = null;
                    dfs2 = null;
                    ddfs = null;
                    dfsR = null;

                    // バックアップファイル削除
                    File.Delete(backupPath);
                    // The other three backups are removed because their bytes now live inside the
                    // packed file. backupPath itself had to be deleted first, because File.Move
                    // fails when the destination already exists.
                    File.Delete(backupPath2);
                    File.Delete(backupPath3);
                    File.Delete(backupPath4);

                    // バックアップファイルをtempbakファイルに再度書き込む。
                    File.Move(tempRestore, backupPath);
                    return true;
                }

                catch (Exception ex)
                {
                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.JoinFile() ★ex=" + ex.ToString());

                    // バックアップファイル削除
                    if (tempRestore != null)
                    {
                        // On failure the partial temp file is removed and the original backup
                        // files stay in place, because deletion only happens on the success path.
                        File.Delete(tempRestore);
                    }

                    // On failure the streams are disposed only here. On success they were closed
                    // and set to null above.
                    if (ofs != null)
                    {
                        ofs.Dispose();
                    }
                    if (fs != null)
                    {
                        fs.Dispose();
                    }
                    if (xfs != null)
                    {
                        xfs.Dispose();
                    }
                    if (dfs != null)
                    {
                        dfs.Dispose();
                    }
                    if (dfs2 != null)
                    {
                        dfs2.Dispose();
                    }
                    if (ddfs != null)
                    {
                        ddfs.Dispose();
                    }
                    if (dfsR != null)
                    {
                        dfsR.Dispose();
                    }
                    return false;
                }
            }
        }

        #region ケーパビリティファイル分け
        /// <summary>
        /// ケーパビリティファイルを分ける
        /// </summary>
        /// <param name="backupPath">バックアップファイル</param>
        /// <param name="xml">ケーパビリティファイル</param>
        /// <returns></returns>
        public bool SplitFile(string backupPath, string backupPath2, string backupPath3, string backupPath4, out string xml, out string xml2)
        {
            // Tries the formats from newest to oldest, each by an exact start-key match, so the
            // file is unpacked by the first reader whose key and sizes fit. Only the V7.60 reader
            // fills xml2. Each older reader returns the path of its trailing xml block, or null.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.SplitFile()");
                //　分け処理開始 ヘッダー開始キー使い分け
                bool retCode = StartSplitV760(backupPath, backupPath2, backupPath3, backupPath4, _startKeyASM300V760, _headerSizeASM300V760, out xml, out xml2);

                string backupXml = null;
                // v310分け処理
                if (!retCode)
                {
                    backupXml = StartSplitV310(backupPath, backupPath2, backupPath3, backupPath4, _startKeyASM300V310, _headerSizeASM300V310);
                    if (string.IsNullOrEmpty(backupXml))
                    {
                        // V170分け処理試行
                        backupXml = StartSplitV170(backupPath, backupPath2, _startKeyASM300V170, _headerSizeASM300V170);
                        if (string.IsNullOrEmpty(backupXml))
                        {
                            // v300 v100分け処理
                            backupXml = StartSplit(backupPath, _startKeyASM300V100, _headerSizeASM300V100);
                            if (string.IsNullOrEmpty(backupXml))
                            {
                                //　仕様統一140分け処理
                                backupXml = StartSplit(backupPath, _startKeyASM200V140, _headerSizeASM200V140);
                                if (string.IsNullOrEmpty(backupXml))
                                {
                                    // v200 v110分け処理
                                    backupXml = StartSplit(backupPath, _startKeyASM200, _headerSizeASM200);
                                    if (string.IsNullOrEmpty(backupXml))
                                    {
                                        // v100 v400分け処理
                                        backupXml = StartSplit(backupPath, _startKeyASM100, _headerSizeASM100);
                                        if (string.IsNullOrEmpty(backupXml))
                                        {
                                            // 200-110B分け処理
                                            backupXml = StartSplit(backupPath, _startKeyASM200V110B, _headerSizeASM200V110B);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The older formats produce only one capability xml, so xml2 stays null on
                    // these paths.
                    if (!string.IsNullOrEmpty(backupXml))
                    {
                        xml = backupXml;
                        retCode = true;
                    }
                }
                // False means no format matched. The backups are then left as they were, apart
                // from the temp files created during the attempts.
                return retCode;
            }
        }
        /// <summary>
        /// 機能：分け処理
        /// </summary>
        /// <param name="backupPath"></param>
        /// <param name="startKey"></param>
        /// <param name="headerSize"></param>
        /// <returns></returns>
        private string StartSplit(string backupPath, string startKey, int headerSize)
        {
            APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.StartSplit()");

            string retFile = null;
            string restorePath = null;
            string ktempFile = null;
            FileStream ktempFs = null;
            FileStream dfs = null;
            FileStream ofsReport = null;
            try
            {
                // Every single-block format derives the same temp names from backupPath, so each
                // failed attempt in SplitFile overwrites the temp files of the previous attempt.
                restorePath = Path.ChangeExtension(backupPath, _tempBackupExtension);
                ktempFile = Path.ChangeExtension(backupPath, _tempXmlExtension);

                dfs = new FileStream(backupPath, FileMode.Open, FileAccess.Read);
                ktempFs = new FileStream(restorePath, FileMode.Create, FileAccess.Write);
                ofsReport = new FileStream(ktempFile, FileMode.Create, FileAccess.Write);

                // If the file is shorter than the header, the unread tail of this buffer stays as
                // zero bytes, so the key or size field then fails to match or parse.
                byte[] readFileHeaderByte = new byte[headerSize];
                dfs.Read(readFileHeaderByte, 0, readFileHeaderByte.Length);
                string readFileAllString = System.Text.Encoding.ASCII.GetString(readFileHeaderByte);
                // The 10-digit formats have the key, then 20 version characters, then the size.
                // For ASM200 (42 bytes), the size sits at characters 32 to 41.
                string readHeaderString = readFileAllString.Substring(0, startKey.Length);
                string readSqlServerVersion = readFileAllString.Substring(startKey.Length, _versionDigit.Length * SQLSERVER_VERSION_NUM);
                string readSizeString = readFileAllString.Substring(startKey.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM, _sizeDigit.Length);

                // Only the unified V1.40 format carries SQL Server version fields after the size.
                // Both versions are read here, and GetSqlServerVersionBackup clears startKey when
                // those fields are unreadable, which then makes the key comparison below fail.
                if (startKey == _startKeyASM200V140)
                {
                    // The current version is queried through SQLiteDBConnection. Its slots stay
                    // null if the query fails or returns nothing.
                    _sqlVer = GetSqlServerVersion();
                    _sqlVerBackup = GetSqlServerVersionBackup(readFileAllString, ref startKey);
                }

                int readSizeInt;
                // The body must be strictly longer than header plus size, because the report data
                // is expected after the capability block. int.TryParse rejects a size field that
                // is not numeric.
                if (readHeaderString == startKey && int.TryParse(readSizeString, out readSizeInt) && headerSize + readSizeInt < dfs.Length)
                {
                    int bit = 0;
                    //退避ケーパビリティ分け
                    for (; bit < readSizeInt; bit++)
                    {
                        // The length check above guarantees that these reads stay inside the file,
                        // so ReadByte never returns -1 here.
                        int fileInt = dfs.ReadByte();
                        ktempFs.WriteByte((byte)fileInt);
                    }

                    //残りレポートデータ分け
                    while ((bit = dfs.ReadByte()) != -1)
                    {
                        // Everything after the sized block is the trailing xml, which is returned
                        // to the caller as ktempFile.
                        ofsReport.WriteByte((byte)bit);
                    }

                    // バックアップ退避ケーパビリティファイル, データファイル閉じる
                    dfs.Close();
                    ktempFs.Close();
                    ofsReport.Close();

                    // ヌル化
                    dfs = null;
                    ktempFs = null;
                    ofsReport = null;

                    // バックアップファイル削除
                    File.Delete(backupPath);
                    // The sized block becomes the new backupPath, replacing the packed file.
                    System.IO.File.Move(restorePath, backupPath);

                    // This is set only on success. Any failure returns null, which makes SplitFile
                    // try the next format.
                    retFile = ktempFile;
                }
            }
            catch (Exception ex)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.StartSplit() ★ex=" + ex.ToString());
            }
            finally
            {
                if (ktempFs != null)
                {
                    ktempFs.Dispose();
                }
                if (ofsReport != null)
                {
                    ofsReport.Dispose();
                }
                if (dfs != null)
                {
                    dfs.Dispose();
                }
            }

            return retFile;
        }

        /// <summary>
        /// 機能：分け処理V1.7への対応
        /// </summary>
        /// <param name="backupPath"></param>
        /// <param name="startKey"></param>
        /// <param name="headerSize"></param>
        /// <returns></returns>
        private string StartSplitV170(string backupPath, string backupPath2, string startKey, int headerSize)
        {
            APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.StartSplitV170()");

            string retFile = null;
            string restorePath = null;
            string restorePath2 = null;
            string ktempFile = null;
            FileStream ktempFs = null;
            FileStream ktempFs2 = null;
            FileStream dfs = null;
            FileStream ofsReport = null;
            try
            {
                // The temp names for both backups come from their own paths, and the returned xml
                // path comes from backupPath.
                restorePath = Path.ChangeExtension(backupPath, _tempBackupExtension);
                restorePath2 = Path.ChangeExtension(backupPath2, _tempBackupExtension);
                ktempFile = Path.ChangeExtension(backupPath, _tempXmlExtension);

                // Only backupPath holds packed data. backupPath2 is only written, from the first
                // block.
                dfs = new FileStream(backupPath, FileMode.Open, FileAccess.Read);
                ktempFs = new FileStream(restorePath, FileMode.Create, FileAccess.Write);
                ktempFs2 = new FileStream(restorePath2, FileMode.Create, FileAccess.Write);
                ofsReport = new FileStream(ktempFile, FileMode.Create, FileAccess.Write);

                byte[] readFileHeaderByte = new byte[headerSize];
                dfs.Read(readFileHeaderByte, 0, readFileHeaderByte.Length);
                string readFileAllString = System.Text.Encoding.ASCII.GetString(readFileHeaderByte);
                string readHeaderString = readFileAllString.Substring(0, startKey.Length);
                string readSqlServerVersion = readFileAllString.Substring(startKey.Length, _versionDigit.Length * SQLSERVER_VERSION_NUM);
                // The V1.70 header has a 16-character key, 20 version characters, and two 15-digit
                // sizes at characters 36 and 51, for 66 characters in all.
                string readSizeString = readFileAllString.Substring(startKey.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM, _sizeDigitV170.Length);
                string readSizeString2 = readFileAllString.Substring(startKey.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigitV170.Length, _sizeDigitV170.Length);

                int readSizeInt;
                int readSizeInt2;
                // In the V1.70 header the first size field belongs to backup2 and the second to
                // backup. The parsed names are swapped to match the order in which the blocks
                // follow the header.
                if (readHeaderString == startKey && int.TryParse(readSizeString2, out readSizeInt) && int.TryParse(readSizeString, out readSizeInt2)
                    && headerSize + readSizeInt + readSizeInt2 < dfs.Length)
                {
                    //バックアップ2分け
                    int bit = 0;
                    for (; bit < readSizeInt2; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs2.WriteByte((byte)fileInt);
                    }

                    //退避ケーパビリティ分け
                    bit = 0;
                    for (; bit < readSizeInt; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs.WriteByte((byte)fileInt);
                    }

                    //残りレポートデータ分け
                    while ((bit = dfs.ReadByte()) != -1)
                    {
                        ofsReport.WriteByte((byte)bit);
                    }

                    // バックアップ退避ケーパビリティファイル, データファイル閉じる
                    ktempFs.Close();
                    ktempFs2.Close();
                    ofsReport.Close();
                    dfs.Close();

                    // ヌル化
                    ktempFs = null;
                    ktempFs2 = null;
                    ofsReport = null;
                    dfs = null;


                    // バックアップファイル削除
                    File.Delete(backupPath);
                    // Both originals are replaced only after every stream has been closed above.
                    System.IO.File.Move(restorePath, backupPath);

                    // バックアップファイル2削除
                    File.Delete(backupPath2);
                    System.IO.File.Move(restorePath2, backupPath2);
                    retFile = ktempFile;
                }
            }
            catch (Exception ex)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.StartSplitV170() ★ex=" + ex.ToString());
            }
            finally
            {
                if (ktempFs != null)
                {
                    ktempFs.Dispose();
                }
                if (ktempFs2 != null)
                {
                    ktempFs2.Dispose();
                }
                if (ofsReport != null)
                {
                    ofsReport.Dispose();
                }
                if (dfs != null)
                {
                    dfs.Dispose();
                }
            }
            return retFile;
        }

        /// <summary>
        /// 機能：分け処理V3.1への対応
        /// </summary>
        /// <param name="backupPath"></param>
        /// <param name="startKey"></param>
        /// <param name="headerSize"></param>
        /// <returns></returns>
        private string StartSplitV310(string backupPath, string backupPath2, string backupPath3, string backupPath4, string startKey, int headerSize)
        {
            APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.StartSplitV310()");

            string retFile = null;
            string restorePath = null;
            string restorePath2 = null;
            string restorePath3 = null;
            string restorePath4 = null;
            string ktempFile = null;
            FileStream ktempFs = null;
            FileStream ktempFs2 = null;
            FileStream ktempFs3 = null;
            FileStream ktempFs4 = null;
            FileStream dfs = null;
            FileStream ofsReport = null;
            try
            {
                restorePath = Path.ChangeExtension(backupPath, _tempBackupExtension);
                restorePath2 = Path.ChangeExtension(backupPath2, _tempBackupExtension);
                restorePath3 = Path.ChangeExtension(backupPath3, _tempBackupExtension);
                restorePath4 = Path.ChangeExtension(backupPath4, _tempBackupExtension);
                ktempFile = Path.ChangeExtension(backupPath, _tempXmlExtension);

                // Only backupPath holds packed data. The other three paths are only written, each
                // from its own block.
                dfs = new FileStream(backupPath, FileMode.Open, FileAccess.Read);
                ktempFs = new FileStream(restorePath, FileMode.Create, FileAccess.Write);
                ktempFs2 = new FileStream(restorePath2, FileMode.Create, FileAccess.Write);
                ktempFs3 = new FileStream(restorePath3, FileMode.Create, FileAccess.Write);
                ktempFs4 = new FileStream(restorePath4, FileMode.Create, FileAccess.Write);
                ofsReport = new FileStream(ktempFile, FileMode.Create, FileAccess.Write);

                byte[] readFileHeaderByte = new byte[headerSize];
                dfs.Read(readFileHeaderByte, 0, readFileHeaderByte.Length);
                string readFileAllString = System.Text.Encoding.ASCII.GetString(readFileHeaderByte);
                string readHeaderString = readFileAllString.Substring(0, startKey.Length);
                string readSqlServerVersion = readFileAllString.Substring(startKey.Length, _versionDigit.Length * SQLSERVER_VERSION_NUM);
                // Each offset is built from the lengths of the pieces before it. The size fields
                // start at characters 36, 51, 66 and 81 and end at 96, which is
                // _headerSizeASM300V310.
                string readSizeString = readFileAllString.Substring(readHeaderString.Length + readSqlServerVersion.Length, _sizeDigitV170.Length);
                string readSizeString2 = readFileAllString.Substring(readHeaderString.Length + readSqlServerVersion.Length + readSizeString.Length, _sizeDigitV170.Length);
                string readSizeString3 = readFileAllString.Substring(readHeaderString.Length + readSqlServerVersion.Length + readSizeString.Length + readSizeString2.Length, _sizeDigitV170.Length);
                string readSizeString4 = readFileAllString.Substring(readHeaderString.Length + readSqlServerVersion.Length + readSizeString.Length + readSizeString2.Length + readSizeString3.Length, _sizeDigitV170.Length);

                int readSizeInt;
                int readSizeInt2;
                int readSizeInt3;
                int readSizeInt4;
                // The V3.10 layout has four sizes followed by report data. The fields are read in
                // reverse so that readSizeInt4 (the first field) drives the first block, backup4.
                if (readHeaderString == startKey && int.TryParse(readSizeString4, out readSizeInt) && int.TryParse(readSizeString3, out readSizeInt2)
                    && int.TryParse(readSizeString2, out readSizeInt3) && int.TryParse(readSizeString, out readSizeInt4)
                    && headerSize + readSizeInt + readSizeInt2 + readSizeInt3 + readSizeInt4 < dfs.Length)
                {
                    // バックアップ4分け
                    int bit = 0;
                    // readSizeInt4 comes from the first header field, so the block right after the
                    // header goes to backupPath4. This is the same order that JoinFile uses for
                    // the newer format.
                    for (; bit < readSizeInt4; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs4.WriteByte((byte)fileInt);
                    }

                    //バックアップ3分け
                    bit = 0;
                    for (; bit < readSizeInt3; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs3.WriteByte((byte)fileInt);
                    }

                    //バックアップ2分け
                    bit = 0;
                    for (; bit < readSizeInt2; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs2.WriteByte((byte)fileInt);
                    }

                    //退避ケーパビリティ分け
                    bit = 0;
                    for (; bit < readSizeInt; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs.WriteByte((byte)fileInt);
                    }

                    //残りレポートデータ分け
                    while ((bit = dfs.ReadByte()) != -1)
                    {
                        // The tail after the four blocks is the xml part, returned as ktempFile.
                        ofsReport.WriteByte((byte)bit);
                    }

                    // バックアップ退避ケーパビリティファイル, データファイル閉じる
                    ktempFs.Close();
                    ktempFs2.Close();
                    ktempFs3.Close();
                    ktempFs4.Close();
                    ofsReport.Close();
                    dfs.Close();

                    // ヌル化
                    ktempFs = null;
                    ktempFs2 = null;
                    ktempFs3 = null;
                    ktempFs4 = null;
                    ofsReport = null;
                    dfs = null;


                    // バックアップファイル削除
                    File.Delete(backupPath);
                    System.IO.File.Move(restorePath, backupPath);

                    // バックアップファイル2削除
                    File.Delete(backupPath2);
                    System.IO.File.Move(restorePath2, backupPath2);

                    // バックアップファイル3削除
                    File.Delete(backupPath3);
                    System.IO.File.Move(restorePath3, backupPath3);

                    // バックアップファイル4削除
                    File.Delete(backupPath4);
                    System.IO.File.Move(restorePath4, backupPath4);
                    retFile = ktempFile;
                }
            }
            catch (Exception ex)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.StartSplitV240() ★ex=" + ex.ToString());
            }
            finally
            {
                if (ktempFs != null)
                {
                    ktempFs.Dispose();
                }
                if (ktempFs2 != null)
                {
                    ktempFs2.Dispose();
                }
                if (ktempFs3 != null)
                {
                    ktempFs3.Dispose();
                }
                if (ktempFs4 != null)
                {
                    ktempFs4.Dispose();
                }
                if (ofsReport != null)
                {
                    ofsReport.Dispose();
                }
                if (dfs != null)
                {
                    dfs.Dispose();
                }
            }
            return retFile;
        }

        //template_h265 継承元:StartSplitV310  変更内容:1つを分けて2ファイルに
        /// <summary>
        /// 機能：分け処理V7.6への対応
        /// </summary>
        /// <param name="backupPath"></param>
        /// <param name="startKey"></param>
        /// <param name="headerSize"></param>
        /// <returns></returns>
        private bool StartSplitV760(string backupPath, string backupPath2, string backupPath3, string backupPath4, string startKey, int headerSize, out string xml, out string xml2)
        {
            APLog.PrintEx("FW", APLog.LogLevel.Error, string.Empty);

            // Both outputs start as null, so every failed path leaves them null for SplitFile.
            xml = null;
            xml2 = null;

            string restorePath = null;
            string restorePath2 = null;
            string restorePath3 = null;
            string restorePath4 = null;
            string ktempFile = null;
            string ktempFile2 = null;
            FileStream ktempFs = null;
            FileStream ktempFs2 = null;
            FileStream ktempFs3 = null;
            FileStream ktempFs4 = null;
            FileStream dfs = null;
            FileStream ofsReport = null;
            FileStream ofsReport2Xml = null;

            bool retValue = false;
            try
            {
                restorePath = Path.ChangeExtension(backupPath, _tempBackupExtension);
                restorePath2 = Path.ChangeExtension(backupPath2, _tempBackupExtension);
                restorePath3 = Path.ChangeExtension(backupPath3, _tempBackupExtension);
                restorePath4 = Path.ChangeExtension(backupPath4, _tempBackupExtension);
                ktempFile = Path.ChangeExtension(backupPath, _tempXmlExtension);
                // The second xml output gets its own extension, so both xml temp files sit beside
                // backupPath.
                ktempFile2 = Path.ChangeExtension(backupPath, _tempXmlExtension2);

                // Only backupPath holds the packed data. The other three backup paths are only
                // written from their blocks.
                dfs = new FileStream(backupPath, FileMode.Open, FileAccess.Read);
                ktempFs = new FileStream(restorePath, FileMode.Create, FileAccess.Write);
                ktempFs2 = new FileStream(restorePath2, FileMode.Create, FileAccess.Write);
                ktempFs3 = new FileStream(restorePath3, FileMode.Create, FileAccess.Write);
                ktempFs4 = new FileStream(restorePath4, FileMode.Create, FileAccess.Write);
                ofsReport = new FileStream(ktempFile, FileMode.Create, FileAccess.Write);
                ofsReport2Xml = new FileStream(ktempFile2, FileMode.Create, FileAccess.Write);

                byte[] readFileHeaderByte = new byte[headerSize];
                dfs.Read(readFileHeaderByte, 0, readFileHeaderByte.Length);
                string readFileAllString = System.Text.Encoding.ASCII.GetString(readFileHeaderByte);
                //ヘッダ
                string readHeaderString = readFileAllString.Substring(0, startKey.Length);
                //スキップ
                string readSqlServerVersion = readFileAllString.Substring(startKey.Length, _versionDigit.Length * SQLSERVER_VERSION_NUM);
                //キーへの情報
                string readSizeString = readFileAllString.Substring(readHeaderString.Length + readSqlServerVersion.Length, _sizeDigitV170.Length);
                string readSizeString2 = readFileAllString.Substring(readHeaderString.Length + readSqlServerVersion.Length + readSizeString.Length, _sizeDigitV170.Length);
                string readSizeString3 = readFileAllString.Substring(readHeaderString.Length + readSqlServerVersion.Length + readSizeString.Length + readSizeString2.Length, _sizeDigitV170.Length);
                string readSizeString4 = readFileAllString.Substring(readHeaderString.Length + readSqlServerVersion.Length + readSizeString.Length + readSizeString2.Length + readSizeString3.Length, _sizeDigitV170.Length);
                // The fifth field ends at 16 + 20 + 75 = 111 characters, which is the end of the
                // header written by JoinFile.
                string readSizeString5 = readFileAllString.Substring(readHeaderString.Length + readSqlServerVersion.Length + readSizeString.Length + readSizeString2.Length + readSizeString3.Length + readSizeString4.Length, _sizeDigitV170.Length);

                int readSizeInt;
                int readSizeInt2;
                int readSizeInt3;
                int readSizeInt4;
                int readSizeInt5;
                // The V760 check accepts a body that is exactly as long as the sum of the sizes
                // (<=). The older readers require strictly more bytes (<), because they always
                // expect trailing data after the sized blocks.
                if (readHeaderString == startKey
                    && int.TryParse(readSizeString4, out readSizeInt)
                    && int.TryParse(readSizeString3, out readSizeInt2)
                    && int.TryParse(readSizeString2, out readSizeInt3)
                    && int.TryParse(readSizeString, out readSizeInt4)
                    && int.TryParse(readSizeString5, out readSizeInt5)
                    && headerSize + readSizeInt + readSizeInt2+ readSizeInt3 + readSizeInt4 + readSizeInt5 <= dfs.Length)
                {
                    //バックアップ4分け
                    int bit = 0;
                    for (; bit < readSizeInt4; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs4.WriteByte((byte)fileInt);
                    }

                    //バックアップ3分け
                    bit = 0;
                    for (; bit < readSizeInt3; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs3.WriteByte((byte)fileInt);
                    }

                    //バックアップ2分け
                    bit = 0;
                    for (; bit < readSizeInt2; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs2.WriteByte((byte)fileInt);
                    }

                    //バックアップ分け
                    bit = 0;
                    for (; bit < readSizeInt; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ktempFs.WriteByte((byte)fileInt);
                    }

                    //退避ケーパビリティ分け
                    bit = 0;
                    // The fifth size field covers the saved capability file. Whatever follows it
                    // goes to the second xml output, matching the optional xml block written last
                    // by JoinFile.
                    for (; bit < readSizeInt5; bit++)
                    {
                        int fileInt = dfs.ReadByte();
                        ofsReport.WriteByte((byte)fileInt);
                    }

                    //残りケーパビリティ分け
                    while ((bit = dfs.ReadByte()) != -1)
                    {
                        // If JoinFile had no optional xml, this loop copies nothing and xml2 names
                        // an empty file.
                        ofsReport2Xml.WriteByte((byte)bit);
                    }

                    // バックアップ退避ケーパビリティファイル, データファイル閉じる
                    ktempFs.Close();
                    ktempFs2.Close();
                    ktempFs3.Close();
                    ktempFs4.Close();
                    ofsReport.Close();
                    ofsReport2Xml.Close();
                    dfs.Close();

                    // ヌル化
                    ktempFs = null;
                    ktempFs2 = null;
                    ktempFs3 = null;
                    ktempFs4 = null;
                    ofsReport = null;
                    ofsReport2Xml = null;
                    dfs = null;

                    
                    // Each original is deleted and replaced by its extracted part only after all
                    // streams are closed. If the header check fails, the originals are kept and
                    // the temp files are left behind.
                    File.Delete(backupPath);
                    System.IO.File.Move(restorePath, backupPath);

                    File.Delete(backupPath2);
                    System.IO.File.Move(restorePath2, backupPath2);

                    File.Delete(backupPath3);
                    System.IO.File.Move(restorePath3, backupPath3);

                    File.Delete(backupPath4);
                    System.IO.File.Move(restorePath4, backupPath4);

                    xml = ktempFile;
                    xml2 = ktempFile2;
                    retValue = true;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed. retValue stays false, so SplitFile falls back
                // to the older readers.
                APLog.PrintEx("FW", APLog.LogLevel.Error, "★ex=" + ex.ToString());
            }
            finally
            {
                if (ktempFs != null)
                {
                    ktempFs.Dispose();
                }
                if (ktempFs2 != null)
                {
                    ktempFs2.Dispose();
                }
                if (ktempFs3 != null)
                {
                    ktempFs3.Dispose();
                }
                if (ktempFs4 != null)
                {
                    ktempFs4.Dispose();
                }
                if (ofsReport != null)
                {
                    ofsReport.Dispose();
                }
                if (ofsReport2Xml != null)
                {
                    ofsReport2Xml.Dispose();
                }
                if (dfs != null)
                {
                    dfs.Dispose();
                }
            }
            return retValue;
        }
        #endregion
        #endregion
        #region ファイル削除
        /// <summary>
        /// ファイルを削除
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>true 成功 false 失敗</returns>
        public bool DeleteFile(string path)
        {
            // A path that does not exist counts as success. Only an exception from File.Delete
            // gives false.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.DeleteFile(path)");
                try
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.DeleteFile(path) ★ex=" + ex.ToString());
                    return false;
                }
            }
        }
        #endregion
        #region ケーパビリティファイル入れ替え
        /// <summary>
        /// ケーパビリティファイルを入れ替えて、ファームアップが出来るかどうか判定する
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>true 成功 false 失敗</returns>
        public bool ChangeCapabilityFile(string path)
        {
            // Replaces the pending table with the entries from path, drops special models, and
            // merges and saves through Update. path is deleted only after the save succeeds, and a
            // path that does not exist changes nothing and returns true.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.ChangeCapabilityFile(path)");
                try
                {
                    if (File.Exists(path))
                    {
                        //ケーパビリティ情報を入れ替える
                        _xmlInfoDictionaryTemp.Clear();
                        // Any entries queued by AddTemp are discarded here. If the file cannot be
                        // read, LoadFile returns an empty table, and the merge below still runs
                        // and rewrites the saved file.
                        _xmlInfoDictionaryTemp = LoadFile(path);

                        List<string> removeList = new List<string>();
                        foreach (KeyValuePair<string, CapabilityInfoItem> kvp in _xmlInfoDictionaryTemp)
                        {
                            string dispKey;
                            float version;
                            // The version tested here is the one in the replacement file. Update,
                            // by contrast, tests the stored version.
                            if (SplitKey(kvp.Key, out dispKey, out version))
                            {
                                // Special models at version 9.00 or above are dropped from the
                                // replacement set before the merge, so the stored entries for them
                                // remain.
                                if (this.CheckSpecialDispCatalogName(dispKey, version))
                                {
                                    //特殊な機種が入っていたら、ケーパビリティをキャンセルして検索対象から除外する
                                    removeList.Add(kvp.Key);
                                }
                            }
                        }

                        foreach (string key in removeList)
                        {
                            // The keys are collected first and removed afterwards, because a
                            // dictionary cannot change while it is being enumerated.
                            if (_xmlInfoDictionaryTemp.ContainsKey(key))
                            {
                                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.ChangeCapabilityFile(path) Delete Capability = " + key);
                                _xmlInfoDictionaryTemp.Remove(key);
                            }
                        }

                        //ケーパ情報を更新する
                        if (!Update())
                        {
                            // When Update fails, the replacement file stays on disk.
                            return false;
                        }

                        File.Delete(path);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.ChangeCapabilityFile() ★ex=" + ex.ToString());
                    return false;
                }
            }
        }
        #endregion
        #endregion
        #region メソッド（非公開）

        #region SQLServerバージョン取得
        /// <summary>
        /// SQLServerバージョンの取得
        /// </summary>
        /// <returns>true 成功 false 失敗</returns>
        private string[] GetSqlServerVersion()
        {
            APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.GetSqlServerVersion()");
            SQLiteDBConnection dbConnection = null;
            SQLiteCommand cmd = null;
            SQLiteDataReader reader = null;
            string[] ver = null;
            // This array is always returned and never null. A slot stays null when the query
            // fails, returns DBNull, or has fewer than four parts.
            string[] Version = new string[SQLSERVER_VERSION_NUM];

            try
            {

                dbConnection = new SQLiteDBConnection();
                dbConnection.SqlConnection(false);
                // The query text is passed through the connection wrapper as is, and only the
                // first column of the first row is read.
                cmd = new SQLiteCommand("SELECT SERVERPROPERTY('productversion')");

                reader = dbConnection.ExecQuery(cmd, 0, 1000);
                reader.Read();
                if (reader[0] != DBNull.Value)
                {
                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.GetSqlServerVersion()" + reader[0].ToString() );
                    ver = reader[0].ToString().Split(new char[] { '.' });
                    
                    // Missing dot-separated parts leave that slot null, and each present part is
                    // zero-padded to 5 digits, e.g. "15.0.2000.5" becomes
                    // "00015","00000","02000","00005".
                    for (int i = 0; i < SQLSERVER_VERSION_NUM; i++)
                    {
                        if (i < ver.Length)
                        {
                            // int.Parse drops any leading zeros before the part is padded again. A
                            // non-numeric part throws, is logged, and leaves the later slots null.
                            int tempInt = int.Parse(ver[i]);
                            Version[i] = tempInt.ToString(_sqlserverVersionDigit);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.GetSqlServerVersion() ★ex=" + ex.ToString());
            }
            finally
            {
                if (dbConnection != null)
                {
                    dbConnection.Disconnect();
                    dbConnection.Dispose();
                }
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return Version;
        }
        #endregion

        /// <summary>
        /// SQLServerバージョンの取得(バックアップファイル)
        /// </summary>
        /// <returns></returns>
        private string[] GetSqlServerVersionBackup(string readString, ref string startKey)
        {
            APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.GetSqlServerVersionBackup()");
            // Reads the four version fields of a V1.40 header at characters 46, 51, 56 and 61,
            // ending at 66, which is _headerSizeASM200V140.
            string[] Version = new string[SQLSERVER_VERSION_NUM];
            try
            {
                for (int i = 0; i < SQLSERVER_VERSION_NUM; i++)
                {
                    // The version fields start after the key, the 20-character version block and
                    // the 10-digit size. Each is 5 chars wide. The int.Parse call exists only to
                    // throw when a field is not numeric, which routes into the catch.
                    Version[i] = readString.Substring(startKey.Length + _versionDigit.Length * SQLSERVER_VERSION_NUM + _sizeDigit.Length + _versionDigit.Length * i, _versionDigit.Length);
                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.GetSqlServerVersionBackup() SQLServerVersion[" + i.ToString() + "]=" + Version[i]);
                    int.Parse(Version[i]);
                }
            }
            catch (Exception)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.GetSqlServerVersionBackup() ★バックアップファイルにSQLServerVersion無し");
                // The result is null rather than a partial array, so SQLServerVersionBackup is
                // null for such files.
                Version = null;
                // Clearing startKey makes the caller's key comparison fail, so a V1.40-keyed file
                // without readable version fields is rejected.
                startKey = string.Empty;
            }
            return Version;
        }
        #endregion

        #region メソッド（非公開）重複チェック
        /// <summary>
        /// ケーパビリティ情報を重複キーを含まない情報取得
        /// </summary>
        private void CheckDuplication()
        {
            APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.CheckDuplication()");
            // Rebuilds the stored table into a new dictionary, comparing entries in enumeration
            // order. Example: keys for A at "1.0" and "1.00" both parse to 1.0, so the one met
            // second is dropped as not newer.
            Dictionary<string, CapabilityInfoItem> tempDic = new Dictionary<string, CapabilityInfoItem>();

            foreach (KeyValuePair<string, CapabilityInfoItem> targetKVP in _xmlInfoDictionary)
            {
                string targetDispKey;
                float targetVersion;
                if (SplitKey(targetKVP.Key, out targetDispKey, out targetVersion))
                {
                    // Keeps one entry per display name: a higher version replaces the kept one,
                    // and an equal or lower version is dropped. Keys that fail SplitKey are
                    // dropped altogether.
                    bool isDuplication = true;
                    foreach (KeyValuePair<string, CapabilityInfoItem> tempKVP in tempDic)
                    {
                        string tempDispKey;
                        float tempVersion;
                        if (SplitKey(tempKVP.Key, out tempDispKey, out tempVersion))
                        {
                            if (targetDispKey == tempDispKey)
                            {
                                // Versions compare as decimal numbers, so "1.10" parses to 1.1 and
                                // counts as older than "1.9".
                                if (targetVersion > tempVersion)
                                {
                                    tempDic.Remove(tempKVP.Key);
                                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.CheckDuplication()　kvp.key=" + targetKVP.Key + " バージョンがTEMPより新しいのでTEMPを削除");
                                    break;
                                }
                                else
                                {
                                    isDuplication = false;
                                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.CheckDuplication() kvp.key=" + targetKVP.Key + " バージョンがTEMPより古いのでTEMPに追加しない");
                                    break;
                                }
                            }
                        }
                    }
                    if (isDuplication)
                    {
                        tempDic.Add(targetKVP.Key, targetKVP.Value);
                    }
                }
            }
            _xmlInfoDictionary = tempDic;
        }
        #endregion

        /// <summary>
        /// 特殊な機種かどうかをチェックする
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <returns>true 特殊機種 false その他</returns>
        public bool CheckSpecialDispCatalogName(string dispCatalogName)
        {
            // For these models the stored version is looked up, and -1 (not found) never reaches
            // 9.00.
            if (dispCatalogName.Contains("SF539") || dispCatalogName.Contains("SF538") || dispCatalogName.Contains("SF549") || dispCatalogName.Contains("SF548") ||
                                   dispCatalogName.Contains("SFV481") || dispCatalogName.Contains("SFN480") || 
                                   dispCatalogName.Contains("SC385") || dispCatalogName.Contains("SP305"))
            {
                // GetXmlVersion matches the stored display name exactly, so a name containing one
                // of these codes that is not stored under that exact name gives -1.
                float version = GetXmlVersion(dispCatalogName);
                if (version >= 9.00f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 特殊な機種かどうかをチェックする
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <returns>true 特殊機種 false その他</returns>
        public bool CheckSpecialDispCatalogName(string dispCatalogName, float xmlVersion)
        {
            // Applies the same name test without a lookup. The caller supplies the version: Update
            // passes the stored one, and ChangeCapabilityFile passes the one from the replacement
            // file.
            if (dispCatalogName.Contains("SF539") || dispCatalogName.Contains("SF538") || dispCatalogName.Contains("SF549") || dispCatalogName.Contains("SF548") ||
                                  dispCatalogName.Contains("SFV481") || dispCatalogName.Contains("SFN480") ||
                                  dispCatalogName.Contains("SC385") || dispCatalogName.Contains("SP305"))
            {
                if (xmlVersion >= 9.00f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// XMLバージョンを取得する
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <returns>XMLバージョン</returns>
        public float GetXmlVersion(string dispCatalogName)
        {
            // This takes the shared lock, which is reentrant, so Update and
            // CheckSpecialDispCatalogName can call it while they already hold the lock.
            lock (_syncRoot)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.Add()");
                // Returns the version of the first stored entry with an exactly equal display
                // name. Pending entries are not consulted.
                foreach (KeyValuePair<string, CapabilityInfoItem> xmlKVP in _xmlInfoDictionary)
                {
                    string targetDispKey;
                    float targetVersion;
                    if (SplitKey(xmlKVP.Key, out targetDispKey, out targetVersion))
                    {
                        if (targetDispKey == dispCatalogName)
                        {
                            return targetVersion;
                        }
                    }
                }
                // -1 means that no stored entry has this display name.
                return -1f;
            }
        }

        /// <summary>
        /// 機種リストマスタファイルの実機種名とシステムリストの機種名のチェック
        /// </summary>
        /// <param name="dispCatalogName">機種名 キー1</param>
        /// <param name="version">バージョン</param>
        /// <param name="catalogName">実機種名</param>
        /// <returns>true OK false NG</returns>
        public bool CheckRealName(string dispCatalogName, string version, string catalogName)
        {
            // Checks only the stored table, by the exact key for the name and the cut version.
            // Pending entries from AddTemp do not count until Update merges them.
            lock (_syncRoot)
            {
                APLog.Print("Common", APLog.LogLevel.Error, "CapabilityInfoCommon.CheckRealName()");
                if (dispCatalogName == null)
                {
                    // Only dispCatalogName is checked for null. A null catalogName throws
                    // NullReferenceException at the trimming below.
                    throw new ArgumentNullException("dispCatalogName");
                }

                string tempName = catalogName;
                foreach (string str in _excludeChars)
                {
                    tempName = tempName.TrimStart(str.ToCharArray());
                }
                // This is the same normalization AddTemp applies to RealName, so "WV-ABC100X"
                // compares as "ABC100".
                tempName = Regex.Replace(tempName, SUFFIX_PATTERN, "");

                string key = MakeKey(dispCatalogName, version);
                if (_xmlInfoDictionary.ContainsKey(key))
                {
                    CapabilityInfoItem item = _xmlInfoDictionary[key];
                    // Without a stored real name, a partial match on the display name is accepted.
                    // With one, the normalized name must match it exactly.
                    if (string.IsNullOrEmpty(item.RealName))
                    {
                        // Example without a stored real name: the display name "ABC100-Cam"
                        // accepts catalogName "WV-ABC100", because the normalized "ABC100" is
                        // contained in it.
                        if (item.Name.Contains(tempName))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if(item.RealName == tempName)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        #region ケーパビリティ情報をディクショナリーで取得
        /// <summary>
        /// ケーパビリティ情報をディクショナリーで取得
        /// </summary>
        /// <returns>ケーパビリティ情報のディクショナリー</returns>
        public Dictionary<string, string> GetCapability()
        {
            // Builds a name-to-version map from the stored keys, keeping the first entry for each
            // name.
            lock (_syncRoot)
            {
                // 機種名 - バージョン
                Dictionary<string, string> ret = new Dictionary<string, string>();
                foreach (KeyValuePair<string, CapabilityInfoItem> kvp in _xmlInfoDictionary)
                {
                    string catalogName = kvp.Key;
                    // A key with no version part reports "1.00".
                    string version = "1.00";

                    string[] delimiter = new string[] { _delimiter };
                    // Example: "ABC<delimiter>2.3" gives ABC and "2.3". "ABC<delimiter>" splits
                    // into a single piece, keeps the default "1.00", and loses the delimiter text
                    // through Replace.
                    string[] keyvalue = kvp.Key.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                    if (keyvalue.Length > 1)
                    {
                        catalogName = keyvalue[0];
                        version = keyvalue[1];
                    }
                    else if (catalogName.Contains(_delimiter))
                    {
                        catalogName = catalogName.Replace(_delimiter, "");
                    }

                    if (!ret.ContainsKey(catalogName))
                    {
                        ret.Add(catalogName, version);
                    }
                }
                return ret;
            }
        }
        #endregion

        #region メソッド（非公開）

        /// <summary>
        /// 機種名とバージョンを結合したキーを作成
        /// </summary>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="version">バージョン</param>
        /// <returns>キー</returns>
        private string MakeKey(string dispCatalogName, string version)
        {
            // Every store and lookup builds its key here, so a given name and version always give
            // the same key for a given _digit setting.
            string ver = string.Empty;
            // Until Load reads the setting, _digit is 0, so keys made before then keep only the
            // integer part of the version.
            if (!string.IsNullOrEmpty(version))
            {
                ver = version;
                try
                {
                    int dotIndex = ver.IndexOf(".");
                    // A version with no dot, or one that starts with a dot, is kept whole: "3"
                    // stays "3" and ".5" stays ".5".
                    if (dotIndex > 0)
                    {
                        // The version is cut to _digit places after the dot, e.g. "2.345" gives
                        // "2" (0), "2.3" (1) or "2.34" (2). Any other setting keeps it whole. When
                        // the string is too short, Substring throws, and the catch keeps the
                        // partly processed string.
                        switch (_digit)
                        {
                            case 0:
                                ver = ver.Substring(0, dotIndex);
                                break;
                            case 1:
                                ver = ver.Substring(0, dotIndex + 2);
                                break;
                            // Example: with _digit 2, "2.3" is shorter than dotIndex + 3 = 4
                            // characters, so Substring throws and the key keeps "2.3". Keys for
                            // "2.3" and "2.30" then differ.
                            case 2:
                                ver = ver.Substring(0, dotIndex + 3);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.MakeKey() ★ex=" + ex.ToString());
                }
            }
            // An empty version still appends the delimiter, giving "name<delimiter>". Prefix
            // searches depend on this.
            return string.Format(null, "{0}{1}{2}", dispCatalogName, CapabilityInfoManager._delimiter, ver);
        }

        /// <summary>
        /// 機種名とバージョンを結合したキーを機種名とバージョンに分ける
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="dispCatalogName">機種名</param>
        /// <param name="version">バージョン</param>
        /// <returns>true 成功 false 失敗</returns>
        private bool SplitKey(string key, out string dispCatalogName, out float version)
        {
            // Reverses MakeKey for merging and version checks. A false result makes
            // CheckDuplication, CheckXmlInfo, Update and GetXmlVersion skip the key.
            bool retCode = false;

            string[] delimiter = new string[] { _delimiter };
            dispCatalogName = null;
            version = 0.00f;
            try
            {
                // With RemoveEmptyEntries, a key like "<delimiter>2.3" splits into one piece, so
                // it is read as the name "2.3" with version 0. A name that itself contains the
                // delimiter gives three pieces and fails.
                string[] keyvalue = key.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                if (keyvalue.Length == 2)
                {
                    dispCatalogName = keyvalue[0];

                    // The unescaped "." matches any character, so the leading numeric part is
                    // taken, e.g. "2.34a" gives 2.34. Parsing uses the ja-JP culture, with "." as
                    // the decimal mark.
                    Regex r = new Regex(@"^[0-9]+(.[0-9]+)?");
                    Match m = r.Match(keyvalue[1]);
                    // A version like "v2" fails the pattern, which rejects the whole key, while
                    // "10" parses as 10.
                    if (m.Success && float.TryParse(m.Value, NumberStyles.Float | NumberStyles.AllowThousands, new CultureInfo("ja-JP"), out version))
                    {
                        retCode = true;
                    }
                }
                else if (keyvalue.Length == 1)
                {
                    // A key "name<delimiter>" with an empty version lands here and is given
                    // version 0, so any real version of the same name beats it.
                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.SplitKey() バージョンなし name=" + keyvalue[0]);
                    dispCatalogName = keyvalue[0];
                    version = 0.00f;
                    retCode = true;
                }
                else
                {
                    APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.SplitKey() キー不正 key=" + key);
                }
            }
            catch (Exception ex)
            {
                APLog.Print("FW", APLog.LogLevel.Error, "CapabilityInfoManager.SplitKey() ★ex=" + ex.ToString());
            }
            return retCode;
        }

        #endregion
    }
}
