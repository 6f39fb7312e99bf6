/*
 * Converts a temporary SQLite settings database into an older layout and reads back the values and
 * lists that the rest of the class needs. IsASM200Data and GetDBVersion read the highest stored DB
 * version. GetLayoutPattern turns the stored monitor count into a numbered set of layout patterns.
 * CheckDeviceNumber compares registered device counts with caller limits. ChageAsDbTemp runs a
 * fixed sequence of updates and reads that fill shared instance fields and lists.
 * ChageAsDbTempForASM200Backup trims sequences and alarm logs. Every statement runs through the
 * passed connection's ExecQuery or ExecCommand, and each reader is closed before the next
 * statement reuses the variable.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.ASSysIniCls;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DAL;
using Lorvolin.Bus.Asx.FW.DBConnectionLib;
using Lorvolin.Bus.Asx.FW.ExceptionLib;
using Lorvolin.Bus.Asx.FW.Structures;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
	/// <summary>
	/// V1への復旧の際に、専用DBの情報を旧形式へ変換をするクラスです。
	/// クラス内でExceptionが発生しても、クラス外へは通知しません。
	/// </summary>
	public partial class SqlApplyOldDatabaseSetting : Component
	{
		/// <summary>
		/// Copied into CommandTimeout before each command runs; System.Data.SQLite counts this in
		/// seconds, so each statement may take up to 200 seconds.
		/// </summary>
		private const int TIME_OUT_NUM = 200;

		#region "Fields"

		/// <summary>
		/// SqlConnection
		/// </summary>
		private SQLiteConnection sqlConnection1;

		/// <summary>
		/// SqlASDB_TEMPCommand
		/// </summary>
		private SQLiteCommand sqlGetMaxDBVersion;
        /// <summary>
        /// These prebuilt commands are reused on every call. The parameterized ones
        /// (sqlDeleteEquipment, sqlDeleteSequence, sqlDeleteAlarmLog) get their values set just
        /// before execution, so a value from an earlier run stays in place until it is overwritten.
        /// </summary>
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
		private SQLiteCommand sqlGetRegistedNetworkMicCount;

        /// <summary>
        /// カメラ名表示基本設定_カメラ名表示
        /// </summary>
	    private string _camTextDisp;
        /// <summary>
        /// カメラ名表示基本設定_文字サイズ
        /// </summary>
        private string _camTextSize;
        /// <summary>
        /// カメラ名表示基本設定_表示位置
        /// </summary>
        private string _camTextPosition;
        /// <summary>
        /// 機器ログインID
        /// </summary>
        private string _equipmentLoginId;
        /// <summary>
        /// 機器ログインパスワード
        /// </summary>
	    private string _equipmentLoginPass;

	    /// <summary>
	    /// Filled by ChageAsDbTemp from sqlGetOtherCameraUnderRecorder before sqlChangeGetTarget
	    /// runs. It must already be instantiated, and it is never cleared here, so a second call
	    /// appends to the rows from the first.
	    /// </summary>
	    private List<RecorderCameraInfo> _getTargetList;
	    /// <summary>
	    /// Rows from sqlGetOtherEquipment; ChageAsDbTemp also walks this list to pick the recorder
	    /// ids passed to sqlDeleteEquipment.
	    /// </summary>
	    private List<RecorderCameraInfo> _otherEquipmentList;
	    /// <summary>
	    /// Rows from sqlGetOtherEquipmentGroup; like the list above it, each entry also carries
	    /// GroupName.
	    /// </summary>
	    private List<RecorderCameraInfo> _otherEquipmentGroupList;
	    /// <summary>
	    /// Rows from sqlGetOtherEquipmentMap; each entry also carries MapName.
	    /// </summary>
	    private List<RecorderCameraInfo> _otherEquipmentMapList;

		#endregion

        /// <summary>
        /// Returns true when the highest stored DB version is below 100. A missing row throws, and
        /// every exception is logged and rethrown to the caller.
        /// </summary>
        private bool IsASM200Data(SQLiteDBConnection ASDB_TEMPConnection)
        {
            MethodBase curMethod = MethodBase.GetCurrentMethod();
            APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Snap, "Start");

            // The same command object is used by GetDBVersion, so changes to its text or timeout
            // affect both methods.
            SQLiteCommand command = this.sqlGetMaxDBVersion;
            command.CommandTimeout = TIME_OUT_NUM;

            SQLiteDataReader reader = null;
            bool result = false;
            try
            {
                reader = ASDB_TEMPConnection.ExecQuery(command, 0, 1000);
                string dbVersion = "";
                if (reader.HasRows)
                {
                    reader.Read();
                    dbVersion = reader["MAX_DB_VERSION"].ToString();
                    string exeDistinction = reader["MAX_EXE_DISTINCTION"].ToString();
                    // Closes the reader as soon as the two values are copied out; the finally
                    // block checks IsClosed, so the reader is not closed a second time.
                    if (reader != null && !reader.IsClosed)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    try
                    {
                        // Convert.ToDecimal parses with the current culture. For example, "99.5"
                        // gives true and "100" gives false.
                        if (100 > Convert.ToDecimal(dbVersion))
                        {
                            result = true;
                        }
                    }
                    catch (System.FormatException fe)
                    {
                        APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Warn, "★FormatException ex=" + fe.ToString());
                        // Fallback for a value that is not a decimal: a culture string comparison,
                        // character by character rather than numeric. For example, "09x" gives
                        // true because '0' sorts before '1'.
                        if ("100".CompareTo(dbVersion) > 0)
                        {
                            result = true;
                        }
                    }

                }
                else
                {
                    APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Warn, "throw ★両方のDBに結果がない為エラー");
                    // This is thrown inside the try block, so the general catch below logs it a
                    // second time and rethrows it.
                    throw new Exception("両DB結果なしエラー");
                }
            }
            catch (SQLiteException se)
            {
                APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Warn, "★SqlException throw ex=" + se.ToString());
                this.WriteAPLogSqlException(se);
                // A bare throw keeps the original stack trace after the SQLite error details have
                // been logged.
                throw;
            }
            catch (Exception e)
            {
                APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Warn, "★Exception throw ex=" + e.ToString());
                throw;
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Snap, string.Format("End {0}", result));

            return result;
        }

		/// <summary>
		/// 画面レイアウトパターンを取得します。
		/// </summary>
		/// <returns></returns>
		private Dictionary<int, int> GetLayoutPattern(SQLiteDBConnection ASDB_TEMPConnection)
		{
			// Maps positions 1 to 5 onto LAYOUT_PATTERN values chosen by OPE_MONITOR_MAX. A
			// missing row throws, and parse or query errors are logged and rethrown.
			APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Info, "GetLayoutPattern()");

			SQLiteCommand command = new SQLiteCommand()
			{
				CommandText = "SELECT OPE_MONITOR_MAX " + Environment.NewLine +
					"  FROM T_MSYSTEM_SETTING",
				Connection = this.sqlConnection1,
			};
			command.CommandTimeout = TIME_OUT_NUM;

			SQLiteDataReader reader = null;
			Dictionary<int, int> layoutPatten = new Dictionary<int, int>();
			try
			{
				reader = ASDB_TEMPConnection.ExecQuery(command, 0, 1000);
				// This 16 is replaced whenever a row exists. Without a row the method throws, so
				// this starting value never reaches the switch.
				int maxScreen = 16;
				if (reader.HasRows)
				{
					reader.Read();
					// int.Parse throws FormatException for a value that is not an integer; the
					// general catch logs it and rethrows.
					maxScreen = int.Parse(reader["OPE_MONITOR_MAX"].ToString());
					//マトリクスSWオプション費が無い場合はFullと可能なFullは16分割まで
					if (maxScreen > 16 && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.MatrixSwitcher))
					{
						// For example, a stored 25 without the MatrixSwitcher option becomes 16,
						// so the case 16 patterns are used.
						maxScreen = 16;
					}

					int i = 1;
					// Every matched case fills keys 1 through 5. Values with no case, such as 8 or
					// 12, leave the dictionary empty, and it is returned that way.
					switch (maxScreen)
					{
						case 1:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							// For one monitor, only key 1 holds a pattern; keys 2 to 5 are padded
							// with 0.
							for (int j = i; j < 6; j++)
							{
								layoutPatten.Add(j, 0);
							}
							break;
						case 2:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN201);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN202);
							i++;
							// For two monitors, keys 1 to 3 hold patterns and keys 4 and 5 are
							// padded with 0.
							for (int j = i; j < 6; j++)
							{
								layoutPatten.Add(j, 0);
							}
							break;
						case 3:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN201);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN301);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN302);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN303);
							break;
						case 4:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN201);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN202);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN405);
							break;
						case 5:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN201);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN202);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN5);
							break;
						case 6:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN201);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN6);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN603);
							break;
						case 7:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN6);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN7);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN701);
							break;
						case 9:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN201);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN6);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN9);
							break;
						case 10:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN6);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN9);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN10);
							break;
						case 13:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN6);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN9);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN13);
							break;
						case 16:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN6);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN9);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN16);
							break;
						case 25:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN9);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN16);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN25);
							break;
						case 36:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN9);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN16);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN36);
							break;
						case 49:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN9);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN16);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN49);
							break;
						case 64:
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN1);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN4);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN9);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN16);
							i++;
							layoutPatten.Add(i, (int)LAYOUT_PATTERN.PATTERN64);
							break;
					}
				}
				else
				{
					APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Warn, "GetLayoutPattern() ★DBに結果がない為エラー");
					throw new Exception("DB結果なしエラー");
				}
			}
			catch (SQLiteException se)
			{
				APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Warn, "GetLayoutPattern() ★SqlException ex=" + se.ToString());
				this.WriteAPLogSqlException(se);
				throw;
			}
			catch (Exception e)
			{
				APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Warn, "GetLayoutPattern() ★Exception ex=" + e.ToString());
				throw;
			}
			finally
			{
				if (reader != null && !reader.IsClosed)
				{
					reader.Close();
					reader.Dispose();
				}
			}
			// A pattern map is returned only on the success path; any failure has already rethrown
			// above.
			return layoutPatten;
		}
		
		/// <summary>
		/// DBバージョンを取得します
		/// </summary>
		/// <returns></returns>
		private string GetDBVersion(SQLiteDBConnection ASDBConnection)
		{
			// Returns MAX_DB_VERSION as the raw string, without the numeric check that
			// IsASM200Data applies. A missing row throws.
			APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Info, "GetDBVersion()");

			SQLiteCommand command = this.sqlGetMaxDBVersion;
			command.CommandTimeout = TIME_OUT_NUM;

			SQLiteDataReader reader = null;
			string ASDB_Version = "";

			try
			{
                reader = ASDBConnection.ExecQuery(command, 0, 1000);

				if (reader.HasRows)
				{
					reader.Read();

					try
					{
                        ASDB_Version = reader["MAX_DB_VERSION"].ToString();
					}
					catch (System.FormatException fe)
					{
						APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Warn, "GetDBVersion() ★FormatException ex=" + fe.ToString());
                        ASDB_Version = reader["MAX_DB_VERSION"].ToString();
						APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Warn, "GetDBVersion() ASDB_Version=" + ASDB_Version);
					}
				}
				else
				{
					APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Warn, "GetDBVersion() ★両方のDBに結果がない為エラー");
					throw new Exception("両DB結果なしエラー");
				}
			}
			catch (SQLiteException se)
			{
				APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Warn, "GetDBVersion() ★SqlException ex=" + se.ToString());
				this.WriteAPLogSqlException(se);
				throw;
			}
			catch (Exception e)
			{
				APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Warn, "GetDBVersion() ★Exception ex=" + e.ToString());
				throw;
			}
			finally
			{
				if (reader != null && !reader.IsClosed)
				{
					reader.Close();
					reader.Dispose();
				}
			}

			return ASDB_Version;
		}

        /// <summary>
        /// Returns false at the first count that exceeds its limit, checked in the order recorder,
        /// camera, encoder, network mic; a count equal to its limit passes. Exceptions are not
        /// caught here and go straight to the caller.
        /// </summary>
        private bool CheckDeviceNumber(SQLiteDBConnection connection, int maxRecorder, int maxCamera, int maxEncoder, int maxNetworkMic)
        {
            SQLiteDataReader reader = null;
            // Each count stays 0 when its query returns no row, so an empty result always passes
            // that limit.
            int RecorderNumber = 0;
            int CameraNumber = 0;
            int EncoderNumber = 0;
            int NetworkMicNumber = 0;

            sqlGetRegistedRecorderCount.CommandTimeout = TIME_OUT_NUM;
            reader = connection.ExecQuery(this.sqlGetRegistedRecorderCount, 0, 1000);
            if (reader.HasRows)
            {
                reader.Read();
                RecorderNumber = Convert.ToInt32(reader["RecorderNumber"]);
            }
            // The reader must be closed before the variable is reassigned to the next query's
            // reader.
            CloseSqlDataReader(reader);

            if (RecorderNumber > maxRecorder)
            {
                return false;
            }

            sqlGetRegistedCameraCount.CommandTimeout = TIME_OUT_NUM;
            reader = connection.ExecQuery(this.sqlGetRegistedCameraCount, 0, 1000);
            if (reader.HasRows)
            {
                reader.Read();
                CameraNumber = Convert.ToInt32(reader["CameraNumber"]);
            }
            CloseSqlDataReader(reader);
            // For example, with maxCamera 64 and 65 registered cameras, the method returns false
            // and the encoder and network mic queries never run.
            if (CameraNumber > maxCamera)
            {
                return false;
            }

            sqlGetRegistedEncoderCount.CommandTimeout = TIME_OUT_NUM;
            reader = connection.ExecQuery(this.sqlGetRegistedEncoderCount, 0, 1000);
            if (reader.HasRows)
            {
                reader.Read();
                EncoderNumber = Convert.ToInt32(reader["EncoderNumber"]);
            }
            CloseSqlDataReader(reader);
            if (EncoderNumber > maxEncoder)
            {
                return false;
            }

            sqlGetRegistedNetworkMicCount.CommandTimeout = TIME_OUT_NUM;
            reader = connection.ExecQuery(this.sqlGetRegistedNetworkMicCount, 0, 1000);
            if (reader.HasRows)
            {
                reader.Read();
                NetworkMicNumber = Convert.ToInt32(reader["NetworkMicNumber"]);
            }
            CloseSqlDataReader(reader);
            if (NetworkMicNumber > maxNetworkMic)
            {
                return false;
            }

            return true;
        }

		/// <summary>
		/// 送信されたSQL文を差し替え、専用DBを書き換えます。
		/// </summary>
		/// <param name="ASDB_TEMPConnection">SQLiteDBConnection</param>
		private void ChageAsDbTemp(SQLiteDBConnection ASDB_TEMPConnection)
		{
			// The steps run in a fixed order. Any exception stops the rest of the sequence, and
			// updates already executed are not undone here.
			SQLiteDataReader reader = null;

			// カメラ名表示の変更
            if (ConstantManager.Lineup == LINE_UP.AxHDII)
			{
				// 言語の変更
				sqlChangeLanguage.CommandTimeout = TIME_OUT_NUM;
				// The language change and the camera name display read happen only for the AxHDII
				// lineup; for other lineups the three camera text fields keep whatever they held
				// before.
				reader = ASDB_TEMPConnection.ExecQuery(sqlChangeLanguage, 0, 1000);
				CloseSqlDataReader(reader);

                this.sqlGetCameraText.CommandTimeout = TIME_OUT_NUM;
                reader = ASDB_TEMPConnection.ExecQuery(this.sqlGetCameraText, 0, 1000);
                // Only the first row is read. If there are no rows, the fields are left unchanged.
                if (reader.HasRows)
                {
                    reader.Read();
                    this._camTextDisp = reader["CAM_TEXT_DISP"].ToString();
                    this._camTextSize = reader["CAM_TEXT_SIZE"].ToString();
                    this._camTextPosition = reader["CAM_TEXT_POSITION"].ToString();
                }
                CloseSqlDataReader(reader);
			}

			// システム設定、カメラ座標の変更
			sqlChangeCameraCoordinates.CommandTimeout = TIME_OUT_NUM;
			// Updates are issued through ExecQuery as well, and the returned reader is closed
			// right away so the next statement can run.
			reader = ASDB_TEMPConnection.ExecQuery(sqlChangeCameraCoordinates, 0, 1000);
			CloseSqlDataReader(reader);
			// システム設定、地図座標の変更
			sqlChangeMapCoordinates.CommandTimeout = TIME_OUT_NUM;
			reader = ASDB_TEMPConnection.ExecQuery(sqlChangeMapCoordinates, 0, 1000);
			CloseSqlDataReader(reader);
			// 背景色種別を変更
			sqlChangeCameraIconStatus.CommandTimeout = TIME_OUT_NUM;
			reader = ASDB_TEMPConnection.ExecQuery(sqlChangeCameraIconStatus, 0, 1000);
			CloseSqlDataReader(reader);
			// Jpeg解像度を変更
			sqlChangeJpegResolution.CommandTimeout = TIME_OUT_NUM;
			reader = ASDB_TEMPConnection.ExecQuery(sqlChangeJpegResolution, 0, 1000);
			CloseSqlDataReader(reader);

			// VRec管理ユーザ情報取得
			sqlGetEquipmentLoginInfo.CommandTimeout = TIME_OUT_NUM;
			reader = ASDB_TEMPConnection.ExecQuery(sqlGetEquipmentLoginInfo, 0, 1000);
			// Without a row, _equipmentLoginId and _equipmentLoginPass keep their previous values.
			if (reader.HasRows)
			{
				reader.Read();
				_equipmentLoginId = reader["EQUIPMENT_LOG_ID"].ToString();
				_equipmentLoginPass = reader["EQUIPMENT_LOG_PASS"].ToString();
			}
			CloseSqlDataReader(reader);

			//レコーダ以下のモニター対象のカメラを取得
			sqlGetOtherCameraUnderRecorder.CommandTimeout = TIME_OUT_NUM;
			// This read runs before sqlChangeGetTarget, so _getTargetList holds the rows as they
			// stood before that update.
			reader = ASDB_TEMPConnection.ExecQuery(sqlGetOtherCameraUnderRecorder, 0, 1000);
			if (reader.HasRows)
			{
				while (reader.Read())
				{
					RecorderCameraInfo info = new RecorderCameraInfo();
					info.cameraCatalogName = reader["CameraDispCatalogName"].ToString();
					info.cameraName = reader["CameraName"].ToString();
					info.cameraId = reader["CameraId"].ToString();
					info.recorderCatalogName = reader["EquipmentDispCatalogName"].ToString();
					info.recorderName = reader["EquipmentName"].ToString();
					info.recorderId = reader["EquipmentId"].ToString();
					this._getTargetList.Add(info);
				}
			}
			CloseSqlDataReader(reader);

			// モニター対象の設定の更新。
			// カメラが添付されていないレコーダを削除します。
			sqlChangeGetTarget.CommandTimeout = TIME_OUT_NUM;
			reader = ASDB_TEMPConnection.ExecQuery(sqlChangeGetTarget, 0, 1000);
			CloseSqlDataReader(reader);
			
			//モニター対象になっていないカメラの情報をすべて取得し取得されたレコーダ情報は、
			//画面モードのオペレーションと機器情報オペレーションから取得。
			this.sqlGetOtherEquipment.CommandTimeout = TIME_OUT_NUM;
			// The rows read here decide which recorders the loop at the end of this method
			// deletes.
			reader = ASDB_TEMPConnection.ExecQuery(sqlGetOtherEquipment, 0, 1000);
			if (reader.HasRows)
			{
				while (reader.Read())
				{
					RecorderCameraInfo info = new RecorderCameraInfo();
					info.recorderId = reader["EquipmentId"].ToString();
					info.recorderName = reader["EquipmentName"].ToString();
					info.recorderCatalogName = reader["EquipmentDispCatalogName"].ToString();
					info.cameraId = reader["CameraId"].ToString();
					info.cameraName = reader["CameraName"].ToString();
					info.cameraCatalogName = reader["CameraDispCatalogName"].ToString();
					this._otherEquipmentList.Add(info);
				}
			}
			CloseSqlDataReader(reader);
			
			//グループの情報を取得。
			sqlGetOtherEquipmentGroup.CommandTimeout = TIME_OUT_NUM;
			reader = ASDB_TEMPConnection.ExecQuery(sqlGetOtherEquipmentGroup, 0, 1000);
			if (reader.HasRows)
			{
				while (reader.Read())
				{
					RecorderCameraInfo info = new RecorderCameraInfo();
					info.recorderId = reader["EquipmentId"].ToString();
					info.recorderName = reader["EquipmentName"].ToString();
					info.recorderCatalogName = reader["EquipmentDispCatalogName"].ToString();
					info.cameraId = reader["CameraId"].ToString();
					info.cameraName = reader["CameraName"].ToString();
					info.cameraCatalogName = reader["CameraDispCatalogName"].ToString();
					info.groupName = reader["GroupName"].ToString();
					this._otherEquipmentGroupList.Add(info);
				}
			}
			CloseSqlDataReader(reader);
			
			//マップの情報を取得。
			sqlGetOtherEquipmentMap.CommandTimeout = TIME_OUT_NUM;
			reader = ASDB_TEMPConnection.ExecQuery(this.sqlGetOtherEquipmentMap, 0, 1000);
			if (reader.HasRows)
			{
				while (reader.Read())
				{
					RecorderCameraInfo info = new RecorderCameraInfo();
					info.recorderId = reader["EquipmentId"].ToString();
					info.recorderName = reader["EquipmentName"].ToString();
					info.recorderCatalogName = reader["EquipmentDispCatalogName"].ToString();
					info.cameraId = reader["CameraId"].ToString();
					info.cameraName = reader["CameraName"].ToString();
					info.cameraCatalogName = reader["CameraDispCatalogName"].ToString();
					info.mapName = reader["MapName"].ToString();
					this._otherEquipmentMapList.Add(info);
				}
			}
			CloseSqlDataReader(reader);

			//モニター対象ではなく、オペレーションのカメラ情報にカメラが存在しないレコーダの削除。
			List<int> targtCamera = new List<int>();
			// Deletes each distinct recorder id once. For example, ids "3", "3", "5" issue deletes
			// for 3 and 5 only.
			foreach (RecorderCameraInfo info in this._otherEquipmentList)
			{
				// int.Parse throws for a non-numeric id; nothing here catches it, so the remaining
				// deletes are skipped.
				int key = int.Parse(info.recorderId);
				if(!targtCamera.Contains(key))
				{
					targtCamera.Add(key);
					//レコーダの削除
					this.sqlDeleteEquipment.Parameters["@EQUIPMENT_ID"].Value = key;
					this.sqlDeleteEquipment.CommandTimeout = TIME_OUT_NUM;
					ASDB_TEMPConnection.ExecCommand(sqlDeleteEquipment, 0, 1000);
					CloseSqlDataReader(reader);
				}
			}
		}

		/// <summary>
		/// Sequences are trimmed before alarm logs. Neither step catches exceptions, so a failure
		/// in ChangeSeqence prevents ChangeAlarmLog from running.
		/// </summary>
		private void ChageAsDbTempForASM200Backup(SQLiteDBConnection ASDB_TEMPConnection)
		{
            MethodBase curMethod = MethodBase.GetCurrentMethod();
            APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Snap, "Start");

			ChangeSeqence(ASDB_TEMPConnection);
			ChangeAlarmLog(ASDB_TEMPConnection);
        }

		private void ChangeSeqence(SQLiteDBConnection ASDB_TEMPConnection)
		{
			SQLiteDataReader reader = null;
            // The limit comes from the MaxSequence setting; the rows are gathered first so the
            // count can be compared with it.
            int maxSequence = ConstantManager.Instance.GetAsInt("MaxSequence");
			SortedList<int,string> sequenceList = new SortedList<int, string>();

			sqlGetSequence.CommandTimeout = TIME_OUT_NUM;
			reader = ASDB_TEMPConnection.ExecQuery(sqlGetSequence, 0, 1000);
			if (reader.HasRows)
			{
				while (reader.Read())
				{
					int id = Convert.ToInt32(reader["SequenceSeq"]);
					string name = reader["SequenceName"].ToString();
					// SortedList keeps ids in ascending order, so the index positions used below
					// follow id order. A duplicate SequenceSeq makes Add throw ArgumentException.
					sequenceList.Add(id, name);
				}
			}
			CloseSqlDataReader(reader);

			if (sequenceList.Count > maxSequence)
			{
				// Keys[maxSequence] is the first id past the limit. For example, with maxSequence
				// 3 and ids 1, 2, 5, 7, the value 7 is passed as @SEQUENCE_ID.
				int sequenceId = sequenceList.Keys[maxSequence];
				this.sqlDeleteSequence.Parameters["@SEQUENCE_ID"].Value = sequenceId;
				this.sqlDeleteSequence.CommandTimeout = TIME_OUT_NUM;
				ASDB_TEMPConnection.ExecCommand(this.sqlDeleteSequence, 0, 1000);
                CloseSqlDataReader(reader);

				// Logs every entry from index maxSequence onward, id and name, as the sequences
				// removed.
				for (int i = maxSequence; i < sequenceList.Count; i++)
				{
					APLog.Print("SqlApplyOldDatabaseSetting", APLog.LogLevel.Info, "ChageAsDbTempForASM200Backup() シーケンス削除 シーケンスID=" + sequenceList.Keys[i].ToString() + ", シーケンス名=" + sequenceList.Values[i]);
				}
			}
		}

		private void ChangeAlarmLog(SQLiteDBConnection ASDB_TEMPConnection)
		{
            MethodBase curMethod = MethodBase.GetCurrentMethod();
            APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Snap, "Start");

			SQLiteDataReader reader = null;
            // MaxAlarmLog is the trigger count, and AfterDelAlarmLog is passed to the delete
            // statement as @REMAIN_COUNT.
            int maxAlarmLog = ConstantManager.Instance.GetAsInt("MaxAlarmLog");
            int afterDelAlarmLog = ConstantManager.Instance.GetAsInt("AfterDelAlarmLog");
			int count = 0;

			sqlGetAlarmLogCount.CommandTimeout = TIME_OUT_NUM;
			reader = ASDB_TEMPConnection.ExecQuery(sqlGetAlarmLogCount, 0, 1000);
			if (reader.HasRows)
			{
				// Only the first row's COUNT is used; the break stops after one read. With no
				// rows, count stays 0.
				while(reader.Read())
				{
					count = Convert.ToInt32(reader["COUNT"]);
					break;
				}
			}
            CloseSqlDataReader(reader);

            // The comparison is greater-or-equal. For example, with MaxAlarmLog 1000, a count of
            // exactly 1000 already runs the delete.
            if (count >= maxAlarmLog)
			{
                APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Snap, string.Format("{0} >= {1}", count, maxAlarmLog));

				this.sqlDeleteAlarmLog.Parameters["@REMAIN_COUNT"].Value = afterDelAlarmLog;
				this.sqlDeleteAlarmLog.CommandTimeout = TIME_OUT_NUM;
				ASDB_TEMPConnection.ExecCommand(sqlDeleteAlarmLog, 0, 1000);
                CloseSqlDataReader(reader);

                APLog.Print(curMethod.ReflectedType.Name + "." + curMethod.Name, APLog.LogLevel.Snap, "SQL Text=" + this.sqlDeleteAlarmLog.CommandText);
			}
		}
		
		/// <summary>
		/// Skips a null or already closed reader, so callers can call it after every statement
		/// without checking first.
		/// </summary>
		private void CloseSqlDataReader(SQLiteDataReader sqlASDB_TEMPDataReader)
		{
			if (sqlASDB_TEMPDataReader != null && !sqlASDB_TEMPDataReader.IsClosed)
			{
				sqlASDB_TEMPDataReader.Close();
				sqlASDB_TEMPDataReader.Dispose();
			}
		}
	}
}
