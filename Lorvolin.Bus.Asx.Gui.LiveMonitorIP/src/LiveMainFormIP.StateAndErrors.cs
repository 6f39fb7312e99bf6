/*
 * Switches the live monitor form between alarm display and live display, looks up equipment and
 * camera details, decides which grid tiles belong to this monitor, unpacks comma-separated live
 * notifications and relays network and hardware errors to connected clients. ChageMonitaState
 * stores the requested state in _monitaStateType, then sets the menus, alarm flag, selection and
 * area mode of uiaImageArea; in alarm state it turns the configured auto-live screen count into a
 * layout code. Each lookup helper first runs a permission query through PermissionController and
 * falls back to -1, an empty string or 0 when the query or the database lookup fails. The two
 * error handlers copy event data into notification objects and call every client in
 * ServerImpl.Clients on a new thread, so the handler returns without waiting for the clients.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
using Lorvolin.Bus.Asx.FW.Equipments;							// unit info.(IconType)
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    public partial class LiveMainFormIP : Form
    {
        /// <summary>
        /// モニタ状態の変更
        /// </summary>
        /// <param name="monitaStateType"></param>
        private void ChageMonitaState(MonitaStateType monitaStateType)
        {
            APLog.Print("TRACE", APLog.LogLevel.INFO, "LiveMainFormIP.ChageMonitaState()");
            // 最後に指定された状態を退避
            _monitaStateType = monitaStateType;

            // Only the alarm state and the three live-type states have cases; for any other state
            // value the stored field changes and nothing on screen is touched.
            switch (_monitaStateType)
            {
                // Alarm state hides the group, sequence, information, clear-all and mnuAvmdInfo
                // items and shows only the alarm-cancel item. It then clears the image area,
                // checks the camera information item, turns alarm mode on and selects position 0
                // before the layout is chosen.
                case MonitaStateType.AlarmState:

                    // 次の状態
                    mnuGroupChangToolStripMenuItem.Visible = false;
                    mnuSequenceChangToolStripMenuItem.Visible = false;
                    mnuSequenceStartStopToolStripMenuItem.Visible = false;
                    mnuInfomationToolStripMenuItem.Visible = false;
                    mnuInfomationGroupToolStripMenuItem.Visible = false;
                    mnuInfomationCameraToolStripMenuItem.Visible = false;
                    mnuAlarmModeCancelToolStripMenuItem.Visible = true;
                    mnuAllScreenClearToolStripMenuItem.Visible = false;
                    mnuAvmdInfo.Visible = false;

                    // モニタクリア
                    this.uiaImageArea.Clear();
                    // 情報表示を表示し、チェックを付ける
                    mnuInfomationCameraToolStripMenuItem.Checked = true;
                    // アラームモード状態
                    this.uiaImageArea.AlarmMode = true;
                    // 選択ポジションのモニタを選択
                    this.uiaImageArea.SelectPositon = 0;

                    // wProdScreenNumber is the tile count compared against this monitor's maximum:
                    // values below 100 count as themselves, 103 and 203 count as 3, and other
                    // values of 100 or more count as their hundreds (402 gives 4, 601 gives 6, 104
                    // gives 1 by integer division).
                    int scrNumber = _systemSettingModel.AutoLiveScreenCount;
                    int wProdScreenNumber = 0;
                    switch (scrNumber)
                    {
                        case 103:   //3A
                        case 203:   //3B
                            // Without this case 103 and 203 would count as 1 and 2 by the division
                            // below.
                            wProdScreenNumber = 3;
                            break;
                        default:
                            if (scrNumber >= 100)
                            {
                                wProdScreenNumber = scrNumber / 100;
                            }
                            else
                            {
                                wProdScreenNumber = scrNumber;
                            }
                            break;
                    }

                    // アラーム時の画面表示画数の設定

                    if (_liveMaxScreenNumber < wProdScreenNumber)
                    {
                        // When the configured layout needs more tiles than this monitor allows,
                        // the maximum itself becomes the layout code. For example, 402 on a
                        // monitor whose maximum is 1 ends as code 1 and OneMode. The maximum must
                        // therefore be a code the switch below accepts once 2 and 3 are rewritten,
                        // or it throws.
                        scrNumber = _liveMaxScreenNumber;
                    }
                    else
                    {
                        // Only when the layout fits are 103, 104 and 203 rewritten to the
                        // three-tile codes 301, 302 and 302.
                        if (scrNumber == 103)
                        {
                            // For example 203 with a maximum of 9 counts as 3, fits, and ends here
                            // as 302, which is ThreeBMode; other codes keep their value.
                            scrNumber = 301;
                        }
                        else if (scrNumber == 104)
                        {
                            scrNumber = 302;
                        }
                        else if (scrNumber == 203)
                        {
                            scrNumber = 302;
                        }
                    }

                    // Bare counts 2 and 3, whether configured or taken from the maximum, become
                    // their first variants 201 and 301, because the switch below has no case for 2
                    // or 3.
                    if (scrNumber == 2)
                    {
                        scrNumber = 201;
                    }
                    else if (scrNumber == 3)
                    {
                        scrNumber = 301;
                    }

                    // Maps the final code to an image-area layout. Codes 25 and 49 also depend on
                    // _LiveMonitorIPIdx, and any code not listed, such as 8, 12 or 100, reaches
                    // the default and throws.
                    switch (scrNumber)
                    {
                        case 1:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.OneMode;
                            break;
                        case 201:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.TwoAMode;
                            break;
                        case 202:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.TwoBMode;
                            break;
                        case 301:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.ThreeAMode;
                            break;
                        case 302:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.ThreeBMode;
                            break;
                        case 303:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.ThreeCMode;
                            break;
                        case 4:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.FourMode;
                            break;
                        case 401:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.FourAMode;
                            break;
                        case 402:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.FourBMode;
                            break;
                        case 403:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.FourCMode;
                            break;
                        case 404:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.FourDMode;
                            break;
                        case 405:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.FourEMode;
                            break;
                        case 406:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.FourMMode;
                            break;
                        case 5:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.FiveMode;
                            break;
                        case 6:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SixMode;
                            break;
                        case 601:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SixAMode;
                            break;
                        case 602:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SixBMode;
                            break;
                        case 603:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SixCMode;
                            break;
                        case 7:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SevenMode;
                            break;
                        case 701:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SevenAMode;
                            break;
                        case 9:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.NineMode;
                            break;
                        case 999:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;
                        case 10:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.TenMode;
                            break;
                        case 13:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.ThirteenMode;
                            break;
                        case 16:
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SixteenMode;
                            break;
                        case 25:
                            // For 25 tiles the layout matches this monitor's share of the 5x5 grid
                            // as judgeDispScrNo divides it. Indexes 1 and 2 hold six tiles each
                            // (SixAMode, SixBMode) and index 3 holds four (FourAMode). Index 0,
                            // and any other index, holds nine (NineEtcMode).
                            switch (_LiveMonitorIPIdx)
                            {
                                case 1:
                                    this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SixAMode;
                                    break;
                                case 2:
                                    this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SixBMode;
                                    break;
                                case 3:
                                    this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.FourAMode;
                                    break;
                                default:
                                    this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                                    break;
                            }
                            break;
                        case 36:
                            // For 36 tiles every monitor holds a 3x3 quarter in judgeDispScrNo, so
                            // every index uses NineEtcMode.
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                            break;                        
                        case 49:
                            // For 49 tiles indexes 1 and 2 each list twelve tiles in
                            // judgeDispScrNo (TwelveAMode, TwelveBMode) and index 3 lists nine
                            // (NineEtcMode). Index 0, and any other index, takes a 4x4 block
                            // (SixteenMode).
                            switch (_LiveMonitorIPIdx)
                            {
                                case 1:
                                    this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.TwelveAMode;
                                    break;
                                case 2:
                                    this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.TwelveBMode;
                                    break;
                                case 3:
                                    this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.NineEtcMode;
                                    break;
                                default:
                                    this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SixteenMode;
                                    break;
                            }
                            break;
                        case 64:
                            // 64 tiles split into four 4x4 quarters, so every monitor index uses
                            // SixteenMode.
                            this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.SixteenMode;
                            break;
                        default:
                            // Raised for any unlisted code. The menus, checked item, alarm mode
                            // and selection set earlier in this case have already changed when it
                            // is thrown.
                            throw new Exception("ライブ自動切替時同時表示画数が不正です");
                    }
                    break;

                // The three non-alarm states show again the menus the alarm state hid, hide alarm
                // cancel and turn alarm mode off. Only NextState also resets the selection to
                // position 0 and the layout to a single tile; LiveState and SequenceState keep the
                // current layout.
                case MonitaStateType.NextState:
                case MonitaStateType.LiveState:
                case MonitaStateType.SequenceState:                // 基本的にLiveモード固定
                    
                    // 次の状態
                    mnuGroupChangToolStripMenuItem.Visible = true;
                    mnuSequenceChangToolStripMenuItem.Visible = true;
                    mnuSequenceStartStopToolStripMenuItem.Visible = true;
                    mnuInfomationToolStripMenuItem.Visible = true;
                    mnuInfomationGroupToolStripMenuItem.Visible = true;
                    mnuInfomationCameraToolStripMenuItem.Visible = true;
                    mnuAlarmModeCancelToolStripMenuItem.Visible = false;
                    mnuAllScreenClearToolStripMenuItem.Visible = true;
                    mnuAvmdInfo.Visible = true;

                    this.uiaImageArea.AlarmMode = false;
                    // モード番号0でON監視
                    if (_monitaStateType == MonitaStateType.NextState)
                    {
                        this.uiaImageArea.SelectPositon = 0;
                        this.uiaImageArea.AreaMode = ImageAreaUC.AreaModeType.OneMode;
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// カメラ識別IDより機器タイプ取得
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <returns></returns>
        private static int GetEquipmentType(int equipmentId)
        {
            // -1 is returned when the permission query fails, when the id is 0, or when the
            // database lookup does not return 0.
            int returnEquipmentType = -1;

            CommandInfo commandInfo;
            string commandResult;
            // Only the CommandStatus in commandInfo decides whether the database is consulted; a
            // null commandInfo counts as failure.
            commandResult = PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO, null, out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Success)
            {
                EquipmentModel equipmentModel = null;
                if (equipmentId != 0)
                {
                    // The code treats a return of 0 as success, with equipmentModel filled through
                    // the ref argument; any other return keeps -1.
                    if (ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref equipmentModel) == 0)
                    {
                        returnEquipmentType = equipmentModel.EquipmentType;
                    }
                }
            }
            return returnEquipmentType;
        }

        /// <summary>
        /// 機器識別IDより機器名を求める
        /// </summary>
        /// <param name="equipmentId"></param>
        /// <returns></returns>
        private string GetEquipmentName(int equipmentId)
        {
            APLog.Print("TRACE", APLog.LogLevel.INFO, "LiveMainFormIP.GetEquipmentName()");

            CommandInfo commandInfo;
            string commandResult;
            // Unlike GetEquipmentType there is no check for an equipment id of 0, so id 0 still
            // goes to the database lookup once the permission query succeeds.
            commandResult = PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO, null, out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Success)
            {
                EquipmentModel equipmentModel = null;
                if (ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref equipmentModel) == 0)
                {
                    return equipmentModel.EquipmentName;
                }
            }
            // The empty string covers a failed query and a failed lookup alike; callers cannot
            // tell either one apart from equipment whose name is empty.
            return "";
        }

        /// <summary>
        /// カメラ識別IDよりカメラ名を求める
        /// </summary>
        /// <param name="cameraId"></param>
        /// <returns></returns>
        private string GetCameraName(int cameraId)
        {
            APLog.Print("TRACE", APLog.LogLevel.INFO, "LiveMainFormIP.GetCameraName()");

            CommandInfo commandInfo;
            string commandResult;
            // Uses the camera-info permission query; a camera id of 0 skips the database lookup
            // and yields an empty name.
            commandResult = PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Success)
            {
                CameraModel cameraModel = null;
                if (cameraId != 0)
                {
                    if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0)
                    {
                        return cameraModel.CameraName;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// カメラ識別IDよりCH番号を求める
        /// </summary>        
        /// <param name="cameraId"></param>
        /// <returns></returns>
        private int GetCameraCh(int cameraId)
        {
            APLog.Print("TRACE", APLog.LogLevel.INFO, "LiveMainFormIP.GetCameraCh()");

            CommandInfo commandInfo;
            string commandResult;
            // Same checks as GetCameraName. The result is the camera's ChannelId, and 0 stands for
            // a failed query, a zero id or a failed lookup.
            commandResult = PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out commandInfo);

            if (commandInfo != null && commandInfo.CommandStatus == CommandStatus.Success)
            {
                CameraModel cameraModel = null;
                if (cameraId != 0)
                {
                    if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0)
                    {
                        return cameraModel.ChannelId;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// ネット環境が特定人物照合のときに機能
        /// </summary>
        private Boolean CheckParticularPersonServer()
        {
            // If GetEquipmentList returns anything but 0, the result is false without any entry
            // being examined.
            Boolean ret = false;
            Collection<EquipmentModel> model = new Collection<EquipmentModel>();
            int asdbret = ASDBRemoteObjectWrapper.GetEquipmentList(ref model);
            if (asdbret == 0)
            {
                foreach (EquipmentModel equip in model)
                {
                    // Only face-matching server entries are examined. Each one's node list is
                    // loaded into a new FMServerInfoModel, and the first with a non-zero
                    // ParticularPersonServerInfo ends the scan with true.
                    if (equip.EquipmentType == (int)EquipmentManager.SystemConnectType.FacematchingServer)
                    {
                        FMServerInfoModel info = new FMServerInfoModel();
                        ASDBRemoteObjectWrapper.GetFMServerNodeList(equip.EquipmentId, ref info);
                        if (info.ParticularPersonServerInfo != 0)
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 自動切替と通常切替の画面表示設定をimageInfoに移す
        /// </summary>
        private void imageInfoSet(ref FromMain.ImageAreaUC.ImageInfo[] imageInfo, int cpyIdx, ref GroupListMenuItem groupListItem, int orgIdx)
        {
            // Copies entry orgIdx of the group item's parallel collections into slot cpyIdx; both
            // indexes must be in range, or the indexing throws.
            imageInfo[cpyIdx].equipmentID = groupListItem.EquipmentId[orgIdx];
            imageInfo[cpyIdx].equipmentName = groupListItem.EquipmentName[orgIdx];
            imageInfo[cpyIdx].equipmentType = groupListItem.EquipmentType[orgIdx];
            imageInfo[cpyIdx].cameraID = groupListItem.CameraId[orgIdx];
            imageInfo[cpyIdx].cameraCH = groupListItem.CameraCh[orgIdx];
            imageInfo[cpyIdx].cameraName = groupListItem.CameraName[orgIdx];
            // Every copied slot is marked as a live display, whether it came from the automatic or
            // the normal switching settings.
            imageInfo[cpyIdx].type = COMMAND_TYPE_LIVE;
            // An equipment id of 0 marks an empty slot, which gets an empty icon type instead of
            // an EquipmentManager lookup.
            if (groupListItem.EquipmentId[orgIdx] == 0)
            {
                imageInfo[cpyIdx].iconType = "";
            }
            else
            {
                // NetworkErrorEventHandler reads this same IconType key to decide whether to clear
                // images on error.
                imageInfo[cpyIdx].iconType = EquipmentManager.Instance.GetInfo(groupListItem.EquipmentId[orgIdx], "IconType", null);
            }
        }

        /// <summary>
        /// 表示全部で何面で構成されるのか判定
        /// </summary>
        private Boolean judgeDispScrNo(int enableScreenNumber, int dispScrNo)
        {
            // Returns whether tile dispScrNo of a layout with enableScreenNumber tiles is shown on
            // this monitor, selected by _LiveMonitorIPIdx from 0 to 3. Any other index, or any
            // tile count not listed under an index, gives false.
            Boolean dispFlg = false;
            switch (_LiveMonitorIPIdx)
            {
                // Tile numbers follow a grid eight wide, where tile = row * 8 + column, so 0, 1,
                // 2, 8, 9, 10, 16, 17, 18 is the top-left 3x3 block. The first monitor shows every
                // tile of the listed small layouts (8, 11, 12, 14 and 15 are absent and give
                // false), the top-left 3x3 block for 25 or 36, and the top-left 4x4 block for 49
                // or 64.
                case 0:         //1画面目用
                    switch (enableScreenNumber)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 9:
                        case 10:                        
                        case 13:
                        case 16:
                            dispFlg = true;
                            break;
                        case 25:
                        case 36:
                            if (dispScrNo == 0 || dispScrNo == 1 || dispScrNo == 2 ||
                                dispScrNo == 8 || dispScrNo == 9 || dispScrNo == 10 ||
                                dispScrNo == 16 || dispScrNo == 17 || dispScrNo == 18)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 49:
                        case 64:
                            if (dispScrNo == 0 || dispScrNo == 1 || dispScrNo == 2 || dispScrNo == 3 || 
                                dispScrNo == 8 || dispScrNo == 9 || dispScrNo == 10 || dispScrNo == 11 ||
                                dispScrNo == 16 || dispScrNo == 17 || dispScrNo == 18 || dispScrNo == 19 ||
                                dispScrNo == 24 || dispScrNo == 25 || dispScrNo == 26 || dispScrNo == 27)
                            {
                                dispFlg = true;
                            }
                            break;
                            
                    }

                    break;
                // The second monitor shows nothing of layouts up to 16 tiles. For 25 it takes
                // columns 3 and 4 of rows 0 to 2 (3, 4, 11, 12, 19, 20), and for 36 it takes
                // columns 3 to 5 of the same rows.
                case 1:         //2画面目用
                    switch (enableScreenNumber)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        case 25:
                            if (dispScrNo == 3 || dispScrNo == 4 ||
                                dispScrNo == 11 || dispScrNo == 12 ||
                                dispScrNo == 19 || dispScrNo == 20)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 36:
                            if (dispScrNo == 3 || dispScrNo == 4 || dispScrNo == 5 ||
                                dispScrNo == 11 || dispScrNo == 12 || dispScrNo == 13 ||
                                dispScrNo == 19 || dispScrNo == 20 || dispScrNo == 21)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 49:
                            if (dispScrNo == 4 || dispScrNo == 5 || dispScrNo == 6 ||
                                dispScrNo == 12 || dispScrNo == 13 || dispScrNo == SD_REC_ON_STATE_FLAG ||
                                dispScrNo == 20 || dispScrNo == 21 || dispScrNo == 22 ||
                                dispScrNo == 28 || dispScrNo == 29 || dispScrNo == 30)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 64:
                            if (dispScrNo == 4 || dispScrNo == 5 || dispScrNo == 6 || dispScrNo == 7 ||
                                dispScrNo == 12 || dispScrNo == 13 || dispScrNo == SD_REC_ON_STATE_FLAG || dispScrNo == 15 ||
                                dispScrNo == 20 || dispScrNo == 21 || dispScrNo == 22 || dispScrNo == 23 ||
                                dispScrNo == 28 || dispScrNo == 29 || dispScrNo == 30 || dispScrNo == 31)
                            {
                                dispFlg = true;
                            }
                            break;
                    }

                    break;
                // The third monitor takes the lower-left part: rows 3 and 4, columns 0 to 2 for
                // 25; rows 3 to 5, columns 0 to 2 for 36; rows 4 to 6, columns 0 to 3 for 49; rows
                // 4 to 7, columns 0 to 3 for 64.
                case 2:         //3画面目用

                    switch (enableScreenNumber)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        case 25:
                            if (dispScrNo == 24 || dispScrNo == 25 || dispScrNo == 26 ||
                                dispScrNo == 32 || dispScrNo == 33 || dispScrNo == 34)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 36:
                            if (dispScrNo == 24 || dispScrNo == 25 || dispScrNo == 26 ||
                                dispScrNo == 32 || dispScrNo == 33 || dispScrNo == 34 ||
                                dispScrNo == 40 || dispScrNo == 41 || dispScrNo == 42)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 49:
                            if (dispScrNo == 32 || dispScrNo == 33 || dispScrNo == 34 || dispScrNo == 35 ||
                                dispScrNo == 40 || dispScrNo == 41 || dispScrNo == 42 || dispScrNo == 43 ||
                                dispScrNo == 48 || dispScrNo == 49 || dispScrNo == 50 || dispScrNo == 51)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 64:
                            if (dispScrNo == 32 || dispScrNo == 33 || dispScrNo == 34 || dispScrNo == 35 ||
                                dispScrNo == 40 || dispScrNo == 41 || dispScrNo == 42 || dispScrNo == 43 ||
                                dispScrNo == 48 || dispScrNo == 49 || dispScrNo == 50 || dispScrNo == 51 ||
                                dispScrNo == 56 || dispScrNo == 57 || dispScrNo == 58 || dispScrNo == 59)
                            {
                                dispFlg = true;
                            }
                            break;
                    }
                    break;
                // The fourth monitor takes the lower-right part: rows 3 and 4, columns 3 and 4 for
                // 25 (four tiles); rows 3 to 5, columns 3 to 5 for 36; rows 4 to 6, columns 4 to 6
                // for 49; rows 4 to 7, columns 4 to 7 for 64.
                case 3:         //4画面目用
                    switch (enableScreenNumber)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                            break;
                        case 25:
                            if (dispScrNo == 27 || dispScrNo == 28 || dispScrNo == 35 || dispScrNo == 36)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 36:
                            if (dispScrNo == 27 || dispScrNo == 28 || dispScrNo == 29 ||
                                dispScrNo == 35 || dispScrNo == 36 || dispScrNo == 37 ||
                                dispScrNo == 43 || dispScrNo == 44 || dispScrNo == 45)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 49:
                            if (dispScrNo == 36 || dispScrNo == 37 || dispScrNo == 38 ||
                                dispScrNo == 44 || dispScrNo == 45 || dispScrNo == 46 ||
                                dispScrNo == 52 || dispScrNo == 53 || dispScrNo == 54)
                            {
                                dispFlg = true;
                            }
                            break;
                        case 64:
                            if (dispScrNo == 36 || dispScrNo == 37 || dispScrNo == 38 || dispScrNo == 39 ||
                                dispScrNo == 44 || dispScrNo == 45 || dispScrNo == 46 || dispScrNo == 47 ||
                                dispScrNo == 52 || dispScrNo == 53 || dispScrNo == 54 || dispScrNo == 55 ||
                                dispScrNo == 60 || dispScrNo == 61 || dispScrNo == 62 || dispScrNo == 63)
                            {
                                dispFlg = true;
                            }
                            break;
                    }
                    break;
            }
            return dispFlg;
        }

        /// <summary>
        /// AS内部状態遷移持通知受信に渡される文字列をデコードする
        /// </summary>
        private void deployLiveParam(string orgParam, ref FromMain.ImageAreaUC.AreaModeType areaMode, ref int dispScrNo,
                                     ref int equipmentID, ref int cameraID, ref string message)
        {
            // Reads orgParam as area mode, screen number, equipment id, camera id and message,
            // moving startidx past each comma. A field is assigned only when a comma follows it,
            // so missing fields leave the caller's ref values unchanged. For example, "4,2,10"
            // sets areaMode and dispScrNo but not equipmentID, because no comma follows 10.
            int stopidx = 0;
            int startidx = 0;

            // 画面数
            stopidx = orgParam.IndexOf(",", startidx);
            if (stopidx != -1)
            {
                // The first number is cast directly to AreaModeType. int.Parse throws
                // FormatException on any non-numeric field, including an empty one between two
                // commas, and a null orgParam fails at the first IndexOf.
                areaMode = (FromMain.ImageAreaUC.AreaModeType)int.Parse(orgParam.Substring(startidx, stopidx - startidx));

                startidx = stopidx + 1;
                // 表示画面No
                stopidx = orgParam.IndexOf(",", startidx);
                if (stopidx != -1)
                {
                    dispScrNo = int.Parse(orgParam.Substring(startidx, stopidx - startidx));

                    startidx = stopidx + 1;
                    // 機器ID
                    stopidx = orgParam.IndexOf(",", startidx);
                    if (stopidx != -1)
                    {
                        equipmentID = int.Parse(orgParam.Substring(startidx, stopidx - startidx));

                        startidx = stopidx + 1;
                        // カメラID
                        stopidx = orgParam.IndexOf(",", startidx);
                        if (stopidx != -1)
                        {
                            cameraID = int.Parse(orgParam.Substring(startidx, stopidx - startidx));

                            startidx = stopidx + 1;
                            // メッセージ
                            message = orgParam.Substring(startidx);
                        }
                    }
                }
            }
        }

        #region ネットワークエラー受信

        /// <summary>
        /// ネットワークエラー受信
        /// </summary>
        public void NetworkErrorEventHandler(object sender, NetworkErrorEventArgs e)
        {
            // ASR500の場合、対象エラーで画像をクリア
            if (EquipmentManager.Instance.GetInfo(e.EquipmentId, "IconType", null) == "ASR500")
            {
                // Only for equipment whose IconType equals this one string do these four statuses
                // clear that equipment's images through ClearImageAllArea; for other equipment the
                // images stay.
                switch (e.NetworkErrorInfo)
                {
                    case NetworkErrorStatus.CardDriveNoEventDriveVideoFileNotFound:
                    case NetworkErrorStatus.CardDriveNoEventDriveFooterFileAcquisitionFailed:
                    case NetworkErrorStatus.NoResponse:
                    case NetworkErrorStatus.TheConnectionWasShutDuringTheDrive:
                        uiaImageArea.ClearImageAllArea(e.EquipmentId);
                        break;


                    default:
                        break;
                }
            }

            // 選択枠移動の無効化対象
            switch (e.NetworkErrorInfo)
            {
                // These three statuses turn off moving the selection frame, whatever the equipment
                // type; this handler only ever sets the flag to false.
                case NetworkErrorStatus.NoResponse:
                case NetworkErrorStatus.ProtocolVersionsMismatch:
                case NetworkErrorStatus.TheConnectionWasShutDuringTheDrive:
                    uiaImageArea.SelectFrameMove = false;
                    break;
                default:
                    break;
            }

            // ネットワークエラーを送信するデータ作成
            ClNetworkErrorNtyData data = new ClNetworkErrorNtyData();

            // The occurrence time is split into GMT, time zone and summer-time parts, and the
            // error status is stored as its integer value.
            data.equipmentID = e.EquipmentId;
            data.cameraId = e.CameraId;
            data.messageID = e.MessageId;
            data.networkErrorInfo = (int)e.NetworkErrorInfo;
            data.occurTime = e.RiseNetworkErrorTime.Gmt;
            data.timeZone = e.RiseNetworkErrorTime.TimeZone;
            data.summertime = e.RiseNetworkErrorTime.Summertime;
            data.appExeState = e.ApplicationExecutionStatus;

            // _LiveMonitorIdx, not _LiveMonitorIPIdx, picks the notification kind: 11 sends
            // AskLicense and any other value sends AskBroad. The two branches are otherwise
            // identical.
            if (_LiveMonitorIdx == 11)
            {
                // The clients are called one after another on a new thread, so the handler may
                // return before any client is notified. data is fully filled before the thread
                // starts, and every client call shares that one object.
                Thread shutdown = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClNetworkErrorNty");
                    foreach (IClient cl in ServerImpl.Clients)
                    {
                        cl.ClNetworkErrorNty(data, ClNetworkErrorNtyData.NetworkErrorType.AskLicense);
                    }
                });

                shutdown.Start();
            }
            else
            {
                Thread shutdown = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClNetworkErrorNty");
                    foreach (IClient cl in ServerImpl.Clients)
                    {
                        cl.ClNetworkErrorNty(data, ClNetworkErrorNtyData.NetworkErrorType.AskBroad);
                    }
                });

                shutdown.Start();
            }
        }

        #endregion

        #region ハードウェアエラー受信

        /// <summary>
        /// ハードウェアエラー受信
        /// </summary>
        public void HardwareErrorEventHandler(object sender, HardwareErrorEventArgs e)
        {
            // ハードウェアエラーを送信するデータ作成
            ClHardwareErrorNtyData data = new ClHardwareErrorNtyData();

            // Same pattern as the network handler but without touching the image area; e.Message
            // goes into messageID and CameraState is stored as its integer value.
            data.occurTime = e.Date.Gmt;
            data.timeZone = e.Date.TimeZone;
            data.summertime = e.Date.Summertime;
            data.equipmentID = e.EquipmentId;
            data.cameraId = e.CameraId;
            data.messageID = e.Message;
            data.CameraConState = (int)e.CameraState;

            // Index 11 again selects AskLicense and any other index AskBroad, with each client in
            // ServerImpl.Clients called in turn on a new thread.
            if (_LiveMonitorIdx == 11)
            {
                Thread shutdown = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClHardwareErrorNty");
                    foreach (IClient cl in ServerImpl.Clients)
                    {
                        cl.ClHardwareErrorNty(data, ClHardwareErrorNtyData.HardwareErrorType.AskLicense);
                    }
                });

                shutdown.Start();
            }
            else
            {
                Thread shutdown = new Thread(() =>
                {
                    APLog.SeqArrowLiveIpToOpe("ClHardwareErrorNty");
                    foreach (IClient cl in ServerImpl.Clients)
                    {
                        cl.ClHardwareErrorNty(data, ClHardwareErrorNtyData.HardwareErrorType.AskBroad);
                    }
                });

                shutdown.Start();
            }
        }

        #endregion

        #region マイクステータス受信

        /// <summary>
        /// 音声アイコンステータス更新
        /// </summary>
        private void SetSoundIcon(ref ClGetStatusNtyData res, int soundState)
        {
            // Only 0 means sound off; any other value, negative ones included, selects SoundOn.
            // res is passed by ref, so the change reaches the caller's variable even if
            // ClGetStatusNtyData is a struct.
            if (soundState == 0)
            {
                res.soundStateNtyData = ClSoundStateNtyData.SoundType.SoundOff;
            }
            else
            {
                res.soundStateNtyData = ClSoundStateNtyData.SoundType.SoundOn;
            }
        }

        #endregion
    }
}
