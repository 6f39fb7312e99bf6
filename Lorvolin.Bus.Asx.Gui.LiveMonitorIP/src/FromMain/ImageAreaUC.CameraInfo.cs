/*
 * Manages camera playback for the image-area control. It starts live video for one area or for
 * every area, and blanks an equipment's video ahead of time. It maps incoming ImageInfo arrays
 * onto area slots according to image count or area mode. It also resets per-area camera data,
 * finds the earliest frame time for an alarm restart, and rebuilds the layout when the area mode
 * changes. All of these share the `_area` array, indexed by area number, along with fields such as
 * `_areaMode`, `_imageCount`, `_ProcNo` and `_selectPositon`. The live-start methods query the
 * live command once per equipment ID and record each `StartLive` result in
 * `_area[...].imageInfo.isLive`.
 */
using System.Windows.Forms;

using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Commands;

using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : UserControl
    {
        #region 関数

        /// <summary>
        /// 選択したエリアの再生開始を行う
        /// </summary>
        /// <param name="areaNo">エリア番号</param>
        /// <param name="notStartSST">連写スルー再生を開始しないフラグ(true:連写スルー再生を開始しない)</param>
        private void StartLiveSelectArea(int areaNo, bool notStartSST = false, List<int> errorCameraList = null)
        {
            ///////////////////////////////////////////////
            //指定の映像UCとその同期対象の映像UC全てをライブに設定
            //1カメラ/1ノードの場合は指定の映像UC一つのみライブに設定
            //1カメラ/複数ノードの場合は同一カメラ全ての映像UCをライブに設定
            //複数カメラ/1ノードの場合は全ての映像UCをライブに設定
            //複数カメラ/複数ノードの場合は1カメラ/複数ノードの場合の機能を全カメラに適用する
            ///////////////////////////////////////////////
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "StartLiveSelectArea() Start area=" + areaNo.ToString("d"));

            //指定の映像UCとその同期対象の映像UCを取得
            IVideoActiveX vctrs = GetIVideoActiveXOfSpecifiedArea(areaNo);

            // When no video control exists for the area, nothing is started. The closing log line
            // still reads `_area[areaNo]`, so `areaNo` must be a valid index into `_area` even in
            // that case.
            if (vctrs != null)
            {
                //SpeedUpフラグ
                QueryCommandParameter queryCommandParameterSpeedUp = new QueryCommandParameter();
                // The live command is looked up by the control's equipment ID. The returned
                // CommandInfo is used only when its status is OK; otherwise the area is left
                // untouched.
                queryCommandParameterSpeedUp.EquipmentId = vctrs.EquipmentId;
                CommandInfo commandLiveSpeedUp = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, queryCommandParameterSpeedUp);

                // StartLive takes an array of controls, so the single selected control is wrapped
                // in a list even though this method adds at most one entry.
                List<IVideoActiveX> ctrs = new List<IVideoActiveX>();

                if (commandLiveSpeedUp.CommandStatus == CommandStatus.OK)
                {
                    // A null `errorCameraList` means no camera is excluded. A control whose camera
                    // ID is in the list is not started; the else branch sets `LeaveImageEnable` to
                    // 0 and clears its picture instead.
                    if (errorCameraList == null || errorCameraList.Contains(vctrs.CameraId) == false)
                    {
                        ctrs.Add(vctrs);
                        // The fish-eye crop is applied for the Live play state before StartLive
                        // runs, so the crop is already set when the stream begins.
                        SetFishEyeCropBeforeStartLive(vctrs, PlayStateType.Live);

                        //motion analytic表示設定
                        if (_pcMorCheckFlag && vctrs.PCMORLearnStat == -1
                            && vctrs.MorTextEnable && vctrs.MORInitialLearnMode != 2)
                        {
                            // This branch runs only when `_pcMorCheckFlag` is set,
                            // `PCMORLearnStat` is -1, text is enabled and `MORInitialLearnMode` is
                            // not 2. It removes title 4 and turns `MorTextEnable` off, so the same
                            // control fails this test on later calls.
                            vctrs.DeleteTitle(4);
                            vctrs.MorTextEnable = false;
                        }

                        //連写スルーでのズーム表示対応 ※1
                        if (_liveIndex == (int)LiveIndexType.SpeedUp
                            && _areaMode == AreaModeType.OneMode && _imageDisplayMethod != 2)
                        {
                            //マルチ映像USERVIAPI向けにズーム設定を追加
                            SetFixedZoomEnable(vctrs);
                        }


                        //選択したエリアの映像UC数が1(カメラ/Node=1/1の場合)ならばライブ開始
                        //1以上ならばライブ開始
                        if (ctrs.Count >= 1)
                        {
                            // The command object is cast directly to ILive; if the command
                            // registered under `COMMANDNAME_LIVE` is some other type, this cast
                            // throws.
                            ILive live = (ILive)commandLiveSpeedUp.Command;

                            ///////////////////////////////////
                            //プロセス間通信対応
                            int liveAreaNo = 0;
                            // The area number given to StartLive is offset by process number:
                            // process 0 keeps it, 1 adds 4, 2 adds 32, 3 adds 36, and any other
                            // `_ProcNo` leaves it 0. For example, area 2 in process 1 is sent as
                            // 6. `_area` itself is still indexed by the unshifted `areaNo`.
                            switch (_ProcNo)
                            {
                                case 0:
                                    liveAreaNo = areaNo;
                                    break;

                                case 1:
                                    liveAreaNo = areaNo + 4;
                                    break;

                                case 2:
                                    liveAreaNo = areaNo + 32;
                                    break;

                                case 3:
                                    liveAreaNo = areaNo + 36;
                                    break;
                            }
                            ///////////////////////////////////

                            APLog.RnoteOverLIVEIP();
                            // StartLive receives the controls, parent image count, shared-memory
                            // name and mutex, the offset area number and the `notStartSST` flag.
                            // Its boolean result becomes the area's live state, which the end log
                            // reports.
                            bool isLive = live.StartLive(ctrs.ToArray(), _parentimageCount, _shareMemName, liveAreaNo, _shareMemMutex, notStartSST);
                            _area[areaNo].imageInfo.isLive = isLive;
                            // Only the local reference is dropped here; the command object itself
                            // is still owned by CommandManager.
                            live = null;
                        }
                    }
                    else
                    {
                        //認証エラーの場合、映像を非表示
                        vctrs.LeaveImageEnable = 0;
                        vctrs.ClearVideoImage();
                    }
                }

                // These nulling steps only release locals; they have no effect on the command or
                // its parameters elsewhere.
                queryCommandParameterSpeedUp = null;
                commandLiveSpeedUp = null;
            }

            vctrs = null;

            // If the live command was not OK or the camera was excluded, this logs the area's
            // previous isLive value, not a fresh result.
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "StartLiveSelectArea() End area=" + areaNo.ToString("d") + " ●result=" + _area[areaNo].imageInfo.isLive);
        }

        /// <summary>
        /// 全エリアの再生開始を行う
        /// </summary>
        /// <param name="notStartSST">連写スルー再生を開始しないフラグ(true:連写スルー再生を開始しない)</param>
        private void StartLiveAllArea(bool notStartSST = false, List<int> errorCameraList = null)
        {
            // Unlike StartLiveSelectArea, this works per VideoCtrs group. Each group carries an
            // equipment ID, an area number and a list of controls, and all of a group's controls
            // are started together.
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "StartLiveAllArea() Start");

            // The list from GetVideoCtrList is cleared and released at the end; an empty list
            // means nothing is queried or started.
            List<VideoCtrs> vctrsList = GetVideoCtrList();

            foreach (VideoCtrs vctrs in vctrsList)
            {
                //SpeedUpフラグ
                QueryCommandParameter queryCommandParameterSpeedUp = new QueryCommandParameter();
                queryCommandParameterSpeedUp.EquipmentId = vctrs.EquipmentId;
                // One live-command query is made per group, keyed by the group's equipment ID; a
                // non-OK status skips the whole group.
                CommandInfo commandLiveSpeedUp = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, queryCommandParameterSpeedUp);

                List<IVideoActiveX> ctrs = new List<IVideoActiveX>();

                if (commandLiveSpeedUp.CommandStatus == CommandStatus.OK)
                {
                    // Every control in the group whose camera is not in `errorCameraList` is
                    // collected and prepared the same way as in StartLiveSelectArea. Excluded
                    // controls are simply skipped here, with no clearing branch.
                    foreach (IVideoActiveX ivideoActiveX in vctrs.iVideoActiveX)
                    {
                        if (errorCameraList == null || errorCameraList.Contains(ivideoActiveX.CameraId) == false)
                        {
                            ctrs.Add(ivideoActiveX);
                            SetFishEyeCropBeforeStartLive(ivideoActiveX, PlayStateType.Live);

                            //motion analytic表示設定
                            if (_pcMorCheckFlag && ivideoActiveX.PCMORLearnStat == -1
                                && ivideoActiveX.MorTextEnable && ivideoActiveX.MORInitialLearnMode != 2)
                            {
                                ivideoActiveX.DeleteTitle(4);
                                ivideoActiveX.MorTextEnable = false;
                            }

                            //連写スルーでのズーム表示対応 ※1
                            if (_liveIndex == (int)LiveIndexType.SpeedUp
                                && _areaMode == AreaModeType.OneMode && _imageDisplayMethod != 2)
                            {
                                //マルチ映像USERVIAPI向けにズーム設定を追加
                                SetFixedZoomEnable(ivideoActiveX);
                            }
                        }
                    }

                    //選択したエリアの映像UC数が1以上ならばライブ開始
                    if (ctrs.Count >= 1)
                    {
                        // This is reached only when at least one control in the group survived the
                        // error-camera filter; an all-excluded group starts nothing and keeps its
                        // old isLive.
                        ILive live = (ILive)commandLiveSpeedUp.Command;
                        APLog.RnoteOverLIVEIP();
                        // As in StartLiveSelectArea, vctrs.AreaNo is offset by _ProcNo before it
                        // goes to StartLive.
                        int liveAreaNo = _ProcNo == 0 ? vctrs.AreaNo : _ProcNo == 1 ? vctrs.AreaNo + 4 : _ProcNo == 2 ? vctrs.AreaNo + 32 : _ProcNo == 3 ? vctrs.AreaNo + 36 : 0;
                        // The result is stored under the group's unshifted AreaNo. If two groups
                        // carry the same AreaNo, the later one in the list decides that area's
                        // isLive.
                        bool isLive = live.StartLive(ctrs.ToArray(), _parentimageCount, _shareMemName, liveAreaNo, _shareMemMutex, notStartSST);
                        _area[vctrs.AreaNo].imageInfo.isLive = isLive;
                    }
                }

                queryCommandParameterSpeedUp = null;
                commandLiveSpeedUp = null;
            }

            // The list is cleared after the loop, so no group outlives this call through it.
            vctrsList.Clear();
            vctrsList = null;

            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "StartLiveAllArea() End");
        }

        /// <summary>
        /// リストクリックして先に映像エリアを非表示にする
        /// </summary>
        /// <param name="equipmentId"></param>
        public void ClearImageAllArea(int equipmentId)
        {
            // Only groups whose EquipmentId equals the argument are processed; an ID matching no
            // group makes the call log start and end and do nothing else.
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "ClearImageAllArea() Start");

            List<VideoCtrs> vctrsList = GetVideoCtrList();

            foreach (VideoCtrs vctrs in vctrsList)
            {
                if (equipmentId == vctrs.EquipmentId)
                {
                    //SpeedUpフラグ
                    QueryCommandParameter queryCommandParameterSpeedUp = new QueryCommandParameter();
                    queryCommandParameterSpeedUp.EquipmentId = vctrs.EquipmentId;
                    // The live command for the equipment supplies the ILive whose shared
                    // multi-live control performs the clearing below.
                    CommandInfo commandLiveSpeedUp = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, queryCommandParameterSpeedUp);

                    if (commandLiveSpeedUp.CommandStatus == CommandStatus.OK)
                    {
                        ILive live = (ILive)commandLiveSpeedUp.Command;

                        // The group's controls are copied to an array; `ivt` is one control
                        // returned by the live command and is shared across all of them.
                        IVideoActiveX[] ivts = vctrs.iVideoActiveX.ToArray();
                        // If the live command returns no multi-live control, the loop is skipped
                        // and no image is cleared.
                        IVideoActiveX ivt = live.getASR500MultiLiveUC();

                        if (ivts != null && ivt != null)
                        {
                            for (int j = 0; j < ivts.Length; j++)
                            {
                                // Controls without a UserControl are skipped. For the rest, the
                                // control's window handle is first made the current monitor, then
                                // ClearImage is called on the shared control, so each clear
                                // targets the monitor just selected.
                                if (ivts[j].UserControl != null)
                                {
                                    if (ivts[j].UserControl.GetType() == typeof(VIVideo))
                                    {
                                        VIVideo eVideo = (VIVideo)ivts[j].UserControl;

                                        if (eVideo != null)
                                        {
                                            // A -1 from setASR500CurrentMonitor is only logged;
                                            // ClearImage still runs afterwards.
                                            if (live.setASR500CurrentMonitor(eVideo.Handle) == -1)
                                            {
                                                APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "Multi UserEvAPI SetCurrentMonitor error(ClearImageAllArea) area=" + ivts[j].Tag);
                                            }

                                            ((VIVideo)ivt).ClearImage();
                                        }
                                    }
                                    else
                                    {
                                        // Any UserControl that is not a VIVideo is cast to
                                        // EvVideo, and the shared control is cast to the same type
                                        // as the area's control; a control of any other type would
                                        // make these casts throw.
                                        EvVideo eVideo = (EvVideo)ivts[j].UserControl;

                                        if (eVideo != null)
                                        {
                                            if (live.setASR500CurrentMonitor(eVideo.Handle) == -1)
                                            {
                                                APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "Multi UserEvAPI SetCurrentMonitor error(ClearImageAllArea) area=" + ivts[j].Tag);
                                            }

                                            ((EvVideo)ivt).ClearImage();
                                        }
                                    }
                                }
                            }
                        }

                        // Only the local ILive reference is released here.
                        live = null;
                    }

                    queryCommandParameterSpeedUp = null;
                    commandLiveSpeedUp = null;
                }
            }

            vctrsList.Clear();
            vctrsList = null;

            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "ClearImageAllArea() End");
        }

        /// <summary>
        /// 映像情報クラスを取得する
        /// </summary>
        /// <param name="imageInfo">映像情報クラス</param>
        private void SetCameraInfo(ImageInfo[] imageInfo)
        {
            // The array overload picks its mapping from the array length. The slot list comes from
            // `_screenComponent.GetAreaNo`, after GetScreenCount adjusts the count for the current
            // `_areaMode`.
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "SetCameraInfo()");

            int imageInfoLength = imageInfo.Length;
            int scCount = imageInfoLength;
            scCount = GetScreenCount(scCount, _areaMode);
            // Each loop below indexes `imageInfo[i]` up to `areaNo.Length`, so the array must hold
            // at least as many entries as GetAreaNo returns slots.
            int[] areaNo = _screenComponent.GetAreaNo(scCount);
            switch (imageInfoLength)
            {
                case (int)ImageCountType.ONE://1画面  

                    // With a single image, the selection position is reset to the first frame and
                    // the entry always goes to area 0.
                    _selectPositon = 0;
                    SetCameraInfo(imageInfo[0], (int)AreaNo.No0);

                    break;

                //2 4 5枚  ※12枚とISっぽい動きになるため、必ず正しい画面枚数で送って来ること。
                case (int)ImageCountType.TWO:
                // Two, four and five images share one mapping: entry i goes to the i-th slot
                // number returned by GetAreaNo.
                case (int)ImageCountType.FOUR:
                case (int)ImageCountType.FIVE:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }

                    break;

                //6枚
                case (int)ImageCountType.SIX:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }

                    break;

                //9枚
                case (int)ImageCountType.NINE:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }

                    break;

                //16枚
                case (int)ImageCountType.SIXTEEN:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }

                    break;

                //64枚
                case (int)ImageCountType.SIXTYFOUR:
                    // The 64-image case ignores GetAreaNo and maps entry i straight to area i, so
                    // all 64 entries fill areas 0 to 63 in order.
                    for (int i = 0; i < imageInfoLength; i++)
                    {
                        SetCameraInfo(imageInfo[i], i);
                    }

                    break;

                // Three-image layouts use the same GetAreaNo slot mapping as the two, four and
                // five cases.
                case (int)ImageCountType.THREE:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }

                    break;

                case (int)ImageCountType.SEVEN:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }

                    break;
                case (int)ImageCountType.TEN:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }

                    break;

                case (int)ImageCountType.THIRTEEN:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }

                    break;

                // A length equal to an ImageCountType value not listed here, such as TWELVE or
                // TWENTYFIVE, or any other length, only logs an error and leaves every area
                // unchanged.
                default:
                    APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "SetCameraInfo() ERROR");

                    break;
            }
        }

        /// <summary>
        /// 映像情報クラスを取得する
        /// </summary>
        /// <param name="areaModeIP">表示モード</param>
        /// <param name="imageInfo">映像情報クラス</param>
        private void SetIPCameraInfo(AreaModeType areaModeIP, ImageInfo[] imageInfo)
        {
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "SetCameraInfo()");

            // The expected image count is derived from the mode, not from the array. Modes not
            // listed here, such as EightAMode, ThirteenAMode or HimaMode, leave it at ZERO.
            int scCount = (int)ImageCountType.ZERO;
            switch (areaModeIP)
            {
                case AreaModeType.OneMode:
                    scCount = (int)ImageCountType.ONE;
                    break;

                case AreaModeType.TwoAMode:
                case AreaModeType.TwoBMode:
                    scCount = (int)ImageCountType.TWO;
                    break;

                case AreaModeType.FourAMode:
                case AreaModeType.FourBMode:
                case AreaModeType.FourCMode:
                case AreaModeType.FourDMode:
                case AreaModeType.FourMode:
                case AreaModeType.FourEMode:
                case AreaModeType.FourMMode:
                    scCount = (int)ImageCountType.FOUR;
                    break;

                case AreaModeType.FiveAMode:
                case AreaModeType.FiveMode:
                    scCount = (int)ImageCountType.FIVE;
                    break;

                case AreaModeType.SixAMode:
                case AreaModeType.SixBMode:
                case AreaModeType.SixCMode:
                case AreaModeType.SixMode:
                    scCount = (int)ImageCountType.SIX;
                    break;

                case AreaModeType.NineMode:
                case AreaModeType.NineEtcMode:
                    scCount = (int)ImageCountType.NINE;
                    break;

                case AreaModeType.TwelveAMode:
                case AreaModeType.TwelveBMode:
                    scCount = (int)ImageCountType.TWELVE;
                    break;

                case AreaModeType.SixteenMode:
                    scCount = (int)ImageCountType.SIXTEEN;
                    break;

                case AreaModeType.TwentyFiveMode:
                    scCount = (int)ImageCountType.TWENTYFIVE;
                    break;

                case AreaModeType.ThirtySixMode:
                    scCount = (int)ImageCountType.THIRTYSIX;
                    break;

                case AreaModeType.FortyNineMode:
                    scCount = (int)ImageCountType.FORTYNINE;
                    break;

                case AreaModeType.SixtyFourMode:
                    scCount = (int)ImageCountType.SIXTYFOUR;
                    break;

                case AreaModeType.ThreeAMode:
                case AreaModeType.ThreeBMode:
                case AreaModeType.ThreeCMode:
                    scCount = (int)ImageCountType.THREE;
                    break;

                case AreaModeType.SevenMode:
                case AreaModeType.SevenAMode:
                    scCount = (int)ImageCountType.SEVEN;
                    break;

                case AreaModeType.TenMode:
                    scCount = (int)ImageCountType.TEN;
                    break;

                case AreaModeType.ThirteenMode:
                    scCount = (int)ImageCountType.THIRTEEN;
                    break;
            }

            // The array must match the mode's image count exactly; for example, FourAMode with
            // five entries returns here with no area changed.
            if (imageInfo.Length != scCount)
            {
                //今の画面枚数に沿わない場合は何もしない
                return;
            }            

            // The matched count is kept in `imageInfoLength` before `scCount` is replaced by
            // GetScreenCount. The grid loops below run on the original count, and only GetAreaNo
            // uses the adjusted one.
            int imageInfoLength = scCount;
            scCount = GetScreenCount(scCount, areaModeIP);
            int[] areaNo = _screenComponent.GetAreaNo(scCount);

            // `cameraNo` serves as the running area index for the large grid modes, where entries
            // are placed by arithmetic instead of GetAreaNo.
            int cameraNo = (int)CameraNo.No0;

            switch (areaModeIP)
            {
                case AreaModeType.OneMode://1画面　  

                    // As in the array overload, one-image mode resets the selection position and
                    // fills area 0.
                    _selectPositon = 0;
                    SetCameraInfo(imageInfo[0], (int)AreaNo.No0);

                    break;

                case AreaModeType.FiveAMode:
                case AreaModeType.TwoAMode:
                case AreaModeType.TwoBMode:
                case AreaModeType.FourMode:
                case AreaModeType.FourEMode:
                case AreaModeType.FourMMode:
                case AreaModeType.FiveMode:
                case AreaModeType.SixMode:
                case AreaModeType.SevenAMode:
                    // These modes place entry i in the i-th slot given by GetAreaNo for the
                    // adjusted screen count.
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;
                //ここより下はEvのみの画面レイアウト*****************************************************************
                //2.5的な配置
                case AreaModeType.FourAMode:
                case AreaModeType.FourBMode:
                case AreaModeType.FourCMode:
                case AreaModeType.FourDMode:
                    //1342(2用)
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        // The four-image Ev layouts also rely on GetAreaNo; the order of slots it
                        // returns decides which entry lands where.
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                case AreaModeType.SixAMode:
                    // The six entries go to areas No0, No1, No8, No9, No16 and No17, i.e. two per
                    // row. This matches the row stride of eight that the 25/36/49 loops below use
                    // for area numbers.
                    SetCameraInfo(imageInfo[0], (int)AreaNo.No0);
                    SetCameraInfo(imageInfo[1], (int)AreaNo.No1);
                    SetCameraInfo(imageInfo[2], (int)AreaNo.No8);
                    SetCameraInfo(imageInfo[3], (int)AreaNo.No9);
                    SetCameraInfo(imageInfo[4], (int)AreaNo.No16);
                    SetCameraInfo(imageInfo[5], (int)AreaNo.No17);
                    break;

                case AreaModeType.SixBMode:
                case AreaModeType.SixCMode:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        // SixBMode and SixCMode use GetAreaNo, unlike SixAMode, which hard-codes
                        // its slots.
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                //2.5.2.5的な配置
                case AreaModeType.NineMode:
                case AreaModeType.NineEtcMode:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        // Both nine-image modes use GetAreaNo for their slot order.
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                //縦に2段
                case AreaModeType.TwelveAMode:
                    // Twelve entries fill three columns in each of four rows: areas 0-2, 8-10,
                    // 16-18 and 24-26.
                    SetCameraInfo(imageInfo[0], (int)AreaNo.No0);
                    SetCameraInfo(imageInfo[1], (int)AreaNo.No1);
                    SetCameraInfo(imageInfo[2], (int)AreaNo.No2);
                    SetCameraInfo(imageInfo[3], (int)AreaNo.No8);
                    SetCameraInfo(imageInfo[4], (int)AreaNo.No9);
                    SetCameraInfo(imageInfo[5], (int)AreaNo.No10);
                    SetCameraInfo(imageInfo[6], (int)AreaNo.No16);
                    SetCameraInfo(imageInfo[7], (int)AreaNo.No17);
                    SetCameraInfo(imageInfo[8], (int)AreaNo.No18);
                    SetCameraInfo(imageInfo[9], (int)AreaNo.No24);
                    SetCameraInfo(imageInfo[10], (int)AreaNo.No25);
                    SetCameraInfo(imageInfo[11], (int)AreaNo.No26);
                    break;

                case AreaModeType.TwelveBMode:
                    // Twelve entries fill four columns in each of three rows: areas 0-3, 8-11 and
                    // 16-19.
                    SetCameraInfo(imageInfo[0], (int)AreaNo.No0);
                    SetCameraInfo(imageInfo[1], (int)AreaNo.No1);
                    SetCameraInfo(imageInfo[2], (int)AreaNo.No2);
                    SetCameraInfo(imageInfo[3], (int)AreaNo.No3);
                    SetCameraInfo(imageInfo[4], (int)AreaNo.No8);
                    SetCameraInfo(imageInfo[5], (int)AreaNo.No9);
                    SetCameraInfo(imageInfo[6], (int)AreaNo.No10);
                    SetCameraInfo(imageInfo[7], (int)AreaNo.No11);
                    SetCameraInfo(imageInfo[8], (int)AreaNo.No16);
                    SetCameraInfo(imageInfo[9], (int)AreaNo.No17);
                    SetCameraInfo(imageInfo[10], (int)AreaNo.No18);
                    SetCameraInfo(imageInfo[11], (int)AreaNo.No19);
                    break;

                //4.4.4.4
                case AreaModeType.SixteenMode:
                    // Sixteen images use GetAreaNo for their slot order.
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                //5.5.5.5.5
                case AreaModeType.TwentyFiveMode:
                    // Rows are five wide inside a stride of eight. When the index reaches 5, 13,
                    // 21 or 29 it jumps by 3, so 25 entries land in areas 0-4, 8-12, 16-20, 24-28
                    // and 32-36.
                    cameraNo = (int)CameraNo.No0;
                    for (int screenCount = 0; screenCount < imageInfoLength; screenCount++)
                    {
                        if (cameraNo == 5 || cameraNo == 13 || cameraNo == 21 || cameraNo == 29)
                        {
                            cameraNo = cameraNo + 3;
                        }

                        SetCameraInfo(imageInfo[screenCount], cameraNo);
                        cameraNo++;
                    }

                    break;

                //6.6.6.6.6.6
                case AreaModeType.ThirtySixMode:
                    // Rows are six wide inside a stride of eight. At 6, 14, 22, 30 or 38 the index
                    // jumps by 2, giving areas 0-5, 8-13, ... up to 40-45 for the 36 entries.
                    cameraNo = (int)CameraNo.No0;
                    for (int screenCount = 0; screenCount < imageInfoLength; screenCount++)
                    {
                        if (cameraNo == 6 || cameraNo == 14 || cameraNo == 22 || cameraNo == 30
                            || cameraNo == 38)
                        {
                            cameraNo = cameraNo + 2;
                        }

                        SetCameraInfo(imageInfo[screenCount], cameraNo);
                        cameraNo++;
                    }

                    break;

                //7.7.7.7.7.7.7
                case AreaModeType.FortyNineMode:
                    // Rows are seven wide inside a stride of eight. At 7, 15, 23, 31, 39 or 47 the
                    // index skips one, giving areas 0-6, 8-14, ... up to 48-54 for the 49 entries.
                    cameraNo = (int)CameraNo.No0;
                    for (int screenCount = 0; screenCount < imageInfoLength; screenCount++)
                    {
                        if (cameraNo == 7 || cameraNo == 15 || cameraNo == 23 || cameraNo == 31
                            || cameraNo == 39 || cameraNo == 47)
                        {
                            cameraNo = cameraNo + 1;
                        }

                        SetCameraInfo(imageInfo[screenCount], cameraNo);
                        cameraNo++;
                    }

                    break;

                case AreaModeType.SixtyFourMode:
                    // With eight per row the stride is filled completely, so entries map to areas
                    // 0-63 with no gaps.
                    cameraNo = (int)CameraNo.No0;
                    for (int screenCount = 0; screenCount < imageInfoLength; screenCount++)
                    {
                        SetCameraInfo(imageInfo[screenCount], cameraNo);
                        cameraNo++;
                    }

                    break;

                case AreaModeType.ThreeAMode:
                    // The three-, seven-, ten- and thirteen-image modes below all use the
                    // GetAreaNo slot order.
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                case AreaModeType.ThreeBMode:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                case AreaModeType.ThreeCMode:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                case AreaModeType.SevenMode:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                case AreaModeType.TenMode:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                case AreaModeType.ThirteenMode:
                    for (int i = 0; i < areaNo.Length; i++)
                    {
                        SetCameraInfo(imageInfo[i], areaNo[i]);
                    }
                    break;

                // Only logs; a mode that passes the count check but has no case here leaves
                // `_area` unchanged.
                default:
                    APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "SetCameraInfo() ERROR");
                    break;
            }
        }

        /// <summary>
        /// 映像情報クラスを取得する
        /// </summary>
        /// <param name="imageInfo">映像情報クラス</param>
        /// <param name="areaNo">エリア番号</param>
        private void SetCameraInfo(ImageInfo imageInfo, int areaNo)
        {
            // Stores one ImageInfo into the given area slot, first refreshing its target value
            // from the camera database.
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "SetCameraInfo() area=" + areaNo.ToString("d"));

            //#189358:カメラ名を変更して再生すると古い名前が表示される(ListViewと同期していない)
            //カメラ名称は、画像情報で取得する分が古く、cameraModelにはDBの最新情報が入っているのでそちらを利用する
            if (imageInfo.cameraID != 0)
            {
                // The lookup runs only for a non-zero camera ID. A return of 0 from GetCameraInfo
                // is taken as success and copies the model's GetTarget into the info; any other
                // result keeps the incoming value.
                CameraModel cameraModel = null;
                if (ASDBRemoteObjectWrapper.GetCameraInfo(imageInfo.cameraID, ref cameraModel) == 0)
                {
                    imageInfo.getTarget = cameraModel.GetTarget;
                }
            }

            // The info is assigned to the slot whether or not the database lookup succeeded;
            // `areaNo` must be a valid `_area` index.
            _area[areaNo].imageInfo = imageInfo;
        }

        //　連写スルー時の増速クエリーコマンドはEquipmentIdで設定するため、枠移動する度に増速UCを作成するのを避ける。
        /// <summary>
        /// 枠移動時にカメラIDが同じ時、連写スルー時間の無駄なので非表示画像情報をクリアする
        /// ⇒ 非表示枠は無視対象になる。
        /// </summary>
        /// <param name="imageInfo">映像情報クラス</param>
        /// <param name="areaNo">エリア番号</param>
        /// <returns>true：増速対象</returns>
        private bool InitSameCameraInfoForSequenceSpeedup(ImageInfo imageInfo, int areaNo)
        {
            // Scans every area for the same equipment ID, camera ID and channel as `imageInfo`.
            // Each match other than `areaNo` is reset. The method returns true only if `areaNo`
            // itself already holds that camera.
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "InitSameCameraInfoForSequenceSpeedup() area=" + areaNo.ToString("d"));

            // Example: the camera shows in areas 1 and 3 and `areaNo` is 3. Area 1 is cleared and
            // the result is true. If `areaNo` were 5, both copies would be cleared and the result
            // would be false.
            bool isSameCameraSpeedup = false;

            //枠移動で面の入れ替えに巻き込まれる場合は画面のクリアを行うと、同じカメラが同じ面に選択され連写スルーが再生されなくなるため、変更元が存在する枠(areaNo)以外にクリアをかける。
            for (int i = 0; i < _area.Length; i++)
            {
                if (_area[i].imageInfo.equipmentID == imageInfo.equipmentID
                    && _area[i].imageInfo.cameraID == imageInfo.cameraID && _area[i].imageInfo.cameraCH == imageInfo.cameraCH)
                {

                    // The target slot is skipped rather than cleared, so it keeps its info and is
                    // reported as already holding the camera.
                    if (i == areaNo)
                    {
                        isSameCameraSpeedup = true;
                        continue;
                    }

                    // The reset fields are the same set ClearAllImageInfo clears, so a cleared
                    // slot looks the same either way.
                    _area[i].imageInfo.cameraID = (int)CameraId.Zero;
                    _area[i].imageInfo.cameraCH = (int)CameraId.Zero;
                    _area[i].imageInfo.cameraName = "";
                    _area[i].imageInfo.equipmentID = (int)CameraId.Zero;
                    _area[i].imageInfo.equipmentName = "";
                    _area[i].imageInfo.equipmentType = (int)EquipData.EquipTypeEnum.EQUIPTYPE_NOTHING;
                    _area[i].imageInfo.type = "";
                    _area[i].imageInfo.additionImageInfo.alarmMessage = "";	// 認証外アラームメッセージの初期化
                    _area[i].imageInfo.iconType = "";
                    _area[i].imageInfo.getTarget = (int)CameraId.Zero;

                    //Viewed状態/Relay対応 映像UC削除
                    DeleteVideoCtr(i, NetworkErrorStatus.TargetNodeChange);

                    //インフォメーション情報をクリア
                    InitInfoBar(i);
                }
            }
            return isSameCameraSpeedup;
        }

        /// <summary>
        /// 画像情報をすべて初期化する
        /// </summary>
        private void ClearAllImageInfo()
        {
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "ClearAllImageInfo()");

            // Resets the camera, equipment, type, icon, alarm message and target fields of every
            // area. Video controls, info bars and isLive are not touched here.
            for (int i = 0; i < _area.Length; i++)
            {
                _area[i].imageInfo.cameraCH = (int)CameraId.Zero;
                _area[i].imageInfo.cameraID = (int)CameraId.Zero;
                _area[i].imageInfo.cameraName = "";
                _area[i].imageInfo.equipmentID = (int)CameraId.Zero;
                _area[i].imageInfo.equipmentName = "";
                _area[i].imageInfo.equipmentType = (int)EquipData.EquipTypeEnum.EQUIPTYPE_NOTHING;
                _area[i].imageInfo.type = "";
                _area[i].imageInfo.additionImageInfo.alarmMessage = "";	// 認証外アラームメッセージの初期化
                _area[i].imageInfo.iconType = "";
                _area[i].imageInfo.getTarget = (int)CameraId.Zero;
            }
        }

		/// <summary>
		/// アラームリスタート日時を取得する
		/// </summary>
		/// <returns>アラームリスタート日時</returns>
		private AsDateTime GetAlarmRestartTime()
		{
			APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "GetAlarmRestartTime()");

			// In Live state the method returns null at once, so callers get no restart time.
			if (_playState == PlayStateType.Live)
			{
				// Liveの場合は、リスタートしない
				return null;
			}
			AsDateTime retDate = null;
			// Only controls directly inside panels named `CTRNAME_PANEL` are examined, and among
			// those only IVideoActiveX controls count.
			foreach (Control panelCon in this.Controls)
			{
				if (panelCon.Name.Equals(CTRNAME_PANEL))
				{
					foreach (Control con in panelCon.Controls)
					{
						IVideoActiveX ctr = con as IVideoActiveX;
						if (ctr != null)
						{
							AsDateTime frameDate = ctr.FrameDate;
							// A null result is always replaced by the next control's date, even a
							// null one. Once a date is held, null dates are skipped and an earlier
							// LocalTime replaces it. For example, 10:05, null, 10:02 gives 10:02.
							if (retDate == null)
							{
								retDate = frameDate;
							}
							else
							{
								if (frameDate != null)
								{
									if (frameDate.LocalTime < retDate.LocalTime)
									{
										retDate = frameDate;
									}
								}
							}
						}
					}
				}
			}
			// Returns null when no video control is found or every frame date is null.
			return retDate;
		}

        /// <summary>
        /// 画像エリア表示モード変更を行う
        /// </summary>
        private void ChangesAreaMode()
        {
            APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "ChangesAreaMode()");

            // The image count is set from the mode before the layout steps below run, so they work
            // with the new count. This switch also covers the eight-image, ThirteenA/B and Hima
            // modes that SetIPCameraInfo does not.
            switch (_areaMode)
            {
                case AreaModeType.OneMode:
                    _imageCount = (int)ImageCountType.ONE;
                    break;

                case AreaModeType.TwoAMode:
                case AreaModeType.TwoBMode:
                    _imageCount = (int)ImageCountType.TWO;
                    break;

                case AreaModeType.FourAMode:
                case AreaModeType.FourBMode:
                case AreaModeType.FourCMode:
                case AreaModeType.FourDMode:
                case AreaModeType.FourMode:
                case AreaModeType.FourEMode:
                case AreaModeType.FourMMode:
                    _imageCount = (int)ImageCountType.FOUR;
                    break;

                case AreaModeType.FiveAMode:
                case AreaModeType.FiveMode:
                    _imageCount = (int)ImageCountType.FIVE;
                    break;

                case AreaModeType.SixAMode:
                case AreaModeType.SixBMode:
                case AreaModeType.SixCMode:
                case AreaModeType.SixMode:
                    _imageCount = (int)ImageCountType.SIX;
                    break;

                case AreaModeType.EightAMode:
                case AreaModeType.EightBMode:
                case AreaModeType.EightCMode:
                    _imageCount = (int)ImageCountType.EIGHT;
                    break;

                case AreaModeType.NineMode:
                case AreaModeType.NineEtcMode:
                    _imageCount = (int)ImageCountType.NINE;
                    break;

                case AreaModeType.TwelveAMode:
                case AreaModeType.TwelveBMode:
                    _imageCount = (int)ImageCountType.TWELVE;
                    break;

                case AreaModeType.ThirteenAMode:
                case AreaModeType.ThirteenBMode:
                    _imageCount = (int)ImageCountType.THIRTEEN;
                    break;

                case AreaModeType.SixteenMode:
                    _imageCount = (int)ImageCountType.SIXTEEN;
                    break;

                case AreaModeType.TwentyFiveMode:
                    _imageCount = (int)ImageCountType.TWENTYFIVE;
                    break;

                case AreaModeType.ThirtySixMode:
                    _imageCount = (int)ImageCountType.THIRTYSIX;
                    break;

                case AreaModeType.FortyNineMode:
                    _imageCount = (int)ImageCountType.FORTYNINE;
                    break;

                case AreaModeType.SixtyFourMode:
                    _imageCount = (int)ImageCountType.SIXTYFOUR;
                    break;

                case AreaModeType.HimaMode:
                    _imageCount = (int)ImageCountType.HIMA;
                    break;

                case AreaModeType.ThreeAMode:
                case AreaModeType.ThreeBMode:
                case AreaModeType.ThreeCMode:
                    _imageCount = (int)ImageCountType.THREE;
                    break;

                case AreaModeType.SevenMode:
                case AreaModeType.SevenAMode:
                    _imageCount = (int)ImageCountType.SEVEN;
                    break;

                case AreaModeType.TenMode:
                    _imageCount = (int)ImageCountType.TEN;
                    break;

                case AreaModeType.ThirteenMode:
                    _imageCount = (int)ImageCountType.THIRTEEN;
                    break;

                default:
                    // An unrecognised mode is logged and falls back to one image, so the layout
                    // below is still rebuilt.
                    APLog.Print(GetType().Name, APLog.LogLevel.CONFIRM, "ChangesAreaMode() ERROR");
                    _imageCount = (int)ImageCountType.ONE;
                    break;
            }
            //Viewed状態で画面サイズ変更によるレイアウト変更で、選択枠のアラームフレーム位置がずれる対策 ※2
            ClearAlarmFrame();

            //選択フレームの設定をクリアする
            AdjustsSelectFaramPosition();

            //映像エリア削除
            DeleteAllImageArea();

            //インフォメーションバーをクリア
            ClearInfoBar();

            //エリアサイズ算出
            CalculateAreaSizeAndPosition();

            //整列(表示位置・サイズ変更)
            ArrangesArea();

            //オーディオエリア画面構成変更
            SetAudioArea();

            // Subscribers are notified only after the alarm frame, selection frame, areas, info
            // bars, sizes, arrangement and audio area have all been updated; with no subscriber
            // the event is skipped.
            if (AreaModeChange != null)
            {
                AreaModeChange(_areaMode);
            }
        }

        /// <summary>
        /// インフォメーションバーの表示をクリアする
        /// </summary>
        private void ClearInfoBar()
        {
            // Looks one level into panels named `CTRNAME_PANEL`. Each child named `CTRNAME_INFO`
            // is cast to ImageInformationBar, and both texts are cleared and the icon set to
            // Nothing; a differently typed child with that name would make the cast throw.
            foreach (Control con in this.Controls)
            {
                if (con.Name.Equals(CTRNAME_PANEL))
                {
                    foreach (Control con1 in con.Controls)
                    {
                        if (con1.Name.Equals(CTRNAME_INFO))
                        {
                            ImageInformationBar infoBar = (ImageInformationBar)con1;
                            infoBar.TextAreaA = "";
                            infoBar.TextAreaB = "";
                            infoBar.IconImage = ImageInformationBar.IconImageType.Nothing;
                        }
                    }
                }
            }
        }

        #endregion 関数
    }
}
