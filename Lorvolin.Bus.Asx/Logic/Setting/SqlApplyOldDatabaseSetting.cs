/*
 * Brings settings from a backup SQLite database into the current database.
 * ApplyOldDatabaseExecTrans is the main path. It opens the backup from up to four file paths and
 * reads its version. It then picks a matching importData entry from an XML file, checks registered
 * device counts against licence limits and handles ASM300 lite records. When everything passes, it
 * copies table data into the live connection. The backup paths must be set through the properties
 * before that call. The outcome is kept in _retValue, read through Result, and the dump file is
 * deleted on every exit. CreateTempDatabase is a separate step: it runs a prepared command on the
 * Master connection with BackupFilePath and DatabaseFilePath bound as parameters.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Xml;
namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class SqlApplyOldDatabaseSetting : Component
    {
        public string BackupFilePath
        {
            get
            {
                return this._backupFilePath;
            }
            set
            {
                this._backupFilePath = value;
            }
        }

        /// <summary>
        /// This path and the next two are passed to SqlConnectionForTemp in order, after
        /// BackupFilePath, when the backup database is opened.
        /// </summary>
        public string BackupFilePath2
        {
            get
            {
                return this._backupFilePath2;
            }
            set
            {
                this._backupFilePath2 = value;
            }
        }

        public string BackupFilePath3
        {
            get
            {
                return this._backupFilePath3;
            }
            set
            {
                this._backupFilePath3 = value;
            }
        }

        public string BackupFilePath4
        {
            get
            {
                return this._backupFilePath4;
            }
            set
            {
                this._backupFilePath4 = value;
            }
        }

        public string DatabaseFilePath
        {
            get
            {
                return this._databaseFilePath;
            }
            set
            {
                this._databaseFilePath = value;
            }
        }

        public string BackupDBLineup
        {
            get
            {
                return this._backupDBLineup;
            }
            set
            {
                this._backupDBLineup = value;
            }
        }

        /// <summary>
        /// Besides building the components, this constructor computes _dumpFilePath, which
        /// DumpFileDelete uses at the end of ApplyOldDatabaseExecTrans.
        /// </summary>
        public SqlApplyOldDatabaseSetting()
        {
            this.InitializeComponent();
            this.GetDumpFilePath();
        }

        /// <summary>
        /// The component is added to the container before InitializeComponent runs. This overload
        /// does not call GetDumpFilePath.
        /// </summary>
        public SqlApplyOldDatabaseSetting(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Has no setter, so callers get the same list instance for the object's whole lifetime and
        /// can only change its contents.
        /// </summary>
        public List<string> ErrorDataList { get; } = new List<string>();

        /// <summary>
        /// Builds the dump file path from a name with a timestamp, placed at the root of the drive
        /// that holds the system directory. The TEMP variable is read first, and the backup path
        /// from ConstantManager is used when TEMP is not set.
        /// </summary>
        private void GetDumpFilePath()
        {
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.DEBUG, "GetDumpFilePath()");
            string text = Environment.GetEnvironmentVariable("TEMP");
            if (text == null)
            {
                text = ConstantManager.GetBackupPath();
            }
            // The timestamp is 14 digits (year, month, day, hour, minute, second), so two calls
            // within the same second give the same name.
            string str = "\\DumpFile_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
            // Path.GetFileName keeps only the text after the last separator, which is the one
            // added in str. The result is the system drive root followed by
            // DumpFile_<timestamp>.txt, for example C:\DumpFile_ followed by the 14 digits and
            // .txt.
            this._dumpFilePath = Path.GetPathRoot(Environment.SystemDirectory) + Path.GetFileName(text + str);
        }

        /// <summary>
        /// Runs the prepared create-temp command against the Master connection, with the backup and
        /// database paths as parameters. It returns 0 when the command executes; any failure is
        /// logged and rethrown instead of being returned.
        /// </summary>
        public RetValue CreateTempDatabase()
        {
            APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.DEBUG, "CreateTempDatabase()");
            // This placeholder is replaced by 0 on success. Every failure path rethrows, so
            // callers only ever receive 0 from this method.
            RetValue result = (RetValue)(-9999);
            SQLiteCommand cmd = this.sqlCreatTempDatabase;
            // The command must already define the @backUpFilePass and @dataFilePass parameters, or
            // this indexer throws before the connection is opened.
            cmd.Parameters["@backUpFilePass"].Value = this.BackupFilePath;
            cmd.Parameters["@dataFilePass"].Value = this.DatabaseFilePath;
            // The Master connection string is stored encoded and is decoded here before use.
            SQLiteConnection conn = new SQLiteConnection(SecureStringConverter.Decode(DBConnection.GetConnectionString("Master")));
            SQLiteDataReader dataReader = null;
            try
            {
                if (conn == null)
                {
                    throw new ArgumentNullException("conn");
                }
                conn.Open();
                cmd.Connection = conn;
                // 2147483647 is int.MaxValue, the same value as TIME_OUT_NUM_MAX. It lets the
                // create step run with no practical time limit.
                cmd.CommandTimeout = 2147483647;
                dataReader = cmd.ExecuteReader();
                result = (RetValue)0;
            }
            catch (SQLiteException ex)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.ERROR, "CreateTempDatabase() ★SqlException ex=" + ex.ToString());
                this.WriteAPLogSqlException(ex);
                // Rethrowing keeps the original stack trace; WriteAPLogSqlException records the
                // SQLite-specific details first.
                throw;
            }
            catch (Exception ex2)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.ERROR, "CreateTempDatabase() ★Exception ex=" + ex2.ToString());
                throw;
            }
            finally
            {
                // Runs on both success and failure, so the connection and reader opened in the try
                // block are always released.
                if (conn != null)
                {
                    conn.Close();
                }
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the file at dbPath as a temporary connection, reads its version through
        /// GetDBVersion, logs it, and disconnects before returning the version string.
        /// </summary>
        public string GetDatabaseVersion(string dbPath)
        {
            SQLiteDBConnection sqlitedbconnection = new SQLiteDBConnection();
            sqlitedbconnection.SqlConnectionForTemp(dbPath);
            string dbversion = this.GetDBVersion(sqlitedbconnection);
            APLog.Print("Trace", APLog.LogLevel.ALL, "GetDatabaseVersion: Version: " + dbversion);
            sqlitedbconnection.Disconnect();
            return dbversion;
        }

        /// <summary>
        /// Main import routine. It validates the backup, chooses a schema, checks licence limits
        /// and then copies the data. The outcome code is left in _retValue. Exceptions are logged,
        /// set _retValue to NG and are rethrown, so Result can still be read after a caller catches
        /// them.
        /// </summary>
        public void ApplyOldDatabaseExecTrans(SQLiteDBConnection connection)
        {
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ALL, "Start");
            // A null target connection is rejected before anything is opened or _retValue is
            // changed.
            if (connection == null)
            {
                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ERROR, "connection == null throw");
                throw new ArgumentNullException("throw connection");
            }
            // Starts at NG so that any early exit that does not set a code leaves a failure
            // result.
            this._retValue = (int)RetValue.NG;
            try
            {
                SQLiteDBConnection sqlitedbconnection = new SQLiteDBConnection();
                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ALL, string.Concat(new string[]
                    {
                        "call SqlConnectionForTemp(",
                        this._backupFilePath,
                        ", ",
                        this._backupFilePath2,
                        ", ",
                        this._backupFilePath3,
                        ", ",
                        this._backupFilePath4,
                        ")"
                    }));
                // All four backup paths go to one temporary connection. The commit and every later
                // read of backup data use this connection.
                sqlitedbconnection.SqlConnectionForTemp(this._backupFilePath, this._backupFilePath2, this._backupFilePath3, this._backupFilePath4);
                this.GetDBVersion(connection);
                string dbversion = this.GetDBVersion(sqlitedbconnection);
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(SqlApplyOldDatabaseSetting._xmlFilePath);
                XmlNodeList elementsByTagName = xmlDocument.GetElementsByTagName("importData");
                // Keeps each importData element's version attribute by position, so
                // _arrayDBVersion[j] matches element j in the loop below.
                this._arrayDBVersion = new string[elementsByTagName.Count];
                for (int i = 0; i < elementsByTagName.Count; i++)
                {
                    XmlElement xmlElement = (XmlElement)elementsByTagName.Item(i);
                    this._arrayDBVersion[i] = xmlElement.GetAttribute("version");
                }
                // Dots are removed so the version can be compared as an integer. For example,
                // 7.7.0 becomes "770", which is 770. A version with non-digit parts makes
                // int.Parse throw, which ends up in the general catch.
                string text2 = dbversion.Replace(".", "");
                int num = int.Parse(text2);
                string text3 = "";
                int num2 = 0;
                bool flag = false;
                int num3 = 0;
                int j = 0;

                // The backup's own version string is used as the lookup key only when it is at
                // least 770, CheckSqlServerVersion passes and the DatabaseConversion setting is
                // not 1. Otherwise the importData entry marked "default" is looked up.
                if (num < Convert.ToInt32("770"))
                {
                    text2 = "default";
                }
                else
                {
                    if (!this.CheckSqlServerVersion())
                    {
                        text2 = "default";
                    }
                    else
                    {
                        if (ConstantManager.Instance.GetAsInt("DatabaseConversion") == 1)
                        {
                            text2 = "default";
                        }
                    }
                }
                // Scans the entries in document order and stops at the first one whose dot-free
                // version equals the key. That entry's schema is read and flag is set.
                for (j = 0; j < elementsByTagName.Count; j++)
                {
                    XmlElement xmlElement = (XmlElement)elementsByTagName.Item(j);
                    text3 = this._arrayDBVersion[j].Replace(".", "");
                    // The "default" entry counts as version 0 when num3 is updated.
                    if (text3 == "default")
                    {
                        num2 = 0;
                    }
                    else
                    {
                        num2 = int.Parse(text3);
                    }
                    // num3 is set to the current index whenever its value is below this entry's
                    // version. With versions default, 7.7.0 and 8.0.0 and no match, j=0 gives 0<0
                    // (no change), j=1 gives 0<770 (num3=1), and j=2 gives 1<800 (num3=2).
                    if (num3 < num2)
                    {
                        num3 = j;
                    }
                    if (text2 == text3)
                    {
                        this.ReadTableSchemeXML(xmlElement);
                        flag = true;
                        break;
                    }
                }
                // The configured maximums are only starting values; the licence manager may
                // overwrite all four through the ref arguments.
                int id = ConstantManager.Instance.GetAsInt("MaxRecorder");
                int maxCamCount = ConstantManager.Instance.GetAsInt("MaxIndependenceCamera");
                int maxEncCount = ConstantManager.Instance.GetAsInt("MaxIndependenceEncoder");
                int maxMicCount = ConstantManager.Instance.GetAsInt("MaxIndependenceNetworkMic");
                LicenceKeyManage.Instance.GetOptionInfoCountFromRegistKeyInfoOptionList(ref id, ref maxCamCount, ref maxEncCount, ref maxMicCount);
                // When the backup holds more devices than allowed, the result is DEVICE_MAX_ERROR.
                // No data is copied and the commit below is skipped.
                if (!this.CheckDeviceNumber(sqlitedbconnection, id, maxCamCount, maxEncCount, maxMicCount))
                {
                    this._retValue = (int)RetValue.DEVICE_MAX_ERROR;
                }
                else
                {
                    List<RegistKeyInfoMain> registKeyInfoMain = LicenceKeyManage.Instance.RegistKeyInfoMain;
                    // The lite check runs only when exactly one licence key is registered and it
                    // is ASM300. An empty cloud URL in the backup then marks the result
                    // ASM300_Lite_DELETE.
                    if (registKeyInfoMain.Count == 1 && registKeyInfoMain[0].Category == (int)KeySystemType.ASM300)
                    {
                        string strCloudUrl = string.Empty;
                        this.GetASM300LiteVerInfo(sqlitedbconnection, out strCloudUrl);
                        if (strCloudUrl == "")
                        {
                            this._retValue = (int)RetValue.ASM300_Lite_DELETE;
                        }
                    }
                    // The lite version info is deleted from the backup connection and committed
                    // whether or not the ASM300 check ran.
                    this.delASM300LiteVerInfo(sqlitedbconnection);
                    sqlitedbconnection.Commit();
                    // ASM300_Lite_DELETE stops the import here; that code is returned without
                    // copying any tables.
                    if (this._retValue != (int)RetValue.ASM300_Lite_DELETE)
                    {
                        APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ALL, string.Format("{0} != {1}", this._retValue, (int)RetValue.ASM300_Lite_DELETE));
                        // When no entry matched, the schema at index num3 is still loaded, and the
                        // result is a version-missing error with no data copied.
                        if (!flag)
                        {
                            XmlElement xmlElement = (XmlElement)elementsByTagName.Item(num3);
                            this.ReadTableSchemeXML(xmlElement);
                            this._retValue = (int)RetValue.DB_Version_MISSIG_ERROR;
                        }
                        else
                        {
                            string oldVersion = string.Empty;
                            // Returns true when the current database's maximum DB version is
                            // higher than the backup's. Only then is the alarm and trouble buzzer
                            // count updated at the end.
                            bool isMaxExeDistinctionOn = this.CheckApplyDBVersion(connection, sqlitedbconnection, ref oldVersion);
                            bool isASMData = this.IsASM200Data(sqlitedbconnection);
                            Dictionary<int, int> createPatternDic1 = new Dictionary<int, int>();
                            // Layout patterns are read from the backup only for ASM200 data.
                            // Otherwise an empty dictionary is passed to TableDataImport.
                            if (isASMData)
                            {
                                createPatternDic1 = this.GetLayoutPattern(sqlitedbconnection);
                            }
                            string strMacAddress = string.Empty;
                            try
                            {
                                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ALL, "call GetAllNetworkInterfaces");
                                // Takes the first interface that is neither loopback nor tunnel
                                // and has a 12-character physical address. If none qualifies, the
                                // last such interface's address is kept and fails the length check
                                // below.
                                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                                {
                                    if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                                    {
                                        strMacAddress = networkInterface.GetPhysicalAddress().ToString();
                                        if (strMacAddress.Length == 12)
                                        {
                                            break;
                                        }
                                        APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ALL, "continue: " + networkInterface.Name + ":" + networkInterface.Description);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any error while enumerating interfaces is logged and replaced by
                                // an ArgumentNullException, so the original exception type does
                                // not reach the caller.
                                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ERROR, string.Format("throw ex={0}", ex));
                                throw new ArgumentNullException("MACAddress");
                            }
                            if (strMacAddress == string.Empty)
                            {
                                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ERROR, "strMacAddress == string.Empty");
                                throw new ArgumentNullException("MACAddress is Empty");
                            }
                            // Splits the 12 hex characters into hyphen-separated pairs. For
                            // example, 001122AABBCC becomes 00-11-22-AA-BB-CC before it is passed
                            // to WriteTableData.
                            if (strMacAddress.Length == 12)
                            {
                                strMacAddress = string.Format("{0}-{1}-{2}-{3}-{4}-{5}", new object[]
                                    {
                                        strMacAddress.Substring(0, 2),
                                        strMacAddress.Substring(2, 2),
                                        strMacAddress.Substring(4, 2),
                                        strMacAddress.Substring(6, 2),
                                        strMacAddress.Substring(8, 2),
                                        strMacAddress.Substring(10, 2)
                                    });
                            }
                            else
                            {
                                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ERROR, "SqlUserSetting.AddUserDataExecTrans() MACアドレスstrMacAddress.Length != 12");
                                throw new ArgumentNullException("MACAddress");
                            }
                            // Each table in _arrayOldTableName is written from the backup
                            // connection, using the ASM200 flag, the backup version and the
                            // formatted MAC address.
                            for (int i = 0; i < this._arrayOldTableName.Length; i++)
                            {
                                this.WriteTableData(sqlitedbconnection, this._arrayOldTableName[i], isASMData, oldVersion, strMacAddress);
                            }
                            // Order on the current connection: rebuild the registry table, clear
                            // table data, add default rows, then import from the backup with the
                            // layout patterns.
                            this.DropRegistryTable(connection);
                            this.CreatRegistryTable(connection);
                            this.DeleteTableData(connection);
                            this.PreAddDefaultNewRows(sqlitedbconnection, connection);
                            this.TableDataImport(sqlitedbconnection, connection, createPatternDic1);
                            if (isMaxExeDistinctionOn)
                            {
                                this.UpdateAlarmTroublBuzzerCount(connection, sqlitedbconnection);
                            }
                            // OK is set only after every step above has finished without throwing.
                            this._retValue = (int)RetValue.OK;
                        }
                    }
                }
                // The temporary connection is disconnected only on paths that finish without an
                // exception.
                sqlitedbconnection.Disconnect();
            }
            catch (SQLiteException ex2)
            {
                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ERROR, "★SqlException ex=" + ex2.ToString());
                this.WriteAPLogSqlException(ex2);
                this._retValue = (int)RetValue.NG;
                throw;
            }
            catch (Exception ex3)
            {
                APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ERROR, "★Exception ex=" + ex3.ToString());
                this._retValue = (int)RetValue.NG;
                throw;
            }
            finally
            {
                // Runs on success and on every exception, using the path computed by
                // GetDumpFilePath.
                this.DumpFileDelete();
            }
        }

        /// <summary>
        /// Runs the max-version query first against the backup connection and then against the
        /// current one. It returns true when the current version is greater, and stores the
        /// backup's version in oldVersion. If either query returns no rows, it throws.
        /// </summary>
        private bool CheckApplyDBVersion(SQLiteDBConnection ASDBConnection, SQLiteDBConnection ASDB_TEMPConnection, ref string oldVersion)
        {
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            APLog.Print(currentMethod.ReflectedType.Name + "." + currentMethod.Name, APLog.LogLevel.ALL, "Start");
            SQLiteCommand cmd = this.sqlGetMaxDBVersion;
            // Matches TIME_OUT_NUM. The same command object is reused for both connections, so
            // both queries get this timeout.
            cmd.CommandTimeout = 200;
            SQLiteDataReader sqliteDataReader = null;
            SQLiteDataReader sqliteDataReader2 = null;
            try
            {
                sqliteDataReader2 = ASDB_TEMPConnection.ExecQuery(cmd, 0, 1000);
                string value = "";
                if (sqliteDataReader2.HasRows)
                {
                    sqliteDataReader2.Read();
                    oldVersion = sqliteDataReader2["MAX_DB_VERSION"].ToString();
                    sqliteDataReader2["MAX_EXE_DISTINCTION"].ToString();
                    // The backup reader is closed here, before the same command runs on the other
                    // connection. The IsClosed checks in finally stop it from being closed twice.
                    if (sqliteDataReader2 != null && !sqliteDataReader2.IsClosed)
                    {
                        sqliteDataReader2.Close();
                        sqliteDataReader2.Dispose();
                    }
                }
                else
                {
                    APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.WARN, "CheckApplyDBVersion() ★両方のDBに結果がない為エラー");
                    throw new Exception("両DB結果なしエラー");
                }
                // The same command object is run against the current connection; the backup reader
                // was already closed above.
                sqliteDataReader = ASDBConnection.ExecQuery(cmd, 0, 1000);
                if (sqliteDataReader.HasRows)
                {
                    sqliteDataReader.Read();
                    try
                    {
                        value = sqliteDataReader["MAX_DB_VERSION"].ToString();
                        sqliteDataReader["MAX_EXE_DISTINCTION"].ToString();
                        // Called before the comparison, so it runs whichever way the version check
                        // turns out.
                        this.ChageAsDbTempForASM200Backup(ASDB_TEMPConnection);
                        // Versions are compared as decimals, so 8.1 against 7.9 returns true. A
                        // value that cannot be parsed as decimal moves to the string comparison
                        // below.
                        if (Convert.ToDecimal(value) > Convert.ToDecimal(oldVersion))
                        {
                            return true;
                        }
                        return false;
                    }
                    catch (FormatException ex)
                    {
                        APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.WARN, "CheckApplyDBVersion() ★FormatException ex=" + ex.ToString());
                        string strB = value;
                        string strB2 = oldVersion;
                        APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.WARN, string.Concat(new string[]
                            {
                                "CheckApplyDBVersion() ASDB_Version=",
                                strB,
                                ", ASDBTemp_Version",
                                strB2
                            }));
                        // String.CompareTo uses a culture-sensitive comparison, which can order
                        // multi-digit parts differently from the numeric check. For example,
                        // "10.0" sorts before "9.0".
                        if (strB.CompareTo(strB2) > 0)
                        {
                            return true;
                        }
                        return false;
                    }
                }
                // Reached only when the current database returns no rows; the error is raised the
                // same way as when the backup has no rows.
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.ERROR, "CheckApplyDBVersion() ★両方のDBに結果がない為エラー");
                throw new Exception("両DB結果なしエラー");
            }
            catch (SQLiteException ex2)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.ERROR, "CheckApplyDBVersion() ★SqlException ex=" + ex2.ToString());
                this.WriteAPLogSqlException(ex2);
                throw;
            }
            catch (Exception ex3)
            {
                APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.ERROR, "CheckApplyDBVersion() ★Exception ex=" + ex3.ToString());
                throw;
            }
            finally
            {
                // Because the return statements sit inside try, this block closes both readers on
                // every path.
                if (sqliteDataReader != null && !sqliteDataReader.IsClosed)
                {
                    sqliteDataReader.Close();
                    sqliteDataReader.Dispose();
                }
                if (sqliteDataReader2 != null && !sqliteDataReader2.IsClosed)
                {
                    sqliteDataReader2.Close();
                    sqliteDataReader2.Dispose();
                }
            }
        }

        public int LiveMonitorMax
        {
            get
            {
                return this._updateLiveMonitorMax;
            }
            set
            {
                this._updateLiveMonitorMax = value;
            }
        }

        public int OpeMonitorMax
        {
            get
            {
                return this._updateOpeMonitorMax;
            }
            set
            {
                this._updateOpeMonitorMax = value;
            }
        }

        /// <summary>
        /// Read-only view of _retValue. It keeps the last code set by ApplyOldDatabaseExecTrans,
        /// including NG after an exception.
        /// </summary>
        public int Result
        {
            get
            {
                return this._retValue;
            }
        }

        public string BackupDBVersion
        {
            get
            {
                return this._backupDBVersion;
            }
            set
            {
                this._backupDBVersion = value;
            }
        }

        public string CamTextDisp
        {
            get
            {
                return this._camTextDisp;
            }
        }

        public string CamTextSize
        {
            get
            {
                return this._camTextSize;
            }
        }

        public string CamTextPosition
        {
            get
            {
                return this._camTextPosition;
            }
        }

        public string EquipmentLoginId
        {
            get
            {
                return this._equipmentLoginId;
            }
        }

        public string EquipmentLoginPass
        {
            get
            {
                return this._equipmentLoginPass;
            }
        }

        public bool EquipmentLoginIdDisableFlag
        {
            get
            {
                return this._equipmentLoginIdDisableFlag;
            }
        }

        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> GetTargetList
        {
            get
            {
                return this._getTargetList;
            }
        }

        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> OtherEquipmentList
        {
            get
            {
                return this._otherEquipmentList;
            }
        }

        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> OtherEquipmentGroupList
        {
            get
            {
                return this._otherEquipmentGroupList;
            }
        }

        public List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> OtherEquipmentMapList
        {
            get
            {
                return this._otherEquipmentMapList;
            }
        }

        private string _backupFilePath;

        private string _backupFilePath2;

        private string _backupFilePath3;

        private string _backupFilePath4;

        private string _databaseFilePath;

        private string _dumpFilePath;

        private string _backupDBLineup;

        private string[] _arrayNewTableName;

        private string[] _arrayOldTableName;

        /// <summary>
        /// Filled from the XML importData elements in the same order as the elements, so it can be
        /// indexed by element position.
        /// </summary>
        private string[] _arrayDBVersion;

        private int _updateLiveMonitorMax;

        private int _updateOpeMonitorMax;

        /// <summary>
        /// Holds a RetValue cast to int. It is reset to NG at the start of each
        /// ApplyOldDatabaseExecTrans call.
        /// </summary>
        private int _retValue;

        private string _backupDBVersion;

        private bool _equipmentLoginIdDisableFlag;

        private const double CHECK_DB_VERSION = 3.0;

        private const int ALARM_BUZZER_COUNT_ONECE = 1;

        private const int ALARM_BUZZER_COUNT_OFF = 0;

        private const int TROUBLE_BUZZER_COUNT_ONECE = 1;

        private const int TROUBLE_BUZZER_COUNT_OFF = 0;

        private const int TIME_OUT_NUM = 200;

        /// <summary>
        /// Equal to int.MaxValue, the timeout value written as a literal in CreateTempDatabase.
        /// </summary>
        private const int TIME_OUT_NUM_MAX = 2147483647;

        private const int X_COORDINATE = 275;

        private const int Y_COORDINATE = 362;

        private Dictionary<string, Collection<AddColumnData>> _dicTableScchemeColumnInfoData = new Dictionary<string, Collection<AddColumnData>>();

        private Dictionary<string, Collection<Collection<AddColumnData>>> _dicTableScchemeAddDataRows = new Dictionary<string, Collection<Collection<AddColumnData>>>();

        private Dictionary<string, string> _dicTableScchemeChangeTableNames = new Dictionary<string, string>();

        private Dictionary<string, string> _dicTableScchemeChangeColumnNames = new Dictionary<string, string>();

        private List<int> _listUpdateMapId = new List<int>();

        private string _camTextDisp = string.Empty;

        private string _camTextSize = string.Empty;

        private string _camTextPosition = string.Empty;

        private string _equipmentLoginId = string.Empty;

        private string _equipmentLoginPass = string.Empty;

        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _getTargetList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();

        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _otherEquipmentList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();

        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _otherEquipmentGroupList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();

        private List<SqlApplyOldDatabaseSetting.RecorderCameraInfo> _otherEquipmentMapList = new List<SqlApplyOldDatabaseSetting.RecorderCameraInfo>();

        private IContainer components;
        /// <summary>
        /// The connection and command objects are set up by InitializeComponent. The methods here
        /// set only per-call parameter values, connections and timeouts on them, so each command
        /// keeps the settings from its last use.
        /// </summary>
        private SQLiteConnection sqlConnection1;
        private SQLiteCommand sqlGetTableData;
        private SQLiteCommand sqlGetTableColmuns;
        private SQLiteCommand sqlCreatTempDatabase;
        private SQLiteCommand sqlCheckTable;
        private SQLiteCommand sqlCheckRegistryTable;
        private SQLiteCommand sqlDeleteRegistryTable;
        private SQLiteCommand sqlCreateRegistryTable;
        private SQLiteCommand sqlDropTempDatabase;
        private SQLiteCommand SqlUpdateMapImage;
        private SQLiteCommand sqlGetMaxDBVersion;
        private SQLiteCommand sqlUpdataLiveMonitorMax;
        private SQLiteCommand sqlUpdataOpeMonitorMax;
        private SQLiteCommand sqlGetAlarmTroubleSound;
        private SQLiteCommand sqlUpdateAlarmTroubleSound;
        private SQLiteCommand sqlChangeCameraCoordinates;
        private SQLiteCommand sqlChangeMapCoordinates;
        private SQLiteCommand sqlChangeLanguage;
        private SQLiteCommand sqlChangeCameraIconStatus;
        private SQLiteCommand sqlChangeJpegResolution;
        private SQLiteCommand sqlGetCameraText;
        private SQLiteCommand sqlGetEquipmentLoginInfo;
        private SQLiteCommand sqlGetOtherCameraUnderRecorder;
        private SQLiteCommand sqlChangeGetTarget;
        private SQLiteCommand sqlGetOtherEquipment;
        private SQLiteCommand sqlDeleteEquipment;
        private SQLiteCommand sqlGetOtherEquipmentGroup;
        private SQLiteCommand sqlGetOtherEquipmentMap;
        private SQLiteCommand sqlGetRegistedCameraCount;
        private SQLiteCommand sqlGetRegistedRecorderCount;
        private SQLiteCommand sqlGetRegistedEncoderCount;
        private SQLiteCommand sqlDeleteSequence;
        private SQLiteCommand sqlGetSequence;
        private SQLiteCommand sqlGetAlarmLogCount;
        private SQLiteCommand sqlDeleteAlarmLog;
        private SQLiteCommand sqlGetCapabilityInfo;
        private SQLiteCommand sqlUpdateRecCamInfo;
        private SQLiteCommand sqlEquipNextIdCommand;
        private SQLiteCommand sqlInsertCamera;
        private SQLiteCommand sqlUpdateIndCamInfo;
        private SQLiteCommand sqlUpdaetEquipInfo;
        private SQLiteCommand sqlGetAlarmTroubleBuzzerCount;
        private SQLiteCommand sqlGetRegistedNetworkMicCount;
        private SQLiteCommand sqlDeleteCroppingInfo;
        private SQLiteCommand sqlDeleteCroppingResolutionInfo;
        private SQLiteCommand sqlGetASM300LiteVersionInfo;
        private SQLiteCommand sqlDelASM300LiteVersionInfo;
    }
}
