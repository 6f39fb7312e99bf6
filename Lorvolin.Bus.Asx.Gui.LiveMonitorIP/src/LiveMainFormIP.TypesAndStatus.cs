/*
 * Builds the form's shared types and a status snapshot for connected viewers. Nested enums give
 * numbers to image slots, monitor states, camera audio modes and speaker state, and the Win32
 * pieces declare a copy-data struct, a window-enumeration callback and z-order handles.
 * GetStatusFromLiveMainForm fills one ClGetStatusNtyData from the image area's playtime,
 * selection, cropping and fish-eye state. It then passes that object by reference through
 * GetPlayStatus, GetStatus and SvCamDateTimeReqEvent, in that order. Finally it sends the finished
 * object to every client in ServerImpl.Clients on a separate thread, and logs any exception
 * instead of rethrowing it.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.InteropServices;

using System.Drawing.Imaging;
using System.IO.MemoryMappedFiles;
using System.Security;
using System.Security.Principal;
using System.Threading;


using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;

using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;

using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;


using System.Drawing.Printing;
using System.Runtime.CompilerServices;

using Lorvolin360UnWarpWpfControl;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    public partial class LiveMainFormIP : Form
    {
        /// <summary>
        /// Static, so a single value is shared by every instance of this form in the process.
        /// </summary>
        private static bool _faceWindowOpenFlag = false;
        #region 共有メモリ
        /// <summary>共有メモリに対するMUTEX</summary>
        private static Mutex m_shareMemMutex = null;

        /// <summary>通知時の共有メモリに対するMUTEX</summary>
        private static Mutex m_NoticeEventMutex = null;
        #endregion


        /// <summary>
        /// Every member has an explicit number, and the values run contiguously from 0 to 58 with
        /// no gaps. Reordering members changes no value, but a new member needs a number not
        /// already taken.
        /// </summary>
        public enum MainFrmImageIdx
        {
            /// <summary>タブ01上段 カメラグリッドをハイライト表示</summary>
            imgIdxTab01CamOn = 0,
            /// <summary>タブ01上段 カメラグリッドを非ハイライト表示 </summary>
            imgIdxTab01CamOff = 1,
            /// <summary>タブ02上段 HDD値 をハイライト表示</summary>
            imgIdxTab02HddOn = 2,
            /// <summary>タブ02上段 HDD値 を非ハイライト表示</summary>
            imgIdxTab02HddOff = 3,
            /// <summary>タブ02上段 SD値   をハイライト表示</summary>
            imgIdxTab02SdOn = 4,
            /// <summary>タブ02上段 SD値   を非ハイライト表示</summary>
            imgIdxTab02SdOff = 5,
            /// <summary>タブ上段 選択無し　を黒背景で表示</summary>
            imgIdxTab01NoneOff = 6,
            /// <summary>タブ02上段 選択無し　を黒背景で表示</summary>
            imgIdxTab02NoneOff = 7,
            /// <summary>タブ02上段 操作パネル開くｽｲｯﾁ 開く</summary>
            imgIdxOpenpanelOpen = 8,
            /// <summary>タブ02上段 操作パネル開くｽｲｯﾁ 閉じる </summary>
            imgIdxOpenpanelClose = 9,
            /// <summary>タイトル領域パネル ASM200表示 </summary>
            imgIdxTittleAsm200 = 10,
            /// <summary>タイトル領域パネル デモ版表示 </summary>
            imgIdxTittleAsm200Demo = 11,
            /// <summary>タイトル領域パネル デモ版Option表示 </summary>
            imgIdxTittleAsm200DemoOption = 12,
            /// <summary>タイトル領域パネル 希望時刻</summary>
            imgIdxT4 = 13,
            imgIdxT16a = 14,
            imgIdx3StaLive = 15,
            imgIdx3StaPlay = 16,
            imgIdx3StaPlay2 = 17,
            imgIdx3StaFf = 18,
            imgIdx3StaFf2 = 19,
            imgIdx3StaPause = 20,
            imgIdxsdPlay = 21,
            imgIdxsdPlay2 = 22,
            imgIdxsdFf = 23,
            imgIdxsdFf2 = 24,
            imgIdxsdPause = 25,
            /// <summary>
            /// Step0 to Step7 take eight consecutive values from 26 to 33, so step n is
            /// imgIdx3StaStep0 + n; for example, step 3 gives 26 + 3 = 29.
            /// </summary>
            imgIdx3StaStep0 = 26,
            imgIdx3StaStep1 = 27,
            imgIdx3StaStep2 = 28,
            imgIdx3StaStep3 = 29,
            imgIdx3StaStep4 = 30,
            imgIdx3StaStep5 = 31,
            imgIdx3StaStep6 = 32,
            imgIdx3StaStep7 = 33,
            imgIdx3StaCopyOff = 34,
            imgIdx3StaCopy = 35,
            imgIdx3StaDeleOff = 36,
            imgIdx3StaDele = 37,
            imgIdx3StaRecOff = 38,
            imgIdx3StaRec01 = 39,
            imgIdxALMg = 40,
            imgIdxALM = 41,
            imgIdxERRg = 42,
            imgIdxERR = 43,
            imgIdxSDblue = 44,
            imgIdxSDred = 45,
            /// <summary>タイトル領域パネル タグ部 半角スペース3連続</summary>
            imgIdx3Sta = 46,
            /// <summary>カメラのAM表示</summary>
            imgIdx3DateAm = 47,
            /// <summary>カメラのPM表示</summary>
            imgIdx3DatePm = 48,
            imgIdxMic = 49,
            /// <summary>アイコングループ内 マイク使用中</summary>
            imgIdxMicMute = 50,
            /// <summary>アイコングループ内 マイク灰色</summary>
            imgIdxMicMuteg = 51,
            /// <summary>アイコングループ内 スピーカー利用中</summary>
            imgIdxSound = 52,
            /// <summary>アイコングループ内 スピーカー使用中</summary>
            imgIdxSoundMute = 53,
            /// <summary>アイコングループ内 スピーカー灰色</summary>
            imgIdxSoundMuteg = 54,
            /// <summary>アラームSTDw</summary>
            imgIdxT0901 = 55,
            /// <summary>インシデントSTD</summary>
            imgIdxT0902 = 56,
            /// <summary>プログレスバー中 grayscale*8pixel</summary>
            imgIdx3StaBuffOff = 57,
            /// <summary>プログレスバー中 blue*8pixel</summary>
            imgIdx3StaBuff = 58,
            

        }

        /// <summary>
        /// 状態通知データ
        /// </summary>
        public enum MonitaStateType
        {
            /// <summary>何もなし</summary>
            NothingState = 0,
            /// <summary>グループ状態</summary>
            GroupState = 1,
            /// <summary>シーケンス状態</summary>
            SequenceState = 2,
            /// <summary>ｱﾗｰﾑ状態</summary>
            AlarmState = 3,
            /// <summary>
            /// These three have no explicit values, so they continue from AlarmState = 3: LiveState
            /// is 4, NextState is 5 and INIT is 6.
            /// </summary>
            LiveState,
            NextState,
            INIT,
        }

        /// <summary>
        /// The values 0 to 4 are set explicitly, so casting an int from 0 to 4 gives the matching
        /// mode.
        /// </summary>
        public enum CameraAudioMode
        {
            /// ＯＦＦ。			
            Off = 0,
            ///入力のみ (受信のみ)			
            In = 1,
            ///出力のみ (送信のみ)			
            Out = 2,
            /// 入力出力 (サーバとビューアのミキシング音声の送受信)	
            Inout = 3,
            ///非採用(入力出力と同じ意味で使用)	
            Interactive = 4,
        }

        /// <summary>
        /// No explicit values, so On is 0 and Mute is 1.
        /// </summary>
        public enum SoundState
        {
            /// <summary>再生中</summary>
            On,
            /// <summary>ミュート中</summary>
            Mute,
        }

        #region RemoteObject
        private delegate bool DelegateGetEnabled();
        private delegate void DelegateSetEnabled(bool enbaled);
        private delegate bool DelegateFocus();
        private delegate void DelegateShowMessageBox(string message, string title, MessageBoxButtons messageBoxButton, MessageBoxIcon messageBoxIcon, MessageBoxDefaultButton messageBoxDefaultButton);

        /// <summary>
        /// A C# struct uses sequential layout by default, so the field order dwData, cbData, lpData
        /// is the order used when marshalling. That order follows the Win32 COPYDATASTRUCT.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public int dwData;
            public int cbData;
            public IntPtr lpData;
        };

        /// <summary>
        /// Windows検索処理のデリゲート
        /// </summary>
        /// <param name="hWnd">選択候補のウインドウハンドル</param>
        /// <param name="lparam">EnumWindowsに渡したパラメータ
        ///  0x00000000 →   条件 null  時
        /// </param>
        /// <returns>
        /// true  検索終了
        /// false 検索続行
        /// </returns> 
        public delegate bool EnumWindowsDelegate(IntPtr hWnd, IntPtr lparam);

        /// <summary>
        /// -2, -1 and 0 are the Win32 SetWindowPos insert-after handles for not-topmost, topmost
        /// and top of the z-order.
        /// </summary>
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        private static readonly IntPtr HWND_TOP = new IntPtr(0);
        #endregion

        #region Method

        /// <summary>
        /// ライブ画面からのGetStatus呼び出し
        /// </summary>
        /// <param name="iAreaMode">エリアのモード</param>
        /// <param name="iSelectArea">必要ならどの小エリアかを入れて下さい。</param>
        /// <param name="blFlgDownloadForm">ログファイルダウンロード画面の表示状態</param>
        /// <param name="blControlPanelChecked">コントロールパネルがチェック状態か</param>
        /// <param name="blLivePlay">live pauseか？</param>
        /// <param name="iSoundState">スピーカの再生状態</param>
        /// <param name="iVolume">スピーカ音量</param>
        /// <param name="iVolume2317">2317フレーム用スピーカ音量</param>
        private void GetStatusFromLiveMainForm(int iAreaMode, int iSelectArea, bool blFlgDownloadForm, bool blControlPanelChecked, bool blLivePlay, int iSoundState, int iVolume, int iVolume2317)
        {
            //要求送信通知を送る
            ClGetStatusNtyData res = new ClGetStatusNtyData();

            // Everything up to starting the send thread is inside this try. A failure at any step
            // is only logged, the caller sees no error, and no notification goes out.
            try
            {
                // Logged at Info level under the TRACE tag, like the two exception paths below.
                APLog.Print("TRACE", APLog.LogLevel.Info, "SvGetStatusReqEvent() BeginInvoke");

                //モニター再生時刻
                AsDateTime tmptime = this.uiaImageArea.Playtime;
                // When Playtime is null, PlaytimeData keeps whatever values the new
                // ClGetStatusNtyData gave it, and selectFrame is not set to true here.
                if (tmptime != null)
                {
                    res.PlaytimeData.playTime = tmptime.Gmt;
                    res.PlaytimeData.timeZone = tmptime.TimeZone;
                    res.PlaytimeData.selectFrame = true;
                    // The daylight-saving flag is sent as an int, 1 for summertime and 0
                    // otherwise.
                    if (tmptime.Summertime)
                    {
                        res.PlaytimeData.summertime = 1;
                    }
                    else
                    {
                        res.PlaytimeData.summertime = 0;
                    }
                }

                //ここにも_LiveMonitorIPIdxが必要
                res.liveMonitorIPIdx = this._LiveMonitorIPIdx;


                // The selected position is stored before GetPlayStatus runs, so that call receives
                // a res that already holds it.
                res.selectPositon = this.uiaImageArea.SelectPositon;

                //GetStatus要求 + ｽﾃｰﾀｽﾘｽﾅｰ通知
                GetPlayStatus(ref res);

                // Cropping is checked only when both area values are non-negative and the layout
                // lookup does not return -1. For example, iSelectArea = -1 skips the block, and
                // judgeCropping keeps its default.
                if (iAreaMode >= 0 && iSelectArea >= 0 &&
                    FullAreaNoToChildLayoutNo((ImageAreaUC.AreaModeType)iAreaMode, iSelectArea) != -1)
                {
                    IVideoActiveX cameraControl;
                    // The method's return value is not used here; only the out camera control is
                    // checked below.
                    this.uiaImageArea.CheckCroppingAreaEnable(this.uiaImageArea.SelectPositon, out cameraControl);
                    // Only a camera control that exists and has a CameraId above zero lets
                    // CroppingComponent's mode into the reply.
                    if (cameraControl != null && cameraControl.CameraId > 0)
                    {
                        res.judgeCropping = CroppingComponent.Instance.CroppingMode;
                    }
                }

                // Fish-eye fields are filled only while a frame is selected; otherwise they keep
                // their defaults.
                if (this.uiaImageArea.SelectFrame)
                {
                    res.isChangeFishEyeDecode = CheckFishEyeDec(this.uiaImageArea.SelectPositon);
                    ImageAreaUC.FishEyeReceiveModeType fishEyeReceiveType;    //魚眼受信タイプ
                    ImageAreaUC.FishEyeDecodeModeType fishEyedDecodeType;    //魚眼デコードタイプ

                    this.uiaImageArea.GetFishEyeMode(this.uiaImageArea.SelectPositon, out fishEyeReceiveType, out fishEyedDecodeType);

                    // The two mode enums are cast to int before they go into the reply.
                    res.fishEyeReceiveType = (int)fishEyeReceiveType;
                    res.fishEyedDecodeType = (int)fishEyedDecodeType;
                    res.fishEyeCropNumber = this.uiaImageArea.FishEyeCropNumber;
                }

                // GetStatus and then SvCamDateTimeReqEvent receive res by reference after all the
                // fields above are set, so they can read or add to the finished snapshot.
                GetStatus(ref res, iAreaMode, blFlgDownloadForm, blControlPanelChecked, blLivePlay, iSoundState, iVolume, iVolume2317);
                SvCamDateTimeReqEvent(ref res);

                //Viewer全局に通知
                {
                    // Sending happens off the calling thread, so this method returns without
                    // waiting for any client. The lambda captures this same res object for every
                    // client. A Thread created this way is a foreground thread by default.
                    new Thread(() =>
                    {
                        try
                        {
                            APLog.Print("TRACE", APLog.LogLevel.Info, "SvGetStatusReqEvent() BeginInvoke ThreadStart");

                            // The try wraps the whole loop, so an exception from one client's
                            // ClGetStatusNty ends the loop and later clients in the list get
                            // nothing.
                            foreach (var client in ServerImpl.Clients)
                            {
                                client.ClGetStatusNty(res);
                            }
                        }
                        catch (Exception ex)
                        {
                            APLog.Print("TRACE", APLog.LogLevel.Info, "SvGetStatusReqEvent() BeginInvoke ThreadStart ex=" + ex.ToString());
                        }

                    }).Start();
                }
            }
            catch (Exception ex)
            {
                // This catch covers only the work done before the thread starts; exceptions inside
                // the thread are caught and logged within the thread itself.
                APLog.Print("TRACE", APLog.LogLevel.Info, "SvGetStatusReqEvent() BeginInvoke ex=" + ex.ToString());
            }
        }
        #endregion
    }
}
