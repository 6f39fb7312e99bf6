using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using PsapiSdk;

namespace n3rConverter.ipropsapi
{
    /// <summary>
    /// 再生・変換 SDK (PSAPI) のラッパーコントロール
    /// Forwards the settings to the SDK and turns its notifications into events. Each event is
    /// raised only while its ...Enable property is 1, and always on the thread that created the
    /// control, because the SDK reports from its own worker thread.
    /// </summary>
    public class UserPsapi : UserControl
    {
        private readonly PsapiPlayer psapi = new PsapiPlayer();
        /// <summary>
        /// Context of the creating thread. When it is null, raise calls handlers directly on
        /// whichever thread reports, including the SDK's.
        /// </summary>
        private readonly SynchronizationContext uiContext;

        #region イベント
        public event EventHandler<OnConvertFileEventArgs> OnConvertFile;
        public event EventHandler<OnSaveFileEventArgs> OnSaveFile;
        public event EventHandler<OnErrorArgs> OnError;
        /// <summary>
        /// new hides Control's protected OnMouseDown, OnMouseMove and OnMouseUp methods. Within
        /// this class these names mean the events.
        /// </summary>
        public new event EventHandler<OnMouseEventArgs> OnMouseDown;
        public new event EventHandler<OnMouseEventArgs> OnMouseMove;
        public new event EventHandler<OnMouseEventArgs> OnMouseUp;
        public event EventHandler<OnPlayStatusEventArgs> OnPlayStatus;
        public event EventHandler<OnPlayStatusEventArgs> OnPlayStatusCB;
        #endregion

        #region イベント通知可否(1:通知する)
        /// <summary>
        /// Only the exact value 1 enables an event. The default 0, and any other value, suppresses
        /// it.
        /// </summary>
        public int OnConvertFileEnable { get; set; }
        public int OnSaveFileEnable { get; set; }
        public int OnErrorEnable { get; set; }
        public int MouseDownEnable { get; set; }
        public int MouseMoveEnable { get; set; }
        public int MouseUpEnable { get; set; }
        public int OnPlayStatusEnable { get; set; }
        public int OnPlayStatusCBEnable { get; set; }
        #endregion

        #region SDK 設定
        /// <summary>
        /// These are pass-through only: values are kept in the SDK player and are not checked here.
        /// </summary>
        public int DeviceType { get { return psapi.DeviceType; } set { psapi.DeviceType = value; } }
        public int RcvAudioDec { get { return psapi.RcvAudioDec; } set { psapi.RcvAudioDec = value; } }
        public int AudioRcvEnable { get { return psapi.AudioRcvEnable; } set { psapi.AudioRcvEnable = value; } }
        public int AudioRcvMute { get { return psapi.AudioRcvMute; } set { psapi.AudioRcvMute = value; } }
        public int AudioRcvVolume { get { return psapi.AudioRcvVolume; } set { psapi.AudioRcvVolume = value; } }
        public int AudioExtractGainCoef { get { return psapi.AudioExtractGainCoef; } set { psapi.AudioExtractGainCoef = value; } }
        public int OutputGainCoef { get { return psapi.OutputGainCoef; } set { psapi.OutputGainCoef = value; } }
        public int NoiseReductionMode { get { return psapi.NoiseReductionMode; } set { psapi.NoiseReductionMode = value; } }
        public int VoiceClearMode { get { return psapi.VoiceClearMode; } set { psapi.VoiceClearMode = value; } }
        public int VoiceClearFrequency { get { return psapi.VoiceClearFrequency; } set { psapi.VoiceClearFrequency = value; } }
        public int PictureFitMode { get { return psapi.PictureFitMode; } set { psapi.PictureFitMode = value; } }
        public int ProgressInterval { get { return psapi.ProgressInterval; } set { psapi.ProgressInterval = value; } }
        public int refreshInterval { get { return psapi.RefreshInterval; } set { psapi.RefreshInterval = value; } }
        public int videoQuality { get { return psapi.VideoQuality; } set { psapi.VideoQuality = value; } }
        #endregion

        #region 取得結果
        /// <summary>
        /// GetImageResoultion の結果
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageResolutionWidth { get; private set; }
        /// <summary>
        /// Hidden from the property grid and not serialized, as it only holds the last call's
        /// result.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageResolutionHeight { get; private set; }
        /// <summary>
        /// GetAngleFromPos の結果
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AngleFromPosHorizontal { get; private set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AngleFromPosVertical { get; private set; }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserPsapi()
        {
            // Must be read here, on the creating thread, because raise compares later calls
            // against it.
            uiContext = SynchronizationContext.Current;

            // SDK callbacks may come on its worker thread. The args are built there and handed to
            // raise.
            psapi.ConvertProgress += delegate (int fileNo, int progress)
            {
                raise(OnConvertFileEnable, () => OnConvertFile, new OnConvertFileEventArgs(fileNo, progress));
            };
            psapi.FileSaved += delegate (string fileName, int status)
            {
                raise(OnSaveFileEnable, () => OnSaveFile, new OnSaveFileEventArgs(fileName, status));
            };
            psapi.Error += delegate (int code, string description)
            {
                raise(OnErrorEnable, () => OnError, new OnErrorArgs(code, description));
            };
            psapi.PlayStatus += delegate (int status)
            {
                raise(OnPlayStatusEnable, () => OnPlayStatus, new OnPlayStatusEventArgs(status));
                // Both events see the same status, each gated by its own enable flag.
                raise(OnPlayStatusCBEnable, () => OnPlayStatusCB, new OnPlayStatusEventArgs(status));
            };

            // WinForms raises these on the UI thread, so raise calls the handler at once.
            this.MouseDown += delegate (object sender, MouseEventArgs e)
            {
                raise(MouseDownEnable, () => OnMouseDown, new OnMouseEventArgs(button(e.Button), e.X, e.Y));
            };
            this.MouseMove += delegate (object sender, MouseEventArgs e)
            {
                raise(MouseMoveEnable, () => OnMouseMove, new OnMouseEventArgs(button(e.Button), e.X, e.Y));
            };
            this.MouseUp += delegate (object sender, MouseEventArgs e)
            {
                raise(MouseUpEnable, () => OnMouseUp, new OnMouseEventArgs(button(e.Button), e.X, e.Y));
            };
        }

        #region 変換・再生
        /// <summary>
        /// 変換開始(command 1)・停止(command 0)
        /// </summary>
        /// <returns>0:受付、それ以外:エラーコード</returns>
        public int ConvertFile(int command, string outputFolder, string fileList, int format, int width, int height, int audio)
        {
            return psapi.ConvertFile(command, outputFolder, fileList, format, width, height, audio);
        }

        public int PlayFile(string fileName, int mode)
        {
            return psapi.PlayFile(fileName, mode);
        }

        public int PlayControl(int command, int param1, int param2)
        {
            return psapi.PlayControl(command, param1, param2);
        }
        #endregion

        #region 画像・音声操作
        /// <summary>
        /// 再生中画像の解像度取得(ImageResolutionWidth/Height に設定)
        /// </summary>
        public int GetImageResoultion()
        {
            int width;
            int height;
            // The properties are overwritten whatever ret is, so check ret before reading them.
            int ret = psapi.GetImageResolution(out width, out height);
            ImageResolutionWidth = width;
            ImageResolutionHeight = height;
            return ret;
        }

        public int GetFishEyeImageStyle()
        {
            return psapi.GetFishEyeImageStyle();
        }

        /// <summary>
        /// 画面位置から角度取得(AngleFromPosHorizontal/Vertical に設定)
        /// </summary>
        public int GetAngleFromPos(int x, int y, int mode)
        {
            int horizontal;
            int vertical;
            // As above, the angles are stored even when ret reports an error.
            int ret = psapi.GetAngleFromPos(x, y, mode, out horizontal, out vertical);
            AngleFromPosHorizontal = horizontal;
            AngleFromPosVertical = vertical;
            return ret;
        }

        public int BitmapOperationEx(int id, int operation, string bitmapFile, int x, int y, int transparentColor, int alpha)
        {
            return psapi.BitmapOperationEx(id, operation, bitmapFile, x, y, transparentColor, alpha);
        }

        public int SetAudioExtractionAngle(int id, int horizontal, int vertical)
        {
            return psapi.SetAudioExtractionAngle(id, horizontal, vertical);
        }
        #endregion

        /// <summary>
        /// Maps MouseButtons flags to the 1/2/4 mask, and XButton1 and XButton2 are dropped.
        /// Example: Left and Middle held gives 1|4 = 5.
        /// </summary>
        private static short button(MouseButtons buttons)
        {
            short ret = 0;
            if ((buttons & MouseButtons.Left) != 0) { ret |= 1; }
            if ((buttons & MouseButtons.Right) != 0) { ret |= 2; }
            if ((buttons & MouseButtons.Middle) != 0) { ret |= 4; }
            return ret;
        }

        /// <summary>
        /// 通知可の時だけ、コントロールを生成したスレッドでイベントを発生させる
        /// The handler is read when the event runs, so a handler added later is still called.
        /// </summary>
        private void raise<T>(int enable, Func<EventHandler<T>> handler, T args) where T : EventArgs
        {
            // The flag is checked on the reporting thread before posting, so clearing it does not
            // stop a call already posted.
            if (enable != 1)
            {
                return;
            }
            SendOrPostCallback call = delegate
            {
                EventHandler<T> h = handler();
                if (h != null)
                {
                    h(this, args);
                }
            };
            // Post does not wait, so the SDK thread is not held while handlers run. On the UI
            // thread, or with no context, the call is synchronous.
            if (uiContext != null && SynchronizationContext.Current != uiContext)
            {
                uiContext.Post(call, null);
            }
            else
            {
                call(null);
            }
        }
    }
}
