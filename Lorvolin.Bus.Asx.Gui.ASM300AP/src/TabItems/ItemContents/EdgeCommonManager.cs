/*
 * Keeps one process-wide list of recording times from SD search and turns SD playback buttons into
 * control notices for a single area. GetPrevDateTime and GetNextDateTime find the nearest
 * recording time strictly before or after the current playback time in that list, so SDDataList
 * must be filled before they can succeed. GetCameraSDPlayControlMessage2 maps each of the 17
 * playback modes onto one of 8 ControlType numbers. It adds a signed jump in seconds for the jump
 * modes and copies the target time only when one is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// EDGE(カメラSDメモリカード)再生の共通管理
    /// SD検索で得た録画時刻の一覧を持ち、SD再生操作をライブ監視プロセス(asm300liveIP)へ送る
    /// 制御通知(SvEdgeRecordingCtlNtyData)に組み立てる。
    /// </summary>
    public class EdgeCommonManager
    {
        #region enum

        /// <summary>
        /// カメラSD再生の操作種別
        /// </summary>
        public enum CameraSDPalyModeType
        {
            /// <summary>停止(ライブへ戻る)</summary>
            STOP = 0,
            /// <summary>再生</summary>
            Play,
            /// <summary>一時停止</summary>
            Stop,
            /// <summary>再生中でない(停止してライブへ戻る)</summary>
            NotPlaying,
            /// <summary>再生開始</summary>
            StartPlay,
            /// <summary>再生終了(停止してライブへ戻る)</summary>
            EndPlay,
            /// <summary>早送り(段階指定)</summary>
            FastPlay,
            /// <summary>順方向再生(等倍)</summary>
            Forward1,
            /// <summary>次の録画時刻へ移動</summary>
            Forward2,
            /// <summary>高速再生(押すたびに速度を上げる)</summary>
            Forward5,
            /// <summary>任意間隔の順ジャンプ</summary>
            ForwardJump,
            /// <summary>前の録画時刻へ移動</summary>
            Reverse2,
            /// <summary>任意間隔の逆ジャンプ</summary>
            ReverseJump,
            /// <summary>次の録画時刻へ移動(一時停止中)</summary>
            ForwardPlayPause,
            /// <summary>1分順送り(一時停止中)</summary>
            ForwardPlayOneMinutePause,
            /// <summary>前の録画時刻へ移動(一時停止中)</summary>
            ReversePalyPause,
            /// <summary>1分逆送り(一時停止中)</summary>
            ReversePalyOneMinutePause,
        }

        /// <summary>
        /// ライブ監視プロセス側の制御種別(ImageAreaUC.PlayControlForEdgeのctrlType)
        /// </summary>
        private enum ControlType
        {
            /// <summary>
            /// These numbers are sent as ctrlType in the notice and must match the receiving side.
            /// STOP is 0 and the rest follow in order up to BACKJUMP as 7, so reordering changes
            /// the values sent.
            /// </summary>
            STOP = 0,
            PLAY,
            PAUSE,
            FORWARD,
            FRAME,
            CUSTOMFRAME,
            JUMP,
            BACKJUMP,
        }

        #endregion

        #region field

        /// <summary>唯一のインスタンス</summary>
        private static readonly EdgeCommonManager _instance = new EdgeCommonManager();

        /// <summary>SD検索で得た録画時刻(GMT)の一覧</summary>
        private List<DateTime> _sdDataList = new List<DateTime>();

        #endregion

        #region property

        /// <summary>
        /// インスタンス
        /// </summary>
        public static EdgeCommonManager Instance
        {
            // Every caller gets the same static object and so shares one SD list.
            get { return _instance; }
        }

        /// <summary>
        /// SD検索情報(録画時刻の一覧)
        /// </summary>
        public List<DateTime> SDDataList
        {
            // Returns the live list, not a copy, so a caller that edits it changes what the
            // neighbour searches see.
            get { return _sdDataList; }
            // A null assignment becomes an empty list, so the searches never run on null and
            // simply find nothing.
            set { _sdDataList = value ?? new List<DateTime>(); }
        }

        #endregion

        /// <summary>
        /// Private, so the static field holds the only instance.
        /// </summary>
        private EdgeCommonManager()
        {
        }

        /// <summary>
        /// 指定時刻より前で最も近い録画時刻を取得する
        /// </summary>
        /// <param name="current">現在の再生時刻(GMT)</param>
        /// <param name="result">見つかった録画時刻</param>
        /// <returns>見つかった場合true</returns>
        public bool GetPrevDateTime(DateTime current, out DateTime result)
        {
            // The list need not be sorted or unique; every earlier time is collected and the
            // latest is kept. Example: with a list of 10:00, 10:05 and 10:10 and a current time of
            // 10:05, the result is 10:00, because an exact match is excluded. With no earlier
            // time, result is DateTime.MinValue and the method returns false.
            List<DateTime> prev = _sdDataList.Where(t => t < current).ToList();
            result = prev.Count > 0 ? prev.Max() : DateTime.MinValue;
            return prev.Count > 0;
        }

        /// <summary>
        /// 指定時刻より後で最も近い録画時刻を取得する
        /// </summary>
        /// <param name="current">現在の再生時刻(GMT)</param>
        /// <param name="result">見つかった録画時刻</param>
        /// <returns>見つかった場合true</returns>
        public bool GetNextDateTime(DateTime current, out DateTime result)
        {
            // Mirrors GetPrevDateTime: it keeps the earliest of the strictly later times. With the
            // same list and a current time of 10:05, the result is 10:10. From 10:10 nothing is
            // later, so it returns false with DateTime.MinValue.
            List<DateTime> next = _sdDataList.Where(t => t > current).ToList();
            result = next.Count > 0 ? next.Min() : DateTime.MinValue;
            return next.Count > 0;
        }

        /// <summary>
        /// カメラSD再生の制御通知を作成する
        /// </summary>
        /// <param name="areaNo">対象エリア番号</param>
        /// <param name="mode">操作種別</param>
        /// <param name="directStep">早送り段階(-1は押すたびに1段上げる)</param>
        /// <param name="jumpIntervalIndex">任意移動間隔のインデックス(30秒,1分,5分,10分,30分,60分)</param>
        /// <param name="playTime">移動先の再生時刻</param>
        /// <returns>制御通知</returns>
        public SvEdgeRecordingCtlNtyData GetCameraSDPlayControlMessage2(int areaNo, CameraSDPalyModeType mode, int directStep = -1, int jumpIntervalIndex = -1, AsDateTime playTime = null)
        {
            SvEdgeRecordingCtlNtyData data = new SvEdgeRecordingCtlNtyData();
            data.areaNo = areaNo;
            // directStep is copied unchanged for every mode. addSeconds starts at 0 and stays 0
            // except for the four jump and one-minute modes below.
            data.directStep = directStep;
            data.addSeconds = 0;

            // Several modes share one control type; for example, STOP, NotPlaying and EndPlay all
            // send STOP (0). STOP and Stop differ only in case, and Stop sends PAUSE (2). A value
            // outside the enum matches no case and leaves ctrlType unset here.
            switch (mode)
            {
                case CameraSDPalyModeType.STOP:
                case CameraSDPalyModeType.NotPlaying:
                case CameraSDPalyModeType.EndPlay:
                    data.ctrlType = (int)ControlType.STOP;
                    break;
                case CameraSDPalyModeType.Stop:
                    data.ctrlType = (int)ControlType.PAUSE;
                    break;
                case CameraSDPalyModeType.Play:
                case CameraSDPalyModeType.StartPlay:
                case CameraSDPalyModeType.Forward1:
                    data.ctrlType = (int)ControlType.PLAY;
                    break;
                case CameraSDPalyModeType.FastPlay:
                case CameraSDPalyModeType.Forward5:
                    data.ctrlType = (int)ControlType.FORWARD;
                    break;
                case CameraSDPalyModeType.Forward2:
                case CameraSDPalyModeType.ForwardPlayPause:
                    data.ctrlType = (int)ControlType.JUMP;
                    break;
                case CameraSDPalyModeType.Reverse2:
                case CameraSDPalyModeType.ReversePalyPause:
                    data.ctrlType = (int)ControlType.BACKJUMP;
                    break;
                // Direction is carried by the control type together with the sign of addSeconds.
                // ForwardJump with index 2 gives FRAME with +300, while ReverseJump with index 2
                // gives CUSTOMFRAME with -300. An index outside 0 to 5 yields 0 seconds.
                case CameraSDPalyModeType.ForwardJump:
                    data.ctrlType = (int)ControlType.FRAME;
                    data.addSeconds = GetJumpIntervalSeconds(jumpIntervalIndex);
                    break;
                case CameraSDPalyModeType.ReverseJump:
                    data.ctrlType = (int)ControlType.CUSTOMFRAME;
                    data.addSeconds = -GetJumpIntervalSeconds(jumpIntervalIndex);
                    break;
                // Fixed one-minute steps reuse FRAME and CUSTOMFRAME with the same 60 seconds as
                // jump index 1.
                case CameraSDPalyModeType.ForwardPlayOneMinutePause:
                    data.ctrlType = (int)ControlType.FRAME;
                    data.addSeconds = 60;
                    break;
                case CameraSDPalyModeType.ReversePalyOneMinutePause:
                    data.ctrlType = (int)ControlType.CUSTOMFRAME;
                    data.addSeconds = -60;
                    break;
            }

            // Without playTime, the playTime, TimeZone and summertime fields keep the new object's
            // defaults.
            if (playTime != null)
            {
                data.playTime = playTime.Gmt;
                data.TimeZone = playTime.TimeZone;
                // The flag is sent as an int: 1 for summer time, 0 otherwise.
                data.summertime = playTime.Summertime ? 1 : 0;
            }
            return data;
        }

        /// <summary>
        /// 任意移動間隔のインデックスを秒数に変換する
        /// </summary>
        private static int GetJumpIntervalSeconds(int index)
        {
            // Index order follows the interval list in the caller's parameter: for example, 3
            // gives 10 * 60 = 600 seconds.
            switch (index)
            {
                case 0: return 30;       // 30秒
                case 1: return 60;       // 1分
                case 2: return 5 * 60;   // 5分
                case 3: return 10 * 60;  // 10分
                case 4: return 30 * 60;  // 30分
                case 5: return 60 * 60;  // 60分
                // -1, which is the parameter's default, and any other index outside 0 to 5 give 0,
                // so the notice carries no offset.
                default: return 0;
            }
        }
    }
}
