/*
 * Keeps an in-memory catalog of recorder capability entries and answers whether a model, a
 * capability key or a listed value is registered. Each entry holds a model name, a version and raw
 * "key=value" text. Entries live in two dictionaries keyed by a normalized name joined to a
 * version trimmed to a configured number of decimals: a main set that Load fills from two XML
 * files, and a pending set of staged additions. Every public operation normalizes the incoming
 * name the same way, so adding and querying agree on keys. Update merges the pending set into the
 * main set, keeps only the highest version per name, and the parameterless overload writes the
 * result back to the primary XML file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
  /// <summary>
  /// Singleton reached through Instance. The constructor only creates empty dictionaries, so Load
  /// must run before lookups can return anything from the files.
  /// </summary>
  public class RecCapabilityInfoManager
  {
    #region ★Const Parameters ☆
    public const string CAMERA_TYPE = "RC002";
    public const string CAMERA_TYPE_NUM_FISHEYECAMERA = "2";
    #endregion

    #region ★Private Parameters ☆
    /// <summary>
    /// Separator placed between the normalized name and the trimmed version in every dictionary
    /// key, e.g. "ABC" and "1.5" give "ABC&lt;delimiter&gt;1.5". SplitKey splits on it so entries
    /// can be compared by name and version.
    /// </summary>
    private const string _delimiter = "<delimiter>";
    private const string SUFFIX_PATTERN = "[A-Z]*$";

    /// <summary>
    /// Guards both dictionaries and _digit, and also backs singleton creation. Monitor locks are
    /// reentrant, so ChangeCapabilityFile can call Update while it already holds this lock.
    /// </summary>
    private static object _syncRoot = new object();
    private static RecCapabilityInfoManager  _recCapabilityManager;
    /// <summary>
    /// Primary file. Load reads it first, so it wins over the secondary file for identical keys,
    /// and it is the only file the parameterless Update writes. Its subfolder is one of two paths
    /// picked by RegistryMove.FileMoveInstallPass.
    /// </summary>
    private static string _fileName =
        System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + RegistryMove.FileMoveInstallPass("\\Lorvolin\\ASM300",
                        "\\garsaVik\\ASM300")
        + "\\RecCapabilityinfo.xml";
    /// <summary>
    /// Secondary file. It is only read, by Load, after the primary one.
    /// </summary>
    private static string _fileNameB =
        ConstantManager.GetApplicationXmlPath() + "\\RecCapabilityinfo.xml";

    #region // 接頭辞削除対象
    /// <summary>
    /// Each entry is passed to TrimStart as a character set, so any leading run of those characters
    /// is stripped, not only the exact prefix; e.g. "WV-ABC" becomes "ABC". The sets are applied
    /// one after another in this order.
    /// </summary>
    private string[] _excludeChars = new[] { "WV-", "DG-", "**-", 
                                              "WJ-", "BB-", "RP-", "*" };
    #endregion
    #region // 置換対象
    private const string GARSAVIK_AUTO = "garsaVik_Auto";
    private const string GARSAVIK_MANUAL = "garsaVik_Manual";
    #endregion
    #region // key:機種名 value=data(traclog無しGetCapa)
    /// <summary>
    /// Keys are MakeKey strings. After Load or Update, CheckDuplication leaves at most one entry
    /// per name, and that entry has the highest version.
    /// </summary>
    private Dictionary<string, RecCapabilityInfoItem> _xmlInfoDictionary;
    #endregion
    #region // key:機種名 value=data(traclogGetCapa かつ 通常でない場合)
    /// <summary>
    /// Staged entries from Add, AddTemp or ChangeCapabilityFile. The Contains lookups consult this
    /// set alongside the main set, and Update merges it and then empties it.
    /// </summary>
    private Dictionary<string, RecCapabilityInfoItem> _xmlInfoDictionaryTemp;
    #endregion

    #region // 判定時バージョンを含む場合の小数点以下桁数 (0～2桁で設定)
    /// <summary>
    /// MakeKey applies this to every version: with 1, "2.345" becomes "2.3"; with 0, it becomes
    /// "2". It stays 0 until Load reads it from configuration, so keys built before Load keep only
    /// the integer part.
    /// </summary>
    private int _digit;
    #endregion
    #endregion

    #region ★Constructor/Destructor ☆
    private RecCapabilityInfoManager()
    {
      _xmlInfoDictionary = new Dictionary<string, RecCapabilityInfoItem>();
      _xmlInfoDictionaryTemp = new Dictionary<string, RecCapabilityInfoItem>();
    }
    ~RecCapabilityInfoManager()
    {
    }
    #endregion

    #region ★Public Parameters ☆
    /// <summary>
    /// xmlファイルパス取得
    /// </summary>
    public static string FileName
    {
      get { return _fileName; }
    }
    /// <summary>
    /// xmlファイルパス取得(B側)
    /// </summary>
    public static string FileNameBase
    {
      get { return _fileNameB; }
    }
    #endregion

    #region ★Public Function ☆
    /// <summary>
    /// Capabilityのファイルを読み込む
    /// </summary>
    public void Load()
    {
      lock (_syncRoot)
      {
        System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.MaxHigh, "Start");

        try
        {
          // Both sets are emptied before reading, so entries from an earlier load or from staging
          // do not survive a reload.
          _xmlInfoDictionary.Clear();
          _xmlInfoDictionaryTemp.Clear();
          // This must be set before LoadFile, because MakeKey uses it to build every key read from
          // the files.
          _digit = ConstantManager.Instance.GetAsInt("CapabilityVersionDigit");

          // The primary file's items come first in the combined list, so an identical key from the
          // secondary file is ignored.
          _xmlInfoDictionary = LoadFile(_fileName, _fileNameB);
          // Across both files, only the highest version of each name survives.
          CheckDuplication();
        }
        catch (Exception ex)
        {
          APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.High, "ex=" + ex.ToString());
        }
        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.MaxHigh, "End");
      }
    }

    /// <summary>
    /// Double-checked creation under _syncRoot. The new instance stays empty until Load is called.
    /// </summary>
    public static RecCapabilityInfoManager Instance
    {
      get
      {
        if (_recCapabilityManager == null)
        {
          lock (_syncRoot)
          {
            if (_recCapabilityManager == null)
            {
              _recCapabilityManager = new RecCapabilityInfoManager();
            }
          }
        }

        return _recCapabilityManager;
      }
    }

    /// <summary>
    /// 機種名の判定結果を取得する
    /// </summary>
    public bool IsRecCapabilityName(string name)
    {
      // Returns true when the name contains either marker anywhere, e.g. "xgarsaVik_Manual2". A
      // null or empty name returns false.
      if (!string.IsNullOrEmpty(name))
      {
        if (name.Contains((GARSAVIK_AUTO))
           || name.Contains((GARSAVIK_MANUAL)))
        {
          return true;
        }
      }

      return false;
    }
    public string IsRecCapabilityNameSuffix(string name)
    {
      try
      {
        // Returns the text after the first marker occurrence, e.g. "xgarsaVik_Auto01" gives "01".
        // Empty is returned when neither marker is present or name is null.
        if (name?.Contains((GARSAVIK_AUTO)) == true)
        {
          int i = name.IndexOf(GARSAVIK_AUTO);
          return name.Substring(i + GARSAVIK_AUTO.Length);
        }
        if (name?.Contains((GARSAVIK_MANUAL)) == true)
        {
          int i = name.IndexOf(GARSAVIK_MANUAL);
          return name.Substring(i + GARSAVIK_MANUAL.Length);
        }
      }
      catch (Exception ex)
      {
        APLog.PrintEx("FW", APLog.LogLevel.High, "ex=" + ex.ToString());
      }
      return string.Empty;
    }
    public string GetRecCapabilityName()
    {
      // Returns the manual marker, which IsRecCapabilityName recognizes.
      return GARSAVIK_MANUAL;
    }


    /// <summary>
    /// Stores or replaces an entry in both the main set and the pending set. The name is normalized
    /// first, so lookups made with the raw display name find the entry.
    /// </summary>
    public void Add(string dispCatalogName, string version, string data)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "[" + dispCatalogName + "]");

        // This normalization must match the lookup methods exactly, or the keys stop matching. A
        // null name throws from TrimStart.
        foreach (string str in _excludeChars)
        {
          dispCatalogName = dispCatalogName.TrimStart(str.ToCharArray());
        }
        dispCatalogName = RemoveAdditionalInformation(dispCatalogName);

        string key = MakeKey(dispCatalogName, version);

        // An entry with the same key is dropped from both sets, so the Add calls below cannot
        // throw on a duplicate key. Entries with the same name but another version stay until
        // CheckDuplication or Update resolves them.
        if (_xmlInfoDictionary.ContainsKey(key))
        {
          _xmlInfoDictionary.Remove(key);
        }

        if (_xmlInfoDictionaryTemp.ContainsKey(key))
        {
          _xmlInfoDictionaryTemp.Remove(key);
        }

        RecCapabilityInfoItem newItem = new RecCapabilityInfoItem();
        newItem.Name = dispCatalogName;
        newItem.Version = version;
        newItem.Data = data;
        //★ RECでのみ使用するので事前処理を行っておく
        (newItem.ConvertedData) = SplitString(data);
        // The same item object is shared by both sets.
        _xmlInfoDictionary.Add(key, newItem);
        _xmlInfoDictionaryTemp.Add(key, newItem);
      }
    }

    /// <summary>
    /// Stages an entry only in the pending set, where it waits for the next Update to merge it.
    /// Meanwhile the Contains lookups see it, but Get does not.
    /// </summary>
    public void AddTemp(string dispCatalogName, string version, string data)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "[" + dispCatalogName + "]");

        foreach (string str in _excludeChars)
        {
          dispCatalogName = dispCatalogName.TrimStart(str.ToCharArray());
        }
        dispCatalogName = RemoveAdditionalInformation(dispCatalogName);

        string key = MakeKey(dispCatalogName, version);

        if (_xmlInfoDictionaryTemp.ContainsKey(key))
        {
          _xmlInfoDictionaryTemp.Remove(key);
        }

        RecCapabilityInfoItem newItem = new RecCapabilityInfoItem();
        newItem.Name = dispCatalogName;
        newItem.Version = version;
        newItem.Data = data;
        (newItem.ConvertedData) = SplitString(data);
        _xmlInfoDictionaryTemp.Add(key, newItem);
      }
    }

    /// <summary>
    /// Removes only the exact name-and-version key from both sets. A null or empty version builds a
    /// key with no version part, so no versioned entry is removed.
    /// </summary>
    public void Delete(string dispCatalogName, string version)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "[" + dispCatalogName + "]");

        foreach (string str in _excludeChars)
        {
          dispCatalogName = dispCatalogName.TrimStart(str.ToCharArray());
        }
        dispCatalogName = RemoveAdditionalInformation(dispCatalogName);

        string key = MakeKey(dispCatalogName, version);

        if (_xmlInfoDictionary.ContainsKey(key))
        {
          _xmlInfoDictionary.Remove(key);
        }

        if (_xmlInfoDictionaryTemp.ContainsKey(key))
        {
          _xmlInfoDictionaryTemp.Remove(key);
        }
      }
    }

    /// <summary>
    /// Discards staged entries and leaves the main set untouched.
    /// </summary>
    public void DeleteTemp()
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, string.Empty);

        if (_xmlInfoDictionaryTemp.Count > 0)
        {
          _xmlInfoDictionaryTemp.Clear();
        }
      }
    }
    /// <summary>
    /// 指定のカタログ名が登録されているか
    /// </summary>
    public bool ContainsDispCatalogName(string dispCatalogName, string version = null)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "[" + dispCatalogName + "]");

        foreach (string str in _excludeChars)
        {
          dispCatalogName = dispCatalogName.TrimStart(str.ToCharArray());
        }
        dispCatalogName = RemoveAdditionalInformation(dispCatalogName);

        // Checks the main set, then the pending set. Without a version, any key containing the
        // normalized name counts, so "ABC" also matches "ABC2<delimiter>1.0".
        if (Contains(_xmlInfoDictionary, dispCatalogName, version)
           || Contains(_xmlInfoDictionaryTemp, dispCatalogName, version))
        {
          return true;
        }

        return false;
      }
    }

    /// <summary>
    /// 指定のカタログ名とキーが登録されているか
    /// </summary>
    public bool ContainsKey(string dispCatalogName, string key, string version = null)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "[" + dispCatalogName + "] key=" + key);

        foreach (string str in _excludeChars)
        {
          dispCatalogName = dispCatalogName.TrimStart(str.ToCharArray());
        }
        dispCatalogName = RemoveAdditionalInformation(dispCatalogName);

        // Returns true when the chosen entry's parsed data has the capability key. Contains
        // describes how a missing version selects the entry.
        if (Contains(_xmlInfoDictionary, dispCatalogName, version, key)
           || Contains(_xmlInfoDictionaryTemp, dispCatalogName, version, key))
        {
          return true;
        }

        return false;
      }
    }

    /// <summary>
    /// 指定のカタログ名とキー、値が登録されているか
    /// </summary>
    public bool ContainsValue(string dispCatalogName, string key, string value, string version = null)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "[" + dispCatalogName + "], key=" + key + ", value=" + value);

        foreach (string str in _excludeChars)
        {
          dispCatalogName = dispCatalogName.TrimStart(str.ToCharArray());
        }
        dispCatalogName = RemoveAdditionalInformation(dispCatalogName);
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "⇒[" + dispCatalogName +"]");

        // The value must equal one of the trimmed, comma-separated items stored under the key;
        // e.g. stored "a, b" matches "b" but not "a, b".
        if (Contains(_xmlInfoDictionary, dispCatalogName, version, key, value)
           || Contains(_xmlInfoDictionaryTemp, dispCatalogName, version, key, value))
        {
          return true;
        }
        
        return false;
      }
    }

    /// <summary>
    /// 指定のカタログ名とキーに該当する値(data)を取得する
    /// </summary>
    public bool Get(string dispCatalogName, string key, out string[] arrayData, string version = null)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "[" + dispCatalogName + "], key=" + key);
        arrayData = null;

        foreach (string str in _excludeChars)
        {
          dispCatalogName = dispCatalogName.TrimStart(str.ToCharArray());
        }
        dispCatalogName = RemoveAdditionalInformation(dispCatalogName);

        // Only the main set is read here, so staged entries are never returned.
        if (!string.IsNullOrEmpty(version))
        {
          string target = MakeKey(dispCatalogName, version);
          if (_xmlInfoDictionary.ContainsKey(target)
             && _xmlInfoDictionary[target].ConvertedData.ContainsKey(key))
          {
            string inData = _xmlInfoDictionary[target].ConvertedData[key];
            // The stored text is split on commas and each part is trimmed; e.g. " 1, 2 " gives "1"
            // and "2".
            arrayData = inData.Split(',');
            for (int i = 0; i < arrayData.Length; i++)
            {
              arrayData[i] = arrayData[i].Trim();
            }
            return true;
          }
        }
        else
        {
          // Without a version, the first key in dictionary order that contains the name decides
          // the result. If that entry lacks the capability key, the search stops and returns false
          // even when a later matching key has it.
          foreach (string str in _xmlInfoDictionary.Keys)
          {
            if (str.Contains(dispCatalogName))
            {
              if (!_xmlInfoDictionary[str].ConvertedData.ContainsKey(key)) break;

              string inData = _xmlInfoDictionary[str].ConvertedData[key];
              arrayData = inData.Split(',');
              for (int i = 0; i < arrayData.Length; i++)
              {
                arrayData[i] = arrayData[i].Trim();
              }
              return true;
            }
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Capabilityのファイルを更新する
    /// </summary>
    public bool Update()
    {
      lock (_syncRoot)
      {
        string fileName = null;
        Dictionary<string, RecCapabilityInfoItem> xmlInfoDictionary = null;
        // The merge runs first. The returned dictionary is the live main set, not a copy.
        bool bRet = Update(out fileName, out xmlInfoDictionary);
        if (bRet)
        {
          // Values are written as an array in dictionary order, and FileMode.Create replaces any
          // earlier content of the primary file. A write failure only makes the result false; the
          // in-memory merge and the emptied pending set remain.
          try
          {
            RecCapabilityInfoItem[] items = new RecCapabilityInfoItem[xmlInfoDictionary.Count];
            int index = 0;
            foreach (KeyValuePair<string, RecCapabilityInfoItem> value in xmlInfoDictionary)
            {
              items[index++] = value.Value;
            }
            XmlSerializer xs = new XmlSerializer(typeof(RecCapabilityInfoItem[]));
            FileStream os = new FileStream(fileName, FileMode.Create);
            xs.Serialize(os, items);
            os.Close();
          }
          catch (Exception) { bRet = false; }
        }
        return bRet;
      }
    }

    /// <summary>
    /// Capabilityのファイルを更新する
    /// </summary>
    public bool Update(out string fileName, out Dictionary<string, RecCapabilityInfoItem> xmlInfoDictionary)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "Start");

        try
        {
          // The pending set is first collapsed to one entry per name, so each pending name meets
          // the main set only once.
          CheckXmlInfo();
          
          foreach (var item in _xmlInfoDictionaryTemp)
          {
            string key1;
            float version1;
            // A pending key that SplitKey rejects skips the version comparison and is still added
            // below, after which CheckDuplication drops it.
            if (SplitKey(item.Key, out key1, out version1))
            {
              foreach (var item2 in _xmlInfoDictionary)
              {
                string key2;
                float version2;
                if (SplitKey(item2.Key, out key2, out version2))
                {
                  // Only the first main entry with the same name is compared. E.g. a pending 2.0
                  // against a main 1.0 removes the 1.0 entry, while a pending 0.5 leaves the 1.0
                  // in place.
                  if (key1 == key2)
                  {
                    if (version1 > version2)
                    {
                      //バージョンが新しい場合はコレクションを一旦削除D側も処理しやすい様に削除
                      _xmlInfoDictionary.Remove(item2.Key);
                    }
                    // Leaving the loop right after the Remove keeps the enumeration of
                    // _xmlInfoDictionary from continuing over a modified collection.
                    break;
                  }
                }
              }
            }
            //上記で削除してたら下記の処理で辞書を作り直す
            if (!_xmlInfoDictionary.ContainsKey(item.Key))
            {
              // A pending key equal to an existing main key is not added, so the main entry is
              // kept. A lower pending version is added here and then removed again by
              // CheckDuplication.
              _xmlInfoDictionary.Add(item.Key, item.Value);
            }
          }
          CheckDuplication();
          _xmlInfoDictionaryTemp.Clear();
          APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "End");
          // Callers receive the primary path and the live dictionary, which the parameterless
          // Update serializes.
          fileName = _fileName;
          xmlInfoDictionary = _xmlInfoDictionary;
          return true;
        }
        catch (Exception ex)
        {
          APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "★ex=" + ex.ToString());
          fileName = null;
          xmlInfoDictionary = null;
          return false;
        }
      }
    }

    /// <summary>
    /// C側ファイルの削除
    /// </summary>

    public bool DeleteFile(string path)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, string.Empty);
        try
        {
          // A missing file counts as success.
          if (File.Exists(path))
          {
            File.Delete(path);
          }
          return true;
        }
        catch (Exception ex)
        {
          APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "★ex=" + ex.ToString());
          return false;
        }
      }
    }
    /// <summary>
    /// C側追加機器ファイル切り替え
    /// </summary>
    public bool ChangeCapabilityFile(string path)
    {
      lock (_syncRoot)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, string.Empty);
        try
        {
          // If the file does not exist, nothing changes and true is returned.
          if (File.Exists(path))
          {
            //リセット
            _xmlInfoDictionaryTemp.Clear();
            //C側読み込み
            _xmlInfoDictionaryTemp = LoadFile(path);
            //D+C側の比較してＤ側に上書き
            if (_xmlInfoDictionaryTemp.Count == 0 || !Update())
            {
              // An empty or unreadable file, or a failed merge, returns false and leaves the file
              // in place. The pending set then holds whatever was read from it.
              return false;
            }
            // The file is deleted only after its entries have been merged and written to the
            // primary file.
            File.Delete(path);
          }
          return true;
        }
        catch (Exception ex)
        {
          APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "★ex=" + ex.ToString());
          return false;
        }
      }
    }
    #endregion

    #region ★inner Function ☆
    /// <summary>
    /// キーと結果を辞書に入れる。
    /// XMLのキー。
    /// XMLファイルからstringへいれる
    /// </summary>
    static private Dictionary<string, string> SplitString(string cgiRetStr)
    {
      var dic = new Dictionary<string, string>();

      // ★プロパティ名と値の間は「=」で区切られていることが前提
      var splitNewline = new string[] { "\r\n", "\n" };
      var splitEqual = new string[] { "=" };
      // Lines are split on CRLF or LF, and blank lines disappear.
      var strLines = cgiRetStr.Split(splitNewline, StringSplitOptions.RemoveEmptyEntries);

      foreach (var strLine in strLines)
      {
        // Splitting on every "=" with empty parts removed means "a=b=c" gives key "a" and value
        // "b". "a==b" also gives "a" and "b", and "=b" has one part and is skipped.
        var keyValue = strLine.Split(splitEqual, StringSplitOptions.RemoveEmptyEntries);
        // For a repeated key, the first line wins.
        if ((keyValue.Length >= 2) && !dic.ContainsKey(keyValue[0].Trim()))
        {
          dic.Add(keyValue[0].Trim(), keyValue[1].Trim());
        }
      }

      return dic;
    }

    /// <summary>
    /// XMLを読込む
    /// </summary>
    private Dictionary<string, RecCapabilityInfoItem> LoadFile(string fileName)
    {
      // Returns an empty dictionary when the file is missing or cannot be deserialized, because
      // the exception is only logged.
      Dictionary<string, RecCapabilityInfoItem> dic = new Dictionary<string, RecCapabilityInfoItem>();
      FileStream fs = null;

      try
      {
        XmlSerializer xs = new XmlSerializer(typeof(RecCapabilityInfoItem[]));
        fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
        RecCapabilityInfoItem[] items = (RecCapabilityInfoItem[])xs.Deserialize(fs);
        foreach (RecCapabilityInfoItem item in items)
        {
          var key = MakeKey(item.Name, item.Version);
          // For duplicate name-and-version keys within one file, the first item is kept.
          if (!dic.ContainsKey(key))
          {
            (item.ConvertedData) = SplitString(item.Data);
            dic.Add(key, item);
          }
        }
      }
      catch (Exception ex)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "★ex=" + ex.ToString());
      }
      finally
      {
        if (fs != null)
        {
          fs.Close();
        }
      }
      return dic;
    }

    private Dictionary<string, RecCapabilityInfoItem> LoadFile(string fileNameA, string fileNameB)
    {
      Dictionary<string, RecCapabilityInfoItem> dic = new Dictionary<string, RecCapabilityInfoItem>();
      List<RecCapabilityInfoItem> listAll = new List<RecCapabilityInfoItem>();

      // A missing or unreadable file is skipped, and the other file is still read.
      if (File.Exists(fileNameA))
      {
        FileStream fs = null;
        try
        {
          XmlSerializer xs = new XmlSerializer(typeof(RecCapabilityInfoItem[]));
          fs = new FileStream(fileNameA, FileMode.Open, FileAccess.Read);
          var list = new List<RecCapabilityInfoItem>((RecCapabilityInfoItem[])xs.Deserialize(fs));
          listAll.AddRange(list);
        }
        catch (Exception ex)
        {
          APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "★ex=" + ex.ToString());
        }
        finally
        {
          if (fs != null)
          {
            fs.Close();
          }
        }
      }
      
      if (File.Exists(fileNameB))
      {
        FileStream fs = null;
        try
        {
          XmlSerializer xs = new XmlSerializer(typeof(RecCapabilityInfoItem[]));
          fs = new FileStream(fileNameB, FileMode.Open, FileAccess.Read);
          var list = new List<RecCapabilityInfoItem>((RecCapabilityInfoItem[])xs.Deserialize(fs));
          listAll.AddRange(list);
        }
        catch (Exception ex)
        {
          APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "★ex=" + ex.ToString());
        }
        finally
        {
          if (fs != null)
          {
            fs.Close();
          }
        }
      }

      // For a key present in both files, the primary file's item is kept, because its items come
      // first.
      try
      {
        foreach (RecCapabilityInfoItem item in listAll)
        {
          var key = MakeKey(item.Name, item.Version);
          if (!dic.ContainsKey(key))
          {
            (item.ConvertedData) = SplitString(item.Data);
            dic.Add(key, item);
          }
        }
      }
      catch (Exception ex)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "★ex=" + ex.ToString());
      }
      return dic;
    }

    /// <summary>
    /// Rebuilds the main set so that each name keeps only its highest version; e.g.
    /// "A&lt;delimiter&gt;1.0" and "A&lt;delimiter&gt;2.0" leave only the 2.0 entry. On equal
    /// versions, the entry met first in enumeration order stays. Keys that SplitKey rejects are
    /// dropped.
    /// </summary>
    private void CheckDuplication()
    {
      APLog.PrintEx("FW", APLog.LogLevel.MaxLow, string.Empty);

      Dictionary<string, RecCapabilityInfoItem> dic = new Dictionary<string, RecCapabilityInfoItem>();

      foreach (var item in _xmlInfoDictionary)
      {
        string key1;
        float version1;
        if (SplitKey(item.Key, out key1, out version1))
        {
          bool bAdd = true;
          foreach (var dicItem in dic)
          {
            string key2;
            float version2;
            if (SplitKey(dicItem.Key, out key2, out version2))
            {
              //Name一致
              if (key1 == key2)
              {
                //バージョンが古い場合は既存のもは削除
                if (version1 > version2)
                {
                  // Breaking right after the Remove stops the enumeration of dic once it has been
                  // modified.
                  dic.Remove(dicItem.Key);
                  APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "kvp.key=" + item.Key + " バージョンがTEMPより新しいのでTEMPを削除");
                  break;
                }
                //バージョンが新しい場合は辞書作らない
                else
                {
                  bAdd = false;
                  APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "kvp.key=" + item.Key + " バージョンがTEMPより古いのでTEMPに追加しない");
                  break;
                }
              }
            }
          }
          //バージョンが古い場合から呼ばれる
          if (bAdd)
          {
            dic.Add(item.Key, item.Value);
          }
        }
      }
      _xmlInfoDictionary = dic;
    }

    /// <summary>
    /// Builds the key as name, delimiter, trimmed version. A null or empty version leaves the
    /// version part empty.
    /// </summary>
    private string MakeKey(string dispCatalogName, string version)
    {
      //varsion→バージョンで不変
      string outVersion = string.Empty;
      if (!string.IsNullOrEmpty(version))
      {
        outVersion = version;
        try
        {
          //無い場合はそのまま返す
          int index = outVersion.IndexOf(".");
          // A version without a dot, or one starting with ".", is left untouched. E.g. with _digit
          // 2, "1.234" becomes "1.23".
          if (index > 0)
          {
            switch (_digit)
            {
              case 0: outVersion = outVersion.Substring(0, index); break;
              case 1: outVersion = outVersion.Substring(0, index + 2); break;
              // Values outside 0 to 2 keep the whole version. If fewer decimals exist than
              // requested, as with _digit 2 and "1.2", Substring throws, the exception is logged,
              // and the full version is kept.
              case 2: outVersion = outVersion.Substring(0, index + 3); break;
              default: break;
            }
          }
        }
        catch (Exception ex)
        {
          APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "★ex=" + ex.ToString());
        }
      }

      return string.Format("{0}{1}{2}", dispCatalogName, _delimiter, outVersion);
    }

    private bool SplitKey(string key, out string dispCatalogName, out float version)
    {
      bool bRet = false;
      var splitKeyChar = new string[] { _delimiter };
      dispCatalogName = null;
      version = 0;

      try
      {
        // Removing empty parts turns a key with an empty version into a single part, which the
        // branch below handles as version 0.
        var array = key.Split(splitKeyChar, StringSplitOptions.RemoveEmptyEntries);
        if (array.Length == 2)
        {
          dispCatalogName = array[0];

          //※文字列の最初に全角文字があっても数字を判別してしまう
          //float.TryParseに投げる前処理
          Regex reg = new Regex(@"^[0-9]+(.[0-9]+)?");
          // Only the leading numeric part is parsed, e.g. "1.5b" gives 1.5. A version that does
          // not start with a digit makes the whole key rejected.
          Match m = reg.Match(array[1]);
          // With ja-JP, "." is the decimal separator, so the parse does not depend on the machine
          // culture.
          if (m.Success
             && float.TryParse(m.Value, NumberStyles.Float | NumberStyles.AllowThousands, new CultureInfo("ja-JP"), out version))
          {
            bRet = true;
          }
        }
        else if (array.Length == 1)
        {
          APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "バージョンなし name=" + array[0]);
          dispCatalogName = array[0];
          version = 0;
          bRet = true;
        }
        else
        {
          APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "キー不正 key=" + key);
        }
      }
      catch (Exception ex)
      {
        APLog.PrintEx("FW", APLog.LogLevel.MaxLow, "★ex=" + ex.ToString());
      }
      return bRet;
    }

    /// <summary>
    /// Collapses the pending set to one entry per name. It keeps the highest version and, on ties,
    /// the entry met first, and drops pending keys that SplitKey rejects.
    /// </summary>
    private void CheckXmlInfo()
    {
      Dictionary<string, RecCapabilityInfoItem> dic = new Dictionary<string, RecCapabilityInfoItem>();

      foreach (var item in _xmlInfoDictionaryTemp)
      {
        bool isSameName = false;

        string key1;
        float version1;
        if (SplitKey(item.Key, out key1, out version1))
        {
          foreach (var dicItem in dic)
          {
            string key2;
            float version2;
            if (SplitKey(dicItem.Key, out key2, out version2))
            {
              if (key1 == key2)
              {
                isSameName = true;

                if (version1 > version2)
                {
                  // Replacing the entry and then breaking right away stops the enumeration of dic
                  // after it has been modified.
                  dic.Remove(dicItem.Key);
                  dic.Add(item.Key, item.Value);
                }
                break;
              }
            }
          }

          if (!isSameName)
          {
            dic.Add(item.Key, item.Value);
          }
        }
      }

      _xmlInfoDictionaryTemp = dic;
    }

    /// <summary>
    /// Shared by the three lookup methods. With a version, it tests the exact key; without one, it
    /// takes the first key that contains the name as a substring. A null key requires only that the
    /// entry exists, a null value requires that the capability key exists, and otherwise the value
    /// must equal one of the trimmed comma-separated items.
    /// </summary>
    private bool Contains(Dictionary<string, RecCapabilityInfoItem> dic, string dispCatalogName, string version, string key = null, string value = null)
    {
      if(!string.IsNullOrEmpty(version))
      {
        string target = MakeKey(dispCatalogName, version);
        if(dic.ContainsKey(target))
        {
          if (string.IsNullOrEmpty(key)) return true;

          if (dic[target].ConvertedData.ContainsKey(key))
          {
            if (string.IsNullOrEmpty(value)) return true;

            string[] inData = dic[target].ConvertedData[key].Split(',');
            for (int i = 0; i < inData.Length; i++)
            {
              inData[i] = inData[i].Trim();
            }
            if (inData.Contains(value))
            {
              return true;
            }
          }
        }
      }
      else
      {
        //プリみたいな機種か
        foreach (var tmp in dic.Keys)
        {
          if (tmp.Contains(dispCatalogName))
          {
            if (string.IsNullOrEmpty(key)) return true;
            // A failed check on the first matching key ends the search with false, and later
            // matching keys are not examined.
            if (!dic[tmp].ConvertedData.ContainsKey(key)) break;
            if (string.IsNullOrEmpty(value)) return true;

            string[] inData = dic[tmp].ConvertedData[key].Split(',');
            for (int i = 0; i < inData.Length; i++)
            {
              inData[i] = inData[i].Trim();
            }
            if (!inData.Contains(value)) break;

            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Each tag is removed wherever it occurs, e.g. "ABC-1(FE)" becomes "ABC". The texts "-1" to
    /// "-4" are removed from inside longer text as well, so "X-12" becomes "X2".
    /// </summary>
    private string RemoveAdditionalInformation(string dispCatalogName)
    {
        // 機種そのものには関係ないプロダクト名を除外する(INPUT:RecCapabilitiesManagerUpdate WV-XXX-XX)
        try
        {
            dispCatalogName = dispCatalogName.Replace("(FE)", "");
            dispCatalogName = dispCatalogName.Replace("(FE+4)", "");
            dispCatalogName = dispCatalogName.Replace("(FE+4PTZ)", "");
            dispCatalogName = dispCatalogName.Replace("(FE+DP)", "");
            dispCatalogName = dispCatalogName.Replace("(FE+P)", "");
            dispCatalogName = dispCatalogName.Replace("(4PTZ)", "");
            dispCatalogName = dispCatalogName.Replace("(1PTZ)", "");
            dispCatalogName = dispCatalogName.Replace("(DP)", "");
            dispCatalogName = dispCatalogName.Replace("(P)", "");
            dispCatalogName = dispCatalogName.Replace("(FE+1PTZ)", "");
            dispCatalogName = dispCatalogName.Replace("(COR)", "");
            dispCatalogName = dispCatalogName.Replace("(FE+COR)", "");
            dispCatalogName = dispCatalogName.Replace("-1", "");
            dispCatalogName = dispCatalogName.Replace("-2", "");
            dispCatalogName = dispCatalogName.Replace("-3", "");
            dispCatalogName = dispCatalogName.Replace("-4", "");
            dispCatalogName = dispCatalogName.Replace("(1)", "");
            dispCatalogName = dispCatalogName.Replace("(2)", "");
            dispCatalogName = dispCatalogName.Replace("(30ips)", "");

        }
        catch (Exception ex)
        {
            APLog.PrintEx("FW", APLog.LogLevel.High, "★ex=" + ex.ToString());
        }
        return dispCatalogName;
    }

    #endregion
    }

 #region RecCapabilityInfo Class
  /// <summary>
  /// Holds capability items under integer indexes. Items exposes the dictionary itself, and its
  /// setter replaces that dictionary.
  /// </summary>
  public class RecCapabilityInfo
  {
    private Dictionary<int, RecCapabilityInfoItem> _recCapabilityInfoItems;

    public RecCapabilityInfo()
    {
      _recCapabilityInfoItems = new Dictionary<int, RecCapabilityInfoItem>();
    }

    /// <summary>
    /// Items
    /// </summary>
    public Dictionary<int, RecCapabilityInfoItem> Items
    {
      get { return _recCapabilityInfoItems; }
      set { _recCapabilityInfoItems = value; }
    }
  }
#endregion
}
