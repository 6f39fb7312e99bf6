/*
 * Drives SD playback and stopping for edge devices inside the image area control.
 * StartPlaySingularImageForEdge replaces one area with a playback view. PlayControlForEdge turns a
 * control code into a call on the six-argument PlayControlForEdge overload and records the
 * resulting status and speed in _camPlayStatus and _camPlaySpeed, which GetCameraPlaySatus hands
 * back. StopAllImage saves the current replay time, then stops every video control through the
 * live, play or forced-stop command chosen by its status, while StopImage and
 * StopImageForSequenceSpeedup stop a single area. The two CheckSameEquipment helpers decide
 * whether an area's equipment is shown elsewhere, which picks the status used when the area is
 * deleted.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;



namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC
    {
        /*****************************************************************
        * 関数名	：GetCameraPlaySatus
        * 概要     カメラの再生状態と再生速度を取得する
        * 引数	    area            エリア番号
        *           playStatus      再生状態
        *           playSpeed       再生速度
        * 戻値	    なし
        *
        * 備考     なし
        ******************************************************************/
        public void GetCameraPlaySatus(int area, out int playStatus, out int playSpeed)
        {
            // Both values come from the control-wide fields last written by PlayControlForEdge,
            // not from the device.
            playStatus = playSpeed = 0;
            playStatus = _camPlayStatus;
            playSpeed = _camPlaySpeed;
        }

        /*****************************************************************
        * 関数名	：StartPlaySingularImageForEdge
        * 概要     この映像欄を指定した時刻から再生とし、再生していた映像欄を削除する(Edge用)
        * 引数	    data            画像情報
        *           areaNo          エリア番号
        *           sdStream        ストリームタイプ
        * 戻値	    なし
        *
        * 備考     なし
        ******************************************************************/
        public void StartPlaySingularImageForEdge(ImageInfo imageInfo, AsDateTime gotoTime, SdSearchStatus sdSearchStatus, int areaNo, int sdStream, int sdDstType)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StartPlaySingularImageForEdge() Start area=" + areaNo.ToString("d"));

            SetCameraInfo(imageInfo, areaNo);

            //直前の再生位置を退避
            IVideoActiveX videoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            // When no target time is given, playback resumes from the frame currently shown; that
            // time is read here, before the area is deleted and recreated below.
            if ((gotoTime == null) && (videoActiveX != null) && (videoActiveX.FrameDate != null))
            {
                gotoTime = new AsDateTime(videoActiveX.FrameDate.Gmt);
            }


            //指定エリア番号が存在するか
            if (CheckSameEquipmentInAreaNo(areaNo) || CheckSameEquipmentInEquipmentId(imageInfo.equipmentID, areaNo))
            {
                //存在すれば、自分は表示していない端末なのでステータスをネットワーク停止エラーとし、stop処理を呼ばない
                DeleteImageArea(areaNo, NetworkErrorStatus.NetworkStopError, false);
            }
            else
            {
                //存在しなければ、自分は表示している端末なので正常ステータスとし、stop処理を呼ぶ
                DeleteImageArea(areaNo, NetworkErrorStatus.NONE, false);
            }


            // The state switches to SD playback only after the old area is deleted and before
            // CreateArea builds the new one.
            _playState = PlayStateType.PlaySD;

            //自分が表示している端末があった場合
            if (CreateArea(areaNo, imageInfo.streamType) != 0)
            {
                //共通電文エリア
                ReturnInfo data1 = new ReturnInfo(11, 0, 0, null, new int[] { areaNo });

                // Message code 11 carries the area number to the main process, but only when
                // CreateArea returned nonzero and the MainAPRemoteObject client is registered.
                if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                {
                    Lorvolin.Bus.Asx.Gui.MainAPRemote.MainAPRemoteObjectWrapper.NotifyMessageReturn((Gui.MainAPRemote.MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"), data1);
                }
            }

            // AxChangeASR500 runs before playback starts on the new area, and the info bar is
            // refreshed last.
            AxChangeASR500();
            StartPlaySelectAreaForEdge(areaNo, gotoTime, sdSearchStatus, sdStream, sdDstType);

            UpdatesInfoBar();
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StartLiveSingularImage() End area=" + areaNo.ToString("d"));
        }
        /*****************************************************************
        * 関数名	： PlayControlForEdge
        * 概要     再生制御(Edge用)
        * 引数	    ctrlType        制御種別
        *           directStep      （早戻し・早送り） 再生速度
        *           addSeconds      再生時間に加算する時間（時間戻し・時間送り）
        * 戻値	    なし
        *
        * 備考     なし
        ******************************************************************/
        public void PlayControlForEdge(int areaNo, int ctrlType, int directStep, int addSeconds, AsDateTime playTime) {
            // Each code forwards to the six-argument overload and records a status/speed pair: 0
            // gives 0/0 plus a return to live, 1 gives 1/1, 2 gives 5/0, 3 is stepped below, and 4
            // to 7 give 1/1. Any other code only refreshes.
            switch (ctrlType) {
                case 0:
                case 2:
                    //直前の再生位置を退避
                    PlayControlForEdge(ctrlType, areaNo, null, SdSearchStatus.OverPlayTimePlaySelectArea, new TimeSpan(), -1);

                    // Code 0 also sets the state back to Live and restarts every area, after the
                    // overload has been called.
                    if (ctrlType == 0)
                    {
                        _camPlayStatus = 0;
                        _camPlaySpeed = 0;

                        _playState = PlayStateType.Live;

                        // 全画面LIVE画像再スタート
                        RestartAllArea(false, null);
                    }
                    else
                    {
                        _camPlayStatus = 5;
                        _camPlaySpeed = 0;
                    }
                    break;
                case 1:
                    PlayControlForEdge(ctrlType, areaNo, null, SdSearchStatus.OverPlayTimePlaySelectArea, new TimeSpan(), directStep);
                    _camPlayStatus = 1;
                    _camPlaySpeed = 1;
                    break;
                case 3:
                    _camPlayStatus = 3;
                    // A directStep of -1 steps the speed up: 0 becomes 2, otherwise it adds 1,
                    // capped at 5. Example: 4 becomes 5 and the overload is called, while 5
                    // becomes 6, is capped back to 5 and no call is made.
                    if (directStep == -1)
                    {
                        if (_camPlaySpeed == 0)
                        {
                            _camPlaySpeed = 2;
                        }
                        else
                        {
                            _camPlaySpeed += 1;
                        }

                        if (_camPlaySpeed > 5)
                        {
                            _camPlaySpeed = 5;
                        }
                        else
                        {
                            PlayControlForEdge(ctrlType, areaNo, null, SdSearchStatus.OverPlayTimePlaySelectArea, new TimeSpan(), -1);
                        }
                    }
                    else
                    {
                        // An explicit directStep is stored as the speed unchanged and passed to
                        // the overload; a value of 1 switches the status to 1.
                        _camPlaySpeed = directStep;

                        //Speed == 1 ならば コマ送りと判断する。
                        if (_camPlaySpeed == 1)
                        {
                            _camPlayStatus = 1;
                        }

                        PlayControlForEdge(ctrlType, areaNo, null, SdSearchStatus.OverPlayTimePlaySelectArea, new TimeSpan(), directStep);
                    }

                    break;
                case 6:
                case 7:
                    // Codes 6 and 7 are the only ones that pass playTime; every other code passes
                    // null.
                    PlayControlForEdge(ctrlType, areaNo, playTime, SdSearchStatus.OverPlayTimePlaySelectArea, new TimeSpan(), directStep);
                    _camPlayStatus = 1;
                    _camPlaySpeed = 1;
                    break;
                case 4:
                case 5:
                    // addSeconds becomes a TimeSpan of that many seconds, so a negative value
                    // gives a negative span.
                    PlayControlForEdge(ctrlType, areaNo, null, SdSearchStatus.OverPlayTimePlaySelectArea, new TimeSpan(0, 0, addSeconds), -1);
                    _camPlayStatus = 1;
                    _camPlaySpeed = 1;
                    break;
                default:
                    break;
            }
            // Refresh repaints the control after every code, including unknown ones.
            this.Refresh();
        }
        /*****************************************************************
        * 関数名	： StopAllImage
        * 概要     RTSPで開いている全てのカメラを閉じる(BackUP処理一巡の再生終了)(Edge用)
        * 引数	    networkErrorStatus　ネットワーク状態
        * 戻値	    なし
        *
        * 備考     なし
        ******************************************************************/
        private void StopAllImage(NetworkErrorStatus networkErrorStatus)
        {

            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StopAllImage() Start");

            // The replay time is saved before anything stops, and a null result keeps the
            // previously saved _playBackTime.
            AsDateTime playTime = AcquiresReplayTime();
            // 停止した時刻を保存
            if (playTime != null)
            {
                _playBackTime = playTime;
            }
            List<VideoCtrs> vedioCtrList = GetVideoCtrList();
            NetworkErrorStatus callerStatus = networkErrorStatus;

            foreach (VideoCtrs videoCtr in vedioCtrList)
            {
                networkErrorStatus = callerStatus;
                //ロジック取得
                QueryCommandParameter queryCommands = new QueryCommandParameter();
                queryCommands.EquipmentId = videoCtr.EquipmentId;

                EquipmentModel equipmentModel = null;
                // A nonzero return from GetEquipmentInfo leaves the caller's status in place for
                // this entry.
                if (Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentInfo(videoCtr.EquipmentId, ref equipmentModel) == 0)
                {
                    // Equipment type 2 replaces the status with WriteNoticeOff for this entry
                    // only; each entry starts again from the caller's status.
                    if (equipmentModel.EquipmentType == 2)
                    {
                        networkErrorStatus = NetworkErrorStatus.WriteNoticeOff;
                    }
                }

                // Only the entry's first video control is checked for 3D display and status; the
                // chosen command then stops every control in the entry.
                if (videoCtr.iVideoActiveX[0].Fish3DVisible)
                {
                    Keep3dInfo(videoCtr.iVideoActiveX[0]);
                }

                CommandInfo retval;
                // Live and Play stops are preceded by APLog.RnoteOverLIVEIP, and Ready controls
                // use the ForcedStop command. Other statuses stop nothing, and a failed command
                // query skips the entry.
                switch (videoCtr.iVideoActiveX[0].Status)
                {
                    case VideoActiveXStatus.Live:
                        retval = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, queryCommands);
                        if (retval.CommandStatus == CommandStatus.SUCCESS)
                        {
                            APLog.RnoteOverLIVEIP();
                            var live = (ILive)retval.Command;
                            //停止
                            foreach (IVideoActiveX iLorvolinVideoActiveX in videoCtr.iVideoActiveX.ToArray())
                            {
                                // Each control is stopped alone in a one-element array, iterating
                                // a ToArray snapshot rather than the collection itself.
                                live.StopLive(new IVideoActiveX[1] { iLorvolinVideoActiveX }, networkErrorStatus, _shareMemName, _ProcNo, _shareMemMutex, false);
                            }
                        }
                        break;
                    case VideoActiveXStatus.Play:
                        retval = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, queryCommands);
                        if (retval.CommandStatus == CommandStatus.SUCCESS)
                        {
                            APLog.RnoteOverLIVEIP();
                            var play = (IPlay)retval.Command;
                            //停止
                            foreach (IVideoActiveX iLorvolinVideoActiveX in videoCtr.iVideoActiveX.ToArray())
                            {
                                // StopPlay also receives _parentimageCount, which StopLive does
                                // not.
                                play.StopPlay(new IVideoActiveX[1] { iLorvolinVideoActiveX }, networkErrorStatus, _shareMemName, _ProcNo, _shareMemMutex, _parentimageCount);
                            }

                        }
                        break;
                    case VideoActiveXStatus.Ready:
                        retval = CommandManager.Instance.QueryCommand("ForcedStop", queryCommands);
                        if (retval.CommandStatus == CommandStatus.SUCCESS)
                        {
                            var forcedStop = (IForcedStop)retval.Command;
                            //停止
                            foreach (IVideoActiveX iLorvolinVideoActiveX in videoCtr.iVideoActiveX.ToArray())
                            {
                                forcedStop.ForcedStop(new IVideoActiveX[1] { iLorvolinVideoActiveX }, _shareMemName, _ProcNo, _shareMemMutex, networkErrorStatus);
                            }
                        }
                        break;

                    default:
                        break;
                }

                queryCommands = null;
                retval = null;
                equipmentModel = null;

            }
            vedioCtrList.Clear();
            vedioCtrList = null;
            playTime = null;

            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StopAllImage() End");
        }

        #region エリアを止める
        /*****************************************************************
        * 関数名	    ：StopImage
        * 概要          指定されたエリアの再生を終了する(Edge用)
        * 引数	        area	対象カメラエリア
        *               networkErrorStatus　ネットワーク状態
        * 戻値	        なし
        *
        * 備考         なし
        ******************************************************************/
        private void StopImage(int areaNo, NetworkErrorStatus networkErrorStatus)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StopImage() Start area=" + areaNo.ToString("d"));

            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (iLorvolinVideoActiveX != null)
            {
                // An empty area is skipped; for a found control StopVideoActiveX does the stop.
                StopVideoActiveX(iLorvolinVideoActiveX, networkErrorStatus, areaNo);
            }

            iLorvolinVideoActiveX = null;

            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StopImage() End area=" + areaNo.ToString("d"));
        }

        /*****************************************************************
        * 関数名	    ：StopImageForSequenceSpeedup
        * 概要          指定されたエリアの再生を終了する(Edge用)
        * 引数	        area	対象カメラエリア
        *               networkErrorStatus　ネットワーク状態
        * 戻値	        なし
        *
        * 備考         なし
        ******************************************************************/
        private void StopImageForSequenceSpeedup(int areaNo, NetworkErrorStatus networkErrorStatus)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StopImageForSequenceSpeedup() Start area=" + areaNo.ToString("d"));

            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (iLorvolinVideoActiveX != null)
            {
                // Setting LeaveImageEnable to 1 before stopping is the only difference from
                // StopImage.
                iLorvolinVideoActiveX.LeaveImageEnable = 1;
                StopVideoActiveX(iLorvolinVideoActiveX, networkErrorStatus, areaNo);
            }

            iLorvolinVideoActiveX = null;

            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "StopImageForSequenceSpeedup() End area=" + areaNo.ToString("d"));
        }
        #endregion

        #region 同一端末が既に存在するかを確認する

        /*****************************************************************
        * 関数名	    ：CheckSameEquipmentInEquipmentId
        * 概要          同一端末が既に存在するかを確認する
        * 引数	        equipmentId	端末ID
        *               area	対象カメラエリア
        * 戻値	        true:存在する / false:存在しない
        *
        * 備考         なし
        ******************************************************************/
        private bool CheckSameEquipmentInEquipmentId(int equipmentId, int areaNo)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "CheckSameEquipmentInEquipmentId() area=" + areaNo.ToString("d"));

            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (iLorvolinVideoActiveX != null)
            {
                // True only when the area's control already shows this equipment ID; an empty area
                // gives false.
                if (iLorvolinVideoActiveX.EquipmentId == equipmentId)
                {
                    iLorvolinVideoActiveX = null;
                    return true;
                }
            }

            iLorvolinVideoActiveX = null;
            return false;
        }
        /*****************************************************************
        * 関数名	    ：CheckSameEquipmentInAreaNo
        * 概要          同一映像欄番号の端末が既に存在するかを確認する
        * 引数	        area	対象カメラエリア
        * 戻値	        true:存在する / false:存在しない
        *
        * 備考         なし
        ******************************************************************/
        private bool CheckSameEquipmentInAreaNo(int areaNo)
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "CheckSameEquipmentInAreaNo() area=" + areaNo.ToString("d"));

            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            // Looks for another panel, one whose Tag differs from areaNo, holding a CTRNAME_VIDEO
            // or CTRNAME_EVVIDEO child with the same equipment ID as this area. An empty area
            // gives false.
            if (iLorvolinVideoActiveX != null)
            {
                //画面上の画像欄
                foreach (Control control in Controls)
                {
                    if (control.Name.Equals(CTRNAME_PANEL))
                    {
                        // Tag is cast straight to int, so every panel named CTRNAME_PANEL must
                        // carry its area number there.
                        if ((int)control.Tag != areaNo)
                        {
                            foreach (Control childControl in control.Controls)
                            {
                                if (childControl.Name.Equals(CTRNAME_VIDEO) || childControl.Name.Equals(CTRNAME_EVVIDEO))
                                {
                                    // Children with either name are cast to IVideoActiveX, so both
                                    // kinds must implement it.
                                    if (((IVideoActiveX)childControl).EquipmentId == iLorvolinVideoActiveX.EquipmentId)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
