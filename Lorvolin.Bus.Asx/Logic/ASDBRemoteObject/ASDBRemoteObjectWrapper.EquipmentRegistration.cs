/*
 * Forwards equipment-registration and settings calls to the remote object at
 * ASDBRemoteObjectManager.Instance.ASDB. These cover controller camera counts, external group,
 * sequence and camera settings, display text, download settings, access levels, equipment, FM
 * server and POS records. Nearly every method holds the class-wide _lock for one remote call, so
 * calls from different threads go through that connection one at a time. A call that throws is
 * logged through APLog, the thread sleeps 100 ms outside the lock, and the call is tried again, up
 * to ten attempts before the last exception is rethrown. Integer result codes from the remote side
 * come back unchanged and never cause a retry; only exceptions do. AddOffLineEquipmentInfo alone
 * calls the remote object directly, without the lock or the retry loop.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject {
  public static partial class ASDBRemoteObjectWrapper {

    //[START]ノードスイッチ設定
    /// <overview>
    /// コントローラ接続カメラ数の設定を更新する。
    /// </overview>
    public static int UpdateControllerCamera(Collection<ControllerCameraNumberSettingModel> colControllerCameraSettingModel) {
      // The loop has no exit condition of its own. It ends only through the return inside the lock
      // on success, or through the rethrow once the counter reaches 9. That allows at most ten
      // attempts, i = 0 through 9.
      for (int i = 0;; i++) {
        try {
          // The lock covers only the remote call, so it is already released when the catch block
          // runs and other threads are not held up during the 100 ms back-off.
          lock (_lock) {
            // Returning from inside the lock releases it and leaves the loop. Whatever code the
            // remote side returns, including a non-zero error code, goes straight to the caller
            // without another attempt.
            return ASDBRemoteObjectManager.Instance.ASDB.UpdateControllerCamera(colControllerCameraSettingModel);
          }
        } catch (Exception ex) {
          // Every failed attempt is logged at ERROR level with the full exception text. A call
          // that succeeds on its third try still leaves two error entries in the log.
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          // Trace: a failure at i = 0 through 8 sleeps and loops again; the failure at i = 9 is
          // the tenth attempt and is rethrown.
          if (i >= 9) {
            // The bare throw rethrows the exception from the last attempt with its original stack
            // trace; the nine earlier exceptions survive only in the log.
            throw;
          }

          // Nine 100 ms sleeps come before the final attempt. A call that never succeeds therefore
          // waits about 900 ms, plus the time of the ten remote calls, before the exception
          // reaches the caller.
          Thread.Sleep(100);
        }
      }
    }
    //[END]ノードスイッチ設定
    //[START]外部接続設定

    /// <overview>
    /// 外部接続設定情報を取得する。 
    /// </overview>
    /// <returns>外部グループ</returns>
    public static int GetExternalGroup(ref Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel) {
      // Same ten-attempt loop as UpdateControllerCamera; only the remote method and its argument
      // differ.
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The collection is passed by ref, so the remote method can assign a new collection to
            // the caller's variable. Callers should read the variable after the call rather than
            // keep an earlier reference.
            return ASDBRemoteObjectManager.Instance.ASDB.GetExternalGroup(ref colExternalGroupSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          // Only the tenth consecutive failure escapes to the caller; fewer failures are hidden
          // from it apart from the log entries and the added delay.
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// 外部接続設定情報を取得する。 
    /// </overview>
    /// <returns>外部シーケンス</returns>
    public static int GetExternalSequence(ref Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The sequence collection is passed by ref for the same reason as the group collection
            // above; the returned int is the remote result code, not a count of items.
            return ASDBRemoteObjectManager.Instance.ASDB.GetExternalSequence(ref colExternalSequenceSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// 外部接続設定情報を取得する。 
    /// </overview>
    /// <returns>外部カメラ</returns>
    public static int GetExternalCamera(ref Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Third of the three external getters; the lock, retry count and delay match the other
            // two exactly.
            return ASDBRemoteObjectManager.Instance.ASDB.GetExternalCamera(ref colExternalCameraSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// 外部接続設定情報を設定する。
    /// </overview>
    /// <param name = "colExternalGroupSettingModel">外部接続情報格納Class内の外部グループ設定の設定内容</param>
    /// <returns>設定結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int SetExternalGroup(Collection<ExternalGroupNumberSettingModel> colExternalGroupSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The setter passes the collection by value. The remote side receives the reference,
            // but it cannot replace the caller's variable the way the ref getters above can.
            return ASDBRemoteObjectManager.Instance.ASDB.SetExternalGroup(colExternalGroupSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          // The same collection is sent again on every retry, because nothing in the loop rebuilds
          // or changes it between attempts.
          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// 外部接続設定情報を設定する。
    /// </overview>
    /// <param name = "colExternalSequenceSettingModel">外部接続情報格納Class内の外部シーケンス設定の設定内容</param>
    /// <returns>設定結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int SetExternalSequence(Collection<ExternalSequenceNumberSettingModel> colExternalSequenceSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Sequence setter; any non-zero return is handed back to the caller on the first
            // attempt and is not retried.
            return ASDBRemoteObjectManager.Instance.ASDB.SetExternalSequence(colExternalSequenceSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// 外部接続設定情報設定する。
    /// </overview>
    /// <param name = "colExternalCameraSettingModel">外部接続情報格納Class内の外部カメラ設定の設定内容</param>
    /// <returns>設定結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int SetExternalCamera(Collection<ExternalCameraNumberSettingModel> colExternalCameraSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Camera setter, the last of the external settings group; same lock and retry rules as
            // the group and sequence setters.
            return ASDBRemoteObjectManager.Instance.ASDB.SetExternalCamera(colExternalCameraSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }
    //[END]外部接続設定

    //[START]文言編集
    /// <overview>
    /// 文言情報を取得する。
    /// </overview>
    /// <param name="dispTextSettingModel">文言情報</param>
    /// <returns>性格ネ結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int GetDispTextSetting(ref DispTextSettingModel dispTextSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // A single DispTextSettingModel is passed by ref, so the text settings come back
            // through the caller's variable while the int carries the result code.
            return ASDBRemoteObjectManager.Instance.ASDB.GetDispTextSetting(ref dispTextSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// ピクトマネージャー文言情報を取得する。
    /// </overview>
    /// <param name="dispTextSettingModel">文言情報</param>
    /// <returns>性格ネ結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int GetPcMorDispTextSetting(ref DispTextSettingModel dispTextSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Fills the same DispTextSettingModel type as GetDispTextSetting but through a
            // separate remote method; the two getters are not interchangeable.
            return ASDBRemoteObjectManager.Instance.ASDB.GetPcMorDispTextSetting(ref dispTextSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// 文言情報を設定する。
    /// </overview>
    /// <param name="dispTextSettingModel">文言情報</param>
    /// <returns>設定結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int UpdateDispTextSetting(DispTextSettingModel dispTextSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The model goes by value here, so an update cannot replace the caller's reference.
            // Only the int result reports the outcome.
            return ASDBRemoteObjectManager.Instance.ASDB.UpdateDispTextSetting(dispTextSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// ピクトマネージャー文言情報を設定する。
    /// </overview>
    /// <param name="dispTextSettingModel">文言情報</param>
    /// <returns>設定結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int UpdatePcMorDispTextSetting(DispTextSettingModel dispTextSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Separate remote update for the same model type, matching GetPcMorDispTextSetting
            // above.
            return ASDBRemoteObjectManager.Instance.ASDB.UpdatePcMorDispTextSetting(dispTextSettingModel);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }
    //[END]文言編集

    //[START]ダウンロード設定
    /// <overview>
    /// ダウンロード設定情報を取得する。
    /// </overview>
    /// <param name="downLoadSettingModel">ダウンロード設定情報格納Class</param>
    public static void GetDownLoadSetting(ref DownLoadSettingModel downLoadSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The remote call returns nothing, so success is known only because no exception was
            // thrown.
            ASDBRemoteObjectManager.Instance.ASDB.GetDownLoadSetting(ref downLoadSettingModel);
          }
          // Without this break the loop would call the remote method again after a success. A void
          // call has no return statement to leave the loop, and the lock block has already ended
          // here.
          break;
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          // Void methods retry on the same schedule as the int methods: ten attempts, 100 ms
          // apart, then rethrow.
          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// ダウンロード設定情報を設定する。
    /// </overview>
    /// <param name="downLoadSettingModel">ダウンロード設定情報格納Class</param>
    public static void UpdateDownLoadSetting(DownLoadSettingModel downLoadSettingModel) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Sends the whole DownLoadSettingModel; no result code comes back, so the caller
            // learns of failure only through the exception after the tenth attempt.
            ASDBRemoteObjectManager.Instance.ASDB.UpdateDownLoadSetting(downLoadSettingModel);
          }
          // Exits the retry loop after a successful update; it is reached only when the remote
          // call did not throw.
          break;
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }
    //[END]ダウンロード設定

    //[START]ASM102_機器アクセス設定

    /// <overview>
    /// 機器・カメラアクセス数ラベル、機器・カメラアクセス数接続レベル（初期値）を取得する。
    /// </overview>
    /// <param name="accessLevels">機器・カメラアクセス数接続レベル</param>
    public static void GetEquipmentAccessLevelInfoList(ref SortedList<int, AccessLevelInfo> accessLevels) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The SortedList is passed by ref and keyed by int, so the remote side can hand back a
            // list already ordered by key.
            ASDBRemoteObjectManager.Instance.ASDB.GetEquipmentAccessLevelInfoList(ref accessLevels);
          }
          // Same break as the download methods; without it the access levels would be fetched
          // repeatedly.
          break;
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    //[END]ASM102_機器アクセス設定

    /// <overview>
    /// 機器情報を取得する。(FM Server以外)
    /// </overview>
    /// <param >equipmentType：機器種別NO</param>
    /// <param >equipments：機器情報</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int GetEquipmentInfoList(short equipmentType, ref Collection<EquipmentModel> equipments) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // This overload forwards equipmentType unchanged to the remote overload that filters
            // by equipment type number.
            return ASDBRemoteObjectManager.Instance.ASDB.GetEquipmentInfoList(equipmentType, ref equipments);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// 機器情報を取得する。
    /// </overview>
    /// <param >equipments：機器情報</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int GetEquipmentInfoList(ref Collection<EquipmentModel> equipments) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // This overload has no type argument and calls the remote overload without one, so any
            // filtering is done on the remote side.
            return ASDBRemoteObjectManager.Instance.ASDB.GetEquipmentInfoList(ref equipments);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// 機器情報を取得する。
    /// </overview>
    /// <param >equipments：機器情報</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int GetEquipmentInfoAllList(ref Collection<EquipmentModel> equipmentsData) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Calls a different remote method from GetEquipmentInfoList although the parameter
            // type is the same Collection<EquipmentModel> passed by ref.
            return ASDBRemoteObjectManager.Instance.ASDB.GetEquipmentInfoAllList(ref equipmentsData);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// オフライン機器情報を取得する。
    /// </overview>
    /// <param >equipments：機器情報</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int GetOffLineEquipmentInfoAllList(ref Collection<EquipmentModel> equipmentsData) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Offline counterpart of GetEquipmentInfoAllList; it fills the same collection type
            // from a separate remote method.
            return ASDBRemoteObjectManager.Instance.ASDB.GetOffLineEquipmentInfoAllList(ref equipmentsData);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    //[START] N:A 2015/04/02 #2906 再接続カメラ情報の再取得対応
    /// <overview>
    /// 選択した機器ID（カメラ）の詳細情報を取得する。
    /// </overview>
    /// <param name="eqModel">[out]機器情報</param>
    /// <param name="svrInfo">[out]FMサーバー情報</param>
    /// <returns>0: 成功、その他：DBエラー時、その他：RetCode 参照</returns>
    public static int GetFMServerCameraInfo(ref EquipmentModel eqModel, ref Equipments.ServerNodeInfoData svrInfo) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Both the equipment model and the server node data are passed by ref, so one call can
            // update two caller variables. Both are sent again unchanged if a retry is needed.
            return ASDBRemoteObjectManager.Instance.ASDB.GetFMServerCameraInfo(ref eqModel, ref svrInfo);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }
    //[END] N:A 2015/04/02 #2906 再接続カメラ情報の再取得対応

    /// <overview>
    /// POS情報取得（ASM102からの呼び出し時に使用する）
    /// </overview>
    /// <param name="eqID">対象機器ID</param>
    /// <param name="posLinkCamList">対象機器の接続されているカメラのDictionary</param>
    /// <returns>
    /// 状態(int型):
    ///    RetCode参照
    /// </returns>
    public static int GetPOSInfo(int eqID, ref Dictionary<int, POSLinkageCameraModel> posLinkCamList) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The equipment ID goes by value and the camera dictionary by ref, so the caller's
            // dictionary variable can be replaced by the remote result.
            return ASDBRemoteObjectManager.Instance.ASDB.GetPOSInfo(eqID, ref posLinkCamList);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// スタンドアローン機器編集内「登録」ボタン
    /// ユーザーが入力した情報を機器情報のテーブルに登録する
    /// </overview>
    /// <param name = "newEquipment">カメラ情報(DVR)</param>
    /// <returns>登録成功時：   0：登録成功</returns>
    /// <returns>登録失敗時：non-0：登録失敗（エラーコード）</returns>
    public static int AddEquipmentInfo(ref EquipmentModel newEquipment) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The new equipment model is passed by ref, so values set by the remote side during
            // registration can come back in the caller's variable.
            return ASDBRemoteObjectManager.Instance.ASDB.AddEquipmentInfo(ref newEquipment);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    //Sub-D 2018/02/01 不具合調査#2153 ■▲マーク消失の対応 START
    /// <overview>
    /// スタンドアローン機器編集内「登録」ボタン
    /// ユーザーが入力した情報をオフライン機器情報のテーブルに登録する
    /// </overview>
    /// <param >equipments：機器情報</param>
    /// <param >sch：スケジュール情報</param>
    /// <param >advDic：詳細情報</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int AddOffLineEquipmentInfo(ref EquipmentModel newEquipment, ScheduleDataModel sch, TimeSyncSettingDataModel timeSync, Dictionary<int, AdvancedSettingDataModel> advDic) {
      // Unlike the other members, this call takes no lock and has no retry loop. An exception here
      // goes straight to the caller and is not logged by this method.
      return ASDBRemoteObjectManager.Instance.ASDB.AddOffLineEquipmentInfo(ref newEquipment, sch, timeSync, advDic);
    }
    //Sub-D 2018/02/01 不具合調査#2153 ■▲マーク消失の対応 END

    /// <overview>
    /// スタンドアローン機器編集内「登録」ボタン
    /// ユーザーが入力した情報をオフライン機器情報のテーブルに登録する
    /// </overview>
    /// <param >equipments：機器情報</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int AddIndependentEquipmentInfo(EquipmentModel newEquipment) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // This overload sends the model by value and returns only a result code; the overload
            // further down also returns the new IDs.
            return ASDBRemoteObjectManager.Instance.ASDB.AddIndependentEquipmentInfo(newEquipment);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// スタンドアローン機器編集内「登録」ボタン
    /// ユーザーが入力した情報をオフライン機器情報のテーブルに登録する
    /// </overview>
    /// <param >equipments：機器情報</param>
    /// <param >advDic：詳細情報</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int AddOffLineIndependentEquipmentInfo(EquipmentModel newEquipment, Dictionary<int, AdvancedSettingDataModel> advancedDic) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Sends the equipment model and the advanced-settings dictionary keyed by int, without
            // returning any IDs.
            return ASDBRemoteObjectManager.Instance.ASDB.AddOffLineIndependentEquipmentInfo(newEquipment, advancedDic);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// スタンドアローン機器編集内「登録」ボタン
    /// ユーザーが入力した情報をオフライン機器情報のテーブルに登録する
    /// </overview>
    /// <param >equipments：機器情報</param>
    /// <param >advancedDic：詳細情報</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int AddOffLineIndependentEquipmentInfo(EquipmentModel newEquipment, Dictionary<int, AdvancedSettingDataModel> advancedDic, ref int equipmentID, ref int cameraID) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Same as the overload above, plus two ref ints through which the remote side can
            // report the equipment ID and camera ID it assigned.
            return ASDBRemoteObjectManager.Instance.ASDB.AddOffLineIndependentEquipmentInfo(newEquipment, advancedDic, ref equipmentID, ref cameraID);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    /// <overview>
    /// 単体機器編集画面の登録ボタン
    /// ユーザーが入力した情報を機器情報のテーブルに登録する
    /// </overview>
    /// <param >equipments：機器情報</param>
    /// <param >equipmentId：登録した機器ID</param>
    /// <param >cameraId：登録したカメラID</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int AddIndependentEquipmentInfo(EquipmentModel newEquipment, ref int equipmentId, ref int cameraId) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The ref ID parameters let the caller learn the new equipment and camera IDs without
            // a second query.
            return ASDBRemoteObjectManager.Instance.ASDB.AddIndependentEquipmentInfo(newEquipment, ref equipmentId, ref cameraId);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

    //SubJ 2014/03/04 #1273 機器登録時のFMServer追加【N:A対応】
    /// <overview>
    /// スタンドアローン機器編集内「登録」ボタン
    /// ユーザーが入力した情報をFMServer情報のテーブルに登録する
    /// </overview>
    /// <param name = "newEquipment">カメラ情報</param>
    /// <param name = "svrInfo">サーバー情報</param>
    /// <returns>登録成功時：   0：登録成功</returns>
    /// <returns>登録失敗時：non-0：登録失敗（エラーコード）</returns>
    public static int AddFMServerInfo(EquipmentModel newEquipment, ServerNodeInfoData svrInfo) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // Equipment and server data both go by value, so nothing is written back to the caller
            // except the result code.
            return ASDBRemoteObjectManager.Instance.ASDB.AddFMServerInfo(newEquipment, svrInfo);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }
    //SubJ 2014/03/04 #1273 機器登録時のFMServer追加【N:A対応】

    /// <overview>
    /// 機器登録POS情報登録（ASM102からの呼び出し時に使用する）
    /// </overview>
    /// <param name="newEquipment">機器情報</param>
    /// <param name="posLinkCamList">[IN]POS連動カメラが格納されているDictionary</param>
    /// <returns>登録成功時：   MsgCode.SUCCESS</returns>
    /// <returns>登録失敗時：non-0：登録失敗（RetCode）</returns>
    public static int AddPOSInfo(EquipmentModel newEquipment, Dictionary<int, POSLinkageCameraModel> posLinkCamList) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The POS-linked camera dictionary goes by value, unlike GetPOSInfo, which takes it by
            // ref to return data.
            return ASDBRemoteObjectManager.Instance.ASDB.AddPOSInfo(newEquipment, posLinkCamList);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }


    /// <overview>
    /// スタンドアローン機器編集内「登録」ボタン
    /// ユーザーが入力した情報を機器情報のテーブルに登録する
    /// </overview>
    /// <param >equipments：機器情報</param>
    /// <returns>検索結果正常:0、その他:DBエラー時、その他RetCode参照</returns>
    public static int UpdateEquipmentInfo(ref EquipmentModel equipment) {
      for (int i = 0;; i++) {
        try {
          lock (_lock) {
            // The equipment model is passed by ref, so the remote update can write changed fields
            // back into the caller's variable; the result code reports success or the error.
            return ASDBRemoteObjectManager.Instance.ASDB.UpdateEquipmentInfo(ref equipment);
          }
        } catch (Exception ex) {
          APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "ex=" + ex);
          if (i >= 9) {
            throw;
          }

          Thread.Sleep(100);
        }
      }
    }

  }
}
