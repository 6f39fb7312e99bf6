/*
 * Stops, restarts and starts video in the image area control, working on video control groups that
 * GetVideoCtrList returns for one equipment. StopArea and RestartFromNoGood can narrow each group
 * to one camera. Each of them then asks CommandManager for a named command and calls its live,
 * play or forced-stop interface only when the command comes back with Normal status, passing the
 * shared memory name, process number and mutex fields. HealthCheckStatusSet passes a health result
 * to the live command. The start methods load camera info, delete or stop what an area shows,
 * create areas and start live, sending a notice to the main remote object when creation succeeds.
 * These methods share the fields _playState, _areaMode, _playBackTime and _area, so the order in
 * which they set and read them matters.
 */
using System;
using System.Collections.Generic;

using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.FW.Equipments;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.APLogLib;

using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;

using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 映像エリアのユーザーコントロール
    /// </summary>
    public partial class ImageAreaUC : UserControl
    {
        #region カメラ停止完了　リレーデーモン無し対応　2018/11/14

        /// <summary>
        /// カメラの映像の表示を停止する
        /// 破棄を行わない
        /// </summary>
        /// <param name="cameraId"></param>
        public void StopArea(int equipmentId, int cameraId, NetworkErrorStatus networkErrorStatus, bool statusReset)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StopArea() Start equipmentId=" + equipmentId.ToString("d") + ", cameraId=" + cameraId.ToString("d"));

            // Stores the replay position before anything is stopped, so RestartFromNoGood can
            // later pass _playBackTime to GoToPlay. A null result keeps the previously stored
            // time.
            AsDateTime rp = AcquiresReplayTime();
            if (rp != null)
            {
                _playBackTime = rp;
            }
            List<VideoCtrs> list = GetVideoCtrList(equipmentId);
            // When a single camera is stopped and the first group holds more than one control, a
            // LAN error is raised to LAN_CAMERA before it reaches the stop commands. Example:
            // cameraId 3 in a group of 4 controls with LAN gives LAN_CAMERA. With cameraId 0, or a
            // single-control group, the status passes through unchanged. The list.Count check
            // keeps list[0] from being read on an empty list.
            if (cameraId != 0 && list.Count != 0 && list[0].iVideoActiveX.Count > 1)
            {
                if (networkErrorStatus == NetworkErrorStatus.LAN)
                {
                    networkErrorStatus = NetworkErrorStatus.LAN_CAMERA;
                }
            }

            // Removes from every group all controls whose CameraId differs from the requested one.
            // The loop runs backward so removals do not shift indices that are still to be
            // visited.
            if (cameraId != 0)
            {
                foreach (VideoCtrs ctr in list)
                {
                    // カメラ１台単位での対応だが、安全の為グループカメラを全て対象とする
                    for (int i = ctr.iVideoActiveX.Count - 1; i >= 0; i--)
                    {
                        if (ctr.iVideoActiveX[i].CameraId != cameraId)
                        {
                            ctr.iVideoActiveX.Remove(ctr.iVideoActiveX[i]);
                        }
                    }
                }
            }

            foreach (VideoCtrs ctr in list)
            {

                CommandInfo cmd = null;
                QueryCommandParameter prm = new QueryCommandParameter();
                // The command is looked up per group by that group's own EquipmentId, not by the
                // equipmentId argument.
                prm.EquipmentId = ctr.EquipmentId;

                // A group left empty, for example by a cameraId that none of its controls carry,
                // makes the method return at once. Groups after it are not stopped and the End log
                // line is not written.
                if (ctr.iVideoActiveX.Count == 0)
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StopArea()　Count == 0　NW障害エラーイベントで不正なカメラIDが設定されている可能性がある　※※要デバック※※");
                    Console.WriteLine("ImageAreaUC.StopArea()　Count == 0　NW障害エラーイベントで不正なカメラIDが設定されている可能性がある　※※要デバック※※");
                    return;
                }

                if (ctr.iVideoActiveX.Count != 0)
                {
                    try
                    {
                        // LeaveImageEnable is cleared on the first control before the stop. An
                        // exception from this property is logged and swallowed, so the stop still
                        // goes ahead.
                        ctr.iVideoActiveX[0].LeaveImageEnable = 0;
                    }
                    catch (Exception e)
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "ctr.iVideoActiveX[0].LeaveImageEnableでエラー " + e.Message);
                    }

                    // With the PC MOR check on, the PcMor title is removed from the first control
                    // only if it is currently shown, and the shown flag is cleared so the title is
                    // not deleted twice.
                    if (_pcMorCheckFlag == true)
                    {
                        if (ctr.iVideoActiveX[0].MorTextEnable == true)
                        {
                            ctr.iVideoActiveX[0].DeleteTitle((int)TitlePriorityType.PcMor);
                            ctr.iVideoActiveX[0].MorTextEnable = false;
                        }
                    }
                }

                //イベントの状態によって処理を変更
                if (ctr.iVideoActiveX[0].Status.Equals(VideoActiveXStatus.Live))
                {
                    //ライブの停止
                    cmd = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, prm);
                    // The status of the first control alone picks the command for the whole group.
                    // The command is invoked only when QueryCommand reports Normal, and
                    // statusReset is forwarded only on this live path.
                    if (cmd.CommandStatus == CommandStatus.Normal)
                    {
                        //2010/09/29 何らかの事情でactiveXが重ね合わされる現象を回避するのに時間稼ぎに実施 (RNOTE000682)
                        APLog.RnoteOverLIVEIP();
                        ((ILive)cmd.Command).StopLive(ctr.iVideoActiveX.ToArray(), networkErrorStatus, _shareMemName, _ProcNo, _shareMemMutex, statusReset);
                    }
                    cmd = null;
                }
                else if (ctr.iVideoActiveX[0].Status.Equals(VideoActiveXStatus.Play))
                {
                    //再生の停止
                    cmd = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, prm);
                    if (cmd.CommandStatus == CommandStatus.Normal)
                    {
                        APLog.RnoteOverLIVEIP();
                        IPlay play = ((IPlay)cmd.Command);

                        // In play state the stop command runs only when the whole equipment is
                        // stopped (cameraId 0). A single-camera stop while playing issues no stop
                        // command, although the group was still narrowed above.
                        if (cameraId == 0)
                        {
                            play.StopPlay(ctr.iVideoActiveX.ToArray(), networkErrorStatus, _shareMemName, _ProcNo, _shareMemMutex, _parentimageCount);
                        }
                        play = null;
                    }
                    cmd = null;
                }
                else if (ctr.iVideoActiveX[0].Status.Equals(VideoActiveXStatus.NoOperation) && networkErrorStatus == NetworkErrorStatus.NONE)
                {
                    //表示停止の停止(実際は何も停止せず映像エリアを黒にする)
                    cmd = CommandManager.Instance.QueryCommand("ForcedStop", prm);
                    // This branch runs only with NetworkErrorStatus.NONE, so an idle area under a
                    // network error gets no command. A status other than Live, Play or NoOperation
                    // also gets none.
                    if (cmd.CommandStatus == CommandStatus.Normal)
                    {
                        ((IForcedStop)cmd.Command).ForcedStop(ctr.iVideoActiveX.ToArray(), _shareMemName, ctr.AreaNo, _shareMemMutex, networkErrorStatus);
                    }
                    cmd = null;
                }
            }

            //後片付け
            list.Clear();
            list = null;

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StopArea() End equipmentId=" + equipmentId.ToString("d") + ", cameraId=" + cameraId.ToString("d"));
        }
        #endregion

        /// <summary>
        /// リレーに対するヘルスチェック状態を受信し、状態によって映像の停止や再開始を行う
        /// </summary>
        /// <param name="equipmentId">ヘルスチェック状態によって影響をうけるEquipmentId</param>
        /// <param name="HealthCheckResult">ヘルスチェック状態</param>
        public void HealthCheckStatusSet(int equipmentId, HealthCheckStatus HealthCheckResult)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "HealthCheckStatusSet()");
            // Groups for the equipment whose health state changed. An empty list skips the loop
            // and goes straight to the fallback below.
            List<VideoCtrs> list = GetVideoCtrList(equipmentId);

            bool is_health = false;

            // Sends the result to the live command of each group's equipment. is_health records
            // whether at least one of those commands reported Normal.
            foreach (VideoCtrs ctr in list)
            {
                //コマンドLiveを実行する
                QueryCommandParameter prm = new QueryCommandParameter();
                prm.EquipmentId = ctr.EquipmentId;

                // An empty group returns at once, which also skips the fallback below, so no
                // health state is delivered on that path.
                if (ctr.iVideoActiveX.Count == 0)
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StopArea()　Count == 0　NW障害エラーイベントで不正なカメラIDが設定されている可能性がある　※※要デバック※※");
                    Console.WriteLine("ImageAreaUC.StopArea()　Count == 0　NW障害エラーイベントで不正なカメラIDが設定されている可能性がある　※※要デバック※※");
                    return;
                }

                CommandInfo cmd = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, prm);
                if (cmd.CommandStatus == CommandStatus.Normal)
                {
                    ((ILive)cmd.Command).HealthCheckStatusSet(HealthCheckResult);
                    is_health = true;
                }
            }

            // 上でLiveの対象がなければ無条件で実行
            if (is_health == false)
            {
                //コマンドLiveを実行する
                QueryCommandParameter prm = new QueryCommandParameter();
                // Fallback when no group gave a Normal live command: the live command is queried
                // by the equipmentId argument itself, so the health state still reaches it.
                prm.EquipmentId = equipmentId;

                CommandInfo cmd = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, prm);
                if (cmd.CommandStatus == CommandStatus.Normal)
                {
                    ((ILive)cmd.Command).HealthCheckStatusSet(HealthCheckResult);
                }

            }

            //後片付け
            list.Clear();
            list = null;
        }

        #region カメラ開始完了　リレーデーモン無し対応　2018/11/14

        ///<summary>
        ///画面を再接続します。
        ///</summary>
        ///<returns>なし</returns>
        ///<Update>なし</Update>
        ///<Update Comment="">なし</Update>
        public void Restart()
        {
            // Restarts every area with the current layout and equipment state through
            // RestartAllArea, passing false and null.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "Restart() Start");
            //現在指定されている表示位置、機器状態で映像を再開始する
            RestartAllArea(false, null);

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "Restart() End");
        }

        /// <summary>
        /// Restarts the video of one equipment, or of one camera of it when cameraId is nonzero,
        /// according to _playState. In live state it stops whatever the controls are doing and then
        /// starts live again. In play states it resumes playback from the stored time or begins a
        /// recovery playback.
        /// </summary>
        public void RestartFromNoGood(int equipmentId, int cameraId)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartFromNoGood() Start equipmentId=" + equipmentId.ToString() + ", cameraId=" + cameraId.ToString());

            CommandInfo cmd;

            List<VideoCtrs> list = GetVideoCtrList(equipmentId);

            // カメラ単位のリスタートの場合
            if (cameraId != 0)
            {
                // Same narrowing as in StopArea: every control whose CameraId differs from
                // cameraId is removed, iterating backward so indices stay valid.
                foreach (VideoCtrs ctr in list)
                {
                    // カメラ１台単位での対応だが、安全の為グループカメラを削除
                    for (int i = ctr.iVideoActiveX.Count - 1; i >= 0; i--)
                    {
                        if (ctr.iVideoActiveX[i].CameraId != cameraId)
                        {
                            ctr.iVideoActiveX.Remove(ctr.iVideoActiveX[i]);
                        }
                    }
                }
            }

            foreach (VideoCtrs ctr in list)
            {
                QueryCommandParameter prm = new QueryCommandParameter();
                prm.EquipmentId = ctr.EquipmentId;

                // An empty group ends the method, so groups after it are not restarted.
                if (ctr.iVideoActiveX.Count == 0)
                {
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartFromNoGood()　Count == 0　NW障害エラーイベントで不正なカメラIDが設定されている可能性がある　※※要デバック※※");
                    Console.WriteLine("ImageAreaUC.StopArea()　Count == 0　NW障害エラーイベントで不正なカメラIDが設定されている可能性がある　※※要デバック※※");
                    APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartFromNoGood() End");
                    return;
                }

                // The choice follows the control-wide _playState, not the status of each control.
                // States other than Live, Play and MultiPlay do nothing.
                switch (_playState)
                {
                    // ライブの場合
                    case PlayStateType.Live:
                        {

                            cmd = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, prm);
                            if (cmd.CommandStatus == CommandStatus.Normal)
                            {
                                //2010/09/29 何らかの事情でactiveXが重ね合わされる現象を回避するのに時間稼ぎに実施 (RNOTE000682)
                                APLog.RnoteOverLIVEIP();

                                // The first control's current status decides what is stopped
                                // before live restarts, with START_FROM_NOGOOD and statusReset
                                // false. In the Play case the stop runs only for cameraId 0. Any
                                // other status stops nothing.
                                switch (ctr.iVideoActiveX[0].Status)
                                {
                                    // ライブ中
                                    case VideoActiveXStatus.Live:
                                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartFromNoGood() ライブ中の為ライブ停止");
                                        ((ILive)cmd.Command).StopLive(ctr.iVideoActiveX.ToArray(), NetworkErrorStatus.START_FROM_NOGOOD, _shareMemName, _ProcNo, _shareMemMutex, false);
                                        break;
                                    // 再生中
                                    case VideoActiveXStatus.Play:
                                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartFromNoGood() 再生中の為再生停止");
                                        IPlay play = ((IPlay)cmd.Command);

                                        if (cameraId == 0)
                                        {
                                            play.StopPlay(ctr.iVideoActiveX.ToArray(), NetworkErrorStatus.START_FROM_NOGOOD, _shareMemName, _ProcNo, _shareMemMutex, _parentimageCount);
                                        }

                                        break;
                                }

                                APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartFromNoGood() NW障害復帰によるライブ開始");

                                // 画像情報でライブ開始前のトリミング
                                foreach (IVideoActiveX active in ctr.iVideoActiveX)
                                {
                                    // 現在のＰＴＺ情報取得＆設定
                                    SetFishEyeCropBeforeStartLive(active, PlayStateType.Live);

                                    // The PcMor title is removed only when PCMORLearnStat is -1,
                                    // the text is shown, and MORInitialLearnMode is not 2. All
                                    // three must hold.
                                    if (_pcMorCheckFlag == true)
                                    {
                                        if ((active.PCMORLearnStat == -1) && (active.MorTextEnable == true) && (active.MORInitialLearnMode != 2))
                                        {
                                            active.DeleteTitle((int)TitlePriorityType.PcMor);
                                            active.MorTextEnable = false;
                                        }
                                    }

                                    // Fixed zoom is set only when _liveIndex equals
                                    // MIN_TIMER_INTERVAL, the display method is not 2, and the
                                    // layout is the single-area mode.
                                    if (_liveIndex == MIN_TIMER_INTERVAL)
                                    {
                                        // (フィッシュアイ自動固定拡大追加対応) 2016/01/15
                                        if (_imageDisplayMethod != 2
                                         && _areaMode == AreaModeType.OneMode)
                                        {
                                            // (機能別フィッシュアイリペア処理入れ替え対応) 2016/03/28
                                            SetFixedZoomEnable(active);
                                        }
                                    }
                                }

                                // 下の処理の高速化の為追加 2011.01.27
                                APLog.RnoteOverLIVEIP();

                                // ライブ実行
                                bool rtn = ((ILive)cmd.Command).StartLive(ctr.iVideoActiveX.ToArray(), _parentimageCount, _shareMemName, ctr.AreaNo, _shareMemMutex, false);
                                // The bool returned by StartLive becomes the isLive flag of the
                                // area at ctr.AreaNo. A failed start therefore marks the area as
                                // not live.
                                _area[ctr.AreaNo].imageInfo.isLive = rtn;
                            }
                            cmd = null;
                            break;
                        }
                    // 再生の場合
                    case PlayStateType.Play:
                    case PlayStateType.MultiPlay:
                        {
                            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartFromNoGood() NW障害復帰による再生開始");
                            // With a stored playback time, playback resumes from that time through
                            // GoToPlay. Single Play uses a RETURN search; MultiPlay uses a
                            // MOVEMENT search.
                            if (_playBackTime != null)
                            {
                                if (_playState == PlayStateType.Play)
                                {
                                    GoToPlay(ctr.iVideoActiveX.ToArray(), _playBackTime, SdSearchStatus.RETURN, ctr.AreaNo);
                                }
                                else
                                {
                                    GoToPlay(ctr.iVideoActiveX.ToArray(), _playBackTime, SdSearchStatus.MOVEMENT, ctr.AreaNo);
                                }
                            }
                            else
                            {
                                // Without a stored time, the play command is queried with its own
                                // parameter object for the group's equipment. Each control is
                                // prepared the same way as in the live path before playback
                                // starts.
                                QueryCommandParameter prm2 = new QueryCommandParameter();
                                prm2.EquipmentId = ctr.EquipmentId;

                                cmd = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, prm2);
                                if (cmd.CommandStatus == CommandStatus.Normal)
                                {
                                    foreach (IVideoActiveX id in ctr.iVideoActiveX)
                                    {
                                        // 現在のＰＴＺ情報取得＆設定
                                        SetFishEyeCropBeforeStartLive(id, PlayStateType.Play);

                                        if (_pcMorCheckFlag == true)
                                        {
                                            if ((id.PCMORLearnStat == -1) && (id.MorTextEnable == true) && (id.MORInitialLearnMode != 2))
                                            {
                                                id.DeleteTitle((int)TitlePriorityType.PcMor);
                                                id.MorTextEnable = false;
                                            }
                                        }
                                    }

                                    IPlay play = ((IPlay)cmd.Command);
                                    // Single Play starts a recovery playback. MultiPlay instead
                                    // jumps with GoToDate to a fixed constant date using a
                                    // MOVEMENT search.
                                    if (_playState == PlayStateType.Play)
                                    {
                                        play.StartRecoveryPlay(ctr.iVideoActiveX.ToArray(), _parentimageCount, _shareMemName, ctr.AreaNo, _shareMemMutex, false);
                                    }
                                    else
                                    {
                                        play.GoToDate(ctr.iVideoActiveX.ToArray(), new AsDateTime(new DateTime(2035, 12, 31, 23, 59, 59), 0, false),
                                            SdSearchStatus.MOVEMENT, _parentimageCount, _shareMemName, ctr.AreaNo, _shareMemMutex, 0, 0, false);
                                    }
                                    play = null;
                                }
                                prm2 = null;
                                cmd = null;
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                prm = null;
            }
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartFromNoGood() End");
        }

        #endregion

        ///<summary>
        ///指定されている表示位置から映像エリアを削除する。
        ///</summary>
        ///<returns>なし</returns>
        ///<Update>なし</Update>
        ///<Update Comment="">なし</Update>
        public void Clear()
        {
            // The replay time is captured before the areas and their image info are discarded. A
            // null result keeps the earlier _playBackTime.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "Clear() Start");

            //停止のタイミングで停止点の時間を一度保持する 2010.04.07
            AsDateTime rp = AcquiresReplayTime();
            if (rp != null)
            {
                _playBackTime = rp;
            }
            //インデックスで指定した位置に配置されている映像エリアをすべて破棄
            InitAllImageArea();

            //元から表示されている画像情報（小枠）を破棄する
            ClearAllImageInfo();
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "Clear() End");
        }

        ///<summary>
        ///指定されている表示位置に映像エリアをライブ開始
        ///</summary>
        ///<param name="imageInfo">カメラの情報</param>
        ///<returns>なし</returns>
        ///<Update>なし</Update>
        ///<Update Comment="">なし</Update>
        public void StartLiveSingularImage(ImageAreaUC.ImageInfo imageInfo)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StartLiveSingularImage() Start");
            // Uses the currently selected area position, _selectPositon, as the target area.
            StartLiveSingularImage(imageInfo, _selectPositon);
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StartLiveSingularImage() End");
        }
        public void StartLiveSingularImage(ImageAreaUC.ImageInfo imageInfo, int areaNo)
        {
            // Starts live in one area. If the control is already live, only that area is replaced
            // and started. Otherwise every image is stopped, the state switches to Live, and all
            // areas are restarted.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StartLiveSingularImage() Start area=" + areaNo.ToString("d"));

            //まずimageinfoからカメラの情報を読み出す
            SetCameraInfo(imageInfo, areaNo);

            //(4M以上でカメラ切替正常終了為、移動) 2015/12/04

            //ライブ開始
            if (_playState == PlayStateType.Live)
            {

                //初期処理
                if (CheckSameEquipmentInAreaNo(areaNo) == true ||
                    CheckSameEquipmentInEquipmentId(imageInfo.equipmentID, areaNo) == true)
                {
                    // When either check reports the same equipment in this area or elsewhere, the
                    // area is deleted with START_FROM_NOGOOD instead of NONE.
                    DeleteImageArea(areaNo, NetworkErrorStatus.START_FROM_NOGOOD);
                }
                else
                {
                    DeleteImageArea(areaNo, NetworkErrorStatus.NONE);
                }

                // A nonzero result from CreateArea sends ReturnInfo code 11 with the area number
                // to the main remote object, but only if that client is registered. Otherwise
                // nothing is sent.
                if (CreateArea(areaNo, imageInfo.streamType) != 0)
                {
                    //正常終了した場合には、処理終了を通知
                    ReturnInfo ri = new ReturnInfo(11, 0, 0, null, new int[] { areaNo });
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject") == true)
                    {
                        MainAPRemoteObjectWrapper.NotifyMessageReturn(((MainAPRemoteObject)(RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"))), ri);
                    }
                }

                // Only the target area is started here; other areas keep running.
                StartLiveSelectArea(areaNo);
            }
            else
            {
                //初期処理
                if (CheckSameEquipmentInAreaNo(areaNo) == true ||
                    CheckSameEquipmentInEquipmentId(imageInfo.equipmentID, areaNo) == true)
                {
                    DeleteImageArea(areaNo, NetworkErrorStatus.START_FROM_NOGOOD);
                }
                else
                {
                    DeleteImageArea(areaNo, NetworkErrorStatus.NONE);
                }

                // Every image is stopped and _playState is set to Live before CreateArea and
                // RestartAllArea run, so those calls see the live state.
                StopAllImage(NetworkErrorStatus.START_FROM_NOGOOD);
                _playState = PlayStateType.Live;

                if (CreateArea(areaNo, imageInfo.streamType) != 0)
                {
                    //正常終了した場合には、処理終了を通知
                    ReturnInfo ri = new ReturnInfo(11, 0, 0, null, new int[] { areaNo });
                    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject") == true)
                    {
                        MainAPRemoteObjectWrapper.NotifyMessageReturn(((MainAPRemoteObject)(RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"))), ri);
                    }
                }

                AxChangeASR500();
                RestartAllArea(false);
            }
            // Both paths end by refreshing the information bar and resizing the areas.
            UpdatesInfoBar();
            ReSizeArea();

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StartLiveSingularImage() End area=" + areaNo.ToString("d"));
        }
        /// <summary>
        /// シーケンス高速のライブ開始
        /// </summary>
        /// <param name="imageInfo"></param>
        /// <param name="areaNo"></param>
        public int StartLiveForSequenceSpeedup(ImageAreaUC.ImageInfo imageInfo, int areaNo, List<int> errorCameraList = null)
        {
            // Returns 0 unless new controls are created, in which case it returns the code from
            // CreateActiveXForSequenceSpeedup.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StartLiveForSequenceSpeedup() Start area=" + areaNo.ToString("d"));

            int retCode = 0;
            // An equipmentID of 0 clears the slot instead: existing controls are deleted, the
            // image info is stored, and the info bar is reset, with no live start.
            if (imageInfo.equipmentID != 0)
            {
                // When InitSameCameraInfoForSequenceSpeedup returns true, the stop, create and
                // start steps are all skipped and retCode stays 0.
                if (InitSameCameraInfoForSequenceSpeedup(imageInfo, areaNo) == false)
                {
                    if (CheckSameEquipmentInAreaNo(areaNo) == true ||
                        CheckSameEquipmentInEquipmentId(imageInfo.equipmentID, areaNo) == true)
                    {
                        StopImageForSequenceSpeedup(areaNo, NetworkErrorStatus.START_FROM_NOGOOD);
                    }
                    else
                    {
                        StopImageForSequenceSpeedup(areaNo, NetworkErrorStatus.NONE);
                    }
                    // The new image info is stored in the area before its controls are created and
                    // started.
                    _area[areaNo].imageInfo = imageInfo;

                    //(4M以上でカメラ切替正常終了為、移動) 2015/12/04
                    retCode = CreateActiveXForSequenceSpeedup(imageInfo, areaNo);

                    // errorCameraList, which may be null, is passed on unchanged to
                    // StartLiveSelectArea.
                    StartLiveSelectArea(areaNo, true, errorCameraList);
                    UpdatesInfoBarForSequenceSpeedup(areaNo);
                    ReSizeArea();
                }
            }
            else
            {
                if (CheckSameEquipmentInAreaNo(areaNo) == true ||
                    CheckSameEquipmentInEquipmentId(imageInfo.equipmentID, areaNo) == true)
                {
                    DeleteVideoCtr(areaNo, NetworkErrorStatus.START_FROM_NOGOOD);
                }
                else
                {
                    DeleteVideoCtr(areaNo, NetworkErrorStatus.NONE);
                }
                _area[areaNo].imageInfo = imageInfo;

                InitInfoBar(areaNo);
            }

            // In FourMMode, the info bar placed directly on this control takes the
            // _imageInformation visibility, and every info bar inside the panel is hidden. The
            // top-level bar is set only if it comes before the panel in Controls, because infoBar
            // is still null until it has been found.
            if (_areaMode == AreaModeType.FourMMode)
            {
                ImageInformationBar infoBar = null;
                foreach (Control ctr in this.Controls)
                {
                    if (ctr.Name.Equals(CTRNAME_INFO) == true)
                    {
                        infoBar = (ImageInformationBar)ctr;
                    }
                    if (ctr.Name.Equals(CTRNAME_PANEL) == true)
                    {
                        foreach (Control ch in ctr.Controls)
                        {
                            if (ch.Name.Equals(CTRNAME_INFO) == true)
                            {
                                if (infoBar != null)
                                {
                                    infoBar.Visible = _imageInformation;
                                }
                                ch.Visible = false;
                            }
                        }
                    }
                }
            }


            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StartLiveForSequenceSpeedup() End area=" + areaNo.ToString("d"));
            return retCode;
        }

        ///<summary>
        ///ライブを開始します（複数枚表示）
        ///</summary>
        ///<param name="imageInfo">カメラの情報</param>
        ///<returns>なし</returns>
        ///<Update>なし</Update>
        ///<Update Comment="">なし</Update>
        public void StartLiveMultitudeImage(ImageAreaUC.ImageInfo[] imageInfo)
        {
            // All image info is cleared before the new camera info is loaded, and the state is
            // forced to Live no matter what was playing before.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StartLiveMultitudeImage() Start");
            //全画面クリアする
            ClearAllImageInfo();

            //カメラの情報を読み出す
            SetCameraInfo(imageInfo);

            //ライブを開始しているか確認する
            _playState = PlayStateType.Live;

            //画面状態を取得する
            switch (imageInfo.Length)
            {
                // The layout is chosen from the number of images, matched against the DisplayMode
                // constants. A count that matches no case leaves _areaMode unchanged.
                case (int)Constants.DisplayMode.AreaModeTypeOneMode:
                    _areaMode = AreaModeType.OneMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType2AMode:
                    _areaMode = AreaModeType.TwoAMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType2BMode:
                    _areaMode = AreaModeType.TwoBMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType4Mode:
                    _areaMode = AreaModeType.FourMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType4AMode:
                    _areaMode = AreaModeType.FourAMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType4BMode:
                    _areaMode = AreaModeType.FourBMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType4CMode:
                    _areaMode = AreaModeType.FourCMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType4DMode:
                    _areaMode = AreaModeType.FourDMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType4EMode:
                    _areaMode = AreaModeType.FourEMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType4MMode:
                    _areaMode = AreaModeType.FourMMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType5Mode:
                    _areaMode = AreaModeType.FiveMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType6Mode:
                    _areaMode = AreaModeType.SixMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType8AMode:
                    _areaMode = AreaModeType.EightAMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType9Mode:
                    _areaMode = AreaModeType.NineMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType9EtcMode:
                    _areaMode = AreaModeType.NineEtcMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType12AMode:
                    _areaMode = AreaModeType.TwelveAMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType16Mode:
                    _areaMode = AreaModeType.SixteenMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType25Mode:
                    _areaMode = AreaModeType.TwentyFiveMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType36Mode:
                    _areaMode = AreaModeType.ThirtySixMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType49Mode:
                    _areaMode = AreaModeType.FortyNineMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType64Mode:
                    _areaMode = AreaModeType.SixtyFourMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType20Mode:
                    _areaMode = AreaModeType.HimaMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType3AMode:
                    _areaMode = AreaModeType.ThreeAMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType3BMode:
                    _areaMode = AreaModeType.ThreeBMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType3CMode:
                    _areaMode = AreaModeType.ThreeCMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType6AMode:
                    _areaMode = AreaModeType.SixAMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType6BMode:
                    _areaMode = AreaModeType.SixBMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType6CMode:
                    _areaMode = AreaModeType.SixCMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType7Mode:
                    _areaMode = AreaModeType.SevenMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType7AMode:
                    _areaMode = AreaModeType.SevenAMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType10Mode:
                    _areaMode = AreaModeType.TenMode;
                    break;
                case (int)Constants.DisplayMode.AreaModeType13Mode:
                    _areaMode = AreaModeType.ThirteenMode;
                    break;
            }

            // The new layout is applied before RestartAllArea starts the areas and ReSizeArea lays
            // them out.
            ChangesAreaMode();

            //現在指定されている表示位置、機器状態で映像を再開始する
            RestartAllArea(false);
            ReSizeArea();
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StartLiveMultitudeImage() End");
        }

    }
}
