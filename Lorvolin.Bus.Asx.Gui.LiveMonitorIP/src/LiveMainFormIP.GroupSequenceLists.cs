/*
 * Builds the live monitor's camera-group and sequence drop-down menus from database records,
 * filtered by the logged-on user's permissions, camera partition, license options and
 * privacy-guard settings, and keeps the fish-eye sub-window's saved position and smooth-moving
 * state up to date. SetGroupList fills the group menu with the user's individual groups first,
 * then a separator, then the shared groups; SetSequenceList fills the sequence menu the same way.
 * Both add a disabled placeholder when nothing qualifies. SetSeqImageInfoDictionary turns the
 * selected sequence item (_sequenceListMenuItem) into per-step arrays of ImageAreaUC.ImageInfo.
 * The fish-eye form, its refresh timer and the two smooth-moving counters form shared state: the
 * timer handler updates it, and the close handler resets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.Collections.ObjectModel;
using ASDBRemoteObject = Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// LiveMonitor画面クラス
    /// </summary>
    public partial class LiveMainFormIP : System.Windows.Forms.Form
    {
        #region _fishEyeForm_FormClosed
        /// <summary>
        /// _fishEyeForm終了イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _fishEyeForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Runs when the fish-eye window closes. It saves the window's position and image size,
            // stops the refresh timer, releases the form and resets the smooth-moving counters, so
            // the next fish-eye window starts from a clean state.
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Info, "_fishEyeForm_FormClosed()");
            // Location and image size are read before Dispose below, while the form is still
            // usable. They are then written to the maintenance data for this live monitor index.
            MaintenanceData.Instance.FishEyeFormWindowPoint = _fishEyeForm.Location;
            MaintenanceData.Instance.FishEyeFormImageSize = _fishEyeForm.ImageAreaSizeCurrent;
            MaintenanceData.Instance.WriteMaintenanceData(_LiveMonitorIdx);
            // Stops the refresh timer. tmrImageUpdate_Tick also checks _fishEyeForm for null, so a
            // tick that fires after this point does nothing.
            tmrImageUpdate.Enabled = false;
            _fishEyeForm.Dispose();
            // Clears the reference so the null checks elsewhere in this class treat the fish-eye
            // window as closed.
            _fishEyeForm = null;
            // Both counters go back to zero so countdowns left over from this window cannot carry
            // into a newly opened one.
            _fisheyeSmoothMovingFlag = 0;
            _fisheyeSmoothMovingTimeoutCount = 0;
            // Returns focus to the main live monitor form after the sub-window is gone.
            Activate();
        }
        #endregion

        #region tmrImageUpdate_Tick
        /// <summary>
        /// 画像更新タイマー処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrImageUpdate_Tick(object sender, EventArgs e)
        {
            // Handles one refresh cycle of the fish-eye window. It counts down the smooth-moving
            // counters, persists the window geometry and updates the fish-eye control.
            APLog.Print("LiveMainFormIP", APLog.LogLevel.Info, "★★★tmrImageUpdate_Tick()");
            // The timer is disabled first and re-enabled only at the end of the fish-eye branch.
            // One cycle's work therefore never overlaps the next, and once the form is gone the
            // timer stays off.
            tmrImageUpdate.Enabled = false;

            if (_fishEyeForm != null)
            {
                // _fisheyeSmoothMovingFlag drops by one per tick and stops at zero; it never goes
                // negative here.
                if (_fisheyeSmoothMovingFlag > 0)
                {
                    _fisheyeSmoothMovingFlag--;
                }
                // Timeout countdown. Starting from 3 with the area still moving, the counter reads
                // 2, 1 and then 0 on the third tick, and smooth moving is then switched off.
                if (_fisheyeSmoothMovingTimeoutCount > 0)
                {
                    _fisheyeSmoothMovingTimeoutCount--;
                    // If the image area no longer reports smooth moving for the selected position,
                    // the counter is zeroed at once. No forced stop is sent in that case.
                    if (!uiaImageArea.GetFishEyeSmoothMoving(uiaImageArea.SelectPositon))
                    {
                        //実際の値とフラグが食い違っているため値を初期化
                        _fisheyeSmoothMovingTimeoutCount = 0;
                    }
                    else if (_fisheyeSmoothMovingTimeoutCount == 0)
                    {
                        //滑らかに移動中で魚眼カメラをアプリケーションが止め忘れているのでタイムアウトで止める
                        uiaImageArea.SetFishEyeSmoothMoving(uiaImageArea.SelectPositon, false);
                    }
                }
                // The geometry is saved on every tick, not only on close, so the stored position
                // follows the window while it is open.
                MaintenanceData.Instance.FishEyeFormWindowPoint = _fishEyeForm.Location;
                MaintenanceData.Instance.FishEyeFormImageSize = _fishEyeForm.ImageAreaSizeCurrent;
                MaintenanceData.Instance.WriteMaintenanceData(_LiveMonitorIdx);
                UpdateFishEyeControl(true);
                // The interval is applied again each cycle, so a change to
                // _fishEyeFormUpdateInterval takes effect from the next tick.
                tmrImageUpdate.Interval = _fishEyeFormUpdateInterval;
                tmrImageUpdate.Enabled = true;
            }
        }
        #endregion

        #region SetGroupList
        /// <summary>
        /// グループリスト設定
        /// </summary>
        private void SetGroupList()
        {
            // Fills mnuGroupChangToolStripMenuItem. Items are added to whatever the drop-down
            // already holds; nothing is cleared here.
            APLog.Print("TRACE", APLog.LogLevel.Info, "LiveMainFormIP.SetGroupList()");
            // ログオンユーザ編集権限取得チェック
            CommandInfo command;
            // The camera-group permission decides whether any group items are built. Without it,
            // only the "none" placeholder can be added at the end.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAGROUP,
                null, out command);
            if (command != null &&
                command.CommandStatus == CommandStatus.Permit)
            {
                // 編集可能なカメラリストを取得
                Collection<int> enableCameraGroupList = null;
                UserDataModel userInfo = null;
                // Loads the user record. Its AdminFlag decides whether groups are filtered, and
                // its IndividualGroupSetting decides whether personal groups are listed.
                ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                // For a group administrator, enableCameraGroupList stays null, and null means
                // every shared group is allowed below.
                if (userInfo.AdminFlag != (int)SettingData.GroupType.GroupAdmin)
                {
                    Collection<UserSettingDataModel> userSettingDataModel = null;
                    // The user list is requested with the "MaxUser" constant as its size limit. If
                    // the call does not return NORMAL, the filter also stays null.
                    if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserList(ref userSettingDataModel,
                        ConstantManager.Instance.GetAsInt("MaxUser")) == (int)DBConnect.DB_RESULT_STATUS.NORMAL)
                    {
                        // First requires the logged-on user to appear in the returned list.
                        UserSettingDataModel data = userSettingDataModel.Where(x => x.UserSeq == userInfo.UserSeq).First();
                        // The partial list GroupPartInfo is used only when the user is not enabled
                        // for all groups; otherwise the filter stays null.
                        if (data.AllGroupEnabledFlag == false)
                        {
                            enableCameraGroupList = data.GroupPartInfo;
                        }
                    }
                }

                //個別メニューリスト作成
                if (userInfo.IndividualGroupSetting == (int)SettingData.IndGroupType.Enable)
                {
                    Collection<IndividualGroupModel> indGroupList = null;
                    ASDBRemoteObject.ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(PermissionController.Instance.LogOnUserInfo.UserSeq, ref indGroupList);
                    foreach (CameraGroupModel groupData in indGroupList.OrderBy(x => x.Order))
                    {
                        // groupCount is the screen count after GetScreenCount. Groups with more
                        // than 16 screens are listed only when the OverSixteen option is licensed.
                        int groupCount = GetScreenCount(groupData.ScreenCount);
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OverSixteen) || groupCount <= 16)
                        {
                            // アイテムセット作成
                            int[] equipmentId = new int[groupData.ScreenCount];
                            int[] equipmentType = new int[groupData.ScreenCount];
                            string[] equipmentName = new string[groupData.ScreenCount];
                            int[] cameraId = new int[groupData.ScreenCount];
                            int[] cameraChannel = new int[groupData.ScreenCount];
                            string[] cameraName = new string[groupData.ScreenCount];
                            bool includedFlg = false;   //カテゴリ項目が０件で表示させないようにするためのフラグ
                            int num = 0;                //カメラグループの設定に対する実際に表示するアイテムのインデックス
                            foreach (CameraGroupDataModel camera in groupData.CameraGroupData)
                            {
                                // If groupCount exceeds _liveMaxScreenNumber, no slot is filled
                                // but num still advances. includedFlg then never becomes true, so
                                // the group gets no menu item.
                                if (groupCount <= _liveMaxScreenNumber)
                                {
                                    // Both partition checks must pass: the equipment ID under key
                                    // 0 and the camera ID under key 1. Otherwise the slot is
                                    // explicitly blanked in the else branch.
                                    if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, camera.EquipmentId) &&
                                        PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId))
                                    {
                                        // 機器情報取得
                                        // 機器情報取得編集権限取得チェック
                                        CommandInfo equipmentInfoCommand;
                                        // This permission is queried for each camera. If it is
                                        // denied or the equipment lookup fails, the slot keeps its
                                        // default zero and null values, but includedFlg is still
                                        // set below.
                                        PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO,
                                            null, out equipmentInfoCommand);
                                        if (equipmentInfoCommand != null &&
                                            equipmentInfoCommand.CommandStatus == CommandStatus.Permit)
                                        {
                                            EquipmentModel equipment = null;
                                            if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentInfo(camera.EquipmentId, ref equipment) == (int)DBConnect.DB_RESULT_STATUS.NORMAL)
                                            {
                                                //VIカメラ表示権限チェック
                                                if (equipment.CatalogName == "VI"
                                                    && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VIModule))
                                                {
                                                    //表示させないようにして次のカテゴリへ
                                                    num++;
                                                    continue;
                                                }

                                                //プライバシーガードカメラ表示権限チェック
                                                CameraModel cam_info = null;
                                                // The camera record is looked up without checking
                                                // the result; a null cam_info simply fails the
                                                // privacy-guard test below.
                                                ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(camera.CameraId, ref cam_info);
                                                // The privacy-guard rule applies in two cases: on
                                                // the N300 lineup when the user lacks the
                                                // "aiPrivacyGuard" command category, or on the N290
                                                // lineup when AiPrivacyGuardOffDisplay is
                                                // NotDisplayOn.
                                                if (((Equipment.LineType)ConstantManager.Lineup == Equipment.LineType.N300 &&
                                                    !PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                                                    ||
                                                    ((Equipment.LineType)ConstantManager.Lineup == Equipment.LineType.N290 &&
                                                    SettingData.Instance.AiPrivacyGuardOffDisplay == (int)SettingData.AiPrivacyGuardOffDisplayValue.NotDisplayOn))
                                                {
                                                    // Under that rule, a camera is hidden only when its
                                                    // equipment type is Both and the camera has AI
                                                    // privacy guard set to Use.
                                                    if (equipment.EquipmentType == (int)Equipment.EquipmentType.Both &&
                                                        (cam_info != null && cam_info.AIPrivacyGuard == (int)CameraModel.AiPrivcyGuardType.Use))
                                                    {
                                                        //表示させないようにして次のカテゴリへ
                                                        num++;
                                                        continue;
                                                    }
                                                }

                                                //表示可能なカメラであれば
                                                cameraId[num] = camera.CameraId;
                                                cameraChannel[num] = camera.ChannelId;
                                                equipmentId[num] = camera.EquipmentId;
                                                cameraName[num] = camera.CameraName;
                                                equipmentName[num] = equipment.EquipmentName;
                                                equipmentType[num] = equipment.EquipmentType;
                                            }
                                        }
                                        // Marks the group as having at least one camera inside the
                                        // user's partition, even when the equipment details could
                                        // not be filled.
                                        includedFlg = true;
                                    }
                                    else
                                    {
                                        //権限のないカメラは空にする
                                        equipmentId[num] = 0;
                                        equipmentType[num] = 0;
                                        equipmentName[num] = null;
                                        cameraId[num] = 0;
                                        cameraChannel[num] = 0;
                                        cameraName[num] = null;
                                    }
                                }
                                // Advances to the next slot for every camera that did not take one
                                // of the continue paths.
                                num++;
                            }

                            // Groups where no camera passed the partition check get no menu item
                            // at all.
                            if (includedFlg)
                            {
                                // メニュー作成
                                GroupListMenuItem menu = new GroupListMenuItem(equipmentId, equipmentType, equipmentName, cameraId,
                                    cameraChannel, cameraName, groupData.GroupSeq);
                                // WinForms treats a single '&' as a mnemonic marker; doubling it
                                // shows a literal ampersand in the group name.
                                menu.Text = groupData.GroupName.Replace("&", "&&");
                                // CheckOnClick lets the item show a tick when chosen.
                                // ClearsCheckingOfGroupMnue resets these ticks.
                                menu.CheckOnClick = true;
                                menu.Click += new EventHandler(mnuGroupToolStripMenuItem_Click);
                                mnuGroupChangToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { (System.Windows.Forms.ToolStripItem)menu });
                            }
                        }
                    }
                    //区切り線を追加
                    if(mnuGroupChangToolStripMenuItem.DropDownItems.Count > 0)
                    {
                        System.Windows.Forms.ToolStripSeparator separator = new System.Windows.Forms.ToolStripSeparator();
                        // The separator's height is set to 3 to keep it compact.
                        separator.Height = 3;//幅をある程度詰める
                        mnuGroupChangToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { separator });
                    }                                        
                }
                
                // Records the item count after the individual section and separator. The shared
                // groups start at this index, and the count is compared again after they are
                // added.
                int groupMenuNum = mnuGroupChangToolStripMenuItem.DropDownItems.Count;    //グループメニューリストの始まりのインデックス
                
                // カメラグループリスト取得
                Collection<CameraGroupModel> cameraGroupList = new Collection<CameraGroupModel>();
                // Loads the shared camera groups. If the call fails, no shared items are added and
                // the separator check below removes the trailing separator.
                if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetGroupList(ref cameraGroupList) == (int)DBConnect.DB_RESULT_STATUS.NORMAL)
                {
                    // カメラグループリスト分メニューに追加
                    foreach (CameraGroupModel groupData in cameraGroupList)
                    {
                        // A null filter admits every group; otherwise only groups whose GroupSeq
                        // is in the user's partial list are shown.
                        if(enableCameraGroupList == null ||enableCameraGroupList.Contains(groupData.GroupSeq))
                        {
                            // From here on the per-group build repeats the individual-group logic:
                            // license and screen limits, partition check, VI and privacy-guard
                            // hiding, and slot alignment by num.
                            Int32 groupCount = groupData.ScreenCount;
                            groupCount = GetScreenCount(groupCount);
                            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OverSixteen) || groupCount <= 16)
                            {
                                // アイテムセット作成
                                int[] equipmentId = new int[groupData.ScreenCount];
                                int[] equipmentType = new int[groupData.ScreenCount];
                                string[] equipmentName = new string[groupData.ScreenCount];
                                int[] cameraId = new int[groupData.ScreenCount];
                                int[] cameraChannel = new int[groupData.ScreenCount];
                                string[] cameraName = new string[groupData.ScreenCount];
                                bool includedFlg = false;   //カテゴリ項目が０件で表示させないようにするためのフラグ
                                int num = 0;                //カメラグループの設定に対する実際に表示するアイテムのインデックス
                                foreach (CameraGroupDataModel camera in groupData.CameraGroupData)
                                {
                                    // As above, groups larger than _liveMaxScreenNumber advance
                                    // num without ever setting includedFlg.
                                    if (groupCount <= _liveMaxScreenNumber)
                                    {
                                        if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0, camera.EquipmentId) &&
                                            PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId))
                                        {
                                            // 機器情報取得
                                            // 機器情報取得編集権限取得チェック
                                            CommandInfo equipmentInfoCommand;
                                            PermissionController.Instance.QueryCommand(COMMAND_TYPE_EQUIPMENTINFO,
                                                null, out equipmentInfoCommand);
                                            if (equipmentInfoCommand != null &&
                                                equipmentInfoCommand.CommandStatus == CommandStatus.Permit)
                                            {
                                                EquipmentModel equipment = null;
                                                if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentInfo(camera.EquipmentId, ref equipment) == (int)DBConnect.DB_RESULT_STATUS.NORMAL)
                                                {
                                                    //VIカメラ表示権限チェック
                                                    if (equipment.CatalogName == "VI"
                                                        && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VIModule))
                                                    {
                                                        //表示させないようにして次のカテゴリへ
                                                        num++;
                                                        continue;
                                                    }
                                                    //プライバシーガードカメラ表示権限チェック
                                                    CameraModel cam_info = null;
                                                    ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(camera.CameraId, ref cam_info);
                                                    if (((Equipment.LineType)ConstantManager.Lineup == Equipment.LineType.N300 &&
                                                        !PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                                                        ||
                                                        ((Equipment.LineType)ConstantManager.Lineup == Equipment.LineType.N290 &&
                                                        SettingData.Instance.AiPrivacyGuardOffDisplay == (int)SettingData.AiPrivacyGuardOffDisplayValue.NotDisplayOn))
                                                    {
                                                        if (equipment.EquipmentType == (int)Equipment.EquipmentType.Both &&
                                                            (cam_info != null && cam_info.AIPrivacyGuard == (int)CameraModel.AiPrivcyGuardType.Use))
                                                        {
                                                            //表示させないようにして次のカテゴリへ
                                                            num++;
                                                            continue;
                                                        }
                                                    }

                                                    //表示可能なカメラであれば
                                                    cameraId[num] = camera.CameraId;
                                                    cameraChannel[num] = camera.ChannelId;
                                                    equipmentId[num] = camera.EquipmentId;
                                                    cameraName[num] = camera.CameraName;
                                                    equipmentName[num] = equipment.EquipmentName;
                                                    equipmentType[num] = equipment.EquipmentType;

                                                }
                                            }
                                            // A single permitted camera is enough to give the
                                            // group a menu item.
                                            includedFlg = true;
                                        }
                                        else
                                        {
                                            //権限のないカメラは空にする
                                            equipmentId[num] = 0;
                                            equipmentType[num] = 0;
                                            equipmentName[num] = null;
                                            cameraId[num] = 0;
                                            cameraChannel[num] = 0;
                                            cameraName[num] = null;
                                        }
                                    }
                                    num++;
                                }

                                // Only groups with at least one permitted camera reach the menu.
                                if (includedFlg)
                                {
                                    // メニュー作成
                                    GroupListMenuItem menu = new GroupListMenuItem(equipmentId, equipmentType, equipmentName, cameraId,
                                        cameraChannel, cameraName, groupData.GroupSeq);
                                    // The ampersand is doubled so it shows literally instead of
                                    // acting as a mnemonic.
                                    menu.Text = groupData.GroupName.Replace("&", "&&");
                                    menu.CheckOnClick = true;
                                    menu.Click += new EventHandler(mnuGroupToolStripMenuItem_Click);
                                    mnuGroupChangToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { menu });
                                }
                            }
                        }
                    }
                }

                //カメラグループメニューリストの件数に変化が無い（項目が追加されず個別項目名だけ）ならカテゴリ線を消す
                if(groupMenuNum != 0 && groupMenuNum == mnuGroupChangToolStripMenuItem.DropDownItems.Count)
                {
                    mnuGroupChangToolStripMenuItem.DropDownItems.RemoveAt(mnuGroupChangToolStripMenuItem.DropDownItems.Count-1);
                }
            }

            // 「なし」メニュー追加
            if (mnuGroupChangToolStripMenuItem.DropDownItems.Count == 0)
            {
                ToolStripMenuItem notingMenu = new ToolStripMenuItem();
                // The placeholder text comes from the form's localized resource lookup under the
                // key LIV_MNU_NOTING.
                notingMenu.Text = LocRM.GetString("LIV_MNU_NOTING");
                notingMenu.Enabled = false;
                mnuGroupChangToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { notingMenu });
            }
        }
        #endregion

        #region SetSequenceList
        /// <summary>
        /// シーケンスリスト設定
        /// </summary>
        private void SetSequenceList()
        {
            // Fills mnuSequenceChangToolStripMenuItem, appending to its existing items. Sequence
            // steps the user may not see are pruned from each item before it is added.
            APLog.Print("TRACE", APLog.LogLevel.Info, "LiveMainFormIP.SetSequenceList()");
            
            CommandInfo command;
            // Without the sequence-list permission, only the "none" placeholder can be added.
            PermissionController.Instance.QueryCommand(COMMAND_TYPE_SEQUENCELIST,
                null, out command);
            if (command != null &&
                command.CommandStatus == CommandStatus.Permit)
            {
                // 編集可能なカメラリストを取得
                Collection<int> enableCameraGroupList = null;
                Collection<int> enableCameraSequenceList = null;
                UserDataModel userInfo = null;
                ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
                // Non-administrators may be limited in two independent ways: a group filter and a
                // sequence filter. In both, null means no restriction.
                if (userInfo.AdminFlag != (int)SettingData.GroupType.GroupAdmin)
                {
                    Collection<UserSettingDataModel> userSettingDataModel = null;
                    if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserList(ref userSettingDataModel,
                        ConstantManager.Instance.GetAsInt("MaxUser")) == (int)DBConnect.DB_RESULT_STATUS.NORMAL)
                    {
                        // First requires the logged-on user to be present in the returned user
                        // list.
                        UserSettingDataModel data = userSettingDataModel.Where(x => x.UserSeq == userInfo.UserSeq).First();
                        if (data.AllGroupEnabledFlag == false)
                        {
                            enableCameraGroupList = data.GroupPartInfo;
                        }
                        // The sequence filter comes from SequencePartInfo and is set only when the
                        // user is not enabled for all sequences.
                        if (data.AllSequenceEnabledFlag == false)
                        {
                            enableCameraSequenceList = data.SequencePartInfo;
                        }
                    }
                }

                // カメラシーケンスリスト取得
                Collection<SequenceListModel> cameraSequenceList = new Collection<SequenceListModel>();
                // Menu building runs only when the lookup returns NORMAL and at least one sequence
                // exists.
                if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetSequenceList(ref cameraSequenceList)
                    == (int)DBConnect.DB_RESULT_STATUS.NORMAL
                    && cameraSequenceList.Count > 0)
                {
                    // カメラシーケンスリスト分メニューに追加
                    foreach (SequenceListModel sequenceData in cameraSequenceList)
                    {
                        // Sequences outside the user's sequence filter are skipped entirely.
                        if (enableCameraSequenceList == null || enableCameraSequenceList.Contains(sequenceData.SequenceSeq))
                        {
                            bool popFlag = false;
                            
                            //SequenceListMenuItemの作成を移行
                            SequenceListMenuItem sequenceMenuItem = new SequenceListMenuItem(sequenceData.SequenceSeq, sequenceData.SeqCameraGroupData);
                            
                            // グループ
                            for (Int32 idxGroup = sequenceMenuItem.SeqCameraGroupData.Count - 1; idxGroup >= 0; idxGroup--)
                            {
                                // popFlag is reset for each step. It is always set together with
                                // isCameraExist, so a step is kept only if at least one camera in
                                // it ends with a nonzero CameraId.
                                popFlag = false;
                                // カメラ
                                bool isCameraExist = false;
                                for (Int32 idxCamera = sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData.Count - 1; idxCamera >= 0; idxCamera--)
                                {
                                    // The group filter is checked inside the camera loop. If the
                                    // step's group is not allowed, no camera counts and the whole
                                    // step is removed below.
                                    if (enableCameraGroupList == null || enableCameraGroupList.Contains(sequenceMenuItem.SeqCameraGroupData[idxGroup].GroupSeq))
                                    {
                                        // Parsed as count <= max and ((OverSixteen and
                                        // IsOverSixteenSequnece == 1) or count <= 16). For
                                        // example, with 25 cameras and a maximum of 25, the step
                                        // passes only when the option is licensed and the setting
                                        // is 1.
                                        if ((sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData.Count <= _liveMaxScreenNumber)
                                            && ((ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.OverSixteen)) &&
                                            (ConstantManager.Instance.GetAsInt("IsOverSixteenSequnece") == 1) ||
                                            (sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData.Count <= 16)))
                                        {
                                            // カメラチェック
                                            if (!PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(0,
                                                sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].EquipmentId) ||
                                                !PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraId))
                                            {
                                                // A failing camera is blanked by zeroing every
                                                // identifying field in place, so the step keeps its
                                                // length and camera order.
                                                sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraId = 0;
                                                sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraName = "";
                                                sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CompressType = 0;
                                                sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].ChannelId = 0;
                                                sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].EquipmentId = 0;
                                                sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].GroupInfoSeq = 0;
                                                sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].GroupSeq = 0;
                                                sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CatalogName = "";
                                            }

                                            // Blanked cameras have EquipmentId 0 and skip the
                                            // equipment checks.
                                            if (sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].EquipmentId > 0)
                                            {
                                                // Equipment data here comes from the class's
                                                // getEquipmentModelInfo helper, not from a direct
                                                // database call as in SetGroupList.
                                                EquipmentModel equipment = getEquipmentModelInfo(sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].EquipmentId);

                                                //VIカメラ表示権限チェック
                                                if (equipment.CatalogName == "VI"
                                                    && !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VIModule))
                                                {
                                                    sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraId = 0;
                                                    sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraName = "";
                                                    sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CompressType = 0;
                                                    sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].ChannelId = 0;
                                                    sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].EquipmentId = 0;
                                                    sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].GroupInfoSeq = 0;
                                                    sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].GroupSeq = 0;
                                                    sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CatalogName = "";
                                                }

                                                // The privacy-guard check runs only if the camera
                                                // survived the VI check, because the VI blanking
                                                // sets CameraId to 0.
                                                if (sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraId > 0)
                                                {
                                                    //プライバシーガードカメラ表示権限チェック
                                                    CameraModel cam_info = null;
                                                    ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraId, ref cam_info);
                                                    // Same lineup-dependent rule as in SetGroupList:
                                                    // N300 without the "aiPrivacyGuard" category, or
                                                    // N290 with NotDisplayOn.
                                                    if (((Equipment.LineType)ConstantManager.Lineup == Equipment.LineType.N300 &&
                                                        !PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                                                        ||
                                                        ((Equipment.LineType)ConstantManager.Lineup == Equipment.LineType.N290 &&
                                                        SettingData.Instance.AiPrivacyGuardOffDisplay == (int)SettingData.AiPrivacyGuardOffDisplayValue.NotDisplayOn))
                                                    {
                                                        // Only cameras whose equipment type is Both and
                                                        // whose privacy guard is set to Use are blanked.
                                                        if (equipment.EquipmentType == (int)Equipment.EquipmentType.Both &&
                                                            (cam_info != null && cam_info.AIPrivacyGuard == (int)CameraModel.AiPrivcyGuardType.Use))
                                                        {
                                                            sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraId = 0;
                                                            sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraName = "";
                                                            sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CompressType = 0;
                                                            sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].ChannelId = 0;
                                                            sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].EquipmentId = 0;
                                                            sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].GroupInfoSeq = 0;
                                                            sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].GroupSeq = 0;
                                                            sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CatalogName = "";
                                                        }
                                                    }
                                                }
                                            }

                                            // Any camera still holding a nonzero CameraId after
                                            // all checks keeps its step.
                                            if (sequenceMenuItem.SeqCameraGroupData[idxGroup].CameraGroupData[idxCamera].CameraId != 0)
                                            {
                                                popFlag = true;
                                                isCameraExist = true;
                                            }
                                        }
                                    }
                                }
                                // Steps with no visible camera are removed. This includes steps
                                // that were empty to start with, because the camera loop never
                                // runs for them.
                                if (!popFlag && !isCameraExist)
                                {
                                    sequenceMenuItem.SeqCameraGroupData.Remove(sequenceMenuItem.SeqCameraGroupData[idxGroup]);
                                }
                            }

                            
                            // A sequence with no remaining steps is left out of the menu.
                            if (sequenceMenuItem.SeqCameraGroupData.Count != 0)
                            {
                                // メニュー作成
                                sequenceMenuItem.CheckOnClick = true;
                                // Doubling '&' keeps ampersands in sequence names from becoming
                                // mnemonic markers.
                                sequenceMenuItem.Text = sequenceData.SequenceName.Replace("&", "&&");
                                sequenceMenuItem.Click += new EventHandler(mnuSequenceToolStripMenuItem_Click);
                                mnuSequenceChangToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { sequenceMenuItem });
                            }
                        }
                    }
                }
            }

            // 「なし」メニュー追加
            if (mnuSequenceChangToolStripMenuItem.DropDownItems.Count == 0)
            {
                ToolStripMenuItem notingMenu = new ToolStripMenuItem();
                // Shows a disabled placeholder when no sequence was added, using the same
                // localized text as the group menu.
                notingMenu.Text = LocRM.GetString("LIV_MNU_NOTING");
                notingMenu.Enabled = false;
                mnuSequenceChangToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { notingMenu });
            }
        }
        #endregion

        #region SetSeqImageInfoDictionary
        /// <summary>
        /// シーケンス情報ListをDictionaryに変換
        /// </summary>
        private void SetSeqImageInfoDictionary()
        {
            // Rebuilds the lookup from scratch for the current _sequenceListMenuItem. Each key is
            // a step index (0 to step count minus 1), and each value holds one ImageInfo per
            // camera in that step, in the same order.
            SeqImageInfoDictionary.Clear();
            for (int idxItem = 0; idxItem < _sequenceListMenuItem.SeqCameraGroupData.Count; idxItem++)
            {
                int idxCamera = 0;
                // The array has exactly one entry per camera, including cameras blanked by
                // SetSequenceList, so screen positions match the step layout.
                var items = new ImageAreaUC.ImageInfo[_sequenceListMenuItem.SeqCameraGroupData[idxItem].CameraGroupData.Count];
                foreach (var cam in _sequenceListMenuItem.SeqCameraGroupData[idxItem].CameraGroupData)
                {
                    items[idxCamera].equipmentID = cam.EquipmentId;
                    items[idxCamera].cameraID = cam.CameraId;
                    items[idxCamera].cameraCH = cam.ChannelId;
                    items[idxCamera].cameraName = cam.CameraName;
                    // Every entry is marked with COMMAND_TYPE_LIVE.
                    items[idxCamera].type = COMMAND_TYPE_LIVE;
                    // Blanked cameras (EquipmentId 0) get an empty equipment name, type 0 and an
                    // empty icon type, with no database lookup.
                    if (cam.EquipmentId != 0)
                    {
                        EquipmentModel equipment = null;
                        // If the equipment lookup fails, the name and type fall back to "" and 0,
                        // but the icon type is still read from EquipmentManager.
                        if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentInfo(cam.EquipmentId, ref equipment) == (int)DBConnect.DB_RESULT_STATUS.NORMAL)
                        {
                            items[idxCamera].equipmentName = equipment.EquipmentName;
                            items[idxCamera].equipmentType = equipment.EquipmentType;
                        }
                        else
                        {
                            items[idxCamera].equipmentName = "";
                            items[idxCamera].equipmentType = 0;
                        }
                        items[idxCamera].iconType = EquipmentManager.Instance.GetInfo(cam.EquipmentId, "IconType", null);
                    }
                    else
                    {
                        items[idxCamera].equipmentName = "";
                        items[idxCamera].equipmentType = 0;
                        items[idxCamera].iconType = "";
                    }
                    // getTarget is filled only for cameras with a nonzero ID whose lookup returns
                    // NORMAL; otherwise the entry keeps the array's default value.
                    if (items[idxCamera].cameraID != 0)
                    {
                        CameraModel camData = null;
                        if (ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(items[idxCamera].cameraID, ref camData) == (int)DBConnect.DB_RESULT_STATUS.NORMAL)                        
                        {
                            items[idxCamera].getTarget = camData.GetTarget;  
                        }
                    }
                    idxCamera++;
                }

                // The dictionary was cleared at the start and each step index is added once, so
                // Add never meets a duplicate key.
                SeqImageInfoDictionary.Add(idxItem, items);
            }
        }
        #endregion

        #region ClearsCheckingOfGroupMnue
        /// <summary>
        /// グループメニューのチェックを全てクリアする
        /// </summary>
        private void ClearsCheckingOfGroupMnue()
        {
            APLog.Print("TRACE", APLog.LogLevel.Info, "LiveMainFormIP.ClearsCheckingOfGroupMnue()");
            // Separators are filtered out first, because the group menu can contain a
            // ToolStripSeparator and casting one to ToolStripMenuItem would throw.
            foreach (ToolStripItem item in mnuGroupChangToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Where(x => x.GetType() != typeof(System.Windows.Forms.ToolStripSeparator)))
            {
                ((ToolStripMenuItem)item).Checked = false;
            }
        }
        #endregion

        #region ClearsCheckingOfGroupSequence
        /// <summary>
        /// シーケンスメニューのチェックを全てクリアする
        /// </summary>
        private void ClearsCheckingOfGroupSequence()
        {
            APLog.Print("TRACE", APLog.LogLevel.Info, "LiveMainFormIP.ClearsCheckingOfGroupSequence()");
            // Each item is cast directly. In SetSequenceList this menu only receives
            // SequenceListMenuItem entries or the "none" placeholder, never a separator.
            foreach (ToolStripMenuItem item in mnuSequenceChangToolStripMenuItem.DropDownItems)
            {
                item.Checked = false;
            }
        }
        #endregion
    }
}
