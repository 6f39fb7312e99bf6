/*
 * Manages the image areas hosted in this user control. Each area is a panel child whose Tag holds
 * its area number, and the panel holds a video control implementing IVideoActiveX plus an
 * information bar. Lookup helpers scan Controls to find an area's video control or info bar, or to
 * map an equipment and camera pair back to an area number. The delete and init methods first stop
 * the area through StopImage or StopAllImage, then detach the Area_* handlers, call Keep3dInfo
 * when a 3D view is visible, and dispose controls. The restart methods re-enter live or playback
 * according to _playState and _playBackTime, and StopVideoActiveX stops a single control through a
 * command fetched from CommandManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using EvAPI = ASM970.Lib.EvApi;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC : System.Windows.Forms.UserControl
    {
        #region GetIVideoActiveX
        /// <summary>
        /// Returns the video control of the panel whose Tag equals areaNo, or null when no such
        /// panel or video child exists. Controls that are already disposing are skipped at both
        /// levels, so a lookup made during teardown does not return a control that is being
        /// destroyed. Tag.Equals(areaNo) boxes areaNo as an int, so a Tag of another numeric type
        /// does not match even when its value is equal.
        /// </summary>
        private IVideoActiveX GetIVideoActiveXOfSpecifiedArea(int areaNo)
        {
            foreach (Control pannelCtr in Controls)
            {
                if (pannelCtr.Disposing)
                {
                    continue;
                }
                // The name test runs first, so Tag is read only on controls named as panels; &&
                // short-circuits for every other child.
                if ((pannelCtr.Name.Equals(CTRNAME_PANEL)) && (pannelCtr.Tag.Equals(areaNo)))
                {
                    foreach (Control videoCtr in pannelCtr.Controls)
                    {
                        if (videoCtr.Disposing)
                        {
                            continue;
                        }
                        // Both the ActiveX-based name and the EvVideo name count as the area's
                        // video control, and the first child matching either name is returned.
                        if (videoCtr.Name.Equals(CTRNAME_VIDEO) || videoCtr.Name.Equals(CTRNAME_EVVIDEO))
                        {
                            return (IVideoActiveX)videoCtr;
                        }
                    }
                }
            }
            // Null is the normal result for an empty or unknown area, so callers must check it
            // before use.
            return null;
        }
        #endregion

        #region GetImageInformationBarOfSpecifiedArea
        private Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageInformationBar GetImageInformationBarOfSpecifiedArea(int areaNo)
        {

            // Same scan as GetIVideoActiveXOfSpecifiedArea but for the child named CTRNAME_INFO.
            // Unlike that method it does not skip disposing controls, and it finds only info bars
            // inside a panel, never a top-level one.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "GetImageInformationBarOfSpecifiedArea() area=" + areaNo.ToString("d"));
            foreach (Control pannelCtr in this.Controls)
            {
                if ((pannelCtr.Name.Equals(CTRNAME_PANEL)) && (pannelCtr.Tag.Equals(areaNo)))
                {
                    foreach (Control infoCtr in pannelCtr.Controls)
                    {
                        if (infoCtr.Name.Equals(CTRNAME_INFO))
                        {
                            return (ImageInformationBar)infoCtr;
                        }
                    }
                }
            }
            return null;
        }
        #endregion

        #region GetAreaNo
        private int GetAreaNo(int equipmentId, int cameraId)
        {
            // Reverse lookup from an equipment and camera pair to an area number. It returns the
            // Tag of the video control itself, not of its panel, and unboxes it with (int), so
            // that Tag must hold a boxed int. When two areas show the same pair, the first panel
            // in Controls order wins.
            foreach (Control pannelCtr in this.Controls)
            {
                if (pannelCtr.Name.Equals(CTRNAME_PANEL))
                {
                    foreach (Control videoCtr in pannelCtr.Controls)
                    {
                        if (videoCtr.Name.Equals(CTRNAME_VIDEO) || videoCtr.Name.Equals(CTRNAME_EVVIDEO))
                        {
                            IVideoActiveX avideoActiveX = (IVideoActiveX)videoCtr;
                            if (avideoActiveX.EquipmentId == equipmentId && avideoActiveX.CameraId == cameraId)
                            {
                                return (int)videoCtr.Tag;
                            }
                        }
                    }
                }
            }
            // -1 is returned when no video control in any panel shows the requested equipment and
            // camera.
            return -1;
        }
        #endregion

        #region DeleteAreaUI

        #region DeleteAllImageArea
        private void DeleteAllImageArea()
        {
            // Tears down every area. All playback is stopped with NetworkErrorStatus.Normality
            // first, then each top-level control and each of its children is unhooked and
            // disposed, so Controls is empty at the end.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "DeleteAllImageArea() Start");
            //動作停止
            StopAllImage(NetworkErrorStatus.Normality);

            int pannelMax = Controls.Count;
            // Walks Controls from last to first because each Dispose removes the control from its
            // parent's collection. Going backwards keeps the lower indices valid: with 4 children,
            // disposing index 3 leaves indices 0 to 2 unchanged.
            for (int index = pannelMax - 1; index >= 0; index--)
            {
                // The child count is taken before the inner loop, which also runs backwards for
                // the same reason.
                int ctrMax = Controls[index].Controls.Count;

                //情報バーDispose
                Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageInformationBar infoCtr = Controls[index] as ImageInformationBar;
                // A top-level info bar, one not placed inside a panel, is reset and unhooked here.
                // It is still disposed by the outer Dispose below, because every top-level control
                // takes that path.
                if (infoCtr != null)
                {
                    //ツールチップ非表示
                    infoCtr.InitializeToolTip();

                    //イベントハンドラ解除
                    infoCtr.Click -= new EventHandler(Area_Click);
                    infoCtr.DoubleClick -= new EventHandler(Area_DoubleClick);
                    infoCtr.MouseDown -= new MouseEventHandler(Area_MouseDown);
                    infoCtr.MouseUp -= new MouseEventHandler(Area_MouseUp);
                    // Area_DragAndZoom is attached to MouseUp alongside Area_MouseUp, so MouseUp
                    // needs two removals. Removing through a new delegate works because delegates
                    // compare equal by target and method.
                    infoCtr.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                    infoCtr.TextAreaA = null;
                    infoCtr.TextAreaB = null;
                    infoCtr.IconImage = ImageInformationBar.IconImageType.Nothing;
                    infoCtr.ContextMenuStrip = null;
                    infoCtr.Size = Size.Empty;
                    infoCtr.Location = Point.Empty;
                    infoCtr = null;
                }

                for (int cdIndex = ctrMax - 1; cdIndex >= 0; cdIndex--)
                {
                    //エリアUIDispose
                    IVideoActiveX ivideoActiveX = Controls[index].Controls[cdIndex] as IVideoActiveX;
                    if (ivideoActiveX != null)
                    {
                        if (ivideoActiveX.Fish3DVisible)
                        {
                            // 3F時に3D設備が配置されている場合は3D設備が持つ情報をシングルトンに保持する
                            // それにより3F後、3Dを消すと全てのエリアが二重写しになる不具合を防ぐ
                            Keep3dInfo(ivideoActiveX);
                        }

                        //イベントハンドラ解除
                        ivideoActiveX.Click -= new EventHandler(Area_Click);
                        ivideoActiveX.DoubleClick -= new EventHandler(Area_DoubleClick);
                        ivideoActiveX.BlackImage -= new EventHandler(Area_BlackImage);
                        ivideoActiveX.MouseDown -= new MouseEventHandler(Area_MouseDown);
                        ivideoActiveX.MouseUp -= new MouseEventHandler(Area_MouseUp);
                        ivideoActiveX.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                        ivideoActiveX.MouseWheel -= new MouseEventHandler(Area_MouseWheel);
                        ivideoActiveX.MouseClick -= new MouseEventHandler(Area_PanTiltClick);

                        ivideoActiveX.EvError -= new EventHandler<EvAPI.ErrorArgs>(Area_EvVideo_Error);
                        ivideoActiveX.EvPlayStatus -= new EventHandler<EvAPI.PlayStatusArgs>(Area_EvVideo_PlayStatus);
                        ivideoActiveX.EvRecordStatus -= new EventHandler<EvAPI.RecordStatus>(Area_EvVideo_RecordStatus);
                        ivideoActiveX.EvSearchStatus -= new EventHandler<EvAPI.SearchStatus>(Area_EvVideo_SearchStatus);
                        ivideoActiveX.EvDownloadStatus -= new EventHandler<EvAPI.DownloadStatus>(Area_EvVideo_DownloadStatus);
                        // Only non-ActiveX controls (AxHost null) get svClose. The exact-type test
                        // picks VIVideo, and every other such control is cast to EvVideo, so a
                        // third non-AxHost type would throw InvalidCastException here.
                        if (ivideoActiveX.AxHost == null)
                        {
                            if (ivideoActiveX.GetType() == typeof(Lorvolin.Bus.Asx.Logic.Equipments.Common.VIVideo))
                            {
                                ((Lorvolin.Bus.Asx.Logic.Equipments.Common.VIVideo)ivideoActiveX).svClose();
                            }
                            else
                            {
                                ((Lorvolin.Bus.Asx.Logic.Equipments.Common.EvVideo)ivideoActiveX).svClose();
                            }
                        }
                    }
                    //情報バーDispose
                    infoCtr = Controls[index].Controls[cdIndex] as ImageInformationBar;
                    // A panel child can also be an info bar, and it is reset the same way as a
                    // top-level one.
                    if (infoCtr != null)
                    {
                        //ツールチップ非表示
                        infoCtr.InitializeToolTip();

                        //イベントハンドラ解除
                        infoCtr.Click -= new EventHandler(Area_Click);
                        infoCtr.DoubleClick -= new EventHandler(Area_DoubleClick);
                        infoCtr.MouseDown -= new MouseEventHandler(Area_MouseDown);
                        infoCtr.MouseUp -= new MouseEventHandler(Area_MouseUp);
                        infoCtr.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                        infoCtr.TextAreaA = null;
                        infoCtr.TextAreaB = null;
                        infoCtr.IconImage = ImageInformationBar.IconImageType.Nothing;
                        infoCtr.ContextMenuStrip = null;
                        infoCtr.Size = Size.Empty;
                        infoCtr.Location = Point.Empty;
                    }
                    // Whatever its type, each child has its context menu cleared and is disposed,
                    // which removes it from the panel.
                    Controls[index].Controls[cdIndex].ContextMenuStrip = null;
                    Controls[index].Controls[cdIndex].Dispose();
                    ivideoActiveX = null;
                    infoCtr = null;
                }

                //外枠Dispose
                Controls[index].ContextMenuStrip = null;
                // After its children are gone, the outer control is unhooked, shrunk to zero and
                // disposed, which removes it from this.Controls.
                Controls[index].Click -= new EventHandler(Area_Click);
                Controls[index].DoubleClick -= new EventHandler(Area_DoubleClick);
                Controls[index].MouseUp -= new MouseEventHandler(Area_MouseUp);
                Controls[index].MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                Controls[index].MouseDown -= new MouseEventHandler(Area_MouseDown);
                Controls[index].Size = Size.Empty;
                Controls[index].Location = Point.Empty;
                Controls[index].Dispose();
            }
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "DeleteAllImageArea() End");
        }
        #endregion

        #region DeleteImageArea
        /// <summary>
        /// エリアUIの削除
        /// </summary>
        /// <param name="areaNo">削除対象エリアNO</param>
        /// <param name="networkErrorStatus">通信状態</param>
        /// <param name="imageInfoIni">画像情報を初期化</param>
        private void DeleteImageArea(int areaNo, NetworkErrorStatus networkErrorStatus, bool imageInfoIni = false)
        {

            // Removes the whole area: its panel, video control and info bar. The area is stopped
            // before any control is touched. Unlike DeleteVideoCtr, nothing of this area remains
            // in Controls afterwards.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "DeleteImageArea() Start area=" + areaNo.ToString("d"));

            //動作停止
            StopImage(areaNo, networkErrorStatus);

            // Holds a top-level info bar found in FourMMode while area 0 is being deleted. That
            // bar is disposed only after the scan over Controls has finished.
            ImageInformationBar imageInformationBar = null;
            foreach (Control ctr in this.Controls)
            {

                // Top-level info bars are reset only in FourMMode and only when area 0 is deleted;
                // in any other mode or area they are left alone. If several exist, each is reset,
                // but only the last one found is kept and disposed.
                if (AreaMode == AreaModeType.FourMMode && areaNo == 0)
                {
                    Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageInformationBar infoCtr = ctr as ImageInformationBar;
                    if (infoCtr != null)
                    { 
                        //ツールチップ非表示
                        infoCtr.InitializeToolTip();

                        //イベントハンドラ解除
                        infoCtr.Click -= new EventHandler(Area_Click);
                        infoCtr.DoubleClick -= new EventHandler(Area_DoubleClick);
                        infoCtr.MouseDown -= new MouseEventHandler(Area_MouseDown);
                        infoCtr.MouseUp -= new MouseEventHandler(Area_MouseUp);
                        infoCtr.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                        infoCtr.TextAreaA = null;
                        infoCtr.TextAreaB = null;
                        infoCtr.IconImage = ImageInformationBar.IconImageType.Nothing;
                        infoCtr.ContextMenuStrip = null;
                        infoCtr.Size = Size.Empty;
                        infoCtr.Location = Point.Empty;
                        imageInformationBar = infoCtr;

                    }
                }

                if ((ctr.Name.Equals(CTRNAME_PANEL)) && (ctr.Tag.Equals(areaNo)))

                {
                    int ctrMax = ctr.Controls.Count;
                    // ctrMax is fixed beforehand and the child is always read at index 0, because
                    // disposing a child removes it from ctr.Controls and shifts the next one down.
                    // For a panel holding a video control and a bar, pass 1 disposes the video and
                    // pass 2 finds the bar at index 0.
                    for (int i = 0; i < ctrMax; i++)
                    {
                        //エリアUIDispose
                        IVideoActiveX ivideoActiveX = ctr.Controls[0] as IVideoActiveX;
                        if (ivideoActiveX != null)
                        {
                            if (ivideoActiveX.Fish3DVisible)
                            {
                                // 設備が持つ情報をシングルトンに保持して
                                // 閲覧終了後に帯域を開放
                                Keep3dInfo(ivideoActiveX);
                            }

                            //イベントハンドラ解除
                            ivideoActiveX.Click -= new EventHandler(Area_Click);
                            ivideoActiveX.DoubleClick -= new EventHandler(Area_DoubleClick);
                            ivideoActiveX.BlackImage -= new EventHandler(Area_BlackImage);
                            ivideoActiveX.MouseDown -= new MouseEventHandler(Area_MouseDown);
                            ivideoActiveX.MouseUp -= new MouseEventHandler(Area_MouseUp);
                            ivideoActiveX.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                            ivideoActiveX.MouseWheel -= new MouseEventHandler(Area_MouseWheel);
                            ivideoActiveX.MouseClick -= new MouseEventHandler(Area_PanTiltClick);


                            ivideoActiveX.EvError -= new EventHandler<EvAPI.ErrorArgs>(Area_EvVideo_Error);
                            ivideoActiveX.EvPlayStatus -= new EventHandler<EvAPI.PlayStatusArgs>(Area_EvVideo_PlayStatus);
                            ivideoActiveX.EvRecordStatus -= new EventHandler<EvAPI.RecordStatus>(Area_EvVideo_RecordStatus);
                            ivideoActiveX.EvSearchStatus -= new EventHandler<EvAPI.SearchStatus>(Area_EvVideo_SearchStatus);
                            ivideoActiveX.EvDownloadStatus -= new EventHandler<EvAPI.DownloadStatus>(Area_EvVideo_DownloadStatus);
                            // The context menu is cleared through the concrete base: AxHost for
                            // ActiveX-based controls, UserControl otherwise.
                            if (ivideoActiveX.AxHost != null)
                            {
                                ((AxHost)ivideoActiveX).ContextMenuStrip = null;
                            }
                            else
                            {
                                ((UserControl)ivideoActiveX).ContextMenuStrip = null;
                            }
                        }

                        //情報バーDispose
                        ImageInformationBar infoCtr = ctr.Controls[0] as ImageInformationBar;
                        if (infoCtr != null)
                        {
                            //ツールチップ非表示
                            infoCtr.InitializeToolTip();

                            //イベントハンドラ解除
                            infoCtr.Click -= new EventHandler(Area_Click);
                            infoCtr.DoubleClick -= new EventHandler(Area_DoubleClick);
                            infoCtr.MouseDown -= new MouseEventHandler(Area_MouseDown);
                            infoCtr.MouseUp -= new MouseEventHandler(Area_MouseUp);
                            infoCtr.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                            infoCtr.TextAreaA = null;
                            infoCtr.TextAreaB = null;
                            infoCtr.IconImage = ImageInformationBar.IconImageType.Nothing;
                            infoCtr.ContextMenuStrip = null;
                            infoCtr.Size = Size.Empty;
                            infoCtr.Location = Point.Empty;
                        }
                        ctr.Controls[0].ContextMenuStrip = null;

                        if (ivideoActiveX != null)
                        {
                            if (ivideoActiveX.AxHost != null)
                            {
                                // _area is indexed by the video control's own Tag, converted with
                                // Convert.ToInt32, not by areaNo. When iconType is "ASR500" or
                                // "VI" and getTarget is 2, the AxHost name is blanked before
                                // Dispose; every other combination keeps its name.
                                if (_area[Convert.ToInt32(ivideoActiveX.Tag)].imageInfo.iconType == "ASR500" || _area[Convert.ToInt32(ivideoActiveX.Tag)].imageInfo.iconType == "VI")
                                {
                                    if (_area[Convert.ToInt32(ivideoActiveX.Tag)].imageInfo.getTarget == 2)
                                    {
                                        ivideoActiveX.AxHost.Name = "";
                                    }
                                }
                                ((AxHost)ivideoActiveX).Dispose();
                            }
                            else
                            {
                                // A non-ActiveX control is closed with svClose, cast to VIVideo by
                                // exact type or otherwise to EvVideo, and then disposed.
                                if (ivideoActiveX.GetType() == typeof(Lorvolin.Bus.Asx.Logic.Equipments.Common.VIVideo))
                                {
                                    ((Lorvolin.Bus.Asx.Logic.Equipments.Common.VIVideo)ivideoActiveX).svClose();
                                }
                                else
                                {
                                    ((Lorvolin.Bus.Asx.Logic.Equipments.Common.EvVideo)ivideoActiveX).svClose();
                                }
                                ((UserControl)ivideoActiveX).Dispose();
                            }
                            ivideoActiveX = null;
                        }

                        // The info bar is disposed after the video control, which removes it from
                        // the panel for the next pass.
                        if (infoCtr != null)
                        {
                            infoCtr.Dispose();
                            infoCtr = null;
                        }
 
                    }


                    // Once the panel is empty, it is unhooked, shrunk to zero and disposed, which
                    // removes it from this.Controls.
                    ctr.ContextMenuStrip = null;
                    ctr.Click -= new EventHandler(Area_Click);
                    ctr.DoubleClick -= new EventHandler(Area_DoubleClick);
                    ctr.MouseUp -= new MouseEventHandler(Area_MouseUp);
                    ctr.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                    ctr.MouseDown -= new MouseEventHandler(Area_MouseDown);
                    ctr.Size = Size.Empty;
                    ctr.Location = Point.Empty;
                    ctr.Dispose();
                }
            }
            // The top-level info bar collected in FourMMode is disposed only now, after the scan.
            if (imageInformationBar != null)
            {
                imageInformationBar.Dispose();
                imageInformationBar = null;


            }



            //imageInfoを初期化
            if (imageInfoIni)
            {
                // This reset runs after the loop because the dispose step above reads
                // _area[...].imageInfo.iconType and getTarget, and resetting earlier could change
                // that check for this area. areaNo indexes _area directly here, so it must lie
                // within its bounds.
                _area[areaNo].imageInfo = (new ImageInfo());
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "DeleteImageArea() End area=" + areaNo.ToString("d"));
        }
        #endregion

        #region DeleteVideoCtr
        /// <summary>
        /// エリアUIの削除(情報バーの削除はしない)
        /// </summary>
        /// <param name="areaNo">削除対象エリアNO</param>
        private void DeleteVideoCtr(int areaNo, NetworkErrorStatus networkErrorStatus)
        {

            // Removes only the video control of areaNo. The panel and its info bar stay in place
            // for a new video control. If the area has no video control, only StopImage runs.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "DeleteVideoCtr() Start area=" + areaNo.ToString("d"));

            //動作停止
            StopImage(areaNo, networkErrorStatus);

            // The lookup runs after StopImage and ignores controls that are already disposing.
            IVideoActiveX ivaxCtrl = GetIVideoActiveXOfSpecifiedArea(areaNo);
            if (ivaxCtrl != null)
            {
                if (ivaxCtrl.Fish3DVisible)
                {
                    // 3D映像がある場合TLQ設定前にStopImageが呼ばれ、
                    // ここで3D DPUEからのデータ受信が止まる。止まると3画面を切り替えても映像が出ない不具合が発生する
                    // それを防ぐため上記不具合でも現在の視点を維持できるようシングルトンに情報を保持し
                    // TLQ設定後で送信をかけ、直ちに切断する
                    Keep3dInfo(ivaxCtrl);
                }

                //イベントハンドラ解除
                ivaxCtrl.Click -= new EventHandler(Area_Click);
                ivaxCtrl.DoubleClick -= new EventHandler(Area_DoubleClick);
                ivaxCtrl.BlackImage -= new EventHandler(Area_BlackImage);
                ivaxCtrl.MouseDown -= new MouseEventHandler(Area_MouseDown);
                ivaxCtrl.MouseUp -= new MouseEventHandler(Area_MouseUp);
                ivaxCtrl.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                ivaxCtrl.MouseWheel -= new MouseEventHandler(Area_MouseWheel);
                ivaxCtrl.MouseClick -= new MouseEventHandler(Area_PanTiltClick);

                ivaxCtrl.EvError -= new EventHandler<EvAPI.ErrorArgs>(Area_EvVideo_Error);
                ivaxCtrl.EvPlayStatus -= new EventHandler<EvAPI.PlayStatusArgs>(Area_EvVideo_PlayStatus);
                ivaxCtrl.EvRecordStatus -= new EventHandler<EvAPI.RecordStatus>(Area_EvVideo_RecordStatus);
                ivaxCtrl.EvSearchStatus -= new EventHandler<EvAPI.SearchStatus>(Area_EvVideo_SearchStatus);
                ivaxCtrl.EvDownloadStatus -= new EventHandler<EvAPI.DownloadStatus>(Area_EvVideo_DownloadStatus);

                // A non-AxHost control is disposed directly here, without the svClose call that
                // DeleteImageArea and DeleteAllImageArea make first.
                if (ivaxCtrl.AxHost != null)
                {
                    ((AxHost)ivaxCtrl).ContextMenuStrip = null;
                    ((AxHost)ivaxCtrl).Dispose();
                }
                else
                {
                    ((UserControl)ivaxCtrl).ContextMenuStrip = null;
                    ((UserControl)ivaxCtrl).Dispose();
                }

            }

            //コントロール自体を初期化
            ivaxCtrl = null;

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "DeleteVideoCtr() End area=" + areaNo.ToString("d"));
        }
        #endregion

        #endregion

        #region InitAreaUI

        #region InitAllImageArea
        #region 使用していない
        private void InitAllImageArea()
        {

            // Resets every area in place. All playback is stopped, each panel's video control is
            // unhooked and disposed, and the text and icon of every info bar are cleared, whether
            // top-level or inside a panel. The panels and bars themselves remain.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "InitAllImageArea()");

            //動作停止
            StopAllImage(NetworkErrorStatus.Normality);

            foreach (Control ctr in this.Controls)
            {
                //情報バー初期化
                Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageInformationBar infoCtrl = ctr as ImageInformationBar;
                if (infoCtrl != null)
                {
                    infoCtrl.TextAreaA = null;
                    infoCtrl.TextAreaB = null;
                    infoCtrl.IconImage = ImageInformationBar.IconImageType.Nothing;
                    infoCtrl = null;
                }

                if (ctr.Name.Equals(CTRNAME_PANEL))
                {
                    foreach (Control videoCtrl in ctr.Controls)
                    {
                        // Only IVideoActiveX children are unhooked and disposed in this pass;
                        // other children are left for the info-bar pass below.
                        IVideoActiveX ivideoActiveX = videoCtrl as IVideoActiveX;
                        if (ivideoActiveX != null)
                        {
                            //イベントハンドラ解除
                            ivideoActiveX.Click -= new EventHandler(Area_Click);
                            ivideoActiveX.DoubleClick -= new EventHandler(Area_DoubleClick);
                            ivideoActiveX.BlackImage -= new EventHandler(Area_BlackImage);
                            ivideoActiveX.MouseDown -= new MouseEventHandler(Area_MouseDown);
                            ivideoActiveX.MouseUp -= new MouseEventHandler(Area_MouseUp);
                            ivideoActiveX.MouseUp -= new MouseEventHandler(Area_DragAndZoom);
                            ivideoActiveX.MouseWheel -= new MouseEventHandler(Area_MouseWheel);
                            ivideoActiveX.MouseClick -= new MouseEventHandler(Area_PanTiltClick);

                            ivideoActiveX.EvError -= new EventHandler<EvAPI.ErrorArgs>(Area_EvVideo_Error);
                            ivideoActiveX.EvPlayStatus -= new EventHandler<EvAPI.PlayStatusArgs>(Area_EvVideo_PlayStatus);
                            ivideoActiveX.EvRecordStatus -= new EventHandler<EvAPI.RecordStatus>(Area_EvVideo_RecordStatus);
                            ivideoActiveX.EvSearchStatus -= new EventHandler<EvAPI.SearchStatus>(Area_EvVideo_SearchStatus);
                            ivideoActiveX.EvDownloadStatus -= new EventHandler<EvAPI.DownloadStatus>(Area_EvVideo_DownloadStatus);
                            videoCtrl.ContextMenuStrip = null;
                            videoCtrl.Dispose();
                        }
                        ivideoActiveX = null;
                    }
                    foreach (Control infoCtrl2 in ctr.Controls)
                    {
                        // This second pass over the same panel clears info-bar texts and the icon,
                        // without detaching handlers or disposing the bar.
                        infoCtrl = infoCtrl2 as ImageInformationBar;
                        if (infoCtrl != null)
                        {
                            infoCtrl.TextAreaA = null;
                            infoCtrl.TextAreaB = null;
                            infoCtrl.IconImage = ImageInformationBar.IconImageType.Nothing;
                        }
                        infoCtrl = null;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region InitInfoBar
        /// <summary>
        /// エリアUIの初期化
        /// </summary>
        /// <param name="areaNo">初期化対象エリアNO</param>
        private void InitInfoBar(int areaNo)
        {
            // Clears both text areas and the icon of the area's info bar, keeping its handlers,
            // size and position. Nothing happens when the area's panel holds no info bar.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "InitInfoBar() area=" + areaNo.ToString("d"));
            Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageInformationBar infoCtrl = GetImageInformationBarOfSpecifiedArea(areaNo);
            if (infoCtrl != null)
            {
                infoCtrl.TextAreaA = null;
                infoCtrl.TextAreaB = null;
                infoCtrl.IconImage = ImageInformationBar.IconImageType.Nothing;
            }
        }
        #endregion

        #region RestartAllArea
        private void RestartAllArea(bool notStartSST = false, List<int> errorCameraList = null)
        {

            // Restarts every area in the mode held by _playState. Any state other than Live, Play
            // or PlaySD does nothing. notStartSST and errorCameraList reach only the Live path.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartAllArea() Start");

            switch (_playState)
            {
                case (PlayStateType.Live):
                    StartLiveAllArea(notStartSST, errorCameraList);
                    break;
                case (PlayStateType.Play):
                    // Playback needs a resume time. When _playBackTime is null, an error is logged
                    // and no area restarts.
                    if (_playBackTime != null)
                    {
                        // The step-play flag is true only outside FourMMode and when
                        // PlayStreamMode is 1. For example, FourMMode with PlayStreamMode 1 gives
                        // false, another mode with PlayStreamMode 1 gives true, and any other
                        // PlayStreamMode gives false.
                        bool isPlaySttep = false;
                        if (AreaMode != AreaModeType.FourMMode)
                        {
                            if (SettingData.Instance.PlayStreamMode == 1)
                            {
                                isPlaySttep = true;
                            }
                        }
                        GoToPlay(_playBackTime, SdSearchStatus.Normal, isPlaySttep);
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartAllArea() ERROR 再生時刻がnull");
                    }
                    break;
                case (PlayStateType.PlaySD):
                    if (_playBackTime != null)
                    {
                        // SD playback always restarts with the step-play flag false, whatever the
                        // mode settings.
                        GoToPlay(_playBackTime, SdSearchStatus.Sd, false);
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartAllArea() ERROR SD再生時刻がnull");
                    }
                    break;
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartAllArea() End");
        }
        #endregion

        #region RestartAllAreaForSearch
        private void RestartAllAreaForSearch(int streamType, bool goToLast = false)
        {

            // Works like RestartAllArea but goes through GoToPlayForSearch, and only for Play and
            // PlaySD. In Live or any other state nothing restarts.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartAllAreaForSearch() Start");

            switch (_playState)
            {
                case (PlayStateType.Play):
                    if (_playBackTime != null)
                    {
                        // In normal playback, the caller's streamType and goToLast are passed
                        // through unchanged.
                        GoToPlayForSearch(_playBackTime, SdSearchStatus.Normal, streamType, goToLast);
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartAllAreaForSearch() ERROR 再生時刻がnull");
                    }
                    break;
                case (PlayStateType.PlaySD):
                    if (_playBackTime != null)
                    {
                        // The SD path ignores the caller's streamType and goToLast and always
                        // passes 1 and false.
                        GoToPlayForSearch(_playBackTime, SdSearchStatus.Sd, 1, false);
                    }
                    else
                    {
                        APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartAllAreaForSearch() ERROR SD再生時刻がnull");
                    }
                    break;
            }

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "RestartAllAreaForSearch() End");
        }
        #endregion

        #endregion

        private void StopVideoActiveX(IVideoActiveX ivideoactivex, NetworkErrorStatus networkErrorStatus, int areaNo)
        {
            // Stops one control according to its current Status. Live and Play each use their
            // named command, and Offline uses "ForcedStop". Any other status issues nothing.
            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StopVideoActiveX() Start");

            QueryCommandParameter queryCommandParameter = new QueryCommandParameter();

            // Only EquipmentId is set on the query, so the command is the one registered for this
            // control's equipment.
            queryCommandParameter.EquipmentId = ivideoactivex.EquipmentId;

            //設備状態
            IVideoActiveX[] ivideoactivexs = null;

            if (ivideoactivex.Status.Equals(VideoActiveXStatus.Live))
            {
                //カレントステータスがライブの場合
                #region LIVE

                CommandInfo comInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_LIVE, queryCommandParameter);

                // The stop is issued only when the query comes back with AfterQuery. Any other
                // status skips the stop silently, without logging.
                if (comInfo.CommandStatus == CommandStatus.AfterQuery)
                {
                    // RNOTE730対応 START
                    APLog.RnoteOverLIVEIP();
                    // RNOTE730対応 END
                    //コマンドインスタンスが取得できた場合
                    ivideoactivexs = new IVideoActiveX[1];
                    // The stop commands take an array, so the single control is wrapped in a
                    // one-element array.
                    ivideoactivexs[0] = ivideoactivex;

                    ((Lorvolin.Bus.Asx.Logic.Equipments.ILive)comInfo.Command).StopLive(ivideoactivexs, networkErrorStatus,
                                            this._shareMemName, this._ProcNo, this._shareMemMutex,false);

                }
                //解放
                comInfo = null;

                #endregion
            }
            else if (ivideoactivex.Status.Equals(VideoActiveXStatus.Play))
            {
                //カレントステータスがプレイの場合
                #region PLAY

                CommandInfo comInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, queryCommandParameter);
                if (comInfo.CommandStatus == CommandStatus.AfterQuery)
                {
                    // RNOTE730対応 START
                    APLog.RnoteOverLIVEIP();
                    // RNOTE730対応 END
                    //コマンドインスタンスが取得できた場合
                    ivideoactivexs = new IVideoActiveX[1];
                    // StopPlay receives _parentimageCount as its last argument, where StopLive
                    // above receives a fixed false.
                    ivideoactivexs[0] = ivideoactivex;

                    ((Lorvolin.Bus.Asx.Logic.Equipments.IPlay)comInfo.Command).StopPlay(ivideoactivexs, networkErrorStatus,
                                                this._shareMemName, this._ProcNo, this._shareMemMutex, this._parentimageCount);
                }
                //解放
                comInfo = null;

                #endregion
            }
            else if (ivideoactivex.Status.Equals(VideoActiveXStatus.Offline))
            {
                //カレントステータスがオフラインの場合
                #region ForcedStop

                CommandInfo comInfo = CommandManager.Instance.QueryCommand("ForcedStop", queryCommandParameter);
                // The Offline path has no RnoteOverLIVEIP call, unlike Live and Play, and
                // ForcedStop takes networkErrorStatus as its last argument.
                if (comInfo.CommandStatus == CommandStatus.AfterQuery)
                {
                    //コマンドインスタンスが取得できた場合
                    ivideoactivexs = new IVideoActiveX[1];
                    ivideoactivexs[0] = ivideoactivex;

                    ((IForcedStop)comInfo.Command).ForcedStop(ivideoactivexs, this._shareMemName, this._ProcNo, this._shareMemMutex, networkErrorStatus);
                }
                //解放
                comInfo = null;

                #endregion
            }
            //解放
            queryCommandParameter = null;

            APLog.Print("ImageAreaUC", APLog.LogLevel.DEBUG, "StopVideoActiveX() End");
        }

    }
}
