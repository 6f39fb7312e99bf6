/*
 * Handles area selection for the display. It turns the current area mode into lists of area
 * numbers, clears the shared per-area table, sets the privacy panel by culture, reacts to
 * area-select notifications and converts 1-based command positions into full-layout area numbers.
 * All methods work on shared state in _G, chiefly _areaMode, _selectArea, _areaInfo and
 * _screenComponent, and two of them report changes through LiveIP_Assist's WCF controller.
 * Multi-view modes get their area lists from the screen component, while the 13C–13F modes use a
 * fixed list or arithmetic. ClearImageArea empties the table before re-running mode handling and
 * starting a timeline fetch, and the select handler updates _selectArea before it reads the camera
 * ID from that table.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using ImageAreaUC = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using System;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    // ====================================================================
    /// <summary>
    /// 表示設定
    /// </summary>
    public partial class DisplayControl : WcfCall
    {
        // ====================================================================
        /// <summary>
        /// 画面モードにより表示番号（０～）を決定
        /// </summary>
        /// <returns></returns>
        private int[] GetTopLeftLiveIPAreas()
        {
            APLog.Print("MainForm", APLog.LogLevel.DEBUG, "GetTopLeftLiveIPAreas()");

            // The array starts with only the selected area, so any mode that has no case below
            // returns just the current selection.
            int[] areaCnt = { _G._selectArea };

            // 画面モードにより再生エリア番号決定
            switch (_G._areaMode)
            {
                // Single view needs no lookup: the result is the selected area alone, the same as
                // the initial value.
                case ImageAreaUC.AreaModeType.MODE1:           // 1画面
                    areaCnt = new int[] { _G._selectArea };
                    break;
                case ImageAreaUC.AreaModeType.MODE2C:          // 2画面
                    // Each multi-view mode passes its own layout code to the shared screen
                    // component and returns the resulting array unchanged, so its length and order
                    // are whatever GetAreaNo gives for that code.
                    areaCnt = _G._screenComponent.GetAreaNo(201);
                    break;
                case ImageAreaUC.AreaModeType.MODE2E:          // 2画面
                    areaCnt = _G._screenComponent.GetAreaNo(202);
                    break;
                case ImageAreaUC.AreaModeType.MODE4:           // 4画面
                    areaCnt = _G._screenComponent.GetAreaNo(4);
                    break;
                case ImageAreaUC.AreaModeType.MODE2:           // 2×2
                    areaCnt = _G._screenComponent.GetAreaNo(401);
                    break;
                case ImageAreaUC.AreaModeType.MODE2A:          // 2×2  左
                    areaCnt = _G._screenComponent.GetAreaNo(402);
                    break;
                case ImageAreaUC.AreaModeType.MODE4A:          // 4画面
                    areaCnt = _G._screenComponent.GetAreaNo(403);
                    break;
                case ImageAreaUC.AreaModeType.MODE4C:          // 4画面
                    areaCnt = _G._screenComponent.GetAreaNo(404);
                    break;
                case ImageAreaUC.AreaModeType.MODE4E_2B:       // 4画面
                    areaCnt = _G._screenComponent.GetAreaNo(405);
                    break;
                case ImageAreaUC.AreaModeType.WIDE4:           // 4画面
                    areaCnt = _G._screenComponent.GetAreaNo(406);
                    break;
                case ImageAreaUC.AreaModeType.MODE5:           // 5画面
                // MODE5 and MODE5A share one layout code, so both yield the same area list.
                case ImageAreaUC.AreaModeType.MODE5A:          // 5画面
                    areaCnt = _G._screenComponent.GetAreaNo(5);
                    break;
                case ImageAreaUC.AreaModeType.MODE6:           // 6画面
                    areaCnt = _G._screenComponent.GetAreaNo(601);
                    break;
                case ImageAreaUC.AreaModeType.MODE6A:          // 6画面
                    areaCnt = _G._screenComponent.GetAreaNo(602);
                    break;
                case ImageAreaUC.AreaModeType.MODE6C:          // 6画面
                // MODE6C and MODE6E share one layout code and therefore the same list, while MODE6
                // and MODE6A each use their own.
                case ImageAreaUC.AreaModeType.MODE6E:          // 6画面
                    areaCnt = _G._screenComponent.GetAreaNo(603);
                    break;
                case ImageAreaUC.AreaModeType.MODE9:           // 9 view
                    areaCnt = _G._screenComponent.GetAreaNo(9);
                    break;
                case ImageAreaUC.AreaModeType.MODE9B:          // 9 view
                    areaCnt = _G._screenComponent.GetAreaNo(999);
                    break;
                case ImageAreaUC.AreaModeType.MODE16:          // 16画面
                    {
                        areaCnt = _G._screenComponent.GetAreaNo(16);
                        break;
                    }
                case ImageAreaUC.AreaModeType.MODE13C:
                case ImageAreaUC.AreaModeType.MODE13D:
                case ImageAreaUC.AreaModeType.MODE13E:
                case ImageAreaUC.AreaModeType.MODE13F:
                {
                    // The four 13-type modes bypass the screen component and return the same fixed
                    // 16 entries: six plain area numbers followed by the ten STROKES_SWITCH tag
                    // numbers imported from ImageAreaUC, in this order.
                    areaCnt = new int[] { 0, 1, 2, 3, 8, 9, STROKES_SWITCH_64_TAGNO, STROKES_SWITCH_6_TAGNO, STROKES_SWITCH_13_TAGNO, 
                                          STROKES_SWITCH_2A_TAGNO, STROKES_SWITCH_2B_TAGNO, STROKES_SWITCH_3C_TAGNO, STROKES_SWITCH_6C_TAGNO, 
                                          STROKES_SWITCH_7A_TAGNO , STROKES_SWITCH_FIVE_CROPPING_TAGNO, STROKES_SWITCH_ONE_CROPPING_TAGNO }; //22_QAD_A
                    break;
                }
                case ImageAreaUC.AreaModeType.MODE3:           // 3画面
                    areaCnt = _G._screenComponent.GetAreaNo(301);
                    break;
                case ImageAreaUC.AreaModeType.MODE3A:           // 3画面
                    areaCnt = _G._screenComponent.GetAreaNo(302);
                    break;
                case ImageAreaUC.AreaModeType.MODE3B:           // 3画面
                    areaCnt = _G._screenComponent.GetAreaNo(303);
                    break;
                case ImageAreaUC.AreaModeType.MODE7:           // 7画面
                    areaCnt = _G._screenComponent.GetAreaNo(7);
                    break;
                case ImageAreaUC.AreaModeType.MODE7E:          // 7画面
                    areaCnt = _G._screenComponent.GetAreaNo(701);
                    break;
                case ImageAreaUC.AreaModeType.MODE10:          // 10画面
                    areaCnt = _G._screenComponent.GetAreaNo(10);
                    break;
                case ImageAreaUC.AreaModeType.MODE13:          // 13画面
                    {
                        areaCnt = _G._screenComponent.GetAreaNo(13);
                        break;
                    }

                // Unlisted modes keep the initial one-element array and so behave like single
                // view.
                default:
                    break;
            }

            return areaCnt;
        }

        /// <summary>
        /// 選択されたliveIP用Idの変更があった文は呼びだす。
        /// </summary>
        public void ClearImageArea()
        {
            // The clear notice goes out first; if the assistant or its controller is null, the
            // null-conditional calls skip it and only the local reset below runs.
            LiveIP_Assist?.WcfCtl?.ImageAreaClearNty();

            // Resets the first 64 entries of the shared area table in place, so _areaInfo must
            // hold at least 64 elements or the indexing throws. Size and position become 0, and
            // the image fields are set to 0 or empty strings, so a cleared area reports camera ID
            // 0.
            for (int idx = 0; idx < 64; idx++)
            {
                _G._areaInfo[idx].width = 0;
                _G._areaInfo[idx].height = 0;
                _G._areaInfo[idx].locationX = 0;
                _G._areaInfo[idx].locationY = 0;

                _G._areaInfo[idx].imageInfo.equipmentID = 0;
                _G._areaInfo[idx].imageInfo.equipmentName = "";
                _G._areaInfo[idx].imageInfo.equipmentType = 0;
                _G._areaInfo[idx].imageInfo.cameraID = 0;
                _G._areaInfo[idx].imageInfo.cameraCH = 0;
                _G._areaInfo[idx].imageInfo.cameraName = "";
                _G._areaInfo[idx].imageInfo.type = "";
                _G._areaInfo[idx].imageInfo.additionImageInfo.alarmMessage = "";
                _G._areaInfo[idx].imageInfo.iconType = "";
                _G._areaInfo[idx].imageInfo.getTarget = 0;
            }

            // Passes the unchanged current mode back to imageArea_AreaModeChange, so the mode
            // handling runs again on the cleared table.
            imageArea_AreaModeChange(_G._areaMode);
            // The SD play mode is set to the SD card timeline before the timeline fetch is started
            // below.
            _owner.commonControl.SetDisplaySdPlayMode(Logic.Equipments.SdSearchStatus.SD_CARD_TIMELINE);
            // The fetch window runs from one day before DisplayDate to one second before two days
            // after it. For example, with DisplayDate at midnight of day D, previousDate is D−1
            // 00:00:00 and nextDate is D+2 00:00:00, so the range passed is D−1 00:00:00 to D+1
            // 23:59:59.
            DateTime previousDate = _owner.TimeLine.DisplayDate.AddDays(-1);
            DateTime nextDate = _owner.TimeLine.DisplayDate.AddDays(2);
            // The timeline's visible start and end are passed separately from the fetch window, so
            // the thread receives both the wider data range and the displayed range.
            StartTimeLineDataGetThread(previousDate, nextDate.AddSeconds(-1), _owner.TimeLine.DisplayStartDateTime, _owner.TimeLine.DisplayEndDateTime);
        }

        /// <summary>
        /// Shows the privacy panel unless the registry's default culture is exactly "ja" or
        /// "zh-CN". The match is on the whole string, so a regional name such as "ja-JP" takes the
        /// default branch and shows the panel. Hidden keeps the panel's layout space in WPF, unlike
        /// Collapsed.
        /// </summary>
        public void SetPrivacyModeVisible()
        {
            string currentCulture = RegistryAssistant.Instance.DefaultCulture; // 言語

            switch (currentCulture)
            {
                case "ja":
                case "zh-CN":
                    _owner.privacyPanel.Visibility = System.Windows.Visibility.Hidden;
                    break;
                default:
                    _owner.privacyPanel.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
        }

        // ====================================================================
        /// <summary>
        /// 画面選択通知を受け取ったら
        /// </summary>
        /// <param name="data"></param>
        public void ClAreaSelectNtyEvent(ClAreaSelectNtyData data)
        {
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] ClAreaSelectNtyEvent() ");    // 20条画対応

                // JPEG表示のdipose指示 On
                if (_owner.cu950Control.cu950ControllerEventManager != null)
                {
                    // DisposeDataMode is turned on for this handling and turned off at the end of
                    // the try block. Both steps are skipped when the event manager is null.
                    _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                }

                // The select-mode change with flags (false, false, true) runs only when the
                // notification is not part of a selection move, and it runs before any area is
                // resolved.
                if (false == data.selectMoveProcessing)     // 選択位置移動が有効
                {
                    _owner.cu950Control.CuController_selectModeChange(false, false, true);
                }

                // The notifying monitor index and its local position are converted to an area
                // number in the full LiveIP layout for the current mode. The code below treats any
                // value below 0 as no valid area.
                int reqAreaNo;  // 選択された画面位置から、LiveIP上の位置に変換する
                {
                    // 表示
                    reqAreaNo = childAreaNoToFullAreaNo(_G._areaMode, data.liveMonitorIPIdx, data.selectPositon);
                }

                // 表示中
                if (_G._areaMode != ImageAreaUC.AreaModeType.MODE1)
                {
                    // 選択
                    if (_G._selectArea != reqAreaNo || data.isForcedClickFunc)
                    {
                        // This branch is reached in multi-view modes when the requested area
                        // differs from the current one or a click is forced. Only a non-negative
                        // area updates the selection state.
                        if (reqAreaNo > -1)
                        {
                            _G._compensationValueChangeFlag = false;	// 操作完了通知（操作要求通知のForm側で実行）でパラメータ更新中チェック（フラグをOff）
                            // The compensation flag stays off only while the control timer is
                            // stopped and is set on again before the new selection is sent.
                            StopControlTimer();                         // カメラ操作停止（押しっぱなし操作対応）

                            _G._compensationValueChangeFlag = true;     // 操作完了通知（操作要求通知のForm側で実行）でパラメータ更新中チェック（フラグをOn）

                            // The notification carries reqAreaNo directly, so it can be sent
                            // before the shared selection fields are overwritten.
                            LiveIP_Assist?.WcfCtl?.AreaSelectNty(data.liveMonitorIPIdx, (int)_G._areaMode, reqAreaNo);

                            // 画面の選択番号を変更
                            _G._selectArea = reqAreaNo;
                            // The monitor index, its local position and the fish-eye crop, receive
                            // and decode settings are copied from the notification, so they stay
                            // paired with the newly selected area.
                            _G.liveMonitorIPIdx = data.liveMonitorIPIdx;
                            _G.selectPositon = data.selectPositon;

                            // _procNumber takes the same monitor index as liveMonitorIPIdx.
                            _G._procNumber = data.liveMonitorIPIdx;
                            _G._fishEyeCropNumber = data.fishEyeCropNumber;
                            _G._fishEyeReceiveType = data.fishEyeReceiveType;
                            _G._fishEyeDecodeType = data.fishEyedDecodeType;

                            // This must follow the _selectArea assignment because the camera ID is
                            // read from the area table at the new selection. An area emptied by
                            // ClearImageArea reports camera ID 0.
                            LiveIP_Assist?.WcfCtl?.SelectCamIdNty(_G._areaInfo[_G._selectArea].imageInfo.cameraID);
                        }

                        // Runs for both valid and negative reqAreaNo. With a negative value,
                        // _selectArea is unchanged, so the click and the call below act on the
                        // previous selection.
                        imageArea_AreaClick();  // 画面クリック

                        // The current mode and the possibly updated selection are passed on after
                        // the click handling.
                        ChangeRaiseNumberOfArea(_G._areaMode, _G._selectArea);

                        // The flag ends on in every path through this branch, including when
                        // reqAreaNo was negative and the steps above were skipped.
                        _G._compensationValueChangeFlag = true;	// 操作完了通知（操作要求通知のForm側で実行）でパラメータ更新中チェック（フラグをOn）
                    }
                    else
                    {
                        // When the same area is reselected without forcing, the request is only
                        // forwarded; local selection state, click handling and the raise call stay
                        // as they are.
                        LiveIP_Assist?.WcfCtl?.AreaSelectNty(data.liveMonitorIPIdx, (int)_G._areaMode, reqAreaNo);
                    }
                }
                else
                {
                    // In single view no local selection state changes; the requested area is only
                    // forwarded.
                    LiveIP_Assist?.WcfCtl?.AreaSelectNty(data.liveMonitorIPIdx, (int)_G._areaMode, reqAreaNo);
                }

                // JPEG表示のdipose指示 Off
                if (_owner.cu950Control.cu950ControllerEventManager != null)
                {
                    // Turns off the mode that was set at the start of the handler.
                    _owner.cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is logged at ERROR level with its message and
                // is not rethrown, so the event's caller never sees the failure.
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] ClAreaSelectNtyEvent()" + ex.Message);    // 20条画対応
            }
        }

        // ====================================================================
        /// <summary>
        /// 選択している画面の変換 GetSelectAreaPosition()と逆変換
        /// 
        /// </summary>
        /// <param name="inAreaPosition">０オリジン</param>
        /// <returns></returns>
        public bool ChangeAreaPsitionForASM30HttpCommand(int inAreaPosition, out int outAreaPosition)
        {
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "LiveMainForm.ChangeAreaPsitionMuriyari() AreaPos=" + inAreaPosition.ToString());

            // -1 is the "no mapping" value and alone decides the return value: any path that
            // leaves the result at -1 makes the method return false.
            outAreaPosition = -1;

            // The screen count is derived in two steps from the common data's area mode. It is
            // then used as the code for GetAreaNo on _G's screen component.
            int num = AreaModeToScreenCnt(_owner._commonData._areaMode);
            num = GetScreenCount(num, _owner._commonData._areaMode);

            ScreenComponent screenComponent = new ScreenComponent(RegistryAssistant.Instance.OperationMaxScreenNumber);
            // Grid branches index AreaCnt with the 1-based input minus one, so the list must hold
            // at least as many entries as that branch's upper bound.
            int[] AreaCnt = _G._screenComponent.GetAreaNo(num);                                 // 画面の数分交互に右回り

            switch (_owner._commonData._areaMode)
            {
                case ImageAreaUC.AreaModeType.MODE1:           // 1画面
                {
                    // Single view accepts only position 1, which maps to area 0; any other input
                    // leaves -1.
                    if (inAreaPosition == 1)
                    {
                        outAreaPosition = inAreaPosition - 1;
                    }

                    break;
                }
                case ImageAreaUC.AreaModeType.MODE2:            // 2*2
                case ImageAreaUC.AreaModeType.MODE2A:           // 2*2
                case ImageAreaUC.AreaModeType.MODE4A:           // 4画面
                case ImageAreaUC.AreaModeType.MODE4C:           // 4画面
                case ImageAreaUC.AreaModeType.MODE4:            // 4画面
                case ImageAreaUC.AreaModeType.MODE4E_2B:        // 4画面    //15_FUT_MON
                case ImageAreaUC.AreaModeType.WIDE4:            // 4画面
                {
                    // Input is 1-based. For a four-area mode, position 3 maps to AreaCnt[2], while
                    // 0 or 5 leaves the result at -1.
                    if (inAreaPosition >= 1 && inAreaPosition <= 4)     // 4画面の座標チェック
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];  // 4画面上の座標を算出する
                    }

                    break;
                }
                case ImageAreaUC.AreaModeType.MODE6:           // 6画面
                case ImageAreaUC.AreaModeType.MODE6A:           // 6画面
                case ImageAreaUC.AreaModeType.MODE6C:           // 6画面
                case ImageAreaUC.AreaModeType.MODE6E:           // 6画面    //15_FUT_MON
                {
                    if (inAreaPosition >= 1 && inAreaPosition <= 6)     // 6画面の座標チェック
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];  // 6画面上の座標を算出する
                    }

                    break;
                }
                case ImageAreaUC.AreaModeType.MODE9:           // 9 view //15_FUT_MON
                case ImageAreaUC.AreaModeType.MODE9B:           // 9 view
                {
                    if (inAreaPosition >= 1 && inAreaPosition <= 9)     // 9画面の座標チェック
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];  // 9画面上の座標を算出する
                    }

                    break;
                }
                case ImageAreaUC.AreaModeType.MODE16:               // 16画面   //14_LESS_DRAW_MEM
                {
                    if (inAreaPosition >= 1 && inAreaPosition <= 16)    // 16*1画面の座標チェック。
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];
                    }
                    break;
                }
                case ImageAreaUC.AreaModeType.MODE13C:          // 13画面
                {
                    // Maps a 5-wide grid onto area numbers laid out eight per row, so each block
                    // of five inputs is shifted 3 further than the previous block. For example,
                    // input 6 (the first of the second row) gives 6 + 2 = 8, input 11 gives 16 and
                    // input 25 gives 36; inputs above 25 give -1.
                    if (1 <= inAreaPosition && 5 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition - 1;
                    }
                    else if (6 <= inAreaPosition && 10 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 2;
                    }
                    else if (11 <= inAreaPosition && 15 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 5;
                    }
                    else if (16 <= inAreaPosition && 20 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 8;
                    }
                    else if (21 <= inAreaPosition && 25 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 11;
                    }

                    break;
                }
                case ImageAreaUC.AreaModeType.MODE13D:          // 13画面
                {
                    // Maps a 6-wide grid onto the same eight-per-row numbering, so the shift grows
                    // by 2 per row. For example, input 7 gives 8 and input 36 gives 36 + 9 = 45;
                    // inputs above 36 give -1.
                    if (1 <= inAreaPosition && 6 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition - 1;
                    }
                    else if (7 <= inAreaPosition && 12 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 1;
                    }
                    else if (13 <= inAreaPosition && 18 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 3;
                    }
                    else if (19 <= inAreaPosition && 24 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 5;
                    }
                    else if (25 <= inAreaPosition && 30 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 7;
                    }
                    else if (31 <= inAreaPosition && 36 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 9;
                    }

                    break;
                }
                case ImageAreaUC.AreaModeType.MODE13E:          // 13画面
                {
                    // Maps a 7-wide grid onto eight-per-row numbering, so the shift grows by 1 per
                    // row. For example, input 8 gives 8 and input 49 gives 49 + 5 = 54; inputs
                    // above 49 give -1.
                    if (1 <= inAreaPosition && 7 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition - 1;
                    }
                    else if (8 <= inAreaPosition && 14 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition;
                    }
                    else if (15 <= inAreaPosition && 21 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 1;
                    }
                    else if (22 <= inAreaPosition && 28 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 2;
                    }
                    else if (29 <= inAreaPosition && 35 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 3;
                    }
                    else if (36 <= inAreaPosition && 42 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 4;
                    }
                    else if (43 <= inAreaPosition && 49 >= inAreaPosition)
                    {
                        outAreaPosition = inAreaPosition + 5;
                    }

                    break;
                }
                case ImageAreaUC.AreaModeType.MODE13F:          // 13画面
                {
                    // 13F has no range check: any input becomes input minus one, so the method
                    // returns true for every input except 0.
                    outAreaPosition = inAreaPosition - 1;
                    break;
                }
                case ImageAreaUC.AreaModeType.MODE3:           // 3画面
                case ImageAreaUC.AreaModeType.MODE3A:           // 3画面
                case ImageAreaUC.AreaModeType.MODE3B:           // 3画面
                {
                    // The three 3-view modes share one branch; positions 1 to 3 map to the first
                    // three entries of AreaCnt.
                    if (inAreaPosition >= 1 && inAreaPosition <= 3)     // 3画面の座標チェック
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];  // 3画面上の座標を算出する
                    }
                    break;
                }
                case ImageAreaUC.AreaModeType.MODE7:            // 7画面 
                case ImageAreaUC.AreaModeType.MODE7E:           // 7画面
                {
                    // Positions 1 to 7 map to the first seven entries of AreaCnt for both 7-view
                    // modes.
                    if (inAreaPosition >= 1 && inAreaPosition <= 7)     // 7画面の座標チェック
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];  // 7画面上の座標を算出する
                    }
                    break;
                }
                case ImageAreaUC.AreaModeType.MODE10:          // 10画面
                {
                    if (inAreaPosition >= 1 && inAreaPosition <= 10)    // 10画面の座標チェック
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];  // 10画面上の座標を算出する
                    }
                    break;
                }
                case ImageAreaUC.AreaModeType.MODE13:           // 13画面
                {
                    // MODE13 uses the screen component's list like the other grid modes, unlike
                    // the 13C–13F branches above, which compute the number arithmetically.
                    if (inAreaPosition >= 1 && inAreaPosition <= 13)    // 13画面の座標チェック
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];  // 13画面上の座標を算出する
                    }

                    break;
                }
                case ImageAreaUC.AreaModeType.MODE2C:           // 2画面
                case ImageAreaUC.AreaModeType.MODE2E:           // 2画面
                {
                    // Positions 1 and 2 map to the first two entries of AreaCnt; any other value
                    // leaves -1.
                    if (inAreaPosition >= 1 && inAreaPosition <= 2)     // 2画面の座標チェック
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];
                    }

                    break;
                }
                case ImageAreaUC.AreaModeType.MODE5:            // 5画面
                case ImageAreaUC.AreaModeType.MODE5A:           // 5画面
                {
                    // Both 5-view modes accept positions 1 to 5, mapped through AreaCnt like the
                    // other grid branches.
                    if (inAreaPosition >= 1 && inAreaPosition <= 5)     // 5画面の座標チェック
                    {
                        outAreaPosition = AreaCnt[inAreaPosition - 1];  // 5画面上の座標を算出する
                    }
                    break;
                }

                default:
                {
                    // Modes without their own case always map to area 0 and return
                    // true.
                    outAreaPosition = 0;
                    break;
                }
            }

            // Success is judged only by the -1 value, so an AreaCnt entry that itself equals -1
            // would also make the method return false.
            if (outAreaPosition != -1)
            {
                return true;
            }

            return false;
        }
    }

}
