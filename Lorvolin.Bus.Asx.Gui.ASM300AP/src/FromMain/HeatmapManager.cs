/*
 * Writes the settings file for the heatmap viewer. The file holds the user's language, calendar
 * language, date and time formats, SSL policy, and a list of eligible cameras with their
 * connection details. WriteData gathers the settings, asks GetCameraInfo to fill the camera list,
 * and writes the whole set to a file under the user's application data folder. Cameras are kept
 * only if the logged-on user's partition allows them, their model is one of the supported types,
 * and their equipment type allows it. A single shared instance is reached through Instance.
 */
#region Using identifier

using System;
using System.Collections.Generic;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

#endregion Using identifier

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// ヒートマップファイル管理クラス
    /// </summary>
    public class HeatmapManager
    {

        #region Property

        /// <summary>
        /// Holds the one shared instance. It is created lazily on first access and is guarded by
        /// _syncRoot.
        /// </summary>
        private static HeatmapManager _heatmapManager = null;
        private static object _syncRoot = new object();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static HeatmapManager Instance
        {
            // Double-checked locking: the lock is taken only while no instance exists, and the
            // second check inside stops two threads from each creating one.
            get
            {
                if (_heatmapManager == null)
                {
                    lock (_syncRoot)
                    {
                        if (_heatmapManager == null)
                        {
                            _heatmapManager = new HeatmapManager();
                        }
                    }
                }
                return _heatmapManager;
            }
        }

        #endregion Property

        #region Method

        /// <summary>
        /// 設定情報とカメラ情報をヒートマップファイルへ書き込む
        /// </summary>
        public void WriteData()
        {
            try
            {
                HeatmapData heatmapData = new HeatmapData();

                heatmapData.Language = RegistryAssistant.Instance.Culture;
                // The calendar language equals the culture unless it matches the configured
                // LanguageChangeBefore value, in which case the configured replacement is used.
                heatmapData.LanguageChange = GetCalendarLanguage(RegistryAssistant.Instance.Culture);
                heatmapData.DateFormat = (int)RegistryAssistant.Instance.DateFormat;
                heatmapData.Hour24Format = RegistryAssistant.Instance.TimeNotation;
                heatmapData.SslPlocyMode = CgiSender.Instance.SslPlocyMode;

                List<HeatmapCameraData> heatmapCameraList = new List<HeatmapCameraData>();

                // The list is filled in place. An empty equipment or camera lookup just leaves it
                // empty, and the file is still written.
                GetCameraInfo(heatmapCameraList);

                heatmapData.Camera = heatmapCameraList.ToArray();

                // システムフォルダのパスを取得
                string tempDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                // Heatmapフォルダ
                string tempHeatmapDirName = tempDir + "\\" + ConstantManager.Instance.GetAsString(RegistryMove.FileMoveInstallPass("HeatmapDirectoryName", "garsaVik_HeatmapDirectoryName"));
                // Heatmapファイル名
                string tempHeatmapFileName = ConstantManager.Instance.GetAsString("HeatmapFileName");
                // フルパスファイル名
                string heatmapFileName = tempDir + "\\" + ConstantManager.Instance.GetAsString(RegistryMove.FileMoveInstallPass("HeatmapDirectoryName", "garsaVik_HeatmapDirectoryName")) +
                                          "\\" + ConstantManager.Instance.GetAsString("HeatmapFileName");
                HeatmapFile.Write(tempHeatmapDirName, heatmapFileName, heatmapData);

                heatmapCameraList.Clear();
            }
            catch (Exception ex)
            {
                // Any exception from gathering or writing is only logged at FATAL level. The
                // caller sees no error and no file may be written.
                APLog.Print("HeatmapManager", APLog.LogLevel.FATAL, String.Format("WriteData() ★ヒートマップ情報書き込み失敗 ex={0}", ex.ToString()));
            }
        }

        /// <summary>
        /// EquipmentList & CameraList作成
        /// </summary>
        private void GetCameraInfo(List<HeatmapCameraData> heatmapList)
        {

            // ヒートマップファイルに書き込むカメラ情報を取得する
            System.Collections.ObjectModel.Collection<EquipmentModel> equipmentModelList = new System.Collections.ObjectModel.Collection<EquipmentModel>();

            // Only a zero result from the database lookup is used. Any other result skips all
            // cameras.
            if (Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentList(ref equipmentModelList) == 0)
            {
                foreach (EquipmentModel equipmentData in equipmentModelList)
                {
                    // カメラの時だけ実施
                    if ((equipmentData.EquipmentType == 1) || (equipmentData.EquipmentType == 0))
                    {
                        System.Collections.ObjectModel.Collection<CameraModel> cameraModelList = new System.Collections.ObjectModel.Collection<CameraModel>();

                        if (Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraList(equipmentData.EquipmentId, ref cameraModelList) == 0)
                        {
                            foreach (CameraModel cameraData in cameraModelList)
                            {
                                // パーティションのカメラチェック
                                if (FW.Account.PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, equipmentData.EquipmentId) &&
                                    FW.Account.PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cameraData.CameraId))
                                {
                                    // モデルチェック
                                    if (cameraData.DispCatalogName.Contains("SFN480") ||
                                        cameraData.DispCatalogName.Contains("SFV481") ||
                                        FishEyeCameraManager.Instance.Is5mFisheyeCamera(cameraData.DispCatalogName) ||
                                        FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(cameraData.DispCatalogName))
                                    {
                                        if (cameraData.DispCatalogName.Contains("S4176") == false && cameraData.DispCatalogName.Contains("S4576") == false &&
                                            cameraData.DispCatalogName.Contains("S4156") == false && cameraData.DispCatalogName.Contains("S4556") == false &&
                                            cameraData.DispCatalogName.Contains("X4556") == false && cameraData.DispCatalogName.Contains("X4576") == false)
                                        {
                                            // The four capability flags come from the catalog name
                                            // and firmware version, and Ssl is true for any
                                            // nonzero value.
                                            HeatmapCameraData saveHeatmapCamera = new HeatmapCameraData();

                                            saveHeatmapCamera.No = cameraData.CameraId;
                                            saveHeatmapCamera.IpAddress = cameraData.IPAddress;
                                            saveHeatmapCamera.Port = cameraData.HttpPortNo;
                                            saveHeatmapCamera.Ssl = (cameraData.Ssl != 0);

                                            // ヒートマップ
                                            saveHeatmapCamera.HeatmapEnable = CapabilityInfoCommon.CheckHeatmapFunction(cameraData.DispCatalogName, cameraData.VersionNo);
                                            // ヒートマップ[時間]
                                            saveHeatmapCamera.HeatmapMetaDataHourEnable = CapabilityInfoCommon.CheckHeatmapMetaDataRangeModeHourFunction(cameraData.DispCatalogName, cameraData.VersionNo);
                                            // 動体カウント
                                            saveHeatmapCamera.PeopleCountEnable = CapabilityInfoCommon.CheckPeopleCountFunction(cameraData.DispCatalogName, cameraData.VersionNo);
                                            // 動体カウント[時間]
                                            saveHeatmapCamera.PeopleCountMetaDataHourEnable = CapabilityInfoCommon.CheckPeopleCountMetaDataRangeModeHourFunction(cameraData.DispCatalogName, cameraData.VersionNo);

                                            // Type 1 equipment uses the camera name alone with the
                                            // equipment's login. The break stops after the first
                                            // qualifying camera, so each type 1 equipment adds at
                                            // most one entry.
                                            if (equipmentData.EquipmentType == 1)
                                            {
                                                // 表示名
                                                saveHeatmapCamera.Name = cameraData.CameraName;

                                                // ユーザ名
                                                saveHeatmapCamera.User = equipmentData.EquipmentLoginId;

                                                // パスワード
                                                saveHeatmapCamera.Pass = equipmentData.EquipmentLoginPass;

                                                heatmapList.Add(saveHeatmapCamera);
                                                break;
                                            }
                                            else
                                            {
                                                // カメラH.264Only以外で・・・
                                                if (equipmentData.EquipmentType == 0
                                                    && cameraData.GetTarget == 2)
                                                {
                                                    // 表示名
                                                    saveHeatmapCamera.Name = equipmentData.EquipmentName + " / " + cameraData.CameraName;

                                                    // ユーザ名
                                                    saveHeatmapCamera.User = cameraData.CameraLogId;

                                                    // パスワード
                                                    saveHeatmapCamera.Pass = cameraData.CameraLogPass;

                                                    heatmapList.Add(saveHeatmapCamera);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        cameraModelList.Clear();
                    }
                }
            }

            equipmentModelList.Clear();
        }

        /// <summary>
        /// カレンダー言語検索
        /// </summary>
        /// 現在の言語がチェック対象ならカレンダー言語設定を検索
        private string GetCalendarLanguage(string language)
        {
            // Both values start empty, so a failed constant lookup leaves them empty.
            string checkLanguage = string.Empty;
            string calendarLanguage = string.Empty;

            // Errors reading the constants are ignored, and the empty defaults stay in place.
            try
            {
                checkLanguage = ConstantManager.Instance.GetAsString("LanguageChangeBefore");
                calendarLanguage = ConstantManager.Instance.GetAsString("LanguageChangeAfter");
            }
            catch (Exception)
            {
            }

            // An exact string match swaps in the configured calendar language. For example, with
            // Before "aa" and After "bb", "aa" returns "bb" and any other value is returned
            // unchanged.
            if (language == checkLanguage)
            {
                return calendarLanguage;
            }
            else
            {
                return language;
            }
        }

        #endregion Method
    }
}
