/*
 * Builds the per-area image descriptions for a display command, either from an HTTP command that
 * carries several camera positions or from a plugin command that names one camera. Each builder
 * first resolves cameras and equipment through ASDBRemoteObjectWrapper into a small per-pane
 * table. It then walks all 64 full-screen areas, maps each area to a pane with
 * fullAreaNoToGroupLayoutNo, and writes the result into the shared _G._areaInfo table. Selected
 * fields are then copied back out of that table into the returned list. Because the returned
 * geometry is read from _G._areaInfo, sizes and positions must already be stored there before
 * these builders run. The two GetScreenCount overloads convert between plain pane counts and
 * layout type codes, and GetCameraSelectDisplay reads a display flag from the registry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using P = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

using Porter = Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using CameraModel = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.CameraModel;
using EquipmentModel = Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.EquipmentModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    using System.Linq;
    using System.Windows.Controls.Primitives;
    using Lorvolin.Bus.Asx.FW;
    using Lorvolin.Bus.Asx.FW.Account;
    using Lorvolin.Bus.Asx.FW.DateLib;
    using Lorvolin.Bus.Asx.FW.Equipments;
    using Lorvolin.Bus.Asx.FW.HttpCommandLib;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
    using Lorvolin.Bus.Asx.Logic.Equipments;
    using Lorvolin.Bus.Asx.Logic.Equipments.Common;
    using Lorvolin.Bus.Asx.Logic.RegistryRemoteObject;
    using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
    using static App;

    /// <summary> ImageAreaUCのコントロールロジック </summary>
    public partial class DisplayControl : WcfCall
    {
        /// <summary>
        /// Resolves one camera per pane of the command (e.ScreenCount panes) and returns one
        /// ImageAreaInfoData per full-screen area, 64 in all, because each pass of the second loop
        /// appends exactly one entry. unavailableAICameraFind becomes true when at least one
        /// resolved camera is hidden by the AI privacy guard rule below, and stays false otherwise,
        /// including when no lookup succeeds.
        /// </summary>
        public List<ImageAreaInfoData> GetImageInfoFromHttpCommand(HttpCommandEventArgs e, out bool unavailableAICameraFind)
        {
            List<ImageAreaInfoData> ret = new List<ImageAreaInfoData>();
            // Per-pane staging table indexed by pane number 0..ScreenCount-1; the first loop
            // writes every slot whatever the lookup result, and the second loop reads it through
            // groupNo.
            P.ImageAreaUC.ImageInfo[] tmpInfo = new P.ImageAreaUC.ImageInfo[e.ScreenCount];
            // Assigned before the loop so the out parameter has a value even when ScreenCount is 0
            // and the loop never runs.
            unavailableAICameraFind = false;
            // export(nvr) camera info
            for (int index = 0; index < e.ScreenCount; index++)
            {
                // Stays null unless the lookup succeeds; camera is only dereferenced inside the
                // result == 0 branch.
                CameraModel camera = null;
                int result = -1;

                // On ASM290 the pane index is used directly as an index into e.PosInfo, so PosInfo
                // must hold at least ScreenCount entries in pane order, and the controller camera
                // table is queried; other lineups search PosInfo by its 1-based position field and
                // query external camera info.
                if (ConstantManager.Lineup == ConstantManager.LineupType.ASM290)
                {
                    result = ASDBRemoteObjectWrapper.GetControllerCameraInfo(e.PosInfo[index].camereNo, ref camera);
                }
                else
                {
                    // Stays 0 when no PosInfo entry has position index + 1, and that 0 is still
                    // passed to the lookup. Example: for index 2 the loop takes the first entry
                    // whose position is 3; any later entry with the same position is ignored
                    // because of the break.
                    int cameraId = 0;
                    foreach (PosInfo cPos in e.PosInfo)
                    {
                        if (cPos.position == (index + 1))
                        {
                            cameraId = cPos.camereNo;
                            break;
                        }
                    }
                    result = ASDBRemoteObjectWrapper.GetExternalCameraInfo(cameraId, ref camera);
                }

                // A result of 0 counts as success; any other value gives a blank pane.
                if (0 == result)
                {
                    // Cleared only by the privacy guard rule below; the pane is then blanked even
                    // when the user's camera partition allows the camera.
                    bool AiPrivacyGuardOffActive = true;
                    // && binds tighter than ||, so the rule applies on ASM300 when the user lacks
                    // the aiPrivacyGuard command category, or on ASM290 when the
                    // AiPrivacyGuardOffDisplay registry value is 0.
                    if (ConstantManager.Lineup == ConstantManager.LineupType.ASM300 && !PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard")
                        || ConstantManager.Lineup == ConstantManager.LineupType.ASM290 && RegistryAssistant.Instance.AiPrivacyGuardOffDisplay == 0)
                    {

                        // Within that rule a camera is hidden only when its equipment type is 0
                        // and its AIPrivacyGuard flag is 1; hiding it also reports the fact to the
                        // caller through unavailableAICameraFind.
                        if (DisplayControl.GetEquipmentType(camera.EquipmentId) == 0 &&
                            camera.AIPrivacyGuard == 1) //安全アプリ録画用AI PG「AIモニターへの透過出力」(Studio)
                        {
                            AiPrivacyGuardOffActive = false;
                            unavailableAICameraFind = true;
                        }
                    }
                    // The camera must also be in the logged-on user's enabled camera partition; if
                    // either check fails, the pane falls through to the blank entry.
                    if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, camera.CameraId) && AiPrivacyGuardOffActive)
                    {
                        EquipmentModel equipment = null;
                        ASDBRemoteObjectWrapper.GetEquipmentInfo(camera.EquipmentId, ref equipment);
                        // Equipment ID and name come from the equipment record looked up by the
                        // camera's EquipmentId; ID, channel and name come from the camera record.
                        tmpInfo[index].equipmentID = equipment.EquipmentId;
                        tmpInfo[index].equipmentName = equipment.EquipmentName;
                        tmpInfo[index].cameraID = camera.CameraId;
                        tmpInfo[index].cameraCH = camera.ChannelId;
                        tmpInfo[index].cameraName = camera.CameraName;
                        tmpInfo[index].type = "NW";
                    }
                    else
                    {
                        // Blank pane: the zero IDs mark it as empty, which makes the second loop
                        // skip the equipment and camera lookups for it; type is still "NW", as for
                        // a shown camera.
                        tmpInfo[index].equipmentID = 0;
                        tmpInfo[index].equipmentName = "";
                        tmpInfo[index].cameraID = 0;
                        tmpInfo[index].cameraCH = 0;
                        tmpInfo[index].cameraName = "";
                        tmpInfo[index].type = "NW";
                    }
                }
                else
                {
                    // Same blank entry when the camera lookup itself fails.
                    tmpInfo[index].equipmentID = 0;
                    tmpInfo[index].equipmentName = "";
                    tmpInfo[index].cameraID = 0;
                    tmpInfo[index].cameraCH = 0;
                    tmpInfo[index].cameraName = "";
                    tmpInfo[index].type = "NW";
                }
            }

            // areaOrder maps a pane number to its index among the 64 full-screen areas for the
            // command's JudgeScreenType; it is used below as _areaInfo[areaOrder[groupNo]].
            int[] areaOrder = new ScreenComponent(RegistryAssistant.Instance.OperationMaxScreenNumber).GetAreaNo(e.JudgeScreenType);

            // 64画面情報に転送する。
            // 64画面全領域分回す。
            for (int i = 0; i < 64; i++)
            {
                bool isPgOffCamera = false;
                // Returns the pane that full area i belongs to, or -1 when the layout does not use
                // area i; when isPgOffCamera comes back true, the code below writes and reads the
                // entry at areaOrder[groupNo] instead of at i. The pane count passes through
                // LayoutAssistant.GetScreenCount, not through the overloads in this file.
                int groupNo = fullAreaNoToGroupLayoutNo( LayoutAssistant.GetScreenCount(e.ScreenCount), i, areaOrder, out isPgOffCamera);

                // groupNo indexes tmpInfo, so any value other than -1 must be below e.ScreenCount.
                if (groupNo != -1)
                {
                    // Fresh models for each area, so names and types from a previous area never
                    // carry over.
                    EquipmentModel equipment = new EquipmentModel();
                    CameraModel camera = new CameraModel();

                    // These lookups use the IDs staged in the first loop; their return codes are
                    // not checked, so when an ID is 0 or a lookup does not fill the model, the new
                    // model's own values are stored.
                    if (0 != tmpInfo[groupNo].equipmentID)
                    {
                        ASDBRemoteObjectWrapper.GetEquipmentInfo(tmpInfo[groupNo].equipmentID, ref equipment);
                    }

                    if (0 != tmpInfo[groupNo].cameraID)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(tmpInfo[groupNo].cameraID, ref camera);
                    }
                    // Redirected entry: the pane's data goes into the full area that areaOrder
                    // gives for this pane, so any values of i that map to the same pane with
                    // isPgOffCamera set rewrite the same slot.
                    if (isPgOffCamera == true)
                    {
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.equipmentID = tmpInfo[groupNo].equipmentID;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.equipmentName = equipment.EquipmentName;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.equipmentType = equipment.EquipmentType;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraID = tmpInfo[groupNo].cameraID;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraCH = tmpInfo[groupNo].cameraCH;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraName = camera.CameraName;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.type = "NW";
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.additionImageInfo.alarmMessage = "";
                        // getTarget is reset to 0 first and replaced only when the camera lookup
                        // below succeeds, so an area whose lookup fails reports 0.
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.getTarget = 0;

                        // Equipment ID 0 marks an empty pane: no icon and no camera lookup.
                        if (tmpInfo[groupNo].equipmentID == 0)
                        {
                            this._G._areaInfo[areaOrder[groupNo]].imageInfo.iconType = "";
                        }
                        else
                        {
                            // The icon type comes from EquipmentManager's "IconType" entry for the
                            // equipment; GetTarget comes from a second camera lookup using the
                            // camera ID just stored in the area.
                            this._G._areaInfo[areaOrder[groupNo]].imageInfo.iconType = EquipmentManager.Instance.GetInfo(tmpInfo[groupNo].equipmentID,
                                                                                                                    "IconType", null);
                            if (ASDBRemoteObjectWrapper.GetCameraInfo(this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraID, ref camera) == 0)
                            {
                                this._G._areaInfo[areaOrder[groupNo]].imageInfo.getTarget = camera.GetTarget;
                            }
                        }
                    }
                    else
                    {

                        // Normal case: the entry is written at area i itself, field for field as
                        // in the redirected branch.
                        this._G._areaInfo[i].imageInfo.equipmentID = tmpInfo[groupNo].equipmentID;
                        this._G._areaInfo[i].imageInfo.equipmentName = equipment.EquipmentName;
                        this._G._areaInfo[i].imageInfo.equipmentType = equipment.EquipmentType;
                        this._G._areaInfo[i].imageInfo.cameraID = tmpInfo[groupNo].cameraID;
                        this._G._areaInfo[i].imageInfo.cameraCH = tmpInfo[groupNo].cameraCH;
                        this._G._areaInfo[i].imageInfo.cameraName = camera.CameraName;
                        this._G._areaInfo[i].imageInfo.type = "NW";
                        this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
                        this._G._areaInfo[i].imageInfo.getTarget = 0;

                        if (tmpInfo[groupNo].equipmentID == 0)
                        {
                            this._G._areaInfo[i].imageInfo.iconType = "";
                        }
                        else
                        {
                            this._G._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(tmpInfo[groupNo].equipmentID,
                                                                                                    "IconType", null);
                            if (ASDBRemoteObjectWrapper.GetCameraInfo(this._G._areaInfo[i].imageInfo.cameraID, ref camera) == 0)
                            {
                                this._G._areaInfo[i].imageInfo.getTarget = camera.GetTarget;
                            }
                        }
                    }
                }
                else
                {
                    // Area not used by the current layout: geometry and all image fields are
                    // cleared, and type is empty rather than "NW", so the returned entry for it
                    // has width and height 0.
                    this._G._areaInfo[i].width = 0;
                    this._G._areaInfo[i].height = 0;
                    this._G._areaInfo[i].locationX = 0;
                    this._G._areaInfo[i].locationY = 0;
                    this._G._areaInfo[i].imageInfo.equipmentID = 0;
                    this._G._areaInfo[i].imageInfo.equipmentName = "";
                    this._G._areaInfo[i].imageInfo.equipmentType = 0;
                    this._G._areaInfo[i].imageInfo.cameraID = 0;
                    this._G._areaInfo[i].imageInfo.cameraCH = 0;
                    this._G._areaInfo[i].imageInfo.cameraName = "";
                    this._G._areaInfo[i].imageInfo.type = "";
                    this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
                    this._G._areaInfo[i].imageInfo.iconType = "";
                    this._G._areaInfo[i].imageInfo.getTarget = 0;
                }

                // Only geometry, IDs, channel, getTarget, type and alarm message are copied out;
                // names, equipment type and icon type stay only in _G._areaInfo.
                ImageAreaInfoData data = new ImageAreaInfoData();
                // The entry is read back from the same slot it was written to, so width, height
                // and location are whatever _G._areaInfo already held for that slot, except in the
                // cleared case above.
                if (isPgOffCamera == false)
                {

                    data.width = this._G._areaInfo[i].width;
                    data.height = this._G._areaInfo[i].height;
                    data.locationX = this._G._areaInfo[i].locationX;
                    data.locationY = this._G._areaInfo[i].locationY;
                    data.equipmentID = this._G._areaInfo[i].imageInfo.equipmentID;
                    data.cameraID = this._G._areaInfo[i].imageInfo.cameraID;
                    data.cameraCH = this._G._areaInfo[i].imageInfo.cameraCH;
                    data.getTarget = this._G._areaInfo[i].imageInfo.getTarget;
                    data.type = this._G._areaInfo[i].imageInfo.type;
                    data.alarmMessage = this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                    ret.Add(data);
                }
                else
                {

                    // Redirected read: the returned entry, geometry included, comes from the
                    // pane's full area rather than from area i.
                    data.width = this._G._areaInfo[areaOrder[groupNo]].width;
                    data.height = this._G._areaInfo[areaOrder[groupNo]].height;
                    data.locationX = this._G._areaInfo[areaOrder[groupNo]].locationX;
                    data.locationY = this._G._areaInfo[areaOrder[groupNo]].locationY;
                    data.equipmentID = this._G._areaInfo[areaOrder[groupNo]].imageInfo.equipmentID;
                    data.cameraID = this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraID;
                    data.cameraCH = this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraCH;
                    data.getTarget = this._G._areaInfo[areaOrder[groupNo]].imageInfo.getTarget;
                    data.type = this._G._areaInfo[areaOrder[groupNo]].imageInfo.type;
                    data.alarmMessage = this._G._areaInfo[areaOrder[groupNo]].imageInfo.additionImageInfo.alarmMessage;
                    ret.Add(data);
                }
            }

            // List order follows the full-area index i from 0 to 63, not pane order.
            return ret;
        }

        /// <summary>
        /// Single-camera variant for a plugin command: the camera is looked up with GetCameraInfo
        /// by its ID, with no privacy guard or camera partition check, so nothing hides a camera
        /// once the lookup succeeds. The layout is fixed to one pane, and the result again has one
        /// entry per full area, 64 in all.
        /// </summary>
        public List<ImageAreaInfoData> GetImageInfoFromPluginCommand(int cameraId)
        {
            List<ImageAreaInfoData> ret = new List<ImageAreaInfoData>();
            // If the camera lookup fails, tmpInfo is left as constructed and is used for every
            // pane below.
            P.ImageAreaUC.ImageInfo tmpInfo = new P.ImageAreaUC.ImageInfo();
            CameraModel targetCamera = null;

            if (0 == ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref targetCamera))
            {
                EquipmentModel equipment = null;
                ASDBRemoteObjectWrapper.GetEquipmentInfo(targetCamera.EquipmentId, ref equipment);
                tmpInfo.equipmentID = equipment.EquipmentId;
                tmpInfo.equipmentName = equipment.EquipmentName;
                tmpInfo.cameraID = targetCamera.CameraId;
                tmpInfo.cameraCH = targetCamera.ChannelId;
                tmpInfo.cameraName = targetCamera.CameraName;
                tmpInfo.type = "NW";
            }

            // Area order for a one-pane layout, matching the LayoutAssistant.GetScreenCount(1)
            // call in the loop.
            int[] areaOrder = new ScreenComponent(RegistryAssistant.Instance.OperationMaxScreenNumber).GetAreaNo(1);

            // 64画面情報に転送する。
            // 64画面全領域分回す。
            for (int i = 0; i < 64; i++)
            {
                bool isPgOffCamera = false;
                // From here on the loop follows GetImageInfoFromHttpCommand, with the single
                // tmpInfo in place of tmpInfo[groupNo].
                int groupNo = fullAreaNoToGroupLayoutNo( LayoutAssistant.GetScreenCount( 1), i, areaOrder, out isPgOffCamera);

                if (groupNo != -1)
                {
                    EquipmentModel equipment = new EquipmentModel();
                    CameraModel camera = new CameraModel();

                    // A zero ID skips the lookup and keeps the new model's values.
                    if (0 != tmpInfo.equipmentID)
                    {
                        ASDBRemoteObjectWrapper.GetEquipmentInfo(tmpInfo.equipmentID, ref equipment);
                    }

                    if (0 != tmpInfo.cameraID)
                    {
                        ASDBRemoteObjectWrapper.GetCameraInfo(tmpInfo.cameraID, ref camera);
                    }

                    // Redirected entry written at the pane's full area, as in the HTTP variant.
                    if (isPgOffCamera == true)
                    {
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.equipmentID = tmpInfo.equipmentID;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.equipmentName = equipment.EquipmentName;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.equipmentType = equipment.EquipmentType;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraID = tmpInfo.cameraID;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraCH = tmpInfo.cameraCH;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraName = camera.CameraName;
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.type = "NW";
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.additionImageInfo.alarmMessage = "";
                        this._G._areaInfo[areaOrder[groupNo]].imageInfo.getTarget = 0;

                        if (tmpInfo.equipmentID == 0)
                        {
                            this._G._areaInfo[areaOrder[groupNo]].imageInfo.iconType = "";
                        }
                        else
                        {
                            this._G._areaInfo[areaOrder[groupNo]].imageInfo.iconType = EquipmentManager.Instance.GetInfo(tmpInfo.equipmentID,
                                                                                                                    "IconType", null);
                            if (ASDBRemoteObjectWrapper.GetCameraInfo(this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraID, ref camera) == 0)
                            {
                                this._G._areaInfo[areaOrder[groupNo]].imageInfo.getTarget = camera.GetTarget;
                            }
                        }
                    }
                    else
                    {

                        this._G._areaInfo[i].imageInfo.equipmentID = tmpInfo.equipmentID;
                        this._G._areaInfo[i].imageInfo.equipmentName = equipment.EquipmentName;
                        this._G._areaInfo[i].imageInfo.equipmentType = equipment.EquipmentType;
                        this._G._areaInfo[i].imageInfo.cameraID = tmpInfo.cameraID;
                        this._G._areaInfo[i].imageInfo.cameraCH = tmpInfo.cameraCH;
                        this._G._areaInfo[i].imageInfo.cameraName = camera.CameraName;
                        this._G._areaInfo[i].imageInfo.type = "NW";
                        this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
                        this._G._areaInfo[i].imageInfo.getTarget = 0;

                        if (tmpInfo.equipmentID == 0)
                        {
                            this._G._areaInfo[i].imageInfo.iconType = "";
                        }
                        else
                        {
                            this._G._areaInfo[i].imageInfo.iconType = EquipmentManager.Instance.GetInfo(tmpInfo.equipmentID,
                                                                                                    "IconType", null);
                            if (ASDBRemoteObjectWrapper.GetCameraInfo(this._G._areaInfo[i].imageInfo.cameraID, ref camera) == 0)
                            {
                                this._G._areaInfo[i].imageInfo.getTarget = camera.GetTarget;
                            }
                        }
                    }
                }
                else
                {
                    // Unused area: geometry and image fields are cleared, and type is empty.
                    this._G._areaInfo[i].width = 0;
                    this._G._areaInfo[i].height = 0;
                    this._G._areaInfo[i].locationX = 0;
                    this._G._areaInfo[i].locationY = 0;
                    this._G._areaInfo[i].imageInfo.equipmentID = 0;
                    this._G._areaInfo[i].imageInfo.equipmentName = "";
                    this._G._areaInfo[i].imageInfo.equipmentType = 0;
                    this._G._areaInfo[i].imageInfo.cameraID = 0;
                    this._G._areaInfo[i].imageInfo.cameraCH = 0;
                    this._G._areaInfo[i].imageInfo.cameraName = "";
                    this._G._areaInfo[i].imageInfo.type = "";
                    this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage = "";
                    this._G._areaInfo[i].imageInfo.iconType = "";
                    this._G._areaInfo[i].imageInfo.getTarget = 0;
                }

                // Copies out the same fields as the HTTP variant, from the slot written above.
                ImageAreaInfoData data = new ImageAreaInfoData();
                if (isPgOffCamera == false)
                {

                    data.width = this._G._areaInfo[i].width;
                    data.height = this._G._areaInfo[i].height;
                    data.locationX = this._G._areaInfo[i].locationX;
                    data.locationY = this._G._areaInfo[i].locationY;
                    data.equipmentID = this._G._areaInfo[i].imageInfo.equipmentID;
                    data.cameraID = this._G._areaInfo[i].imageInfo.cameraID;
                    data.cameraCH = this._G._areaInfo[i].imageInfo.cameraCH;
                    data.getTarget = this._G._areaInfo[i].imageInfo.getTarget;
                    data.type = this._G._areaInfo[i].imageInfo.type;
                    data.alarmMessage = this._G._areaInfo[i].imageInfo.additionImageInfo.alarmMessage;
                    ret.Add(data);
                }
                else
                {

                    data.width = this._G._areaInfo[areaOrder[groupNo]].width;
                    data.height = this._G._areaInfo[areaOrder[groupNo]].height;
                    data.locationX = this._G._areaInfo[areaOrder[groupNo]].locationX;
                    data.locationY = this._G._areaInfo[areaOrder[groupNo]].locationY;
                    data.equipmentID = this._G._areaInfo[areaOrder[groupNo]].imageInfo.equipmentID;
                    data.cameraID = this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraID;
                    data.cameraCH = this._G._areaInfo[areaOrder[groupNo]].imageInfo.cameraCH;
                    data.getTarget = this._G._areaInfo[areaOrder[groupNo]].imageInfo.getTarget;
                    data.type = this._G._areaInfo[areaOrder[groupNo]].imageInfo.type;
                    data.alarmMessage = this._G._areaInfo[areaOrder[groupNo]].imageInfo.additionImageInfo.alarmMessage;
                    ret.Add(data);
                }
            }

            // One entry per full area, in area order.
            return ret;
        }

        /// <summary>
        /// カメラ選択表示設定を取得する
        /// </summary>
        /// <returns>表示-True 非表示-False</returns>
        private bool GetCameraSelectDisplay()
        {
            // Returns true, meaning camera selection is shown, only when the ASM300_Setting
            // CameraSelectDisplay registry value is 0; any other value, such as 1, hides it.
            if (RegistryRemoteObjectWrapper.GetIntRegistry("ASM300_Setting", "CameraSelectDisplay") ==
                0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reduces a layout type code to its number of panes; any value not listed, such as a plain
        /// count like 4, 9 or 16, is returned unchanged. Example: Screen4_3 (403) gives 4, and 4
        /// itself also gives 4.
        /// </summary>
        public static int GetScreenCount(int screenCount)
        {
            int count = screenCount;
            switch (screenCount)
            {
                case (int)ConstantManager.LayoutType.Screen2_1: //201
                case (int)ConstantManager.LayoutType.Screen2_2: //202
                    count = 2;
                    break;
                case (int)ConstantManager.LayoutType.Screen3_1: //301
                case (int)ConstantManager.LayoutType.Screen3_2: //302
                case (int)ConstantManager.LayoutType.Screen3_3: //303
                    count = 3;
                    break;
                case (int)ConstantManager.LayoutType.Screen4_1: //401
                case (int)ConstantManager.LayoutType.Screen4_2: //402
                case (int)ConstantManager.LayoutType.Screen4_3: //403
                case (int)ConstantManager.LayoutType.Screen4_4: //404
                case (int)ConstantManager.LayoutType.Screen4_5: //405
                case (int)ConstantManager.LayoutType.Screen4_6: //406
                    count = 4;
                    break;
                case (int)ConstantManager.LayoutType.Screen6_1: //601
                case (int)ConstantManager.LayoutType.Screen6_2: //602
                case (int)ConstantManager.LayoutType.Screen6_3: //603
                    count = 6;
                    break;
                case (int)ConstantManager.LayoutType.Screen7_1: //701
                    count = 7;
                    break;
            }
            return count;
        }

        /// <summary>
        /// Reverse of the overload above: turns a pane count plus an AreaModeType into the layout
        /// code used elsewhere. Counts or modes without a match are returned as the count itself,
        /// so 16 with any mode stays 16, and 2 with a four-screen mode stays 2.
        /// </summary>
        public static int GetScreenCount(int screenCount, P.ImageAreaUC.AreaModeType areaModeIP)
        {
            int count = screenCount;

            if (screenCount == 2)
            {
                if (areaModeIP == P.ImageAreaUC.AreaModeType.TWOSCREEN_PATTERN1)
                {
                    count = ((int)ConstantManager.LayoutType.Screen2_1);
                }
                else if (areaModeIP == P.ImageAreaUC.AreaModeType.TWOSCREEN_PATTERN2)
                {
                    count = ((int)ConstantManager.LayoutType.Screen2_2);
                }
            }
            else if (screenCount == 3)
            {
                if (areaModeIP == P.ImageAreaUC.AreaModeType.THREESCREEN_PATTERN1)
                {
                    count = ((int)ConstantManager.LayoutType.Screen3_1);
                }
                else if (areaModeIP == P.ImageAreaUC.AreaModeType.THREESCREEN_PATTERN2)
                {
                    count = ((int)ConstantManager.LayoutType.Screen3_2);
                }
                else if (areaModeIP == P.ImageAreaUC.AreaModeType.THREESCREEN_PATTERN3)
                {
                    count = ((int)ConstantManager.LayoutType.Screen3_3);
                }
            }
            else if (screenCount == 4)
            {
                // For four panes the numbering is shifted by one: PATTERN1 keeps the plain count
                // 4, PATTERN2 maps to Screen4_1 and PATTERN7 to Screen4_6. Example: 4 with
                // FOURSCREEN_PATTERN3 gives Screen4_2, which the one-argument overload turns back
                // into 4.
                if (areaModeIP == P.ImageAreaUC.AreaModeType.FOURSCREEN_PATTERN1)
                {
                    count = 4;
                }
                else if (areaModeIP == P.ImageAreaUC.AreaModeType.FOURSCREEN_PATTERN2)
                {
                    count = ((int)ConstantManager.LayoutType.Screen4_1);
                }
                else if (areaModeIP == P.ImageAreaUC.AreaModeType.FOURSCREEN_PATTERN3)
                {
                    count = ((int)ConstantManager.LayoutType.Screen4_2);
                }
                else if (areaModeIP == P.ImageAreaUC.AreaModeType.FOURSCREEN_PATTERN4)
                {
                    count = ((int)ConstantManager.LayoutType.Screen4_3);
                }
                else if (areaModeIP == P.ImageAreaUC.AreaModeType.FOURSCREEN_PATTERN5)
                {
                    count = ((int)ConstantManager.LayoutType.Screen4_4);
                }
                else if (areaModeIP == P.ImageAreaUC.AreaModeType.FOURSCREEN_PATTERN6)
                {
                    count = ((int)ConstantManager.LayoutType.Screen4_5);
                }
                else if (areaModeIP == P.ImageAreaUC.AreaModeType.FOURSCREEN_PATTERN7)
                {
                    count = ((int)ConstantManager.LayoutType.Screen4_6);
                }
            }
            else if (screenCount == 6)
            {
                // Checked with separate if statements rather than else-if; a mode that matches
                // none of them leaves count at 6.
                if (areaModeIP == P.ImageAreaUC.AreaModeType.SIXSCREEN_PATTERN1)
                {
                    count = ((int)ConstantManager.LayoutType.Screen6_1);
                }
                if (areaModeIP == P.ImageAreaUC.AreaModeType.SIXSCREEN_PATTERN2)
                {
                    count = ((int)ConstantManager.LayoutType.Screen6_2);
                }
                if (areaModeIP == P.ImageAreaUC.AreaModeType.SIXSCREEN_PATTERN3)
                {
                    count = ((int)ConstantManager.LayoutType.Screen6_3);
                }
            }
            else if (screenCount == 7)
            {
                if (areaModeIP == P.ImageAreaUC.AreaModeType.SEVENSCREEN)
                {
                    count = ((int)ConstantManager.LayoutType.Screen7_1);
                }
            }
            else if (screenCount == 9)
            {
                // Nine panes: NINEPATTERN1WITHCROWDED keeps 9, while NINEPATTERN2WITHCROWDED gives
                // the literal 999 rather than a LayoutType member.
                if (areaModeIP == P.ImageAreaUC.AreaModeType.NINEPATTERN1WITHCROWDED)
                {
                    count = 9;
                }
                if (areaModeIP == P.ImageAreaUC.AreaModeType.NINEPATTERN2WITHCROWDED)
                {
                    count = 999;
                }
            }
            // Either a layout code or the unchanged pane count.
            return count;
        }
    }
}
