/*
 * Converts area numbers between screen layouts, checks whether a selected area belongs to the
 * current layout, looks up equipment and camera records, and sends the play-continue
 * notifications. The layout methods share one numbering: grid layouts take area numbers from rows
 * that start every eight numbers, so each row after the first skips the unused numbers at its end,
 * while the irregular layouts look numbers up in a per-layout array. Each lookup helper works in
 * the same order: it asks PermissionController for a command, goes on only when the status is
 * OKButton and the id is nonzero, then calls ASDBRemoteObjectWrapper and treats a return of 0 as
 * success; otherwise it returns a fallback value such as -1, 0, an empty string or null.
 * SetPlayStatus stores the server's play mode and speed in _G, and PlayContinue later reads those
 * values to decide what to send through LiveIP_Assist.WcfCtl.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// DisplayControl
    /// </summary>
    public partial class DisplayControl : Controllers.WcfCall
    {
        /// <summary>
        /// 全領域表示可能な分割での、領域Noからパネル表示No に変換
        /// 32分割モードの場合 (例： 27→3 　14→14)
        /// </summary>
        /// <param name="screenCnt">画面の選択領域(分割)：固定</param>
        /// <param name="fullAreaNo">フルビューのデフォルト画面の領域No</param>
        /// <param name="areaNo">現在の分割</param>
        /// <param name="newLayoutFlag">レイアウト変更フラグ</param>
        /// <returns>フルビュー用の変換後のパネル表示No</returns>
        public int fullAreaNoToGroupLayoutNo(int screenCnt, int fullAreaNo, int[] areaNo, out bool newLayoutFlag)
        {
            // -1 is returned for any fullAreaNo that the chosen layout does not contain and for
            // any screen count that has no case, so callers must test for it.
            int res = -1;
            // Only the array-search branch below sets this to true; the single-screen and grid
            // branches leave it false even when they find a panel.
            newLayoutFlag = false;

            switch (screenCnt)
            {
                // Only area 0 exists on a single screen, so 0 maps to panel 0 and any other value
                // stays -1.
                case 1:
                    {//1分割のとき
                        if (fullAreaNo == 0)
                        {
                            res = fullAreaNo;
                        }
                        break;
                    }

                // In these layouts the areas do not form a regular grid, so the panel number is
                // the position of fullAreaNo in the areaNo array. The array must be non-null here,
                // because reading Length on null throws NullReferenceException; the other cases
                // never read it.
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
                case 201://PIP1
                case 202://PIP2
                case 301://DPIP1
                case 302://DPIP2
                case 303://DPIP3
                case 405://4+1
                case 406://4+2
                case 601://display6 mode A
                case 603://display6 mode C
                case 701://静止画
                    {
                        // The loop does not stop at the first match, so a value that appears twice
                        // takes the last index: areaNo {3, 7, 3} with fullAreaNo 3 gives 2.
                        for (int i = 0; i < areaNo.Length; i++)
                        {
                            if (areaNo[i] == fullAreaNo)
                            {
                                res = i;
                                newLayoutFlag = true;
                            }
                        }
                        break;
                    }

                // A five-by-five grid is cut from rows of eight. The panel number is fullAreaNo
                // minus 3 for each row above it, because each row drops three unused numbers.
                // Example: 33 is row 4, column 1, so 33 - 12 = 21 = 4*5 + 1. Values in the gaps,
                // such as 5 to 7, give -1.
                case 25:
                    {//25分割
                        if (fullAreaNo >= 0 && fullAreaNo <= 4)
                        {//0～4
                            res = fullAreaNo;
                        }
                        else if (fullAreaNo >= 8 && fullAreaNo <= STROKES_SWITCH_3A_TAGNO)
                        {//8～12
                            res = fullAreaNo - 3;
                        }
                        else if (fullAreaNo >= STROKES_SWITCH_13_TAGNO && fullAreaNo <= STROKES_SWITCH_4_TAGNO)
                        {//16～20
                            res = fullAreaNo - 6;
                        }
                        else if (fullAreaNo >= STROKES_SWITCH_6C_TAGNO && fullAreaNo <= 28)
                        {//24～28
                            res = fullAreaNo - 9;
                        }
                        else if (fullAreaNo >= 32 && fullAreaNo <= 36)
                        {//32～36
                            res = fullAreaNo - 12;
                        }
                        break;
                    }

                // A six-by-six grid on the same rows of eight drops two numbers per row. Example:
                // 41 is row 5, column 1, so 41 - 10 = 31 = 5*6 + 1. The values 6 and 7, and
                // anything above 45, give -1.
                case 36:
                    {//36分割
                        if (fullAreaNo >= 0 && fullAreaNo <= 5)
                        {//0～5
                            res = fullAreaNo;
                        }
                        else if (fullAreaNo >= 8 && fullAreaNo <= STROKES_SWITCH_3B_TAGNO)
                        {//8～13
                            res = fullAreaNo - 2;
                        }
                        else if (fullAreaNo >= STROKES_SWITCH_13_TAGNO && fullAreaNo <= STROKES_SWITCH_4E_TAGNO)
                        {//16～21
                            res = fullAreaNo - 4;
                        }
                        else if (fullAreaNo >= STROKES_SWITCH_6C_TAGNO && fullAreaNo <= 29)
                        {//24～29
                            res = fullAreaNo - 6;
                        }
                        else if (fullAreaNo >= 32 && fullAreaNo <= 37)
                        {//32～37
                            res = fullAreaNo - 8;
                        }
                        else if (fullAreaNo >= 40 && fullAreaNo <= 45)
                        {//40～45
                            res = fullAreaNo - 10;
                        }
                        break;
                    }

                // A seven-by-seven grid drops one number per row. Example: 50 is row 6, column 2,
                // so 50 - 6 = 44 = 6*7 + 2. The value 7, and anything above 54, give -1.
                case 49:
                    {//49分割
                        if (fullAreaNo >= 0 && fullAreaNo <= 6)
                        {//0～6
                            res = fullAreaNo;
                        }
                        else if (fullAreaNo >= 8 && fullAreaNo <= STROKES_SWITCH_7_TAGNO)
                        {//8～14
                            res = fullAreaNo - 1;
                        }
                        else if (fullAreaNo >= STROKES_SWITCH_13_TAGNO && fullAreaNo <= STROKES_SWITCH_5_TAGNO)
                        {//16～22
                            res = fullAreaNo - 2;
                        }
                        else if (fullAreaNo >= STROKES_SWITCH_6C_TAGNO && fullAreaNo <= 30)
                        {//24～30
                            res = fullAreaNo - 3;
                        }
                        else if (fullAreaNo >= 32 && fullAreaNo <= 38)
                        {//32～38
                            res = fullAreaNo - 4;
                        }
                        else if (fullAreaNo >= 40 && fullAreaNo <= 46)
                        {//40～46
                            res = fullAreaNo - 5;
                        }
                        else if (fullAreaNo >= 48 && fullAreaNo <= 54)
                        {//48～54
                            res = fullAreaNo - 6;
                        }
                        break;
                    }

                // Eight columns fill each row completely, so numbers map one to one; values
                // outside 0 to 63 give -1.
                case 64:
                    {//64分割
                        if (fullAreaNo >= 0 && fullAreaNo <= 63)
                        {//0～63
                            res = fullAreaNo;
                        }
                        break;
                    }

                // An unlisted screen count returns -1 and leaves newLayoutFlag false.
                default:
                    break;
            }

            return res;
        }

        /// <summary>
        /// 選択領域が現在の領域表示番号で有効なのかをチェックする
        /// </summary>
        /// <param name="areaMode">画面の選択領域(分割)：固定</param>
        /// <param name="areaNo">フルビューのデフォルト画面の領域No</param>
        /// <returns>True = OK</returns>
        public bool selectAreaNoCheck(LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType areaMode, ref int areaNo)
        {
            // The result is true only when the incoming areaNo is valid for areaMode. Each listed
            // mode also rewrites areaNo to a fallback when the value is invalid, so callers should
            // read both the result and the corrected number.
            bool res = false;

            // The screen count comes from the mode first and is then adjusted against the global
            // _G._areaMode before the area table is fetched. The table-based cases below compare
            // against that table, so it has to match areaMode.
            int screenCount = AreaModeToScreenCnt(areaMode);
            screenCount = GetScreenCount(screenCount, _G._areaMode);
            // The table is fetched for every mode, although DISPLAY1 and the 25, 36, 49 and 64
            // grids never read it. Each case indexes fixed positions, so the table needs at least
            // that many entries, or an IndexOutOfRangeException is thrown.
            int[] area = _G._screenComponent.GetAreaNo(screenCount);

            switch (areaMode)
            {
                // On a single screen, 0 is the only valid value and also the fallback.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY1:
                    {//1
                        if (areaNo == 0)
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = 0;
                        }
                        break;
                    }

                // Two-panel modes accept only the first two table entries. Unlike the other
                // table-based cases, an invalid value falls back to 0 here, not to area[0].
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.PIP1:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.PIP2:
                    {//2
                        if (areaNo == area[0] || areaNo == area[1])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = 0;
                        }
                        break;
                    }

                // These modes accept the first four table entries; an invalid value falls back to
                // the first panel's area, area[0].
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY4MODE_A:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY4MODE_B:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY6:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DPIP1:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DPIP2:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DPIP3:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.STILL:
                {//4
                        if (areaNo == area[0] || areaNo == area[1] || areaNo == area[2] || areaNo == area[3])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = area[0];
                        }
                        break;
                    }

                // Same check as above, widened to the first five entries.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY4PLUS1MODE_A:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY4PLUS2MODE_A:
                    {//5 
                        if (areaNo == area[0] || areaNo == area[1] ||
                            areaNo == area[2] || areaNo == area[3] || areaNo == area[4])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = area[0];
                        }
                        break;
                    }

                // Same check, widened to the first six entries.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY9:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY4PLUS2MODE_B:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY6MODE_A:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY6MODE_C:
                    {//6
                        if (areaNo == area[0] || areaNo == area[1] || areaNo == area[2] ||
                            areaNo == area[3] || areaNo == area[4] || areaNo == area[5])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = area[0];
                        }
                        break;
                    }

                // Same check, widened to the first nine entries.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY12:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY13:
                    {//9
                        if (areaNo == area[0] || areaNo == area[1] || areaNo == area[2] ||
                            areaNo == area[3] || areaNo == area[4] || areaNo == area[5] ||
                            areaNo == area[6] || areaNo == area[7] || areaNo == area[8])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = area[0];
                        }
                        break;
                    }

                // Sixteen panels accept the first ten entries plus the six entries at the
                // positions given by the named index constants.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY16:
                    {
                        if (areaNo == area[0] || areaNo == area[1] || areaNo == area[2] ||
                            areaNo == area[3] || areaNo == area[4] || areaNo == area[5] ||
                            areaNo == area[6] || areaNo == area[7] || areaNo == area[8] ||
                            areaNo == area[9] || areaNo == area[STROKES_SWITCH_64_TAGNO] || areaNo == area[STROKES_SWITCH_6_TAGNO] || areaNo == area[STROKES_SWITCH_3A_TAGNO] ||
                            areaNo == area[STROKES_SWITCH_3B_TAGNO] || areaNo == area[STROKES_SWITCH_7_TAGNO] || areaNo == area[STROKES_SWITCH_10_TAGNO])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = area[0];
                        }
                        break;
                    }

                // Grid modes ignore the table. The accepted ranges are the same row segments that
                // fullAreaNoToGroupLayoutNo converts for 25 screens, so any value that passes here
                // maps to a panel there instead of -1. An invalid value is reset to 0.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY25:
                    {
                        if ((areaNo >= 0 && areaNo <= 4) ||
                            (areaNo >= 8 && areaNo <= STROKES_SWITCH_3A_TAGNO) ||
                            (areaNo >= STROKES_SWITCH_13_TAGNO && areaNo <= STROKES_SWITCH_4_TAGNO) ||
                            (areaNo >= STROKES_SWITCH_6C_TAGNO && areaNo <= 28) ||
                            (areaNo >= 32 && areaNo <= 36))
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = 0;
                        }
                        break;
                    }

                // These ranges match the 36-screen case of fullAreaNoToGroupLayoutNo; values in
                // the gaps, such as 6 and 7, are reset to 0.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY36:
                    {
                        if ((areaNo >= 0 && areaNo <= 5) ||
                            (areaNo >= 8 && areaNo <= STROKES_SWITCH_3B_TAGNO) ||
                            (areaNo >= STROKES_SWITCH_13_TAGNO && areaNo <= STROKES_SWITCH_4E_TAGNO) ||
                            (areaNo >= STROKES_SWITCH_6C_TAGNO && areaNo <= 29) ||
                            (areaNo >= 32 && areaNo <= 37) ||
                            (areaNo >= 40 && areaNo <= 45))
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = 0;
                        }
                        break;
                    }

                // These ranges match the 49-screen case of fullAreaNoToGroupLayoutNo; values in
                // the gaps, such as 7, are reset to 0.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY49:
                    {
                        if ((areaNo >= 0 && areaNo <= 6) ||
                            (areaNo >= 8 && areaNo <= STROKES_SWITCH_7_TAGNO) ||
                            (areaNo >= STROKES_SWITCH_13_TAGNO && areaNo <= STROKES_SWITCH_5_TAGNO) ||
                            (areaNo >= STROKES_SWITCH_6C_TAGNO && areaNo <= 30) ||
                            (areaNo >= 32 && areaNo <= 38) ||
                            (areaNo >= 40 && areaNo <= 46) ||
                            (areaNo >= 48 && areaNo <= 54))
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = 0;
                        }
                        break;
                    }

                // Every value from 0 to 63 is valid, matching the one-to-one 64-screen conversion.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DISPLAY64:
                    {
                        if (areaNo >= 0 && areaNo <= 63)
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = 0;
                        }
                        break;
                    }

                // These still-image combinations accept the first three table entries and fall
                // back to area[0].
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.PIP1_STILL:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.PIP2_STILL:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DPIP1_PIPSTILL:
                    {
                        if (areaNo == area[0] || areaNo == area[1] || areaNo == area[2])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = area[0];
                        }
                        break;
                    }
                // Same check, widened to the first seven entries.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DPIP2_STILL:
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DPIP3_PIPSTILL:
                    {
                        if (areaNo == area[0] || areaNo == area[1] || areaNo == area[2] ||
                            areaNo == area[3] || areaNo == area[4] || areaNo == area[5] ||
                            areaNo == area[6])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = area[0];
                        }
                        break;
                    }
                // Same check, widened to the first ten entries.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DPIP1_PPIPSTILL:
                    {
                        if (areaNo == area[0] || areaNo == area[1] ||
                            areaNo == area[2] || areaNo == area[3] || areaNo == area[4] ||
                            areaNo == area[5] || areaNo == area[6] || areaNo == area[7] ||
                            areaNo == area[8] || areaNo == area[9])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = area[0];
                        }
                        break;
                    }
                // This mode accepts the first ten entries plus the three positions given by the
                // named index constants.
                case LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.DPIP2_PPIPSTILL:
                    {
                        if (areaNo == area[0] || areaNo == area[1] ||
                            areaNo == area[2] || areaNo == area[3] || areaNo == area[4] ||
                            areaNo == area[5] || areaNo == area[6] || areaNo == area[7] ||
                            areaNo == area[8] || areaNo == area[9] || areaNo == area[STROKES_SWITCH_64_TAGNO] ||
                            areaNo == area[STROKES_SWITCH_6_TAGNO] || areaNo == area[STROKES_SWITCH_3A_TAGNO])
                        {
                            res = true;
                        }
                        else
                        {
                            areaNo = area[0];
                        }
                        break;
                    }
                // A mode without a case returns false and leaves areaNo as it was passed in.
                default:
                    break;
            }

            return res;
        }

        /// <summary>
        /// カメラID→機材タイプ変換
        /// </summary>
        /// <param name="equipmentId">機材ID</param>
        /// <returns>機材タイプ：エラーの場合-1</returns>
        public static int GetEquipmentType(int equipmentId)
        {
            // The type is returned only when three checks pass in order: the "EquipmentInfo" query
            // comes back with OKButton, equipmentId is not 0, and GetEquipmentInfo returns 0. If
            // any check fails, the result is -1.
            FW.Equipments.CommandInfo cmdInfo;
            // 機材の権限をチェックする
            FW.Account.PermissionController.Instance.QueryCommand("EquipmentInfo", null, out cmdInfo);
            if (cmdInfo != null && cmdInfo.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.OKButton)
            {
                Logic.DataModel.OperationDataModel.EquipmentModel equipmentModel = null;

                // The id is checked before the remote call, so an id of 0 never reaches
                // GetEquipmentInfo.
                if (equipmentId != 0 && Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref equipmentModel) == 0)
                {
                    return equipmentModel.EquipmentType;
                }
            }
            return -1;
        }

        /// <summary>
        /// 機材名取得
        /// </summary>
        /// <param name="equipmentId">機材ID</param>
        /// <returns>機材名表示用</returns>
        public static string GetEquipmentName(int equipmentId)
        {
            // Uses the same gate as GetEquipmentType. Every failure path falls through to the
            // empty string, including a refused camera-info query and a failed camera list.
            FW.Equipments.CommandInfo cmdInfo;
            // 機材の権限をチェックする
            FW.Account.PermissionController.Instance.QueryCommand("EquipmentInfo", null, out cmdInfo);
            if (cmdInfo != null && cmdInfo.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.OKButton)
            {
                Logic.DataModel.OperationDataModel.EquipmentModel equipmentModel = null;

                if (equipmentId != 0 && Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref equipmentModel) == 0)
                {
                    // Four-stream equipment takes its display name from its camera list instead of
                    // EquipmentName, which needs a second permission query, this time for camera
                    // info.
                    if (equipmentModel.FourStreamMode == 1)
                    {
                        // カメラ名はIDではなく機材名から取得
                        FW.Equipments.CommandInfo cameraCmdInfo;
                        // カメラ情報を取得する
                        FW.Account.PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cameraCmdInfo);
                        if (cameraCmdInfo != null && cameraCmdInfo.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.OKButton)
                        {
                            // 4ストリーム対応のカメラの場合
                            Collection<Logic.DataModel.OperationDataModel.CameraModel> list = null;
                            // If GetCameraList returns nonzero, control falls through to the empty
                            // string; on success, only the first element of the list is read.
                            if (Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraList(equipmentModel.EquipmentId, ref list) == 0)
                            {
                                //リストの0番目に取得したＣＨ４のカメラがくるので表示名を取ってくる
                                return list[0].FourStreamChName;
                            }
                        }
                    }
                    else
                    {
                        // Equipment whose FourStreamMode is anything other than 1 uses its stored
                        // EquipmentName directly.
                        return equipmentModel.EquipmentName;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// カメラ名取得
        /// </summary>
        /// <param name="cameraId">カメラＩＤ</param>
        /// <returns>カメラ名</returns>
        public static string GetCameraName(int cameraId)
        {
            // Uses the camera-info command instead of "EquipmentInfo". Returns "" when the query
            // status is not OKButton, when cameraId is 0, or when GetCameraInfo returns nonzero.
            FW.Equipments.CommandInfo cmdInfo;
            // カメラ情報を取得する
            FW.Account.PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cmdInfo);
            if (cmdInfo != null && cmdInfo.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.OKButton)
            {
                Logic.DataModel.OperationDataModel.CameraModel cameraModel = null;

                if (cameraId != 0 && Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0)
                {
                    return cameraModel.CameraName;
                }
            }
            return "";
        }
        /// <summary>
        /// CH番号取得
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <returns>CH番号</returns>
        public static int GetCameraCh(int cameraId)
        {
            // Writes an information-level trace on every call, before any check.
            APLog.Print("TRACE", APLog.LogLevel.Information, "LiveMainFormIP.GetCameraCh()");
            // Uses the same gate as GetCameraName, but returns 0 when any step fails instead of an
            // empty string.
            FW.Equipments.CommandInfo cmdInfo;
            // カメラ情報を取得する
            FW.Account.PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cmdInfo);
            if (cmdInfo != null && cmdInfo.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.OKButton)
            {
                Logic.DataModel.OperationDataModel.CameraModel cameraModel = null;

                if (cameraId != 0 && Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0)
                {
                    return cameraModel.ChannelId;
                }
            }
            return 0;
        }
        /// <summary>
        /// カメラ情報取得
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <returns>null or Logic.DataModel.OperationDataModelのCameraInfo</returns>
        private Logic.DataModel.OperationDataModel.CameraModel GetCameraInfo(int cameraId)
        {
            // An instance method with the same gate and result as GetCameraModel, without the
            // trace; it returns the whole camera model, or null if any step fails.
            FW.Equipments.CommandInfo cmdInfo;
            // カメラ情報を取得する
            FW.Account.PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cmdInfo);
            if (cmdInfo != null && cmdInfo.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.OKButton)
            {
                Logic.DataModel.OperationDataModel.CameraModel cameraModel = null;

                if (cameraId != 0 && Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0)
                {
                    return cameraModel;
                }
            }
            return null;
        }

        /// <summary>
        /// 機材ID取得
        /// </summary>
        /// <param name="cameraId">カメラＩＤ</param>
        /// <returns>機材ID、取得できない場合は0を返す</returns>
        public static int GetEquipmentID(int cameraId)
        {
            // Returns the camera's EquipmentId through the camera-info gate; as in GetCameraCh, 0
            // is returned when any step fails.
            APLog.Print("TRACE", APLog.LogLevel.Information, "LiveMainFormIP.GetCameraCh()");
            FW.Equipments.CommandInfo cmdInfo;
            // カメラ情報を取得する
            FW.Account.PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cmdInfo);
            if (cmdInfo != null && cmdInfo.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.OKButton)
            {
                Logic.DataModel.OperationDataModel.CameraModel cameraModel = null;

                if (cameraId != 0 && Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0)
                {
                    return cameraModel.EquipmentId;
                }
            }
            return 0;
        }
        


        /// <summary>
        /// カメラモデル取得
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <returns>カメラモデル</returns>
        public static Logic.DataModel.OperationDataModel.CameraModel GetCameraModel(int cameraId)
        {
            // A null result means one of three things: the permission query was not OKButton, the
            // id was 0, or the remote lookup returned nonzero.
            APLog.Print("TRACE", APLog.LogLevel.Information, "MainForm.GetPanTiltType()");

            FW.Equipments.CommandInfo cmdInfo;
            // カメラ情報を取得する
            FW.Account.PermissionController.Instance.QueryCommand(COMMAND_TYPE_CAMERAINFO, null, out cmdInfo);
            if (cmdInfo != null && cmdInfo.CommandStatus == Lorvolin.Bus.Asx.FW.Common.CommandStatus.OKButton)
            {
                Logic.DataModel.OperationDataModel.CameraModel cameraModel = null;
                // The id is checked before the call, so an id of 0 never reaches GetCameraInfo.
                if (cameraId != 0)
                {
                    if (Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0)
                    {
                        // OK
                        return cameraModel;
                    }
                }
            }
            // NG
            return null;
        }

        /// <summary>
        /// VMS-SERVERから通知されたStatus情報の反映
        /// </summary>
        /// <param name="res">通知されるStatus情報</param>
        public void SetPlayStatus(Logic.WcfLiveIP.Server.Data.SvPlayStatusReqDataRes res)
        {
            // When result is false, the previous _G._playMode and _G._playSpeed are kept.
            // PlayContinue compares the stored mode with 5 and checks both values against -1. res
            // must be non-null.
            if (res.result)
            {
                // 通知された情報が正しく取得できているとき
                // 情報を（一元）管理している共通情報クラスにデータを格納する
                _G._playMode = res.mode;
                _G._playSpeed = res.speed;
            }
        }

        /// <summary>
        /// Sends the play-continue notifications for equipmentID and then returns the shared play
        /// state to LIVE. When the registry flag is set, the PlayContinueMode constant is 1, the
        /// stored mode is 5 and no pause time is recorded, it also stamps _G._playContinuePause and
        /// disables the operation and map tabs on the UI thread.
        /// </summary>
        public void PlayContinue(int equipmentID)
        {
            // 再生継続エリアを一時停止によって、停止している場合は、再生継続による
            // 一時停止停止を禁止する
            bool panelPlay = Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant.Instance.PlayContiniue;

            // With the registry flag off, the pause step is skipped and only the notifications
            // further down are sent.
            if (panelPlay)
            {
                // モード取得
                var playContinueMode = FW.Common.ConstantManager.Instance.GetAsInt("PlayContinueMode");

                // A _G._playContinuePause equal to DateTime.MinValue means no pause is recorded.
                // Once it is stamped below, later calls skip this block until it is set back to
                // MinValue.
                if (playContinueMode == 1 &&
                    _G._playContinuePause == DateTime.MinValue &&
                    _G._playMode == 5)
                {
                    APLog.PrintEx("ASM300", APLog.LogLevel.Information, "一時停止中の再生継続開始");
                    // The time is stamped before the UI work is queued, so it stays set even if
                    // the queued action fails.
                    _G._playContinuePause = DateTime.Now;
                    // Viewの停止
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // The tab changes run asynchronously through the control's dispatcher, so
                        // the notifications below may go out before the tabs are disabled. Any
                        // exception raised there is logged and does not reach this method.
                        try
                        {
                            // The main window is cast with as, so a window of another type is
                            // skipped without error. Each tab and its content are null-checked
                            // separately, so a missing tab does not stop the other one from being
                            // disabled.
                            var wind = System.Windows.Application.Current.MainWindow as MasterWindow;
                            if (wind != null)
                            {
                                if (wind.OpeItem != null &&
                                    wind.OpeItem.OperationTabItemContent != null)
                                {
                                    wind.OpeItem.OperationTabItemContent.IsEnabled = false;
                                }
                                if (wind.MapTabItem != null &&
                                    wind.MapTabItem.MapTabItemContent != null)
                                {
                                    wind.MapTabItem.MapTabItemContent.IsEnabled = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Error, "一時停止中の再生継続開始　ex = " + ex.ToString());
                        }
                    }));
                }
            }

            // The message fields are filled only when _G._playTime exists; otherwise whatever
            // values the constructor left are sent as they are.
            Logic.WcfLiveIP.Server.Data.SvPlayTimeNtyData data =
                new Logic.WcfLiveIP.Server.Data.SvPlayTimeNtyData();

            // 再生行う前に他のストリームを停止する
            LiveIP_Assist?.WcfCtl?.StopAllAreaNty(0);

            // 通知電文作成(セット)
            if (_G._playTime != null)
            {
                data.searchTime = _G._playTime.Gmt;
                data.TimeZone = _G._playTime.TimeZone;
                // The boolean summertime flag becomes 1 or 0 for the message.
                if (_G._playTime.Summertime)
                {
                    data.summertime = 1;
                }
                else
                {
                    data.summertime = 0;
                }
            }

            // Order matters here. The time goes out first, then the end notice carries the current
            // PlayState as an int; PlayState is reset to LIVE only at the end, so moving that
            // reset earlier would send LIVE instead. Each call is skipped silently when
            // LiveIP_Assist or WcfCtl is null.
            LiveIP_Assist?.WcfCtl?.PlayTimeNty(data.searchTime, data.TimeZone, data.summertime);
            LiveIP_Assist?.WcfCtl?.PlayContinueEndNty((int)_G.PlayState);

            // -1 in either value means no status has been stored, so the continue request is sent
            // only when both mode and speed are known.
            if ((_G._playMode != -1) && (_G._playSpeed != -1))
            {
                LiveIP_Assist?.WcfCtl?.PlayContinueNty(equipmentID, _G._playMode, _G._playSpeed);
            }
            // PlayState is set to LIVE every time, even when the WCF controller was null and
            // nothing was sent.
            _G.PlayState = Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.LIVE;
        }
    }
}
