/*
 * Wraps calls to the shared ASDB remote object, reached through ASDBRemoteObjectManager.Instance,
 * for POS linkage, external device linkage, audio extraction, fisheye crop, AUX, preset, FM server
 * camera, category, group and hierarchy data, and alarm, hardware and network error logs. Every
 * method uses the same pattern. It makes up to ten attempts, each entering the class-wide _lock
 * before touching ASDB. Any exception is logged under the ASM300 tag, followed by a 100 ms pause
 * before the next try, and the exception is rethrown after the tenth failure. Results reach
 * callers through the ASDB return value and through ref arguments that are passed straight
 * through. The three GetAlarmLog overloads differ by holding _lock across all of their attempts
 * instead of per attempt.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using SettingDataModel = Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// ASDBRemoteObjectManagerに対して、直接アクセスする場合には、本クラスのStaticメソッドを呼ぶべき。
    /// 特に、ＷＥＢクライアントからはかならず、本クラスを経由して、ASDBRemoteObjectManagerへアクセスするように
    /// 底上げする。
    /// </summary>
    public static partial class ASDBRemoteObjectWrapper
    {
        #region POS
        /// <summary>
        /// Returns whatever ASDB.GetPOSInfo returns for equipmentID and passes posLinkCamInfo
        /// through by ref, so afterwards the caller sees whatever ASDB left in that reference.
        /// Every method below repeats this retry-and-lock shape, which is traced step by step here.
        /// </summary>
        public static int GetPOSInfo(int equipmentID, ref List<SettingDataModel.POSLinkageCameraModel> posLinkCamInfo)
        {
            // i runs from 0 to 9, so ASDB is tried at most ten times. A successful call returns
            // from inside the loop at once, so a later attempt happens only after an exception.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    // The lock is taken inside the loop, so it is released between attempts and
                    // other threads using this class can reach ASDB during the 100 ms pause. Each
                    // single ASDB call is still serialized with every other wrapper call that
                    // locks _lock.
                    lock (_lock)
                    {
                        // ASDBRemoteObjectManager.Instance and its ASDB are read afresh on each
                        // attempt, so a retry uses whatever instance is current at that moment. If
                        // either is null, the resulting NullReferenceException is caught and
                        // retried like any other failure.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetPOSInfo(equipmentID, ref posLinkCamInfo);
                    }
                }
                catch (Exception ex)
                {
                    // Every failed attempt is logged, including the tenth, so a call that never
                    // succeeds leaves ten ASM300 error entries before the exception reaches the
                    // caller.
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    // Only the last attempt, with i equal to 9, rethrows. Earlier failures fall
                    // through to the pause and the next iteration.
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    // Worked example: if the first three attempts throw and the fourth succeeds,
                    // the caller waits through three pauses of 100 ms, about 300 ms plus four call
                    // times. With ten failures it waits through nine pauses, 900 ms, before the
                    // rethrow.
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #region 外部機器連携関連
        #region 外部機器連携情報取得処理
        /// <summary>
        /// 外部機器連携情報取得処理
        /// </summary>
        /// <param name="exdeviceInfo">外部機器連携情報</param>
        /// <returns>エラー情報</returns>
        public static int GetExDeviceSettingInfo(ref Setting.ExDeviceSettingModel.ExDeviceSetting exdeviceInfo)
        {
            // Same retry shape as GetPOSInfo but with no key argument. The whole external device
            // setting object is fetched in one call, and ASDB may replace the reference passed in.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExDeviceSettingInfo(ref exdeviceInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        // Because the tenth failure rethrows, callers see a communication failure
                        // as an exception, not as a -1 result code.
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        /// <summary>
        /// 外部機器連携カメラ情報取得処理
        /// </summary>
        /// <param name="exdeviceLinkageInfo">外部機器連携カメラ情報</param>
        /// <returns>エラー情報</returns>
        public static int GetExDeviceLinkageInfo(ref List<ExDeviceLinkageModel> exdeviceLinkageInfo)
        {
            // Fetches the external device linkage camera list through the same ten-attempt loop.
            // The caller's list reference is handed on by ref and may come back filled or
            // replaced.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExDeviceLinkageInfo(ref exdeviceLinkageInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region 音声抽出関連
        #region 音声抽出情報取得処理
        /// <summary>
        /// 音声抽出状態格納Map取得処理
        /// </summary>
        /// <param name="exAudioInfo">音声抽出状態格納Map</param>
        /// <returns>エラー情報(0：正常終了、0以外：異常終了)</returns>
        public static int GetExtractionAudioInfoAsDb(ref Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo)
        {
            // Reads the audio extraction state map, a dictionary keyed by int whose values are
            // themselves dictionaries keyed by int. The int code comes straight from ASDB, and
            // exceptions are never turned into codes here.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExtractionAudioInfoAsDb(ref exAudioInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        // The exception object caught on the last attempt is the one rethrown.
                        // Those from earlier attempts are only logged.
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #region 音声抽出状態（状態[ON]）のデータを保持するストリーム情報・カメラ情報取得処理
        /// <summary>
        /// 音声抽出状態格納Map設定処理
        /// </summary>
        /// <param name="exAudioInfo">音声抽出状態格納Map</param>
        /// <returns>エラー情報(0：正常終了、0以外：異常終了)</returns>
        public static int SetExtractionAudioInfoAsDb(Dictionary<int, Dictionary<int, ExtractionAudioModel>> exAudioInfo)
        {
            // Writes the map back. A retry resends the same dictionary object, so the whole map
            // goes again rather than only the part that may have failed.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The map is not passed by ref, so this call can never replace the
                        // caller's dictionary reference.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetExtractionAudioInfoAsDb(exAudioInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
        #endregion

        #region Fisheye
        /// <summary>
        /// Fisheye crop 情報取得処理呼び出し
        /// </summary>
        /// <param name="fisheyeCropInfo">[out]fisheyeCrop情報</param>
        /// <param name="cameraID">cameraID</param>
        public static int GetFishEyeCropInfoList(int cameraID, ref List<FishEyeCropInfoModel> fisheyeCropInfo)
        {
            // Fetches crop entries for one cameraID. The filtering by camera happens in ASDB, and
            // the ref list comes back as ASDB leaves it.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetFishEyeCropInfoList(cameraID, ref fisheyeCropInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }

            }
            return -1;
        }

        /// <summary>
        /// Fisheye crop 情報設定処理呼び出し
        /// </summary>
        /// <param name="fisheyeCropInfo">fisheyeCrop情報</param>
        public static int SetFishEyeCropInfoList(List<FishEyeCropInfoModel> fisheyeCropInfo)
        {
            // Stores the crop list in one locked call. If that call throws, the same list is sent
            // again after 100 ms.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.SetFishEyeCropInfoList(fisheyeCropInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// FISHEYE CROP情報有情報
        /// </summary>
        /// <param name="cameraID">cameraID(対象CAMERAIDでFISHEYE CROP情報が有るかチェックする)</param>
        /// <returns>true:有り false:無し</returns>
        public static bool CheckFishEyeCropInfo(int cameraID)
        {
            // Returns ASDB's answer directly. Because the tenth failure rethrows, a false result
            // means ASDB reported no crop data for cameraID, never that the call could not
            // complete.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.CheckFishEyeCropInfo(cameraID);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }

            }
            return false;
        }

        /// <summary>
        /// FISHEYE CROP情報削除
        /// </summary>
        /// <param name="cameraID">削除対象cameraID</param>
        public static int DeleteFishEyeCropInfo(int cameraID)
        {
            // Deletes by cameraID alone. The int returned is ASDB's own result code, passed
            // through unchanged.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.DeleteFishEyeCropInfo(cameraID);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        #endregion

        /// <summary>
        /// ＡＵＸ情報取得処理呼び出し
        /// </summary>
        /// <param name="auxInfo">ＡＵＸ情報</param>
        /// <param name="cameraID">ＣＡＭＥＲＡＩＤ</param>
        /// <returns>終了コード</returns>
        public static int GetAuxInfoList(int cameraID, ref List<AuxInfoModel> auxInfo)
        {
            // Fetches AUX entries for cameraID. As in the other getters, the key comes first and
            // the ref list last, matching the ASDB call argument for argument.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAuxInfoList(cameraID, ref auxInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// ＡＵＸ情報保存処理呼び出し
        /// </summary>
        /// <param name="auxInfo">ＡＵＸ情報</param>
        /// <returns>終了コード</returns>
        public static int SetAuxInfoList(List<AuxInfoModel> auxInfo)
        {
            // Saves the AUX list in one locked call. On an exception, the same list object is
            // resent on the next attempt.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.SetAuxInfoList(auxInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// AUX/プリセット情報チェック
        /// </summary>
        /// <param name="cameraID">対象カメラID</param>
        /// <returns>true:有り false:無し</returns>
        public static bool CheckAuxOrPreset(int cameraID)
        {
            // A single existence check covers AUX or preset data for the camera in one ASDB call.
            // Combining CheckAuxInfo and CheckPresetInfo instead would take the lock twice and
            // could see the data change between the two calls.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.CheckAuxOrPreset(cameraID);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// ＡＵＸ情報チェック
        /// </summary>
        /// <param name="cameraID">カメラＩＤ</param>
        /// <param name="auxID">ＡＵＸＩＤ</param>
        /// <returns>存在(True)/不存在(False)</returns>
        public static bool CheckAuxInfo(int cameraID, int auxID)
        {
            // Checks one auxID under cameraID. Both keys go to ASDB unchanged with no range check
            // here, so any int values are accepted and judged remotely.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.CheckAuxInfo(cameraID, auxID);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// ＡＵＸ情報削除処理呼び出し
        /// </summary>
        /// <param name="cameraID">ＣＡＭＥＲＡＩＤ</param>
        /// <returns>終了コード</returns>
        public static int DeleteAuxInfo(int cameraID)
        {
            // Deletes AUX data by cameraID only. No auxID is taken, so this wrapper has no
            // per-entry delete.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.DeleteAuxInfo(cameraID);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// プリセット情報取得処理呼び出し
        /// </summary>
        /// <param name="presetInfo">プリセット情報</param>
        /// <param name="cameraID">ＣＡＭＥＲＡＩＤ</param>
        /// <returns>終了コード</returns>
        public static int GetPresetInfoList(int cameraID, ref List<PresetInfoModel> presetInfo)
        {
            // Preset counterpart of GetAuxInfoList, with the same argument order, ref handling and
            // retry rules.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetPresetInfoList(cameraID, ref presetInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return - 1;
        }

        /// <summary>
        /// プリセット情報保存処理呼び出し
        /// </summary>
        /// <param name="presetInfo">プリセット情報</param>
        /// <returns>終了コード</returns>
        public static int SetPresetInfoList(List<PresetInfoModel> presetInfo)
        {
            // Saves presets. As with every setter here, the list is not passed by ref, so the
            // caller keeps its own reference whatever ASDB does with it.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.SetPresetInfoList(presetInfo);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// プリセット情報チェック
        /// </summary>
        /// <param name="cameraID">カメラＩＤ</param>
        /// <param name="presetID">プリセットＩＤ</param>
        /// <returns>存在(True)/不存在(False)</returns>
        public static bool CheckPresetInfo(int cameraID, int presetID)
        {
            // Checks one presetID under cameraID. After ten failed attempts the result is a thrown
            // exception, not false, so false only ever comes from ASDB.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.CheckPresetInfo(cameraID, presetID);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// プリセット情報削除処理呼び出し
        /// </summary>
        /// <param name="cameraID">ＣＡＭＥＲＡＩＤ</param>
        /// <returns>終了コード</returns>
        public static int DeletePresetInfo(int cameraID)
        {
            // Deletes preset data by cameraID. It is the preset counterpart of DeleteAuxInfo and
            // likewise takes no presetID.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.DeletePresetInfo(cameraID);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        #region FMS
        /// <summary>
        /// FMサーバカメラ管理情報取得処理
        /// </summary>
        /// <param name="fmsCamInfoData">FMサーバカメラ管理情報</param>
        /// <param name="equipmentId">機器ID</param>
        public static int GetFMServerCameraList(int equipmentId, ref Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> fmsCamInfoData)
        {
            // Overload that narrows the FM server camera list to equipmentId. The overload below
            // takes no filter and calls a different ASDB overload.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetFMServerCameraList(equipmentId, ref fmsCamInfoData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return - 1;
        }

        /// <summary>
        /// FMサーバカメラ管理情報取得処理
        /// </summary>
        /// <param name="fmsCamInfoData">FMサーバカメラ管理情報</param>
        public static int GetFMServerCameraList(ref Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> fmsCamInfoData)
        {
            // Unfiltered overload. The equipmentId form above is chosen instead whenever an int is
            // supplied before the collection.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetFMServerCameraList(ref fmsCamInfoData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        #endregion

        /// <summary>
        /// カテゴリー情報
        /// </summary>
        /// <param name="categoryList">カテゴリーリスト</param>
        /// <param name="colorList">カテゴリー単位の色情報</param>
        /// <returns>終了コード</returns>
        public static int GetCategoryInfoList(ref SortedList<int, string> categoryList, ref SortedList<int, int[]> colorList)
        {
            // Both sorted lists are filled by a single ASDB call under one lock, so the category
            // names and their color arrays are read together. Fetching them in two separate
            // wrapper calls would let another thread's call run in between.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetCategoryInfoList(ref categoryList, ref colorList);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// グループ情報取得処理
        /// </summary>
        /// <param name="targetID">グループＩＤ</param>
        /// <param name="hierarchySetting">グループ表示切替設定情報リスト</param>
        /// <param name="hierarchyGroup">グループ情報リスト</param>
        /// <returns>終了コード</returns>
        public static int GetGroupHierarchyInfo(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchyGroupModel> hierarchyGroup)
        {
            // Fetches group display settings and group entries for targetID in one locked call,
            // returning both through ref lists.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetGroupHierarchyInfo(targetID, ref hierarchySetting, ref hierarchyGroup);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 全てのグループ情報
        /// </summary>
        /// <param name="hierarchyGroup">グループ情報リスト</param>
        /// <returns>終了コード</returns>
        public static int GetAllGroupHierarchyInfo(ref List<HierarchyGroupModel> hierarchyGroup)
        {
            // Returns group data like GetGroupHierarchyInfo, but for all groups at once, with no
            // target and no display settings.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAllGroupHierarchyInfo(ref hierarchyGroup);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        #region hierarchy
        /// <summary>
        /// 階層情報取得処理呼び出し
        /// </summary>
        /// <param name="targetID">対象となる階層ID</param>
        /// <param name="hierarchySetting">階層切替設定情報</param>
        /// <param name="hierarchyCamera">階層カメラ配置情報</param>
        /// <returns>終了コード</returns>
        public static int GetHierarchyInfo(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchyCameraModel> hierarchyCamera)
        {
            // Fetches hierarchy switch settings and camera placement for targetID together. The
            // settings list has the same type as in GetGroupHierarchyInfo, but the second list
            // holds cameras instead of groups.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetHierarchyInfo(targetID, ref hierarchySetting, ref hierarchyCamera);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region Log

        /// <summary>
        /// アラームログ
        /// </summary>
        /// <param name="logAll">全件取得/必要件数取得フラグ[0:必要件数取得/1:全件取得]</param>
        /// <param name="logData">ログ情報</param>
        /// <returns>終了コード</returns>
        public static int GetAlarmLog(bool logAll, ref Collection<LogInfoModel> logData)
        {
            // Unlike the methods above, the lock is taken outside the retry loop, so it stays held
            // through all ten attempts and all nine 100 ms pauses. While this call retries, every
            // other wrapper call that locks _lock waits: at worst 900 ms of pauses plus the time
            // of each ASDB call.
            lock (_lock)
            {
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        // Returning from inside the lock still releases it, because C# lock wraps
                        // its body in try/finally around Monitor.Enter and Monitor.Exit.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAlarmLog(logAll, ref logData);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                        if (i >= 9)
                        {
                            // When this rethrow leaves the lock block, the lock is released before
                            // the exception reaches the caller.
                            throw ex;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// アラームログ
        /// </summary>
        /// <param name="logAll">全件取得/必要件数取得フラグ[0:必要件数取得/1:全件取得]</param>
        /// <param name="startDate">開始日時</param>
        /// <param name="endDate">終了日時</param>
        /// <param name="logData">ログ情報</param>
        /// <returns>終了コード</returns>
        public static int GetAlarmLog(bool logAll, DateTime startDate, DateTime endDate, ref Collection<LogInfoModel> logData)
        {
            // Date-bounded overload. startDate and endDate go to ASDB unchanged, with no check
            // here on their order, and this overload also keeps the lock across every retry.
            lock (_lock)
            {
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAlarmLog(logAll, startDate, endDate, ref logData);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                        if (i >= 9)
                        {
                            throw ex;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// アラームログ
        /// </summary>
        /// <param name="logSequences">取得ログSEQ番号配列</param>
        /// <param name="logData">ログ情報</param>
        /// <returns>終了コード</returns>
        public static int GetAlarmLog(int[] logSequences, ref Collection<LogInfoModel> logData)
        {
            // Overload that fetches specific log entries by sequence number. The array goes to
            // ASDB as is, so an empty or null array is handled remotely, and the lock again spans
            // every retry.
            lock (_lock)
            {
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAlarmLog(logSequences, ref logData);
                    }
                    catch (Exception ex)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                        if (i >= 9)
                        {
                            throw ex;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// HDDエラーログ
        /// </summary>
        /// <param name="logAll">全件取得/必要件数取得フラグ[0:必要件数取得/1:全件取得]</param>
        /// <param name="logData">ログ情報</param>
        /// <returns>終了コード</returns>
        public static int GetHardwareErrorLog(bool logAll, ref Collection<LogInfoModel> logData)
        {
            // Hardware error logs go back to the per-attempt locking of the earlier methods, so
            // other callers can reach ASDB during each pause, unlike GetAlarmLog.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetHardwareErrorLog(logAll, ref logData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// HDDエラーログ
        /// </summary>
        /// <param name="logSequences">取得ログSEQ番号配列</param>
        /// <param name="logData">ログ情報</param>
        /// <returns>終了コード</returns>
        public static int GetHardwareErrorLog(int[] logSequences, ref Collection<LogInfoModel> logData)
        {
            // Sequence-number overload of GetHardwareErrorLog, with the same per-attempt locking
            // and ten-attempt limit.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetHardwareErrorLog(logSequences, ref logData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// ネットワークエラーログ
        /// </summary>
        /// <param name="logAll">全件取得/必要件数取得フラグ[0:必要件数取得/1:全件取得]</param>
        /// <param name="logData">ログ情報</param>
        /// <returns>終了コード</returns>
        public static int GetNetworkErrorLog(bool logAll, ref Collection<LogInfoModel> logData)
        {
            // Network error log fetch with the logAll flag passed to ASDB unchanged. It uses the
            // same per-attempt locking, 100 ms pause and rethrow on the tenth failure as
            // GetHardwareErrorLog.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    lock (_lock)
                    {
                        return ASDBRemoteObjectManager.Instance.ASDB.GetNetworkErrorLog(logAll, ref logData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.LOG_ERROR, "ex=" + ex);
                    if (i >= 9)
                    {
                        throw ex;
                    }
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
    }
}
