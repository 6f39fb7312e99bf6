/*
 * Gives the live main screen access to the image area's panels and their video controls: per-area
 * lookups, PC-MOR checks and control, snapshot forwarding, frame-time queries and fast play. Most
 * queries start from GetVideoCtrList, which walks the child panels, collects each panel's video
 * controls and sorts the result by area number. The PC-MOR, frame-time and per-camera methods then
 * loop over that list and filter by camera ID. Layout queries go through GetAreaNo, which asks the
 * screen component for the area numbers that match the current image count and a split mode. These
 * methods touch WinForms controls directly, so they belong on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画像表示部UC：ライブメイン画面から使うエリア・映像コントロールの操作
    /// </summary>
    public partial class ImageAreaUC
    {
        /// <summary>
        /// 発話抽出の対象(SetExtractionAudio の番号)
        /// </summary>
        public static class ExtractionAudioType
        {
            /// <summary>左チャンネル</summary>
            public const int MuteLR_L = 0;
            /// <summary>右チャンネル</summary>
            public const int MuteLR_R = 1;
        }

        /// <summary>
        /// 再生ストリーム(PlayStreamType の値)
        /// </summary>
        public enum PlayStreamKind
        {
            /// <summary>ストリーム1</summary>
            Primary = 1,
            /// <summary>ストリーム2</summary>
            Secondary = 2,
        }

        /// <summary> 画面分割の領域番号 </summary>
        public ScreenComponent ScreenCompnent
        {
            // Read-only; the main form uses it to look up the area numbers of a split layout.
            get { return _screenComponent; }
        }

        /// <summary> ライブ種別(ライブモニタ番号) </summary>
        public int LiveIndex
        {
            get { return _liveIndex; }
            set { _liveIndex = value; }
        }

        /// <summary> ライブ専用モニタの番号 </summary>
        public int LiveIPIndex
        {
            get { return _liveIPIndex; }
            set { _liveIPIndex = value; }
        }

        /// <summary> 電子ズームの権限チェックをしない(1) </summary>
        public int ElZoomNoPermissionCheck
        {
            get { return _elZoomNoPermissionCheck; }
            set { _elZoomNoPermissionCheck = value; }
        }

        /// <summary> 選択枠の移動モード </summary>
        public bool SelectFrameMove
        {
            get { return _selectFrameMove; }
            set { _selectFrameMove = value; }
        }

        /// <summary> モニタの魚眼補正が有効か </summary>
        public bool DistortionCorrectionMonitorEnable
        {
            get { return _distortionCorrectionMonitorEnable; }
            set { _distortionCorrectionMonitorEnable = value; }
        }

        /// <summary> PC-MORを実行するか </summary>
        public bool PCMORCheckFlag
        {
            get { return _pcMorCheckFlag; }
            set { _pcMorCheckFlag = value; }
        }

        /// <summary>
        /// 表示中のエリアごとの映像コントロール(エリア番号順)
        /// </summary>
        public List<VideoCtrs> GetVideoCtrList()
        {
            List<VideoCtrs> list = new List<VideoCtrs>();
            foreach (Control pannelCtr in Controls)
            {
                // Only direct children are examined, and a child counts as a panel only if it is
                // named CTRNAME_PANEL, carries its area number as an int Tag and is not disposing.
                if (pannelCtr.Disposing || !pannelCtr.Name.Equals(CTRNAME_PANEL) || !(pannelCtr.Tag is int))
                {
                    continue;
                }
                VideoCtrs videoCtrs = new VideoCtrs();
                videoCtrs.AreaNo = (int)pannelCtr.Tag;
                foreach (Control videoCtr in pannelCtr.Controls)
                {
                    // A panel can hold several video controls, either regular or EV-named, and
                    // each one that implements IVideoActiveX and is not disposing is kept in child
                    // order.
                    if (!videoCtr.Disposing && (videoCtr.Name.Equals(CTRNAME_VIDEO) || videoCtr.Name.Equals(CTRNAME_EVVIDEO)) && videoCtr is IVideoActiveX)
                    {
                        videoCtrs.iVideoActiveX.Add((IVideoActiveX)videoCtr);
                    }
                }
                // Panels with no usable video control are left out, and the equipment ID is taken
                // from the first control only.
                if (videoCtrs.iVideoActiveX.Count > 0)
                {
                    videoCtrs.EquipmentId = videoCtrs.iVideoActiveX[0].EquipmentId;
                    list.Add(videoCtrs);
                }
            }
            // Child order follows the order the panels were added, so the list is sorted: panels
            // tagged 5 and 2 come back as 2, 5.
            list.Sort((a, b) => a.AreaNo.CompareTo(b.AreaNo));
            return list;
        }

        /// <summary>
        /// 画面分割の領域番号(表示順)
        /// </summary>
        public int[] GetAreaNo(AreaModeType areaMode)
        {
            // The screen count passed to the screen component is built from both _imageCount and
            // areaMode, so the result depends on the current image count as well as on the mode.
            return _screenComponent.GetAreaNo(GetScreenCount(_imageCount, areaMode));
        }

        /// <summary>
        /// 排他チェック(選択エリアにカメラがあり、画面が操作できるか)
        /// </summary>
        public Task<bool> CheckExclusionControl()
        {
            // Evaluated at once and wrapped in a completed task; false when the control is
            // disabled or the selected area has no camera (ID 0).
            return Task.FromResult(this.Enabled && SelectAreaInfo.cameraID != 0);
        }

        /// <summary>
        /// エリアの映像の魚眼補正が有効か
        /// </summary>
        public bool GetDistortionCorrectionEnable(int areaNo)
        {
            IVideoActiveX activeX = GetIVideoActiveXOfSpecifiedArea(areaNo);
            // False when no video control is found for the area, so an empty area reads as not
            // corrected.
            return activeX != null && activeX.DistortionCorrectionEnable;
        }

        /// <summary>
        /// 選択中のエリアをクリックしたことにする
        /// </summary>
        public void ForceAreaClick()
        {
            foreach (Control pannelCtr in Controls)
            {
                // Finds the panel whose Tag equals _selectPositon and runs the timer-path click
                // handler on it; if no panel matches, nothing happens.
                if (pannelCtr.Name.Equals(CTRNAME_PANEL) && pannelCtr.Tag is int && (int)pannelCtr.Tag == _selectPositon)
                {
                    Area_Click_ForTimer(pannelCtr, EventArgs.Empty);
                    return;
                }
            }
        }

        /// <summary>
        /// 再生状態の表示を更新する(選択エリアの再生状態を通知する)
        /// </summary>
        public void UpdatesPlayState()
        {
            APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "UpdatesPlayState() playState=" + _playState);
            // Only logs the state and repaints; passing true also invalidates the child panels and
            // video controls, so they are redrawn too.
            this.Invalidate(true);
        }

        /// <summary>
        /// スナップショットを運用クライアントへ送る(JPEG)
        /// </summary>
        public void SendSnapShot(VideoImage videoImage, int cameraID)
        {
            // Nothing is sent when there is no image.
            if (videoImage == null || videoImage.Image == null)
            {
                return;
            }
            SnapShotResult result = new SnapShotResult();
            result.CameraID = cameraID;
            using (MemoryStream stream = new MemoryStream())
            {
                // The image is encoded to JPEG bytes in memory before the remote check, so the
                // encoding happens even when no client is registered.
                videoImage.Image.Save(stream, ImageFormat.Jpeg);
                result.SpanShotImage = stream.ToArray();
            }
            // The notification goes out only when a client is registered under the main AP key;
            // otherwise the result is dropped without a message.
            if (RemoteObjectManager.Instance.CheckRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName))
            {
                MainAPRemoteObjectWrapper.NotifySnapShot((MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient(MainAPRemoteObject.RemoteObjectKeyName), result);
            }
        }

        /// <summary>
        /// 表示中の全エリアでPC-MORが動いているか
        /// </summary>
        public bool CheckPCMORAllAreaEnable()
        {
            List<VideoCtrs> list = GetVideoCtrList();
            // With no displayed area the answer is false, not an empty-set true.
            if (list.Count == 0)
            {
                return false;
            }
            foreach (VideoCtrs videoCtrs in list)
            {
                foreach (IVideoActiveX activeX in videoCtrs.iVideoActiveX)
                {
                    // A single control without PC-MOR makes the whole answer false.
                    if (!activeX.PcMorEnable)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// カメラを表示しているエリアのPC-MOR開始条件を調べる
        /// 結果はキーごとのエリア番号(0:開始失敗 1:非対応の映像形式 2:UHD解像度)
        /// </summary>
        public bool CheckAreaPCMORCondition(int cameraId, out Dictionary<int, List<int>> dicResults)
        {
            // All three keys are created up front, so callers can index any of them without
            // checking first.
            dicResults = new Dictionary<int, List<int>> { { 0, new List<int>() }, { 1, new List<int>() }, { 2, new List<int>() } };
            foreach (VideoCtrs videoCtrs in GetVideoCtrList())
            {
                foreach (IVideoActiveX activeX in videoCtrs.iVideoActiveX)
                {
                    // Only controls showing the requested camera are checked; if that camera is
                    // not displayed, the lists stay empty and the result is true.
                    if (activeX.CameraId != cameraId)
                    {
                        continue;
                    }
                    // The format and resolution checks are independent, so one area can land in
                    // both lists, and an area with two matching controls can appear twice in one
                    // list.
                    if (!PCMORComponent.Instance.CheckPCMORConditionFromImageFormat(activeX))
                    {
                        dicResults[1].Add(videoCtrs.AreaNo);
                    }
                    if (!PCMORComponent.Instance.CheckPCMORConditionFromResolution(activeX))
                    {
                        dicResults[2].Add(videoCtrs.AreaNo);
                    }
                }
            }
            // Key 0 is not consulted; the result is true only when no area failed the format or
            // resolution check.
            return dicResults[1].Count == 0 && dicResults[2].Count == 0;
        }

        /// <summary>
        /// 映像コントロールのPC-MORを開始する
        /// </summary>
        /// <returns>0:開始 0以外:開始しない</returns>
        public int StartPCMOR(IVideoActiveX activeX, int cameraId)
        {
            // Passes true and the current image count to the PC-MOR component and returns its code
            // unchanged.
            return PCMORComponent.Instance.StartPCMOR(activeX, cameraId, true, _imageCount);
        }

        /// <summary>
        /// PC-MORの文字表示(学習中などの表示)
        /// </summary>
        public void PCMORTextDisplay(int txtType, int cameraId, int txtPosition, string language)
        {
            foreach (VideoCtrs videoCtrs in GetVideoCtrList())
            {
                foreach (IVideoActiveX activeX in videoCtrs.iVideoActiveX)
                {
                    if (activeX.CameraId == cameraId)
                    {
                        // Any non-zero type turns the text on and zero turns it off; position and
                        // language only appear in the log line.
                        activeX.MorTextEnable = txtType != 0;
                        APLog.Print("ImageAreaUC", APLog.LogLevel.Trace, "PCMORTextDisplay() cameraId=" + cameraId + " type=" + txtType + " position=" + txtPosition + " lang=" + language);
                    }
                }
            }
        }

        /// <summary>
        /// PC-MORの学習をやり直す
        /// </summary>
        public void PCMORLearnInitialization(int cameraId)
        {
            foreach (VideoCtrs videoCtrs in GetVideoCtrList())
            {
                foreach (IVideoActiveX activeX in videoCtrs.iVideoActiveX)
                {
                    // Controls where PC-MOR is not running are skipped, so learning restarts only
                    // where PC-MOR is active.
                    if (activeX.CameraId == cameraId && activeX.PcMorEnable)
                    {
                        activeX.StartMORInitialLearn();
                    }
                }
            }
        }
    

        /// <summary>
        /// 表示中のエリアの画像情報(カメラのあるエリア、表示順)
        /// </summary>
        private ImageInfo[] GetImageInfo()
        {
            List<ImageInfo> list = new List<ImageInfo>();
            foreach (int areaNo in GetAreaNo(_areaMode))
            {
                // Walks the areas in display order and keeps only numbers inside _area that have a
                // camera: display order 3, 0, 1 with no camera in area 0 yields the info of areas
                // 3 and 1.
                if (areaNo >= 0 && areaNo < _area.Length && _area[areaNo].imageInfo.cameraID != 0)
                {
                    list.Add(_area[areaNo].imageInfo);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// エリアの配置種別(3面・7面・10面・13面の先頭エリアは円筒展開の横長エリア)
        /// </summary>
        private AreaLayoutType GetAreaLayoutType(AreaModeType areaMode, int cellNo)
        {
            switch (areaMode)
            {
                case AreaModeType.ThreeAMode:
                case AreaModeType.ThreeBMode:
                case AreaModeType.SevenMode:
                case AreaModeType.TenMode:
                case AreaModeType.ThirteenMode:
                    // The cylindrical-scanning cell is the first area number in the display order;
                    // every other cell in these modes, and every cell in all other modes, is
                    // normal.
                    return cellNo == GetAreaNo(areaMode)[0] ? AreaLayoutType.CylindricalScanning : AreaLayoutType.Normal;
                default:
                    return AreaLayoutType.Normal;
            }
        }

        /// <summary>
        /// エリアの縦横比の種別(縦長エリアの2分割B・4分割E、円筒展開の横長エリア)
        /// </summary>
        private AreaQuoridorType GetAreaAspectRatioType(AreaModeType areaMode, int cellNo)
        {
            // The two vertical modes are decided before the layout check, and in them every cell
            // is vertical.
            if (areaMode == AreaModeType.TwoBMode || areaMode == AreaModeType.FourEMode)
            {
                return AreaQuoridorType.Vertical;
            }
            // Otherwise only the cylindrical-scanning cell is horizontal.
            return GetAreaLayoutType(areaMode, cellNo) == AreaLayoutType.CylindricalScanning ? AreaQuoridorType.Horizontal : AreaQuoridorType.Normal;
        }
    

        /// <summary>
        /// 機器の映像を表示しているエリアの映像コントロール(エリア番号順)
        /// </summary>
        public List<VideoCtrs> GetVideoCtrList(int equipmentId)
        {
            // Filters on the equipment ID taken from each area's first control and keeps the area
            // order.
            return GetVideoCtrList().FindAll(videoCtrs => videoCtrs.EquipmentId == equipmentId);
        }

        /// <summary>
        /// 再生中のエリアで最も新しいフレームの日時(なければnull)
        /// </summary>
        private FW.DateLib.AsDateTime AcquiresMostRecentAreaTime()
        {
            return AcquiresAreaTime(true);
        }

        /// <summary>
        /// 再生中のエリアで最も遅れているフレームの日時(なければnull)
        /// </summary>
        private FW.DateLib.AsDateTime AcquiresSlowestAreaTime()
        {
            return AcquiresAreaTime(false);
        }

        /// <summary>
        /// Shared scan for both frame-time queries: mostRecent keeps the latest Gmt, otherwise the
        /// earliest.
        /// </summary>
        private FW.DateLib.AsDateTime AcquiresAreaTime(bool mostRecent)
        {
            FW.DateLib.AsDateTime result = null;
            foreach (VideoCtrs videoCtrs in GetVideoCtrList())
            {
                foreach (IVideoActiveX activeX in videoCtrs.iVideoActiveX)
                {
                    FW.DateLib.AsDateTime frameDate = activeX.FrameDate;
                    // Controls without a frame date are skipped, and ties keep the first one
                    // found; with Gmt values A later than B, true returns A and false returns B.
                    // If no control has a date, the result stays null.
                    if (frameDate != null && (result == null || (mostRecent ? frameDate.Gmt > result.Gmt : frameDate.Gmt < result.Gmt)))
                    {
                        result = frameDate;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 指定した速度で早送り・早戻しする
        /// </summary>
        /// <param name="forward">true:早送り false:早戻し</param>
        /// <param name="speed">速度</param>
        private void DirectFastPlaySetting(bool forward, int speed)
        {
            // In live state the call is ignored and the stored speed is left as it was.
            if (PlayStateType.Live == _playState)
            {
                return;
            }
            // The speed is stored before the command is issued; forward picks fast play and false
            // picks backward fast play.
            _camPlaySpeed = speed;
            ExecutivePlayCommand(forward ? PlayCommand.FastPlay : PlayCommand.BackFastPlay);
        }
    }
}
