/*
 * Pushes setting-change and state notifications from this client to every server registered for
 * the current group. Each public method builds a request object from its arguments, or sends the
 * bare value or nothing, and then fetches the server list from serciceDic under _grupId. It calls
 * the matching Sv-prefixed operation on each server in list order. The dictionary and the group
 * key come from the rest of the partial class and must be filled before these calls can reach
 * anyone. Every method writes a sequence-diagram arrow and START/END lines through APLog, and
 * every exception is caught and logged, so callers never learn whether a notification arrived.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System.Reflection;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// WCF通信制御クラス
    /// </summary>
    public partial class ClientWcfCtrl : IDisposable
    {
        #region 通知メソッド
        /// <summary>
        /// ダウンロードフラグ通知制御
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="flg"></param>
        /// <param name="chk"></param>
        public void FlgDownloadNty(int flg, int chk)
        {
            // The try covers the lookup, building the request and every server call. A failure at
            // any step ends the method with only an ERROR log line. Servers after the failing one
            // in the list are not called, and the END line is not written.
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                // MethodBase.GetCurrentMethod().Name resolves the executing method's name by
                // reflection, so the line reads like "FlgDownloadNty START" and stays correct if
                // the method is renamed.
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                List<IServer> serviceList = serciceDic[_grupId];
                // 要求パラメータ設定
                var reqData = new SvFlgDownloadNtyData();
                // flg is copied into flgDlForm unchanged. No range check is made here, so any int
                // the caller passes reaches every server.
                reqData.flgDlForm = flg;
                // chk goes into CtlPnlChk as given, also without validation.
                reqData.CtlPnlChk = chk;
                // One request object is built before the loop and the same instance is handed to
                // every server, so two servers both get identical flgDlForm and CtlPnlChk values.
                // An empty list sends nothing but still logs START and END.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvFlgDownloadNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // The method name and ex.Message are joined with no separator, so the text is the
                // name followed directly by the message. The exception is not rethrown, so the
                // caller continues as if the notification succeeded.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 設定画面でカメラ日時が成功したことを通知する機能
        /// [シーケンス→ライブモニタ]
        /// </summary>
        public void CamDateTimeReq(int value)
        {
            // Same pattern as FlgDownloadNty: a throw from the lookup or from any server stops the
            // loop at that point and skips the END log.
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // The argument travels in the val field. The server call below is not assigned to
                // anything, so no reply is read even though the name ends in Req.
                var reqData = new SvCamDateTimeReqData();
                reqData.val = value;
                // Servers are called one after another in list order, so a later server receives
                // the notification only after the earlier calls have returned.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvCamDateTimeReq(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Whichever server failed is not named in this line, only the method name and the
                // exception message, so a multi-server failure cannot be pinned to one server from
                // this log alone.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// SDカードのバックアップ中であることを通知する機能
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="value"></param>
        public void SdBackupNty(int value)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // Only the single int is sent. Its meaning is left to the receiving servers, and
                // nothing here limits its range.
                var reqData = new SvSdBackupNtyData();
                reqData.val = value;
                // The same SvSdBackupNtyData instance goes to each server in turn.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvSdBackupNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // A failure is logged and swallowed, so a caller that needs to know the backup
                // state reached the servers gets no signal from this method.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 音声機能(制限付き機能FO対象)通知制御
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void SoundNty(SvSoundNtyData.SoundType type, int value)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // 要求パラメータ設定
                var reqData = new SvSoundNtyData();
                // Only value goes into SvSoundNtyData. The SoundType is not stored in the request;
                // it is passed as a separate argument on each server call below.
                reqData.val = value;
                // With the type outside the request, each server receives the pair (type,
                // reqData). For example, the same val can arrive under different SoundType values
                // in separate calls.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvSoundNty(type, reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed like the other notifications.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 連続動作画像削除エリア選択完了/システム再起動依頼機能
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <param name="cameraId"></param>
        public void DelAndRestartNty(int equipmentId, int cameraId)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // 要求パラメータ設定
                var reqData = new SvDelAndRestartNtyData();
                // Both IDs are copied exactly as given. No base conversion or bounds check happens
                // in this method.
                reqData.cameraId = cameraId;
                reqData.equipmentId = equipmentId;
                // Every server in the group gets the same equipment and camera pair.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvDelAndRestartNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // A failure part-way leaves some servers notified and others not, and only this
                // log line records it.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 「エリア画像の特定範囲削除」完了／システム再起動依頼機能
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <param name="cameraId"></param>
        public void DelAreaImageInfoNty(int equipmentId, int cameraId)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // 要求パラメータ設定
                var reqData = new SvDelAndRestartNtyData();
                // This reuses SvDelAndRestartNtyData, the request type of DelAndRestartNty. The
                // two notifications differ only in the server operation called below,
                // SvDelAreaImageInfoNty.
                reqData.cameraId = cameraId;
                reqData.equipmentId = equipmentId;
                // The payload is identical to DelAndRestartNty's, so the receiving side tells the
                // two apart only by which operation was invoked.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvDelAreaImageInfoNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// Nグド追演画像削除エリア選択完了/システム再起動依頼機能
        /// [シーケンス→ライブモニタ]
        /// </summary>
        public void RestartNogoodNty(int equipmentId, int cameraId)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // 要求パラメータ設定
                var reqData = new SvRestartNogoodNtyData();
                // cameraId and equipmentId are copied into SvRestartNogoodNtyData unchanged.
                reqData.cameraId = cameraId;
                reqData.equipmentId = equipmentId;
                // One shared request instance goes to each server in turn.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvRestartNogoodNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// オールエリアから見ても反映される系の設定完了/システム再起動依頼機能
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="type">系の種類</param>
        /// <param name="equipmentId">設定対象機器ID【1始まり】</param>
        /// <param name="cameraId">設定対象カメラID【1始まり】</param>
        public void MoniRestartNty(SvMoniRestartNtyData.RestartType type, int equipmentId, int cameraId)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // 要求パラメータ設定
                var reqData = new SvMoniRestartNtyData();
                // The IDs are forwarded without conversion, so the 1-based numbering the
                // parameters document must already hold in the caller. A 0 passed in reaches the
                // servers as 0.
                reqData.EquipmentId = equipmentId;
                reqData.CameraId = cameraId;
                // RestartType is not part of SvMoniRestartNtyData. It is passed beside the request
                // on each call, the same split as in SoundNty and AvmdCheckNty.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvMoniRestartNty(type, reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 警報リンク_実行有無設定完了通知
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="value"></param>
        public void AlarmLinkageNty(int value)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // No request object is built here. The raw int is handed straight to
                // SvAlarmLinkageNty on each server.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvAlarmLinkageNty(value);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// AVM設定完了/システム再起動依頼機能
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void AvmdCheckNty(SvAvmdCheckNtyData.AvmdType type, int value)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // 要求データ設定
                var reqData = new SvAvmdCheckNtyData();
                // Only val is stored in the request. The AvmdType goes as a separate argument in
                // the loop.
                reqData.val = value;
                // Each server receives the same (type, reqData) pair.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvAvmdCheckNty(type, reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 顔炎検知_実行有無設定完了者の情報表示有無設定通知通知
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="value"></param>
        public void FaceflameCheckNty(int value)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];

                // A fresh request is built per call, so nothing from an earlier notification
                // carries over.
                var reqData = new SvFaceflameCheckNtyData();
                // The int is stored unchecked in val.
                reqData.val = value;

                // The shared instance goes to every server in the group.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvFaceflameCheckNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// シングル⇔マルチの表示切替を通知を行う
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="move"></param>
        /// <param name="isClickEvent"></param>
        /// <param name="areaMode"></param>
        /// <param name="selectArea"></param>
        public void SelectFrameModeChangeNty(bool move, bool isClickEvent, int areaMode, int selectArea)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];

                // All four arguments are packed into one request, so the servers receive the move
                // flag, the click flag, the area mode and the selected area together in a single
                // call.
                var reqData = new SvSelectFrameModeChangeNtyData();
                reqData.move = move;
                reqData.isClickEvent = isClickEvent;
                // areaMode and selectArea are copied as given. Their valid ranges are not enforced
                // here.
                reqData.areaMode = areaMode;
                reqData.selectArea = selectArea;

                // Every server gets the same combination of the four values.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvSelectFrameModeChangeNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// ALL⇔単画像の表示切替を行いたい為、通知部品変更処理をWcfクラスとmcfクラスに書く。
        /// [シーケンス→ライブモニタ]
        /// [ホットキー（切替に使用）→ライブモニタ]
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void EvmodeCheckNty(SvEvmodeCheckNtyData.EvmodeCheckType type, int value)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];

                // val carries the value. The EvmodeCheckType travels beside the request on each
                // call rather than inside it.
                var reqData = new SvEvmodeCheckNtyData();
                reqData.val = value;

                // Servers are notified one by one with the same type and request.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvEvmodeCheckNty(type, reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// エリア再起動対象設定の変更を行ったことを通知する
        /// [シーケンス→ライブモニタ]
        /// </summary>
        /// <param name="value"></param>
        public void RestartAllAreaNty(int value)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // Only the single int is sent, in val.
                var reqData = new SvRestartAllAreaNtyData();
                reqData.val = value;
                // The same request instance goes to every server.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvRestartAllAreaNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// ヘルスチェック対象機器設定変更をライブモニタへ通知
        /// [シーケンス→ライブモニタ]
        /// </summary>
        public void HealthCheckNty(SvHealthCheckNtyData.HealthCheckSetType type, int equipmentId)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // Only the equipment ID goes into the request. The HealthCheckSetType is passed
                // separately on each server call.
                var reqData = new SvHealthCheckNtyData();
                reqData.equipmentID = equipmentId;
                // With an empty server list nothing is sent, and START and END are still logged.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvHealthCheckNty(type, reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 機器排他画像クリア指示対象に向けて、ASM営クライアントから通知するメソッド
        /// [シーケンス→ライブモニタ]
        /// </summary>
        public void EquipExclusionClearNty()
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // No payload is sent. The call itself is the whole notification, so a server
                // learns nothing beyond the fact that it was invoked.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvEquipExclusionClearNty();
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 画像クリア指示対象に向けて、ASM営クライアントから通知するメソッド
        /// [シーケンス→ライブモニタ]
        /// </summary>
        public void ImageAreaClearNty()
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // Like EquipExclusionClearNty, it carries no arguments, so every server receives
                // an identical bare call.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvImageAreaClearNty();
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// [シーケンス→ライブモニタ]
        /// シーケンスの状態を通知する
        /// </summary>
        public void SequenceStateNty(bool flg)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];

                // The bool is stored as statusIndication, so the servers see true or false and no
                // finer state.
                var reqData = new SvSequenceStateNtyData();
                reqData.statusIndication = flg;

                // Each server in the group gets the same flag.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvSequenceStateNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// [ライブモニタ→ライブモニタ]
        /// モニタの情報を通知する。起動時にのみAS席営が使用。
        /// ↓AS席営の設定変更数→[2020BNo.040対応]追加
        /// </summary>
        public void LiveMonitorStateNty(int monitorCount, int areaCount, Dictionary<int, List<int>> liveMonitorAreaModeDic)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");

                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];

                // monitorCount, areaCount and the area-mode dictionary all travel in one request.
                var reqData = new SvLiveMonitorStateNtyData();
                reqData.monitorCount = monitorCount;

                //[2020B追加] No.040対応 Begin
                reqData.areaCount = areaCount;
                // liveMonitorAreaModeDic is assigned as passed, with no null or content check, so
                // a null or empty dictionary reaches the servers unchanged.
                reqData.liveMonitorAreaModeDic = liveMonitorAreaModeDic;
                //[2020B追加] No.040対応 End

                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvLiveMonitorStateNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        /// <summary>
        /// 暗号化対策_更新通知_ASM間連携
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="cipherKey"></param>
        /// <param name="selectArea"></param>
        public void SetCipherKeyNty(int cameraId, string cipherKey, int selectArea)
        {
            try
            {
                // シーケンスダイアグラム開始
                APLog.SeqArrowOpeToLiveIp();
                APLog.Print("WCF →\u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                // 制御対象アプリ本数分繰り返し
                var serviceList = serciceDic[_grupId];
                // selectArea, cameraId and cipherKey go into one request. The START and END lines
                // carry only the method name, so this method does not write the key value to the
                // log.
                var reqData = new SvSetCipherKeyNtyData();
                reqData.selectArea = selectArea;
                reqData.cameraId = cameraId;
                reqData.cipherKey = cipherKey;
                // The same request, key included, is handed to every server in the group.
                foreach (var server in serviceList)
                {
                    // サーバ機能を呼出す
                    server.SvSetCipherKeyNty(reqData);
                }
                // シーケンスダイアグラム終了
                APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                // Only the method name and exception message are logged on failure. The request
                // contents, including the key, are not added to this line.
                APLog.Print("WCF", APLog.LogLevel.ERROR, MethodBase.GetCurrentMethod().Name + ex.Message);
            }
        }

        #endregion
    }
}
