/*
 * Handles two notifications from the operation client: starting live video in every area, and
 * stopping all areas. Each posts its work to the UI thread with BeginInvoke and returns at once.
 * The caller therefore never waits for the image area and never sees its exceptions, which are
 * logged instead. The image-info handler reads the client's area list, which is indexed by
 * full-screen area number. It builds one ImageInfo per child layout slot and starts live video on
 * all of them. The stop handler halts every area.
 */
using System;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// メインフォーム：運用クライアントからのエリア画像情報(ライブの開始)と全エリア停止の通知
    /// </summary>
    public partial class LiveMainFormIP
    {
        /// <summary>
        /// WCF SvImageInfoNty：画面分割と各エリアのカメラ(全画面のエリア番号ごと)でライブを開始する
        /// </summary>
        public void SvImageInfoNtyEvent(SvImageInfoNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " START");
                    // A null notification or area list ends the work with nothing changed on
                    // screen.
                    if (data == null || data.area == null)
                    {
                        return;
                    }
                    ImageAreaUC.AreaModeType areaMode = (ImageAreaUC.AreaModeType)data.areaMode;
                    // GetAreaNo gives, for each child slot of the chosen split, its full-screen
                    // area number, which is then the index into data.area.
                    int[] fullAreaNos = uiaImageArea.ScreenCompnent.GetAreaNo(AreaModeToScreenType(areaMode));
                    ImageAreaUC.ImageInfo[] imageInfo = new ImageAreaUC.ImageInfo[fullAreaNos.Length];
                    for (int index = 0; index < fullAreaNos.Length; index++)
                    {
                        // Slots whose area number lies past the end of data.area keep their
                        // default entry; for example, with numbers {4,5,6,7} and six areas sent,
                        // slots 2 and 3 are left empty.
                        if (fullAreaNos[index] >= data.area.Count)
                        {
                            continue;
                        }
                        ImageAreaInfoData area = data.area[fullAreaNos[index]];
                        imageInfo[index].equipmentID = area.equipmentID;
                        imageInfo[index].cameraID = area.cameraID;
                        imageInfo[index].getTarget = area.getTarget;
                        imageInfo[index].additionImageInfo.alarmMessage = area.alarmMessage;
                        imageInfo[index].type = COMMAND_TYPE_LIVE;
                        // Names, type, icon and channel are looked up only for a positive
                        // equipment ID; otherwise those fields stay at their defaults.
                        if (area.equipmentID > 0)
                        {
                            imageInfo[index].equipmentName = this.GetEquipmentName(area.equipmentID);
                            imageInfo[index].equipmentType = GetEquipmentType(area.equipmentID);
                            imageInfo[index].iconType = EquipmentManager.Instance.GetInfo(area.equipmentID, "IconType", null);
                            imageInfo[index].cameraName = this.GetCameraName(area.cameraID);
                            imageInfo[index].cameraCH = this.GetCameraCh(area.cameraID);
                        }
                    }
                    // The selected full-screen area is mapped to its child slot, and a result of
                    // -1 falls back to slot 0.
                    this.uiaImageArea.SelectPositon = FullAreaNoToChildLayoutNo(areaMode, data.selectArea) == -1 ? 0 : FullAreaNoToChildLayoutNo(areaMode, data.selectArea);
                    this.uiaImageArea.ParentImageCount = AreaModeToScreenCnt(areaMode);
                    this.uiaImageArea.StartLiveIPMultitudeImage(AreaModeToAreaModeIP(areaMode), imageInfo, true);
                    ClearStreamCheckedFlag();
                    APLog.Print("WCF   \u3000", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvImageInfoNtyEvent()" + ex);
                }
            }));
        }

        /// <summary>
        /// WCF SvStopAllAreaNty：全エリアの映像を止める
        /// </summary>
        public void SvStopAllAreaNtyEvent(int value, bool isClose)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    APLog.Print("WCF   ←", APLog.LogLevel.INFO, MethodBase.GetCurrentMethod().Name + " value=" + value + " isClose=" + isClose);
                    // value and isClose are only written to the log; every area is stopped either
                    // way.
                    this.uiaImageArea.StopAllArea();
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvStopAllAreaNtyEvent()" + ex);
                }
            }));
        }
    }
}
