/*
 * Published in the main client process so other processes can read its logged-on user, edition,
 * lineup, destination and options, and push events and results back. The getters read
 * PermissionController and ConstantManager in this process. Each Notify method hands its arguments
 * to the matching event manager singleton, whose subscribers in this process then react. Remote
 * calls arrive on remoting worker threads, not the UI thread.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.MainAPRemote
{
    /// <summary>
    /// 運用クライアント（asm300ope）のリモートオブジェクト
    /// 運用クライアントのプロセス内で公開され、ログオン中のユーザ、エディション、
    /// ラインナップ、仕向け、オプションを他プロセス（ライブ専用モニタ等）へ渡す
    /// </summary>
    public class MainAPRemoteObject : MarshalByRefObject
    {
        /// <summary> リモートオブジェクト名（remoteobjects.xml の name） </summary>
        public const string NAME_MainAPRemoteObject = "MainAPRemoteObject";

        /// <summary> リモートオブジェクト名 </summary>
        public const string RemoteObjectKeyName = NAME_MainAPRemoteObject;

        /// <summary>
        /// ライブ専用モニタの表示状態(カメラコントロールのマルチ画面表示)
        /// </summary>
        public bool DisplayLiveMonitorState { get; set; }

        /// <summary>
        /// 運用クライアントが動いている間は破棄しない
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // Returning null gives the object an unlimited lease, so remoting never disconnects it
            // while the process lives.
            return null;
        }

        /// <summary>
        /// ログオン中のユーザIDを取得（未ログオン時はnull）
        /// </summary>
        public string GetLogOnUserId()
        {
            // The null-conditional read yields null when nobody is logged on, rather than
            // throwing.
            return PermissionController.Instance.LogOnUserInfo?.UserId;
        }

        /// <summary>
        /// エディションを取得
        /// </summary>
        public ConstantManager.EditionType GetEdition()
        {
            // The value comes from this process's ConstantManager, so remote callers see the
            // client's settings rather than their own.
            return ConstantManager.Edition;
        }

        /// <summary>
        /// ラインナップを取得
        /// </summary>
        public ConstantManager.LineupValue GetLineup()
        {
            return ConstantManager.Lineup;
        }

        /// <summary>
        /// 仕向けを取得
        /// </summary>
        public ConstantManager.DestinationType GetDestination()
        {
            return ConstantManager.Destination;
        }

        /// <summary>
        /// オプション一覧を取得
        /// </summary>
        public List<LicenceKeyManage.OptionFunction> GetOptionList()
        {
            // A new list is built, so a caller changing the returned list cannot change
            // ConstantManager.OptionList.
            return new List<LicenceKeyManage.OptionFunction>(ConstantManager.OptionList);
        }

        /// <summary>
        /// アラームを運用クライアントへ通知する（アラームイベントの接続先へ渡す）
        /// </summary>
        public void NotifyAlarm(DateTime gmt, int timeZone, bool summertime, int equipmentId, int cameraId, string message,
            bool popup, bool map, bool picout, bool isFourStreamMatch, AlarmEventArgs.FaceMatchingAlarmData fmAlarmData,
            int messageId, bool repFlag, int category)
        {
            // Rebuilds the alarm as AlarmEventArgs and raises it through ErrorEventManager for the
            // handlers in this process.
            ErrorEventManager.Instance.FireAlarmEvent(new AlarmEventArgs(gmt, timeZone, summertime, equipmentId, cameraId, message,
                popup, map, picout, isFourStreamMatch, fmAlarmData, repFlag));
        }

        /// <summary>
        /// 機器異常を運用クライアントへ通知する（機器異常イベントの接続先へ渡す）
        /// </summary>
        public void NotifyHardwareError(DateTime gmt, int timeZone, bool summertime, int equipmentId, int cameraId, string message,
            int category, int messageId, string cameraNameStr, bool isNoUseCameraId, bool getMessageRecourseFlag, string[] messageParam)
        {
            // Each argument is passed on to HardwareErrorEventArgs in the same order before
            // ErrorEventManager raises it.
            ErrorEventManager.Instance.FireHardwareErrorEvent(new HardwareErrorEventArgs(gmt, timeZone, summertime, equipmentId, cameraId, message,
                category, messageId, cameraNameStr, isNoUseCameraId, getMessageRecourseFlag, messageParam));
        }

        /// <summary>
        /// ライブ専用モニタからの処理結果を運用クライアントへ通知する
        /// </summary>
        public void NotifyMessageReturn(ReturnInfo returnInfo)
        {
            // Forwards the live monitor's result to ReturnEventManager unchanged.
            ReturnEventManager.Instance.NotifyReturn(returnInfo);
        }
    

        /// <summary>
        /// ライブ専用モニタのスナップショットを運用クライアントへ通知する
        /// </summary>
        public void NotifySnapShot(SnapShotResult snapShotResult)
        {
            // Hands the snapshot to PcMorRectEditEventManager for its subscribers.
            PcMorRectEditEventManager.Instance.NotifyGetSnapShot(snapShotResult);
        }
    

        /// <summary>
        /// ライブ専用モニタの顔追跡の結果を運用クライアントへ通知する
        /// </summary>
        public void NotifyFaceTrackResult(System.Collections.ObjectModel.Collection<DetectResult_asm> detectResult, int particularPersonMenuSelect)
        {
            // Passes the detection results and the menu selection straight to
            // FaceTrackEventManager.
            FaceTrackEventManager.Instance.NotifyFaceTrack(detectResult, particularPersonMenuSelect);
        }

        /// <summary>
        /// ライブ専用モニタの可視性向上処理の結果を運用クライアントへ通知する
        /// </summary>
        public void NotifyVisibilityEnhancementResult(VisibilityEnhancementResult result)
        {
            // Forwards the result to VisibilityEnhancementEventManager unchanged.
            VisibilityEnhancementEventManager.Instance.NotifyVisibilityEnhancement(result);
        }
    }
}
