/*
 * Forwards requests for system settings, sequences, timelines, users, cameras, equipment, file
 * output, MAC address storage, external connections, controller settings and dewarp settings to
 * the ASDB object held by ASDBRemoteObjectManager.Instance, with one static method per remote
 * operation. Every method here uses the same pattern: up to ten attempts, each made while holding
 * the shared _lock, so calls that lock on it reach the remote object one at a time. When an
 * attempt throws, the exception is logged under ASM300 and the method pauses 100 ms without the
 * lock held; the tenth failure is rethrown to the caller. Results, including status codes and ref
 * or out values, come back exactly as the remote object gives them, and a returned failure code is
 * never retried.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    /// <summary>
    /// IASDBRemoteObjectのラッパー
    /// </summary>
    public static partial class ASDBRemoteObjectWrapper
    {
        #region システム情報管理
        /// <summary>
        /// システム設定情報取得
        /// </summary>
        /// <param name="systemSettingModel">システム設定情報</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int GetSystemSetting(ref SystemSettingModel systemSettingModel)
        {
            // The counter runs from 0 through 9, so there are at most ten tries. Only an exception
            // leads to another try. Any int the remote call returns, including -1, leaves the loop
            // at once through the return inside the lock.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    // The lock is taken inside the try. When the remote call throws, the lock is
                    // released as the exception leaves the lock block, before the catch runs, so
                    // other threads can use the remote object during the pause.
                    lock (_lock)
                    {
                        // The caller's model is passed by ref straight to the remote object, so
                        // the caller sees whatever the remote call assigns, and the remote 0 or -1
                        // status is returned unchanged.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetSystemSetting(ref systemSettingModel);
                    }
                }
                catch (Exception ex)
                {
                    // Each failed attempt writes one ERR entry, so a call that fails ten times
                    // leaves ten entries in the log before the exception escapes.
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    // On the tenth attempt (executeCount 9) the exception is rethrown instead of
                    // retried. Nine 100 ms pauses come first, so a caller waits about 0.9 s plus
                    // the time of ten remote calls before it sees the error.
                    if (executeCount >= 9) throw ex;
                    // The pause happens with the lock already released, which spaces out the
                    // retries against the remote object.
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region 工程/シーケンス情報管理
        /// <summary>
        /// シーケンス情報取得
        /// </summary>
        /// <param name="targetID">指定ID</param>
        /// <param name="hierarchySetting">シーケンス詳細情報のリスト</param>
        /// <param name="hierarchySequence">シーケンス情報のリスト</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int GetSequenceHierarchyInfo(int targetID, ref List<HierarchySettingModel> hierarchySetting, ref List<HierarchySequenceModel> hierarchySequence)
        {
            // This uses the same ten-try loop as GetSystemSetting. A retry repeats the request
            // with the same targetID and the same two ref list variables.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Both lists go out in one remote call under a single hold of the lock, so
                        // the setting list and the sequence list are filled by the same request
                        // for targetID.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetSequenceHierarchyInfo(targetID, ref hierarchySetting, ref hierarchySequence);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 全シーケンス情報取得
        /// </summary>
        /// <param name="hierarchySequence">シーケンス情報のリスト</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int GetAllSequenceHierarchyInfo(ref List<HierarchySequenceModel> hierarchySequence)
        {
            // The retry loop is the same as the other methods; there are no arguments besides the
            // ref list.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Unlike GetSequenceHierarchyInfo, there is no ID filter here, and only
                        // the sequence list is passed. No detail-setting list is requested.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAllSequenceHierarchyInfo(ref hierarchySequence);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region タイムライン情報管理
        /// <summary>
        /// タイムライン情報一括削除
        /// </summary>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int DeleteAllTimeLineInfo()
        {
            // Because this retries a delete-all request, a retry sends the whole request again.
            // The status returned is the one from whichever attempt did not throw.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // This takes no arguments, so each attempt makes exactly the same request.
                        return ASDBRemoteObjectManager.Instance.ASDB.DeleteAllTimeLineInfo();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// タイムラインヘッダのレンジ以外の情報を全て削除します
        /// </summary>
        /// <returns></returns>
        public static int DeleteAllTimeLineColError()
        {
            // Its retry and logging follow the same pattern as DeleteAllTimeLineInfo.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // According to its summary, this removes timeline header information other
                        // than the ranges. DeleteAllTimeLineColRangeInfo removes the ranges, so
                        // both calls are needed to clear both parts. The remote int is returned as
                        // is.
                        return ASDBRemoteObjectManager.Instance.ASDB.DeleteAllTimeLineColError();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// タイムラインヘッダのレンジ情報を全て削除します
        /// </summary>
        /// <returns></returns>
        public static int DeleteAllTimeLineColRangeInfo()
        {
            // This has the same loop as its counterpart DeleteAllTimeLineColError.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // This is the range half of the timeline header cleanup, and it is a
                        // separate remote call. Nothing here orders it against
                        // DeleteAllTimeLineColError.
                        return ASDBRemoteObjectManager.Instance.ASDB.DeleteAllTimeLineColRangeInfo();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region ユーザ情報管理
        /// <summary>
        /// ユーザ認証
        /// </summary>
        /// <param name="userId">ユーザID</param>
        /// <param name="password">パスワード</param>
        /// <param name="adminFlag">管理者権限</param>
        /// <param name="startMonitorStatus">初期監視状態</param>
        /// <param name="startGroupSeq">ステータスグループ順序</param>
        /// <param name="startSequenceSeq">グローバルアラーム順序</param>
        /// <returns>0:正常終了、-1:異常終了、-2:認証失敗</returns>
        public static int UserAuthentication(
            string userId,
            string password,
            ref int adminFlag,
            ref int startMonitorStatus,
            ref int startGroupSeq,
            ref int startSequenceSeq)
        {
            // Only exceptions are retried. A returned -2 for failed authentication leaves the loop
            // on the first try, so a wrong password costs exactly one remote call.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The four ref ints are outputs of the check. The remote call assigns the
                        // admin flag and the user's starting monitor state, group order and
                        // sequence order, and its 0, -1 or -2 status is passed through.
                        return ASDBRemoteObjectManager.Instance.ASDB.UserAuthentication(
                            userId,
                            password,
                            ref adminFlag,
                            ref startMonitorStatus,
                            ref startGroupSeq,
                            ref startSequenceSeq);
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception text goes into the log entry. The user ID and password
                    // arguments are not added to the message.
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// パスワード更新
        /// </summary>
        /// <param name="userId">ユーザID</param>
        /// <param name="oldPassword">現在のパスワード</param>
        /// <param name="newPassword">新しいパスワード</param>
        /// <returns>0:正常終了、-1:異常終了、-2:認証失敗</returns>
        public static int UpdatePassword(string userId, string oldPassword, string newPassword)
        {
            // This uses the same retry rule as UserAuthentication. Only a thrown exception
            // triggers another attempt.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The current password travels with the new one. According to the return
                        // doc, -2 means the current password failed authentication, and like any
                        // returned value it ends the loop at once.
                        return ASDBRemoteObjectManager.Instance.ASDB.UpdatePassword(userId, oldPassword, newPassword);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// ユーザ情報
        /// </summary>
        /// <param name="userId">ユーザID</param>
        /// <param name="adminFlag">管理者権限</param>
        /// <param name="startMonitorStatus">初期監視状態</param>
        /// <param name="startGroupSeq">ステータスグループ順序</param>
        /// <param name="startSequenceSeq">グローバルアラーム順序</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int GetAutoLogOnUserInfo(
            ref string userId,
            ref int adminFlag,
            ref int startMonitorStatus,
            ref int startGroupSeq,
            ref int startSequenceSeq)
        {
            // There is no input argument. Every parameter is ref and serves as output.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // Unlike UserAuthentication, userId is a ref output and no password is
                        // sent. The remote object fills in the user ID together with the same four
                        // start settings.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAutoLogOnUserInfo(
                            ref userId,
                            ref adminFlag,
                            ref startMonitorStatus,
                            ref startGroupSeq,
                            ref startSequenceSeq);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// ユーザログイン可能時間と強制終了時間のチェック
        /// </summary>
        /// <param name="userId">ユーザID</param>
        /// <param name="lineup">Lanup中かどうか。タイマー用処理ならfalse </param>
        /// <returns>True、False</returns>
        public static bool CheckLimitDateTime(string userId, bool lineup)
        {
            // This is the only user method here that returns bool. Either true or false from the
            // remote call is returned at once; only an exception repeats the check.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The lineup flag is forwarded unchanged. According to its parameter note,
                        // timer-driven callers pass false.
                        return ASDBRemoteObjectManager.Instance.ASDB.CheckLimitDateTime(userId, lineup);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return false;
        }
        /// <summary>
        /// 全ユーザ情報取得
        /// </summary>
        /// <param name="userList">ユーザ情報リスト</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int GetAllUserInfo(ref List<UserDataModel> userList)
        {
            // The whole list is requested again on each retry.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The full user list comes back through the single ref argument in one
                        // remote call, together with a 0 or -1 status.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetAllUserInfo(ref userList);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// ユーザ情報取得
        /// </summary>
        /// <param name="userSeq">ユーザ順序</param>
        /// <param name="user">ユーザ情報</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int GetUserInfo(int userSeq, ref UserDataModel user)
        {
            // This has the same loop as GetAllUserInfo, but it is for a single user.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The user is selected by the sequence number userSeq, not by an ID string
                        // as in GetUserCheckInfo, and the result is written to the caller's ref
                        // model.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetUserInfo(userSeq, ref user);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// ユーザ情報取得（該当ユーザが削除されているかチェック）
        /// </summary>
        /// <param name="userId">ユーザID</param>
        /// <returns>0:正常、1:削除中、-1:異常終了</returns>
        public static int GetUserCheckInfo(string userId)
        {
            // The status has three possible values, so the loop passes through whatever the remote
            // side reports.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // According to the return doc, 0 means a normal user, 1 means the user is
                        // being deleted and -1 means an error. Callers need to tell 1 apart from
                        // -1 rather than treat any non-zero result as a failed call.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetUserCheckInfo(userId);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region 負荷分散用カメラID取得
        /// <summary>
        /// 負荷分散用カメラID取得
        /// </summary>
        /// <param name="allocID">払い出し端子ID</param>
        /// <returns>カメラID</returns>
        public static int GetCameraID(int allocID)
        {
            // Here the returned int is data, not a status, but the retry rule is the same.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote result is the camera ID picked for load distribution from
                        // allocID, and it is returned as is without any check in this wrapper.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetCameraID(allocID);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region HTTP静止画像取得用
        /// <summary>
        /// HTTP静止画像取得機器かのチェック
        /// </summary>
        /// <param name="eqId">指定機器ID</param>
        /// <returns>他端末負荷状態</returns>
        public static bool CheckHttpDlEquip(int eqId)
        {
            // This is a bool check with the standard ten-try loop.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The remote verdict on whether equipment eqId is a still-image HTTP
                        // download device is returned directly.
                        return ASDBRemoteObjectManager.Instance.ASDB.CheckHttpDlEquip(eqId);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return false;
        }
        #endregion

        #region 他端末負荷対策用機器ID設定
        /// <summary>
        /// 他端末負荷対策用機器ID設定
        /// </summary>
        /// <param name="equip">IPアドレスを持つ端子ID</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int SetEquipId(int equip)
        {
            // This has the same retry loop as the other setters.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The equipment ID is handed to the remote object unchanged, and its 0 or
                        // -1 status comes back.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetEquipId(equip);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// 能力情報をファイルに書く
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="xmlInfoDictionary">XML情報配列</param>
        /// <returns>True:成功　False:失敗</returns>
        public static Boolean WriteCapabilityInfo(string fileName, Dictionary<String, CapabilityInfoItem> xmlInfoDictionary)
        {
            // A failure reported as false is not retried. Only a thrown exception causes another
            // attempt.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The file name and the whole dictionary go out in one call. The remote
                        // object does the writing, and its true or false is returned.
                        return ASDBRemoteObjectManager.Instance.ASDB.WriteCapabilityInfo(fileName, xmlInfoDictionary);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// 録画能力情報をファイルに書く
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="xmlInfoDictionary">XML情報配列</param>
        /// <returns>True:成功　False:失敗</returns>
        public static Boolean WriteRecCapabilityInfo(string fileName, Dictionary<String, RecCapabilityInfoItem> xmlInfoDictionary)
        {
            // This has the same loop as WriteCapabilityInfo.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // This has the same shape as WriteCapabilityInfo, but the dictionary holds
                        // RecCapabilityInfoItem values for recording capability.
                        return ASDBRemoteObjectManager.Instance.ASDB.WriteRecCapabilityInfo(fileName, xmlInfoDictionary);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// 全CSVファイルの書き出し
        /// </summary>
        /// <param name="outputData">出力データ</param>
        /// <returns>True:成功　False:失敗</returns>
        public static Boolean WriteCsvFiles(Dictionary<String, String> outputData)
        {
            // One attempt covers every entry, so a retry sends the full outputData again.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // All CSV outputs go to the remote object in a single call. No entry is
                        // written or checked by this wrapper itself.
                        return ASDBRemoteObjectManager.Instance.ASDB.WriteCsvFiles(outputData);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// DeleteImageFiles
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>True:成功　False:失敗</returns>
        public static bool DeleteImageFiles(string fileName, bool bTopDir, bool deleteSingleFile)
        {
            // The loop is the same as the others, with one extra log line at the start of each
            // attempt.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    // This entry is written at the start of every attempt and before the lock is
                    // requested. A call that succeeds on its third try therefore logs three Start
                    // entries, even while another thread still holds the lock.
                    APLog.PrintEx("ASDBRemoteObject★", APLog.LogLevel.ERR, "Start");
                    lock (_lock)
                    {
                        // bTopDir and deleteSingleFile are forwarded unchanged with fileName.
                        // Which files they select is decided by the remote call.
                        return ASDBRemoteObjectManager.Instance.ASDB.DeleteImageFiles(
                            fileName,
                            bTopDir,
                            deleteSingleFile);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        /// <summary>
        /// Excel出力時のMacAddr取得
        /// </summary>
        /// <returns>MacAddr</returns>
        public static string GetMacAddrFromRegister()
        {
            // There are no arguments, so each retry repeats the same read.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The stored MAC address string from the remote object is returned
                        // unchanged.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetMacAddrFromRegister();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Excel出力時のMacAddr登録
        /// </summary>
        /// <param name="macAddr">MacAddr</param>
        /// <returns>TRUE:成功　FALSE:失敗</returns>
        public static bool SetMacAddrToRegister(string macAddr)
        {
            // This has the same loop as GetMacAddrFromRegister.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The given address is passed through, and the remote true or false result
                        // is returned.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetMacAddrToRegister(macAddr);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return false;
        }

        #region　外部接続情報管理
        /// <summary>
        /// 外部接続情報の取得
        /// </summary>
        /// <param name="externalModel">外部接続情報データ(出力)</param>
        /// <returns>結果(0:正常　-1:異常終了)</returns>
        public static int GetExternalConnectionInfo(
            ref ExternalConnInfoSettingModel externalModel)
        {
            // This has the standard ten-try loop with a ref output model.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The caller's model is filled through ref by the remote call, which also
                        // returns the 0 or -1 status.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExternalConnectionInfo(
                            ref externalModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 外部接続情報の設定
        /// </summary>
        /// <param name="externalModel">外部接続情報データ</param>
        /// <returns>結果(0:正常　-1:異常終了)</returns>
        public static int SetExternalConnectionInfo(
            ExternalConnInfoSettingModel externalModel)
        {
            // The setter passes its model by value of reference, with no ref.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The model is sent as given, and the remote 0 or -1 result is returned
                        // unchanged.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetExternalConnectionInfo(
                            externalModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region　外部接続操作ログ情報管理
        /// <summary>
        /// 外部接続操作ログ情報の取得
        /// </summary>
        /// <param name="externalModel">外部接続操作ログ情報データ(出力)</param>
        /// <returns>結果(0:正常　-1:異常終了)</returns>
        public static int GetExternalAccessLog(
            ref ExternalAccessLogModel externalModel)
        {
            // This has the same retry loop as GetExternalConnectionInfo.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The access-log model is filled through ref in a single remote call.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetExternalAccessLog(
                            ref externalModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 外部接続操作ログ情報の設定
        /// </summary>
        /// <param name="externalModel">外部接続操作ログ情報データ</param>
        /// <returns>結果(0:正常　-1:異常終了)</returns>
        public static int SetExternalAccessLog(
            ExternalAccessLogModel externalModel)
        {
            // A retry resends the same model object.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The access-log model is handed over as is, and the remote status is
                        // passed back.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetExternalAccessLog(
                            externalModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region 制御基本設定情報管理
        /// <summary>
        /// 制御基本設定情報取得
        /// </summary>
        /// <param name="controllerBasicModel">制御基本設定情報</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int GetControllerBasicSetting(ref ControllerBasicSettingModel controllerBasicModel)
        {
            // This has the standard loop with a ref output.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The controller basic settings are written into the caller's ref model,
                        // and the remote 0 or -1 status is returned.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetControllerBasicSetting(ref controllerBasicModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 制御基本設定情報設定
        /// </summary>
        /// <param name="controllerBasicModel">制御基本設定情報</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int SetControllerBasicSetting(ControllerBasicSettingModel controllerBasicModel)
        {
            // The setter counterpart uses the same retry loop.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The model goes to the remote object unchanged, and its status is
                        // returned.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetControllerBasicSetting(controllerBasicModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion

        #region 歪み補正制御情報管理
        /// <summary>
        /// 指定カメラ歪み補正制御情報取得
        /// </summary>
        /// <param name="dewarpControlInfoModel">指定カメラ歪み補正制御情報リスト</param>
        /// <param name="cameraId">カメラID</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int GetDewarpControlInfoForCameraID(out DewarpControlInfoModel dewarpControlInfoModel, int cameraId)
        {
            // An out parameter must be assigned on every path that returns normally, so an empty
            // model is created first. On success, the remote call's out argument replaces it.
            dewarpControlInfoModel = new DewarpControlInfoModel();

            // The loop starts only after the out value holds a model, so the path after the loop
            // already meets the definite-assignment rule.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // The model for cameraId is returned through out, replacing the empty one
                        // created above, together with the remote 0 or -1 status.
                        return ASDBRemoteObjectManager.Instance.ASDB.GetDewarpControlInfoForCameraID(
                                                        out dewarpControlInfoModel, cameraId);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 歪み補正制御情報登録
        /// </summary>
        /// <param name="dewarpControlInfoModel">歪み補正制御情報</param>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int SetDewarpControlInfo(DewarpControlInfoModel dewarpControlInfoModel)
        {
            // This has the same retry loop as the other setters.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // One model is registered per call and passed through as given. The remote
                        // object returns the status.
                        return ASDBRemoteObjectManager.Instance.ASDB.SetDewarpControlInfo(
                                                        dewarpControlInfoModel);
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }

        /// <summary>
        /// 歪み補正制御情報削除
        /// </summary>
        /// <returns>0:正常終了、-1:異常終了</returns>
        public static int AllDeleteDewarpControlInfo()
        {
            // There are no arguments, so each retry sends the identical delete request.
            for (int executeCount = 0; executeCount < 10; executeCount++)
            {
                try
                {
                    lock (_lock)
                    {
                        // All dewarp control entries are removed by one remote call, and its 0 or
                        // -1 status is returned unchanged.
                        return ASDBRemoteObjectManager.Instance.ASDB.AllDeleteDewarpControlInfo();
                    }
                }
                catch (Exception ex)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.ERR, "ex=" + ex);
                    if (executeCount >= 9) throw ex;
                    Thread.Sleep(100);
                }
            }
            return -1;
        }
        #endregion
    }
}
