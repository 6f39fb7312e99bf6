/*
 * Backs up the two SQLite database files, checks that a database file has at least one table,
 * fills in alarm IDs for user-defined items and migrates stored camera settings on equipment
 * records. The backup reads its source paths from the `_sqlMaintenance` field and builds file
 * names from the class's path and file-name constants. The database-file calls are wrapped so that
 * a failure is logged through APLog.PrintEx instead of being thrown. Equipment records are loaded
 * once, changed in memory, and written back one record at a time, and only when that record's flag
 * shows a change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DBAppLib;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting {
    /// <summary>
    /// DB最適化クラス
    /// </summary>
    public partial class DatabaseMaintenance : IDisposable {

        #region Private Methods

        /// <summary>
        /// DBバックアップ用のフォルダにDBバックアップファイルを作成する
        /// </summary>
        private void CreateBackUpDataBaseFile() {
            // The method is looked up once so that every log line can use the same "Class.Method"
            // tag.
            MethodBase method = MethodBase.GetCurrentMethod();

            // Cast to APLog.LogLevel for the progress messages; only the "directory not found"
            // message and the exception use NORMAL.
            const int LOG_LEVEL = -1;

            // Any exception in directory creation or copying ends the whole backup, so a failed
            // first copy also skips the second; the error is only logged.
            try {

                // ファイルバックアップ先ディレクトリを作成
                string bakPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + ASDBPATH + "bak";

                // 実行開始ログ
                APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)LOG_LEVEL, "Start: バックアップファイルを作成する");

                // バックアップ先が存在しない場合は作成
                APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)LOG_LEVEL, bakPath + ": BAKディレクトリの存在確認");

                // Directory.CreateDirectory builds any missing parent folders too, so one call is
                // enough for a deep path.
                if (!Directory.Exists(bakPath)) {
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.NORMAL, bakPath + " not found. -> CreateDirectory");
                    // 子ディレクトリも含めて最下層までディレクトリを作成する
                    Directory.CreateDirectory(bakPath);
                }

                // 現在時刻（西暦4桁月日時分秒）をファイル名に利用する
                string dateTimeStr = DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);

                // ファイルを移動させる
                APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)LOG_LEVEL,
                            _sqlMaintenance.DataFilePath + ": ASDBファイルの存在確認");
                //ASDBファイルが存在しているかどうか確認し、存在していたらコピーファイルを作る
                if (File.Exists(_sqlMaintenance.DataFilePath)) {
                    // The 14-digit timestamp is inserted before the extension, so "name.db"
                    // becomes "name_<yyyyMMddHHmmss>.db"; Replace changes every ".db" in the
                    // constant, not just the last one.
                    var bakFilePath = Path.Combine(bakPath, DB_FILE_ASM300.Replace(".db", "_" + dateTimeStr + ".db"));
                    // Both files share one timestamp, so a backup pair can be matched by its
                    // suffix.
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)LOG_LEVEL, "File.Copy(" + _sqlMaintenance.DataFilePath + "," + bakFilePath + ")");
                    //ASDBファイルをバックファイル作成場所にコピー
                    File.Copy(_sqlMaintenance.DataFilePath, bakFilePath);
                }

                // The second file is checked on its own, so a missing main file does not stop the
                // user database backup.
                APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)LOG_LEVEL,
                            _sqlMaintenance.DataFile2Path + ": ASUSERDBファイルの存在確認");
                //USERDBファイルが存在しているかどうか確認し、存在していたらコピーファイルを作る
                if (File.Exists(_sqlMaintenance.DataFile2Path)) {
                    // File.Copy is called without overwrite, so two backups within the same second
                    // hit an existing name and throw into the catch below.
                    var bakFile2Path = Path.Combine(bakPath, DB_USER_FILE_ASM300.Replace(".db", "_" + dateTimeStr + ".db"));
                    APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)LOG_LEVEL, "File.Copy(" + _sqlMaintenance.DataFile2Path + "," + bakFile2Path + ")");
                    //ASUSERDBファイルをバックファイル作成場所にコピー
                    File.Copy(_sqlMaintenance.DataFile2Path, bakFile2Path);
                }

                // 実行終了ログ
                APLog.Print(method.ReflectedType.Name + "." + method.Name, (APLog.LogLevel)LOG_LEVEL, "End: バックアップファイルを作成する");
            }
            catch (Exception ex) {
                // The exception is logged and not rethrown, so the caller cannot tell whether a
                // backup was made.
                APLog.PrintEx(method.ReflectedType.Name + "." + method.Name, APLog.LogLevel.NORMAL, "ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// DBファイルのテーブル情報取得（error時に情報を取得）
        /// </summary>
        /// <param name="targetDBFilePath">対象DBファイルパス</param>
        /// <returns>成否</returns>
        private bool CheckDBTableInfo(string targetDBFilePath) {
            // Stays true only if the connection opens, the query runs and at least one table row
            // comes back.
            bool ret = true;

            // The connection string is built from the given path, with SQLite version 3, foreign
            // keys on and DateTime values read as UTC.
            try {
                //DB接続クラス生成
                SQLiteConnectionStringBuilder stringBuilder = new SQLiteConnectionStringBuilder();
                //DataSource指定：接続文字列
                stringBuilder.DataSource = targetDBFilePath;
                //Version指定：SQLite Version
                stringBuilder.Version = 3;
                //ForeignKeys指定：外部キー制御フラグ
                stringBuilder.ForeignKeys = true;
                //DateTimeKind指定：DateTimeのKind指定
                stringBuilder.DateTimeKind = DateTimeKind.Utc;

                // SQL接続オブジェクト生成
                using (SQLiteConnection connection = new SQLiteConnection(stringBuilder.ToString())) {
                    // Receives one row per table name from sqlite_master.
                    DataTable dataTable = new DataTable();

                    //接続でエラー出たらError
                    connection.Open();

                    // sqlite_master lists the schema objects, and filtering on type='table' keeps
                    // only tables, so a database with only indexes or views still counts as empty
                    // here.
                    using (SQLiteDataAdapter sqlDataAdapter = new SQLiteDataAdapter("select name from sqlite_master where type='table'", connection)) {
                        //DB接続確認
                        sqlDataAdapter.Fill(dataTable);

                        // An empty result means the file opened but holds no tables, as with a new
                        // or blank file.
                        if ((dataTable.Rows != null) && (0 < dataTable.Rows.Count)) {
                            //何もしない
                        }
                        else {
                            ret = false;
                            APLog.PrintEx("CheckDBTableInfo", (APLog.LogLevel)APLog.LogLevel.NORMAL, "Table is null or Count = 0");
                        }
                    }
                }
            }
            catch (Exception ex) {
                // A file that cannot be opened or is not a SQLite database lands here and also
                // gives false.
                ret = false;
                APLog.PrintEx("CheckDBTableInfo", APLog.LogLevel.NORMAL, ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Finds user-defined items that have a name but no Id, clears each name and sets an Id
        /// chosen by IvmdUserDefinedId, then saves only those items in one update. Example: an item
        /// with IvmdUserDefinedId 3, ItemName "abc" and a blank Id becomes ItemName "" and Id "52";
        /// an item that already has an Id is left as it is and is not sent.
        /// </summary>
        private void SetAiVmdAlarmId() {
            //結果格納用のリスト
            List<IvmdUserDefinedModel> ivmdUserDefinedList = new List<IvmdUserDefinedModel>();
            // Holds the changed items in order, up to MAX_OPE_SCREEN of them, before it is trimmed
            // to the number actually filled.
            IvmdUserDefinedModel[] ivmdUserDefinedArrayData = new IvmdUserDefinedModel[MAX_OPE_SCREEN];

            // Counts the filled slots and is also the next index to write.
            int count = 0;
            IvmdUserDefinedSetting settingLogic = new IvmdUserDefinedSetting();

            //Ivmduserdefined取得
            settingLogic.SelectIvmdUserDefinedSetting(out ivmdUserDefinedList, MAX_OPE_SCREEN);

            foreach (var ivmdUserDefinedData in ivmdUserDefinedList) {
                // Both conditions must hold: an item with a blank name, or one whose Id is already
                // set, is skipped.
                if ((!string.IsNullOrWhiteSpace(ivmdUserDefinedData.ItemName)) && (string.IsNullOrWhiteSpace(ivmdUserDefinedData.Id))) {

                    switch (ivmdUserDefinedData.IvmdUserDefinedId) {
                        case 1: // 人数計測LINE1
                            ivmdUserDefinedData.ItemName = string.Empty;
                            ivmdUserDefinedData.Id = "50";
                            break;

                        case 2: // 人数計測LINE2
                            ivmdUserDefinedData.ItemName = string.Empty;
                            ivmdUserDefinedData.Id = "51";
                            break;

                        case 3: // 人数計測LINE3
                            ivmdUserDefinedData.ItemName = string.Empty;
                            ivmdUserDefinedData.Id = "52";
                            break;

                        case 4: // 人数計測LINE4
                            ivmdUserDefinedData.ItemName = string.Empty;
                            ivmdUserDefinedData.Id = "56";
                            break;

                        case 5: // 凝視検知
                            ivmdUserDefinedData.ItemName = string.Empty;
                            ivmdUserDefinedData.Id = "98";
                            break;

                        case 6: // 追い越し検知
                            ivmdUserDefinedData.ItemName = string.Empty;
                            ivmdUserDefinedData.Id = "99";
                            break;

                        case 7: // 逆走検知
                            ivmdUserDefinedData.ItemName = string.Empty;
                            ivmdUserDefinedData.Id = "100";
                            break;

                        case 8: // 駐停車侵入検知検知
                            ivmdUserDefinedData.ItemName = string.Empty;
                            ivmdUserDefinedData.Id = "101";
                            break;

                        // An unlisted IvmdUserDefinedId still has its name cleared and is still
                        // saved, but with an empty Id.
                        default:
                            ivmdUserDefinedData.ItemName = string.Empty;
                            ivmdUserDefinedData.Id = "";
                            break;
                    }

                    ivmdUserDefinedArrayData[count] = ivmdUserDefinedData;
                    count++;

                }
            }

            //データの入っている配列を再構築
            if (count >= 1) {
                // Trims the unused null slots so the update receives only the changed items.
                Array.Resize(ref ivmdUserDefinedArrayData, count);

                // 更新
                settingLogic.UpdateIvmdUserDefinedSetting(ivmdUserDefinedArrayData);
            }
        }

/// <summary>
/// Makes two passes over the stored equipment. The first marks cameras on the selected recorder
/// models as AsEquipmentHijack when neither camera catalog name is supported for that recorder's
/// catalog name and version. The second moves AUTO stream types to STREAM1 and sets PanTiltOK on
/// DVR cameras that have NoPanTiltOK. Any exception stops all later records and is only logged.
/// </summary>
private void UpdateEquipment() {
    try {
        EquipmentSetting equipmentSettingLogic = new EquipmentSetting();
        // Filled by the out parameter of GetEquipmentInfoAllList below.
        Collection<EquipmentModel> equipmentCommonModelCollection;

        // 機器情報リストを取得する
        equipmentSettingLogic.GetEquipmentInfoAllList(out equipmentCommonModelCollection);

        // 対象のDVRモデルを抽出する
        List<EquipmentModel> currentDVRModels = equipmentCommonModelCollection
                             .Where(data => data.DispCatalogName.Contains("ND4") ||
                                            data.DispCatalogName.Contains("NV25") ||
                                            data.DispCatalogName.Contains("NV3") ||
                                            data.DispCatalogName.Contains("NX5") ||
                                            data.DispCatalogName.Contains("NX4") ||
                                            data.DispCatalogName.Contains("NX2") ||
                                            data.DispCatalogName.Contains("NX3") ||
                                            data.DispCatalogName.Contains("NX1") ||
                                            data.DispCatalogName.Contains("NU1") ||
                                            data.DispCatalogName.Contains("NU2") ||
                                            data.DispCatalogName.Contains("NU3"))
                             .ToList();

        // DeviceModelData.xmlデータを読み込む
        RecorderSettingManager.Initialize();

        // 対象のDVRモデルの処理
        for (int i = 0; i < currentDVRModels.Count; i++) {
            // 機器情報
            EquipmentModel equipmentCommonModel = currentDVRModels[i];
            // Reset for each recorder so that only records with a changed camera are written back.
            bool isChange = false;

            // 登録されているカメラ情報(現在はDVRを想定)
            foreach (KeyValuePair<int, CameraModel> pair in equipmentCommonModel.CameraList) {
                // 取得対象をサポートしているモデルに移行できるかを取得する
                if (!RecorderSettingManager.Instance.IsSupportModel(equipmentCommonModel.DispCatalogName,
                                                                    equipmentCommonModel.VersionNo,
                                                                    DeviceSettingCommon.SplitCameraModelName(pair.Value.DispCatalogName))
                     && !RecorderSettingManager.Instance.IsSupportModel(equipmentCommonModel.DispCatalogName,
                                                                    equipmentCommonModel.VersionNo,
                                                                    DeviceSettingCommon.SplitCameraModelName(pair.Value.BaseCatalogName))) {
                    // 機器ログを保存する
                    APLog.Print("UpdateEquipment", APLog.LogLevel.QUEST, equipmentCommonModel.DispCatalogName + " : " +
                                                                         equipmentCommonModel.VersionNo + " : " +
                                                                         pair.Value.DispCatalogName + " is not support.");

                    // アプリ内部で自カメラと認識させる(横取り)
                    pair.Value.GetTarget = (int)equipmentGetTarget.AsEquipmentHijack;

                    // 機器に保存する必要があるので更新フラグを立てる
                    isChange = true;
                }
            }

            // 変更済の場合のみ保存する
            if (isChange) {
                // 機器情報更新
                equipmentSettingLogic.UpdateEquipmentInfo(ref equipmentCommonModel);
            }
        }

        // アプリ起動時旧パラメータを新パラメータにマッピングする
        for (int i = 0; i < equipmentCommonModelCollection?.Count; i++) {
            // This pass covers every record, not only the filtered recorder models, so a record
            // changed in both passes can be saved twice.
            EquipmentModel equipmentCommonModel = equipmentCommonModelCollection[i];
            // Set by either the stream or the pan-tilt change, so one save covers both changes.
            bool isChange = false;

            // カメラ情報(DVRは複数情報存在するので)分繰り返す
            foreach (KeyValuePair<int, CameraModel> cameraCommonData in equipmentCommonModel?.CameraList) {
                // StreamTypeがAutoの場合、条件に合えばStream1にマッピングする
                if (cameraCommonData.Value?.StreamType == (int)CommonConst.StreamType.AUTO) {
                    // Because && binds tighter than ||, the change applies when either the record
                    // is a DVR and the camera has GetTarget STREAM3 and FtpPortNo DISENABLE, or
                    // the record is not a DVR and the camera's CompressType is JPEG.
                    if (equipmentCommonModel?.EquipmentType == (int)CommonConst.deviceType.DVR && (cameraCommonData.Value?.GetTarget == (int)equipmentGetTarget.STREAM3 && cameraCommonData.Value?.FtpPortNo == (int)FTPSettingValue.DISENABLE) ||
                        equipmentCommonModel?.EquipmentType != (int)CommonConst.deviceType.DVR && cameraCommonData.Value?.CompressType == (int)CompressTypeValue.JPEG) {
                        // 機器ログを保存する
                        APLog.Print("UpdateEquipment", APLog.LogLevel.QUEST, equipmentCommonModel?.DispCatalogName + "/" + cameraCommonData.Value?.DispCatalogName + " StreamType Changed(Auto→Stream1)");

                        // Stream1にマッピングする
                        cameraCommonData.Value.StreamType = (int)CommonConst.StreamType.STREAM1;

                        // 機器に保存する必要があるので更新フラグを立てる
                        isChange = true;
                    }
                }

                // 共通処理：PanTiltType
                if (equipmentCommonModel?.EquipmentType == (int)CommonConst.deviceType.DVR) {
                    // DVR時、PanTiltType未設定の場合、PanTiltType=パンチルトOK
                    if (cameraCommonData.Value?.PanTiltType == (int)PanTiltOK.NoPanTiltOK) {
                        // 機器ログを保存する
                        APLog.Print("Setting", APLog.LogLevel.INFO, equipmentCommonModel?.DispCatalogName + "/" + cameraCommonData.Value?.DispCatalogName + " PanTiltType Changed(None→PanTiltOk)");

                        // PanTiltTypeにパンチルトOKをマッピングする
                        cameraCommonData.Value.PanTiltType = (int)PanTiltOK.PanTiltOK;

                        // 機器に保存する必要があるので更新フラグを立てる
                        isChange = true;
                    }
                }
            }

            // 変更済の場合のみ保存する
            if (isChange) {
                // 機器情報更新
                equipmentSettingLogic?.UpdateEquipmentInfo(ref equipmentCommonModel);
            }
        }
    }
    catch (Exception ex) {
        // 例外ログ出力
        APLog.PrintEx("UpdateEquipment", APLog.LogLevel.NORMAL, "機器情報更新でエラー ex=" + ex.ToString());
    }
}

        #endregion

    }
}
