/*
 * Loads recorder entries, each a host, a port and a display name, from a comma-separated Shift_JIS
 * file into a dictionary. Ids are assigned from 0 in the order lines are accepted. Instance
 * creates the single object lazily, and its constructor runs Load, so lookups work as soon as
 * Instance returns. The file is taken from the folder in the CSVFilePath setting, after
 * environment variables are expanded. When that file is missing, or checking for it takes longer
 * than 5 seconds, the file beside the application XML is used instead. StartOperatingWindow builds
 * an http URL from an entry and opens it in Internet Explorer through COM.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public class TalvatoDvrData
    {
        /// <summary>
        /// ホスト名
        /// </summary>
        public string HostName;

        /// <summary>
        /// ポート番号
        /// </summary>
        public int Port;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name;

        /// <summary>
        /// Holds one accepted line of the file as-is; only the port has been range-checked.
        /// </summary>
        public TalvatoDvrData(string host, int port, string name)
        {
            HostName = host;
            Port = port;
            Name = name;
        }
    }

    public class TalvatoDvrManager
    {
        /// <summary>
        /// Lock object shared by the double-checked creation in Instance.
        /// </summary>
        private static object _syncRoot = new object();

        /// <summary>
        /// csvファイルパス
        /// </summary>
        private static string _fileTalvatoDvrNameDef = ConstantManager.GetApplicationXmlPath() + "\\sanyodvr.csv";
        /// <summary>
        /// Both paths are computed once, when the type is first used, so later changes to the
        /// CSVFilePath setting are not picked up. Environment variable references in this path are
        /// expanded in ReadCsvFile.
        /// </summary>
        private static string _fileTalvatoDvrNameTmp = ConstantManager.Instance.GetAsString("CSVFilePath") + "\\sanyodvr.csv";
        private string _fileTalvatoDvrName;

        /// <summary>
        /// TalvatoDvrManagerクラスのインスタンス
        /// </summary>
        private static TalvatoDvrManager _TalvatoDvrManager;

        /// <summary>
        /// Replaced with a new dictionary on every ReadCsvFile, so a reload discards all earlier
        /// entries and restarts the ids at 0.
        /// </summary>
        private Dictionary<int, TalvatoDvrData> _talvatoDvrDataTable;

        public Dictionary<int, TalvatoDvrData> TalvatoDvrDataTable
        {
            // Returns the live dictionary itself, so changes made by a caller affect every later
            // lookup.
            get { return _talvatoDvrDataTable; }
        }

        private TalvatoDvrManager()
        {
            APLog.Print("TalvatoDvrManager", APLog.LogLevel.Debug, "TalvatoDvrManager()");
            
            Load();
        }

        public static TalvatoDvrManager Instance
        {
            get
            {
                // The outer check skips the lock once the object exists. The inner check ensures
                // that only one thread constructs the object and loads the file.
                if (_TalvatoDvrManager == null)
                {
                    lock (_syncRoot)
                    {
                        if (_TalvatoDvrManager == null)
                        {
                            _TalvatoDvrManager = new TalvatoDvrManager();
                        }
                    }
                }
                return _TalvatoDvrManager;
            }
        }

        /// <summary>
        /// レコーダー情報の読み取り
        /// </summary>
        public void Load()
        {
            APLog.Print("TalvatoDvrManager", APLog.LogLevel.Debug, "Load()");

            // Can be called again to reread the file. Ids are then reassigned from 0, so ids held
            // from before may point to different recorders.
            ReadCsvFile();
        }

        /// <summary>
        /// SANYOレコーダー 詳細設定画面表示
        /// </summary>
        /// <param name="talvatoDvrId"></param>
        public void StartOperatingWindow(int talvatoDvrId)
        {
            // An unknown id does nothing.
            if (_talvatoDvrDataTable.ContainsKey(talvatoDvrId))
            {
                TalvatoDvrData data = _talvatoDvrDataTable[talvatoDvrId];

                object objEmpty = null;

                string url = $"http://{data.HostName}";
                if (data.Port != 80)
                {
                    url += $":{data.Port}";
                }

                try
                {
                    object objUrl = url;
                    SHDocVw.InternetExplorerClass ieApp = new SHDocVw.InternetExplorerClass();
                    ieApp.Visible = true;
                    ieApp.Navigate2(ref objUrl, ref objEmpty, ref objEmpty, ref objEmpty, ref objEmpty);
                }
                catch (Exception ex)
                {
                    // Failures from creating or driving the COM browser are only logged at Debug
                    // level.
                    APLog.Print("TalvatoDvrManager", APLog.LogLevel.Debug, "StartOperatingWindow() ex=" + ex);
                }
            }
        }

        public Dictionary<int, string> GetRecorderNameList()
        {
            // Builds a new dictionary of names keyed by the same ids, so changing it does not
            // affect the table.
            Dictionary<int, string> list = new Dictionary<int, string>();

            foreach (KeyValuePair<int, TalvatoDvrData> pair in _talvatoDvrDataTable)
            {
                list.Add(pair.Key, pair.Value.Name);
            }

            return list;
        }

        public bool SearchId(int id)
        {
            if (_talvatoDvrDataTable.ContainsKey(id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// csvファイルの読込
        /// </summary>
        private void ReadCsvFile()
        {
            char[] delimiter = { ',' };      //区切り文字
            string[] record;                 //1行を格納する配列

            //1行ごとに格納していく
            int id = 0;

            _talvatoDvrDataTable = new Dictionary<int, TalvatoDvrData>();

            _fileTalvatoDvrName = Environment.ExpandEnvironmentVariables(_fileTalvatoDvrNameTmp);

            try
            {
                bool endflag = false;
                // The existence check runs on a separate task so the wait can be capped at 5000
                // ms. If endflag is still false after that, the fallback path beside the
                // application XML is used.
                Task task = Task.Factory.StartNew(() =>
                {
                    if (!File.Exists(_fileTalvatoDvrName))
                    {
                        _fileTalvatoDvrName = _fileTalvatoDvrNameDef;
                    }
                    endflag = true;
                });
                task.Wait(5000);

                if (!endflag)
                {
                    _fileTalvatoDvrName = _fileTalvatoDvrNameDef;
                }

                if (File.Exists(_fileTalvatoDvrName))
                {
                    Encoding enc = Encoding.GetEncoding("Shift_JIS");
                    StreamReader tmpFile = new StreamReader(_fileTalvatoDvrName, enc);
                    //1行ごとに格納していく
                    while (tmpFile.Peek() >= 0)
                    {
                        // Fields are split on every comma, with no quote handling. Only lines with
                        // exactly three fields are kept, so a name that contains a comma drops the
                        // line.
                        record = tmpFile.ReadLine().Split(delimiter);

                        if (record.Length == 3)
                        {
                            string host = record[0];
                            int port;
                            // A port that is not numeric, or is outside 0 to 65535, skips the line
                            // without using an id.
                            if (int.TryParse(record[1], out port))
                            {
                                if ((port < 0) || (port > 65535))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                            string name = record[2];

                            TalvatoDvrData data = new TalvatoDvrData(host, port, name);
                            _talvatoDvrDataTable.Add(id, data);
                            // Ids increase only for accepted lines. In a file whose second line is
                            // skipped, the third line gets id 1.
                            id++;
                        }
                    }
                    tmpFile.Close();
                }
                else
                {
                    APLog.Print("TalvatoDvrManager", APLog.LogLevel.Debug, "FileNotFound:" + _fileTalvatoDvrName);
                }
            }
            catch (Exception ex)
            {
                // Any error is logged and swallowed, and the table keeps whatever lines were read
                // before the failure.
                APLog.Print("TalvatoDvrManager", APLog.LogLevel.Error, "ex:" + ex.ToString());
            }
        }
    }
}
