/*
 * Decides whether PC-side motion detection (PC-MOR) may run on a video control, and starts it.
 * Tuning values are read from ConstantManager on every property get. Per-camera settings come from
 * ASDBRemoteObjectWrapper through GetCamera, which yields null for camera ID 0 or a failed lookup;
 * each per-camera check then falls back to false or 0. StartPCMOR combines the enable flag with
 * the screen-count limit and turns PcMorEnable off when it rejects. Otherwise it sets the frame
 * rate and the learning mode and then calls SetMORMode(1).
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// PC-MOR(PCによる動体検知)の開始条件と設定を扱う
    /// カメラごとの設定(有効・初回学習・通常学習)は ASDB のカメラ情報から読む
    /// </summary>
    public class PCMORComponent
    {
        /// <summary>
        /// Created eagerly; the private constructor keeps this the only instance.
        /// </summary>
        private static readonly PCMORComponent _instance = new PCMORComponent();

        /// <summary> 初回学習モード: 続きから学習する </summary>
        private const int MOR_INITIAL_LEARN_CONTINUE = 2;

        /// <summary>
        /// インスタンス
        /// </summary>
        public static PCMORComponent Instance
        {
            get { return _instance; }
        }

        private PCMORComponent()
        {
        }

        /// <summary> 画像取得までの待ち時間(ミリ秒) </summary>
        public int PC_MOR_GET_IMAGE_WAIT_TIME
        {
            // No value is cached here, so a changed constant takes effect on the next read of the
            // property.
            get { return ConstantManager.Instance.GetAsInt("PcMorGetImageWaitTime"); }
        }

        /// <summary> 続き学習が有効な時間(分) </summary>
        public int PC_MOR_CONTINUATION_LEARN_TIME
        {
            get { return ConstantManager.Instance.GetAsInt("PcMorContinuationLearnTime"); }
        }

        /// <summary> PC-MORを動かす最大画面数 </summary>
        public int PcMorMaxScreen
        {
            get { return ConstantManager.Instance.GetAsInt("PcMorMaxScreen"); }
        }

        /// <summary> PC-MORの入力フレームレート </summary>
        public int PcMorFrameRate
        {
            get { return ConstantManager.Instance.GetAsInt("PcMorFrameRate"); }
        }

        /// <summary> 学習時間(ライン間隔)を設定ソフトのカメラごとの値から取るか(1:取る) </summary>
        public int PCMORLearningTimefromSettingSoftware
        {
            get { return ConstantManager.Instance.GetAsInt("PCMORLearningTimefromSettingSoftware"); }
        }

        /// <summary> 学習中のライン間隔(カメラごとの値が無い場合) </summary>
        public int PcMorBeforeLearningTime
        {
            get { return ConstantManager.Instance.GetAsInt("PcMorBeforeLearningTime"); }
        }

        /// <summary> 学習終了後のライン間隔(カメラごとの値が無い場合) </summary>
        public int PcMorAfterLearningTime
        {
            get { return ConstantManager.Instance.GetAsInt("PcMorAfterLearningTime"); }
        }

        /// <summary>
        /// カメラのPC-MOR設定（ASDB から。読めなければ空）
        /// </summary>
        public List<PCMORSettingModel> GetPcMorSettingModelList(int cameraId)
        {
            List<PCMORSettingModel> list = new List<PCMORSettingModel>();
            ASDBRemoteObjectWrapper.GetPCMORSettingData(ref list, cameraId);
            // If the wrapper leaves list null, the caller still receives an empty list.
            return list ?? new List<PCMORSettingModel>();
        }

        /// <summary>
        /// カメラのPC-MORが有効か
        /// </summary>
        public bool GetPCMOREnable(int cameraId)
        {
            CameraModel camera = GetCamera(cameraId);
            // A camera that cannot be read (ID 0 or lookup failure) counts as disabled.
            return camera != null && camera.PCMOREnableFlag;
        }

        /// <summary>
        /// カメラのPC-MOR初回学習の設定
        /// </summary>
        public int GetPCMORInitialLearn(int cameraId)
        {
            CameraModel camera = GetCamera(cameraId);
            // 0 is returned when the camera cannot be read.
            return camera == null ? 0 : camera.PCMORInitialLearn;
        }

        /// <summary>
        /// カメラのPC-MOR通常学習の設定
        /// </summary>
        public int GetPCMORNormalLearn(int cameraId)
        {
            CameraModel camera = GetCamera(cameraId);
            return camera == null ? 0 : camera.PCMORNormalLearn;
        }

        /// <summary>
        /// 解像度がPC-MORの対象か(4K系の解像度は対象外)
        /// </summary>
        public bool CheckPCMORConditionFromResolution(IVideoActiveX activeX)
        {
            // The camera is taken from the control's own CameraId, not from a separate argument. A
            // camera that cannot be read is not eligible.
            CameraModel camera = GetCamera(activeX.CameraId);
            if (camera == null)
            {
                return false;
            }
            // The stored integer is cast to the enum. Any value other than the three 4K types
            // passes, including values the enum does not name.
            ResolutionType resolution = (ResolutionType)camera.ResolutionType;
            return resolution != ResolutionType.Cam4KQvga && resolution != ResolutionType.Cam4KVga && resolution != ResolutionType.Cam4K4Vga;
        }

        /// <summary>
        /// 映像形式がPC-MORの対象か(H.264/H.265のみ)
        /// </summary>
        public bool CheckPCMORConditionFromImageFormat(IVideoActiveX activeX)
        {
            CameraModel camera = GetCamera(activeX.CameraId);
            if (camera == null)
            {
                return false;
            }
            CompressType compress = (CompressType)camera.CompressType;
            // Only H.264 and H.265 qualify; a camera that cannot be read gives false.
            return compress == CompressType.H264 || compress == CompressType.H265;
        }

        /// <summary>
        /// 映像コントロールのPC-MORを開始する
        /// </summary>
        /// <param name="activeX">映像コントロール</param>
        /// <param name="cameraId">カメラID</param>
        /// <param name="initialLearn">true:初回学習から始める</param>
        /// <param name="imageCount">表示中の画面数(最大画面数を超えると開始しない)</param>
        /// <returns>0:開始 0以外:開始しない</returns>
        public int StartPCMOR(IVideoActiveX activeX, int cameraId, bool initialLearn, int imageCount)
        {
            // Rejects when the control is null, when PC-MOR is disabled for the camera, or when
            // there are too many screens. With PcMorMaxScreen 4, imageCount 4 proceeds and 5
            // returns -1. Resolution and format are not checked here.
            if (activeX == null || !GetPCMOREnable(cameraId) || imageCount > PcMorMaxScreen)
            {
                if (activeX != null)
                {
                    // Switching the flag off on rejection means a control that had PC-MOR on does
                    // not keep running it.
                    activeX.PcMorEnable = false;
                }
                return -1;
            }
            activeX.PcMorEnable = true;
            activeX.PCMORInputFramerate = PcMorFrameRate;
            // true uses the camera's configured initial-learn mode; false uses continue mode 2.
            activeX.MORInitialLearnMode = initialLearn ? GetPCMORInitialLearn(cameraId) : MOR_INITIAL_LEARN_CONTINUE;
            // The control's return value is passed back unchanged, so a nonzero result from
            // SetMORMode also reads as not started.
            int ret = activeX.SetMORMode(1);
            APLog.Print("PCMORComponent", APLog.LogLevel.Info, "StartPCMOR() cameraId=" + cameraId + " ret=" + ret);
            return ret;
        }

        private static CameraModel GetCamera(int cameraId)
        {
            CameraModel camera = null;
            // Camera ID 0 returns null without querying ASDB. Any nonzero return from
            // GetCameraInfo is treated as a failure.
            if (cameraId == 0 || ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref camera) != 0)
            {
                return null;
            }
            return camera;
        }
    }
}
