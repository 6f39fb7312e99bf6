/*
 * Declares the structs, enums and delegates nested in the ImageAreaUC control. It also adds the
 * control's handling of 3D fisheye dewarp views, its decision on thinning under high load, and its
 * construction and disposal. Most enums carry many alias members that share a value with a primary
 * member, so names from other clients map onto the same integers. Code that stores or compares
 * these enums as ints, as CheckLiveMonitorHasAreaModeCount does, depends on those integers staying
 * fixed. Keep3dInfo saves 3D state before the old stream stops on a live/playback switch, and
 * Set3dInfo applies it after the new one starts. CheckRestartForThinning combines
 * Check3DControlForThinning and CheckLiveMonitorForThinning to decide whether the 3D stream must
 * restart because its thinning no longer matches the monitor load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;

using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Common;

using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// ImageArea
    /// </summary>
    public partial class ImageAreaUC : UserControl
    {
        #region public struct

        /// <summary>
        /// 動画エリア情報構造体
        /// </summary>
        public struct AreaInfo
        {
            /// <summary>動画エリア幅</summary>
            public int width;
            /// <summary>動画エリア高さ</summary>
            public int height;
            /// <summary>動画エリアX座標</summary>
            public int locationX;
            /// <summary>動画エリアY座標</summary>
            public int locationY;
            /// <summary>画像情報</summary>
            public ImageInfo imageInfo;
        }

        /// <summary>
        /// 画像情報構造体
        /// </summary>
        public struct ImageInfo
        {
            /// <summary>機器ID</summary>
            public int equipmentID;
            /// <summary>機器名</summary>
            public string equipmentName;
            /// <summary>機器種別</summary>
            public int equipmentType;
            /// <summary>カメラID</summary>
            public int cameraID;
            /// <summary>カメラCH</summary>
            public int cameraCH;
            /// <summary>カメラ名称</summary>
            public string cameraName;
            /// <summary>カメラ機器種別 (モデル・画像属性)</summary>
            public string type;
            /// <summary>カメラ機器アイコン種別</summary>
            public string iconType;
            /// <summary>データ取得先</summary>
            public int getTarget;
            /// <summary>取得映像種別</summary>
            public int streamType;
            /// <summary>付加情報構造体</summary>
            public AdditionImageInfo additionImageInfo;
            /// <summary>ライブ有無</summary>
            public bool isLive;
        }

        /// <summary>
        /// 付加情報構造体
        /// </summary>
        public struct AdditionImageInfo
        {
            /// <summary>アラーム情報</summary>
            public string alarmMessage;
        }

        /// <summary>
        /// InfoBar時刻情報アイテム構造体
        /// </summary>
        public struct timeZoneInfoItem
        {
            /// <summary>
            /// These fields are set only through the constructor. A default-initialized item, such
            /// as a fresh array element, bypasses the constructor and so has index 0 and null
            /// strings.
            /// </summary>
            private int registIdx;
            private string timeZoneID;
            private string timeZoneNameResID;

            /// <summary>
            /// Arguments are positional: value1 becomes RegistIdx, value2 TimeZoneID and value3
            /// TimeZoneNameResID. Both strings share a type, so swapping them at a call site still
            /// compiles; new timeZoneInfoItem(2, a, b) yields RegistIdx 2, TimeZoneID a and
            /// TimeZoneNameResID b.
            /// </summary>
            public timeZoneInfoItem(int value1, string value2, string value3)
            {
                registIdx = value1;
                timeZoneID = value2;
                timeZoneNameResID = value3;
            }

            /// <summary>
            /// The properties are get-only, so an item cannot change after construction. A changed
            /// entry must be built anew and stored back, because the struct is copied by value on
            /// every assignment.
            /// </summary>
            public int RegistIdx
            {
                get { return registIdx; }
            }
            public string TimeZoneID
            {
                get { return timeZoneID; }
            }
            public string TimeZoneNameResID
            {
                get { return timeZoneNameResID; }
            }

        }

        /// <summary>DragAndZoom情報構造体</summary>
        public struct DragAndZoomInfo
        {
            /// <summary>開始座標X</summary>
            public int sx;
            /// <summary>開始座標Y</summary>
            public int sy;
            /// <summary>終了座標X</summary>
            public int ex;
            /// <summary>終了座標Y</summary>
            public int ey;
        }


        /// <summary>アラーム枠情報</summary>
        public struct AlarmFrameInfo
        {
            /// <summary>
            /// The colour is kept as a raw unsigned integer, and nothing in this struct converts it
            /// to a Color.
            /// </summary>
            public uint color;
            /// <summary>
            /// A default AlarmFrameInfo has color 0 and effect false.
            /// </summary>
            public bool effect;
        }

        /// <summary>
        /// 共有メモリUID情報構造体
        /// </summary>
        public struct SharedMemUIDInfo
        {
            /// <summary>
            /// 機器ID
            /// </summary>
            public int equipmentID;
            /// <summary>
            /// UID
            /// </summary>
            public int UID;
        }

        #endregion

        #region public enum

        /// <summary>
        /// 画像エリア移動位置
        /// </summary>
        public enum AreaPositionType
        {
            /// <summary>左</summary>
            Left = 0,
            /// <summary>中央</summary>
            Center = 1,
            /// <summary>右</summary>
            Right = 2
        }

        #endregion

        #region private enum

        /// <summary>画像エリア状態</summary>
        private enum PlayCommand
        {
            /// <summary>再生開始</summary>
            StartPlay,
            /// <summary>再生停止</summary>
            StopPlay,
            /// <summary>逆方向再生</summary>
            BackPlay,
            /// <summary>高速再生</summary>
            FastPlay,
            /// <summary>高速逆方向再生</summary>
            BackFastPlay,
            /// <summary>指定時刻スキップ再生</summary>
            Skip,
            /// <summary>逆方向指定時刻スキップ再生</summary>
            BackSkip,
            /// <summary>コマ送り再生</summary>
            FramePlay,
            /// <summary>逆方向コマ送り再生</summary>
            BackFramePlay,
            /// <summary>時刻ジャンプ</summary>
            Jump,
            /// <summary>逆方向時刻ジャンプ</summary>
            BackJump,
            /// <summary>再生一時停止</summary>
            Pause,
            /// <summary>データ保存最終時刻へジャンプ</summary>
            GoToLast,
            /// <summary>指定時刻へジャンプ</summary>
            GoToDate,
            /// <summary>再生再開(MJPEG再生にて、接続が切れた場合に再接続するために使用する(StartPlay は現在時刻へ))</summary>
            StartRecoveryPlay,
        }

        /// <summary>画像エリア状態</summary>
        public enum PlayStateType
        {
            /// <summary>ライブ表示状態</summary>
            Live = 0,
            /// <summary>再生表示状態</summary>
            Play,
            /// <summary>再生表示状態(LiveViewerSD専用)**片側プロトコル再生時**</summary>
            PlaySD,
            /// <summary>シーケンスライブ表示</summary>
            SequenceLive,
            /// <summary>停止状態(再生していない状態。ライブ表示中もこの状態)</summary>
            Stop = Live,
            /// <summary>マルチ再生状態</summary>
            MultiPlay = SequenceLive + 2,
            /// <summary>
            /// Standby, Pause and Start follow MultiPlay (SequenceLive + 2 = 5), so they take 6, 7
            /// and 8. Value 4 has no name in this enum, so a cast of 4 prints as the bare number.
            /// </summary>
            Standby,
            Pause,
            Start,
            /// <summary>
            /// From here the members are aliases that reuse existing values and add no new states.
            /// LIVE, LiveMode, Viewing and the other Live names all equal 0, and Stop is also 0, so
            /// Stop and Live cannot be told apart by value.
            /// </summary>
            LIVE = Live,
            /// <summary>ライブ表示状態の別の呼び名(ライブ開始状態、ライブモード)</summary>
            LIVE_ON_STATUS = Live,
            LiveMode = Live,
            /// <summary>同じ状態の運用クライアントの呼び名</summary>
            PLAY = Play,
            PLAY_SD = PlaySD,
            STOP = Stop,
            STOP_STATE = Stop,
            STANDBY = Standby,
            OPE_ST_LIVE = Live,
            LiveIP = Live,
            LiveMonitor = Live,
            Viewing = Live,
            /// <summary>
            /// NOW_PLAY through ReplayHDD all equal Play (1). A switch over PlayStateType may list
            /// only one name per value, otherwise it will not compile, so cases must pick one of
            /// them.
            /// </summary>
            NOW_PLAY = Play,
            NormalPlay = Play,
            PLAY_MODE = Play,
            PLAY_STATE_PLAY = Play,
            PlayDone = Play,
            ReplayHDD = Play,
            /// <summary>
            /// Edge through Sd_Playback all equal PlaySD (2).
            /// </summary>
            Edge = PlaySD,
            ReplaySD = PlaySD,
            SD = PlaySD,
            SD_SEARCH = PlaySD,
            SdSearchPlay = PlaySD,
            Sd_Playback = PlaySD,
            /// <summary>
            /// Both sequence names equal SequenceLive (3).
            /// </summary>
            Sequence = SequenceLive,
            SequencePlay = SequenceLive,
            // 運用クライアントの状態で006に同じ意味のないもの
            CropCutMode = Start + 1,
            /// <summary>
            /// Values continue from CropCutMode (Start + 1 = 9): Emergency 10, HddSD 11, Loading
            /// 12, NOW_SCRUB 13, None 14, PlayCommand 15, Realtime 16, STILL 17, VideoExport 18.
            /// Inserting a member above any of these shifts every later value.
            /// </summary>
            Emergency,
            HddSD,
            Loading,
            NOW_SCRUB,
            /// <summary>
            /// None is 14, not 0. A default PlayStateType field therefore reads as Live, and an
            /// unset state cannot be detected by comparing against None.
            /// </summary>
            None,
            /// <summary>
            /// This member shares its name with the private PlayCommand enum. Inside ImageAreaUC a
            /// bare PlayCommand names that nested enum, so this state must be written
            /// PlayStateType.PlayCommand.
            /// </summary>
            PlayCommand,
            Realtime,
            STILL,
            VideoExport,
        }

        /// <summary>パン・チルト移動方向</summary>
        public enum PanTiltType
        {
            /// <summary>上方向</summary>
            Up,
            /// <summary>右上方向</summary>
            RightUp,
            /// <summary>右方向</summary>
            Right,
            /// <summary>右下方向</summary>
            RightDown,
            /// <summary>下方向</summary>
            Down,
            /// <summary>左下方向</summary>
            LeftDown,
            /// <summary>左方向</summary>
            Left,
            /// <summary>左上方向</summary>
            LeftUp,
            /// <summary>移動なし</summary>
            Non
        }

        /// <summary>
        /// デコードモード
        /// </summary>
        public enum FishEyeDecodeModeType
        {
            /// <summary>FishEye</summary> 
            FishEye,
            /// <summary>FishEyeCrop1</summary> 
            FishEyeCrop1,
            /// <summary>FishEyeCrop4</summary> 
            FishEyeCrop4,
            /// <summary>FishEyeCropPanorama</summary> 
            FishEyeCropPanorama,
            /// <summary>FishEyeCropDoublePanorama</summary> 
            FishEyeCropDoublePanorama,
            /// <summary>Other</summary> 
            Other,
            /// <summary>
            /// Off takes 6, the next value after Other (5).
            /// </summary>
            Off,
            /// <summary>
            /// Normal is an alias of FishEye (0), which is also the enum's default value.
            /// </summary>
            Normal = FishEye,
        }

        /// <summary>
        /// 映像モード
        /// </summary>
        public enum FishEyeReceiveModeType
        {
            /// <summary>FishEye</summary>
            FishEye,
            /// <summary>FishEyeCrop1</summary>
            FishEyeCrop1,
            /// <summary>FishEyeCrop4</summary>
            FishEyeCrop4,
            /// <summary>Panorama</summary>
            Panorama,
            /// <summary>PanoramaW</summary>
            PanoramaW,
            /// <summary>Other</summary>
            Other,
            /// <summary>Panorama（AVMD付き）</summary>
            PanoramaWithAvmd,
            /// <summary>その他</summary>
            ETC,
            /// <summary>手動切替</summary>
            Manual,
            /// <summary>付加情報なし（通常）</summary>
            FISHEYE_RECEIVE_MODE_NO_ADDITION,
            /// <summary>
            /// DePan through FishEyeNone continue the implicit numbering after
            /// FISHEYE_RECEIVE_MODE_NO_ADDITION (9), so they are 10 to 13.
            /// </summary>
            DePan,
            NoConversionMode,
            CenterAndCircum,
            FishEyeNone,
            /// <summary>
            /// Normal aliases FishEye (0). DeWarp and FishEyeMinViewMode are pinned to 14 and 15,
            /// right after FishEyeNone (13). A new implicit member added after FishEyeNone would
            /// get 14 and silently share DeWarp's value.
            /// </summary>
            Normal = FishEye,
            DeWarp = 14,
            FishEyeMinViewMode = 15,
            /// <summary>
            /// The RECV_ names map onto existing modes, and RECV_MODE_UNKNOWN equals Other (5).
            /// </summary>
            RECV_MODE_UNKNOWN = Other,
            RECV_MODE_SINGLE_DYNAMIC = FishEye,
            RECV_MODE_SINGLE_FIXED = FishEyeCrop1,
            RECV_PANORAMA_MODE = Panorama,
            /// <summary>
            /// Both quad-view names equal FishEyeCrop4 (2). The resolution in their names is lost
            /// once stored in this enum and cannot be recovered from the value.
            /// </summary>
            RECV_QUADVIEW_MODE_1080 = FishEyeCrop4,
            RECV_QUADVIEW_MODE_720 = FishEyeCrop4,
        }

        /// <summary>
        /// 設置形態
        /// </summary>
        public enum FishEyeInstallationStyleType
        {
            /// <summary>Ceiling</summary>
            Ceiling,
            /// <summary>Wall</summary>
            Wall,
            /// <summary>Desktop</summary>
            Desktop,
            /// <summary>Other</summary>
            Other,
        }

        /// <summary>
        /// 取得画像サイズ_index1
        /// </summary>
        public enum FishEyeCropSizeIndex1
        {
            /// <summary>320</summary>
            Size320 = 0,
            /// <summary>640</summary>
            Size640 = 1,
            /// <summary>1280</summary>
            Size1280 = 2,
            /// <summary>2048</summary>
            Size2048 = 3,
        }

        /// <summary>
        /// 取得画像サイズ_index2
        /// </summary>
        public enum FishEyeCropSizeIndex2
        {
            /// <summary>幅</summary>
            Width = 0,
            /// <summary>高さ</summary>
            Height = 1,
        }

        /// <summary>画像エリア状態</summary>
        public enum PlayMode
        {
            /// <summary>再生モード</summary>
            Play = 0,
            /// <summary>再生モードSD</summary>
            SDPlay,
            /// <summary>
            /// Idle takes 2, after SDPlay (1). The default PlayMode is Play (0), not Idle.
            /// </summary>
            Idle,
        }

        /// <summary>ズーム倍率</summary>
        public enum ElectronicZoomType
        {
            /// <summary>
            /// Each value equals its magnification, so (int)FourTimes is 4. None is 0, which is
            /// also the enum's default, and zeroes any size multiplied by it.
            /// </summary>
            None = 0,
            OneTimes = 1,
            TwoTimes = 2,
            FourTimes = 4,
            EightTimes = 8,
            /// <summary>POS検索画面の呼び名</summary>
            x1 = OneTimes,
            /// <summary>
            /// The x names alias the same values, so x4 == FourTimes == 4.
            /// </summary>
            x2 = TwoTimes,
            x4 = FourTimes,
            x8 = EightTimes,
        }

        /// <summary>
        /// スタンバイ状態切替
        /// </summary>
        public enum StandbyAction
        {
            /// <summary>スタンバイ解除</summary>
            Stop = 0,
            /// <summary>スタンバイ処理</summary>
            Start,
        }

        /// <summary>ワイパー制御種別</summary>
        public enum WiperCtrlType
        {
            /// <summary>Wiper連続High</summary>
            ContinuousHigh = 0,
            /// <summary>Wiper連続Low</summary>
            ContinuousLow,
            /// <summary>Wiper ワンショット</summary>
            OneShot,
            /// <summary>Wiper ワッシャー付</summary>
            WithWasher,
        }

        /// <summary>WhiteLED制御種別</summary>
        public enum WhiteLedCtrlType
        {
            /// <summary>None</summary>
            None = -1,
            /// <summary>WhiteLED High</summary>
            High,
            /// <summary>WhiteLED Middle</summary>
            Middle,
            /// <summary>WhiteLED Low</summary>
            Low,
            /// <summary>
            /// The upper-case names alias the same values. Because None is -1, High is 0, so a
            /// default-initialized WhiteLedCtrlType reads as High rather than None. An unset field
            /// must therefore be set to None explicitly.
            /// </summary>
            INVALID = None,
            HIGH = High,
            MIDDLE = Middle,
            LOW = Low,
        }
        #endregion

        #region public enum

        /// <summary>
        /// エリアモード種別
        /// </summary>
        public enum AreaModeType
        {
            /// <summary>１画面</summary>
            OneMode,

            /// <summary>４A</summary>
            FourAMode,
            /// <summary>４B</summary>
            FourBMode,
            /// <summary>４C</summary>
            FourCMode,
            /// <summary>４D</summary>
            FourDMode,

            /// <summary>５画面 ワイド５</summary>
            FiveAMode,

            /// <summary>６A</summary>
            SixAMode,
            /// <summary>６B</summary>
            SixBMode,
            /// <summary>６C</summary>
            SixCMode,

            /// <summary>８A</summary>
            EightAMode,
            /// <summary>８B</summary>
            EightBMode,
            /// <summary>８C</summary>
            EightCMode,

            /// <summary>９画面</summary>
            NineMode,
            /// <summary>９画面(その他)</summary>
            NineEtcMode,

            /// <summary>１２画面A</summary>
            TwelveAMode,
            /// <summary>１２画面B</summary>
            TwelveBMode,

            /// <summary>１３画面A</summary>
            ThirteenAMode,
            /// <summary>１３画面B</summary>
            ThirteenBMode,

            /// <summary>１６画面</summary>
            SixteenMode,

            /// <summary>２５画面</summary>
            TwentyFiveMode,

            /// <summary>３６画面</summary>
            ThirtySixMode,

            /// <summary>４９画面</summary>
            FortyNineMode,

            /// <summary>６４画面</summary>
            SixtyFourMode,

            /// <summary>２５画面(Pattern)</summary>
            TwentyFivePMode,

            /// <summary>３６画面(Pattern)</summary>
            ThirtySixPMode,

            /// <summary>４９画面(Pattern)</summary>
            FortyNinePMode,

            /// <summary>６４画面(Pattern)</summary>
            SixtyFourPMode,

            /// <summary>非自社機器モード(MAX:59画面)</summary>
            HimaMode,

            //3DewarpMode
            /// <summary>3A</summary>
            ThreeAMode,
            /// <summary>3B</summary>
            ThreeBMode,
            /// <summary>7</summary>
            SevenMode,
            /// <summary>10</summary>
            TenMode,
            /// <summary>13</summary>
            ThirteenMode,
            /// <summary>2A</summary>
            TwoAMode,
            /// <summary>2B</summary>
            TwoBMode,
            /// <summary>3C</summary>
            ThreeCMode,
            /// <summary>4</summary>
            FourMode,
            //4,6Mode
            /// <summary>4E</summary>
            FourEMode,
            /// <summary>4M</summary>
            FourMMode,
            /// <summary>5</summary>
            FiveMode,
            /// <summary>6</summary>
            SixMode,
            /// <summary>7A</summary>
            SevenAMode,
            /// <summary>INI設定ファイルの設定値外の場合を考慮</summary>
            INI,


            /// <summary>
            /// Full takes 43, the next value after INI (42). It differs from FULL further down,
            /// which aliases SixteenMode (18); the two names differ only in letter case.
            /// </summary>
            Full,
            /// <summary>
            /// Normal, AREA_1, OneScreen and AREAMODE_1 all alias OneMode (0).
            /// </summary>
            Normal = OneMode,
            /// <summary>１画面（運用クライアントの呼び名）</summary>
            AREA_1 = OneMode,
            OneScreen = OneMode,
            AREAMODE_1 = OneMode,
            /// <summary>
            /// Balloon and Default are pinned to 100 and 101, leaving a gap after Full (43) in
            /// which no name exists.
            /// </summary>
            Balloon = 100,
            Default = 101,
            // 運用クライアント(asm300ope)の呼び名で、006に同じ意味の表示がないもの（006は何も表示しない）
            AREA4Q,
            AREAMODE_SEARCH,
            AREA_24,
            AREA_24_Mix,
            AREA_36_Mix,
            AREA_HOR2,
            AREA_HOR2G,
            AREA_LAP,
            AREA_VER2,
            Area1,
            Area1Option18v9,
            Area1S,
            Area1SExtra,
            Area1T,
            Area1U,
            Area1V,
            Area1W,
            Area1_11aw,
            Area1_11bw,
            Area1_11cw,
            Area1_11dw,
            Area1_18,
            Area1_6a,
            Area1_7aw,
            Area1_7bw,
            AreaMode6D,
            CHANNEL_MODE,
            CROP16F3F,
            CROP16F3x3,
            CROP16F5F,
            CROP16F8H,
            CROP16H3F,
            CROP16H3x3,
            CROP16H5F,
            CROP16H8H,
            CROP25F3F,
            CROP25F3x3,
            CROP25F5F,
            CROP25F8H,
            CROP9F3F,
            CROP9F3x3,
            CROP9F5F,
            CROP9F8H,
            /// <summary>
            /// The CROPPING names are distinct values of their own, not aliases of the 1-, 2-, 3-
            /// or 5-area primary layouts.
            /// </summary>
            CROPPING1,
            CROPPING_AREA2_A,
            CROPPING_AREA2_B,
            CROPPING_AREA2_C,
            CROPPING_AREA2_D,
            CROPPING_AREA3_A,
            CROPPING_AREA3_B,
            CROPPING_AREA3_C,
            CROPPING_AREA3_D,
            CROPPING_AREA3_E,
            CROPPING_AREA3_F,
            CROPPING_AREA3_G,
            CROPPING_AREA3_H,
            CROPPING_AREA3_I,
            CROPPING_AREA3_J,
            CROPPING_AREA3_K,
            CROPPING_AREA3_L,
            CROPPING_AREA3_M,
            CROPPING_AREA3_N,
            CROPPING_AREA3_O,
            CROPPING_AREA3_P,
            CROPPING_AREA3_Q,
            CROPPING_AREA3_R,
            CROPPING_AREA3_S,
            CROPPING_AREA3_T,
            CROPPING_AREA3_U,
            CROPPING_AREA3_V,
            CROPPING_AREA3_W,
            CROPPING_AREA3_X,
            CROPPING_AREA3_Y,
            CROPPING_AREA3_Z,
            CROPPING_FIVE_A,
            CROPPING_FIVE_B,
            CROPPING_FIVE_C,
            CROPPING_FIVE_D,
            CROPPING_ONE_A1,
            CROPPING_ONE_A2,
            CROPPING_ONE_A3,
            CROPPING_ONE_A4,
            CROPPING_ONE_A5,
            CROPPING_ONE_A6,
            CROPPING_ONE_A7,
            CROPPING_ONE_A8,
            CROPPING_ONE_A9,
            Collect,
            CollectData,
            CollectDataW,
            DISPLAY4PLUS2MODE_B,
            DPIP1_PIPSTILL,
            DPIP1_PPIPSTILL,
            DPIP2_PPIPSTILL,
            DPIP2_STILL,
            DPIP3_PIPSTILL,
            Dashboard,
            Div4_PTZ,
            Div4_etc,
            Div4_h,
            Div5_m,
            Div6_m,
            FISHEYEALL,
            Fifty,
            Fisheye4CHperam,
            FisheyeSplit,
            LIVE_2A_LINE3_FIXED,
            LIVE_2A_LINE4_FIXED,
            LIVE_2A_LINE5_FIXED,
            LIVE_2A_LINE6_FIXED,
            LIVE_2A_LINE7_FIXED,
            LIVE_2A_LINE8_FIXED,
            LIVE_2B_CROPPING,
            LIVE_3C_CROPPING,
            LIVE_4E_CROPPING,
            LIVE_4_CROPPING,
            LIVE_4_LINE5_FIXED,
            LIVE_4_LINE6_FIXED,
            LIVE_4_LINE7_FIXED,
            LIVE_4_LINE8_FIXED,
            LIVE_5_CROPPING,
            LIVE_5_LINE6_FIXED,
            LIVE_5_LINE7_FIXED,
            LIVE_5_LINE8_FIXED,
            LIVE_6A_LINE7_FIXED,
            LORVOLIN_SCREEN_120,
            LORVOLIN_SCREEN_21,
            LORVOLIN_SCREEN_21_1,
            LORVOLIN_SCREEN_2_1,
            LORVOLIN_SCREEN_2n,
            LORVOLIN_SCREEN_30,
            LORVOLIN_SCREEN_8_1,
            LORVOLIN_SCREEN_90,
            LORVOLIN_SCREEN_EPTZ_1,
            LORVOLIN_SCREEN_EPTZ_2,
            LORVOLIN_SCREEN_EPTZ_3,
            LORVOLIN_SCREEN_EPTZ_4,
            LORVOLIN_SCREEN_EPTZ_8,
            LORVOLIN_SCREEN_EPTZ_8_1,
            LORVOLIN_SCREEN_N2n,
            LORVOLIN_SCREEN_N3n,
            LORVOLIN_SCREEN_N3n_1,
            MEGA,
            MODE13C,
            MODE13D,
            MODE13E,
            MODE13F,
            MODE6E,
            MULTI,
            PIP1_STILL,
            PIP2_STILL,
            SPLIT_64,
            STROKES_SWITCH_PTZ_PREVIEW_TAGNO,
            /// <summary>
            /// Search1, Search4, Search9 and Search16 are separate values, not aliases of OneMode,
            /// FourMode, NineMode or SixteenMode. A switch keyed on those primaries does not match
            /// them.
            /// </summary>
            Search1,
            Search16,
            Search4,
            Search9,
            /// <summary>
            /// SixteenW and SixtyFourW are distinct values, not aliases of SixteenMode or
            /// SixtyFourMode.
            /// </summary>
            SixteenW,
            SixtyFourW,
            StrokesSwitch10,
            StrokesSwitch13,
            StrokesSwitch2A,
            StrokesSwitch2B,
            StrokesSwitch3A,
            StrokesSwitch3B,
            StrokesSwitch3C,
            StrokesSwitch3C2,
            StrokesSwitch3C_3,
            StrokesSwitch3D,
            StrokesSwitch4,
            StrokesSwitch4E,
            StrokesSwitch4E_2,
            StrokesSwitch4E_3,
            StrokesSwitch4_2,
            StrokesSwitch5,
            StrokesSwitch5_2,
            StrokesSwitch6,
            /// <summary>
            /// StrokesSwitch64 here is its own value; the STROKES_SWITCH_64_TAGNO alias below is
            /// the one that equals SixtyFourMode.
            /// </summary>
            StrokesSwitch64,
            StrokesSwitch6A,
            StrokesSwitch6C,
            StrokesSwitch7,
            StrokesSwitch7A,
            StrokesSwitchFiveCropping,
            StrokesSwitchOneCropping,
            Top1Sub4,
            Top1Sub5,
            TopBottom,
            TopSub3,
            TopSub5,
            TopSub96,
            Type_Lay6Focus,
            /// <summary>
            /// The leading underscore is needed because a C# identifier cannot begin with a digit.
            /// </summary>
            _37,
            /// <summary>
            /// mode901 is the last implicitly numbered name. Every member after it has an explicit
            /// alias value, so none of them continue the sequence.
            /// </summary>
            mode901,
            // 運用クライアントの呼び名（分割数・配置が同じ006の表示）
            _1 = OneMode,
            /// <summary>
            /// From here every member is an explicit alias grouped by its target layout, so adding
            /// one cannot shift any other value.
            /// </summary>
            AREA1 = OneMode,
            AREA_MODE_1 = OneMode,
            AreaModeSingle = OneMode,
            DISPLAY1 = OneMode,
            H1B0 = OneMode,
            LIVE_1 = OneMode,
            LIVE_AREA = OneMode,
            LORVOLIN_SCREEN_1 = OneMode,
            MODE1 = OneMode,
            MODE11_1 = OneMode,
            MODE31_1 = OneMode,
            /// <summary>
            /// NORMAL and Normal both equal OneMode, as do ONE/One and SINGLE/Single. Enum names
            /// are case-sensitive, so such pairs can coexist.
            /// </summary>
            NORMAL = OneMode,
            ONE = OneMode,
            One = OneMode,
            ONE_SCREEN_AREA = OneMode,
            OneArea = OneMode,
            OneScreenOnly = OneMode,
            SINGLE = OneMode,
            Single = OneMode,
            SPLIT_1 = OneMode,
            STROKES_SWITCH_1_TAGNO = OneMode,
            Type_Lay1 = OneMode,
            /// <summary>
            /// AREA_6_Mix and AREA_6_MIX_1 to _3 map in order to the 4A, 4B, 4C and 4D values, not
            /// to a six-area value.
            /// </summary>
            AREA_6_Mix = FourAMode,
            AREA_MODE_4_RT = FourAMode,
            AreaMode4A = FourAMode,
            DISPLAY4MODE_A = FourAMode,
            Div4_a = FourAMode,
            FOURSCREEN_PATTERN2 = FourAMode,
            FourScreenA = FourAMode,
            H1B3OV3 = FourAMode,
            LeftDome = FourAMode,
            MODE2 = FourAMode,
            STROKES_SWITCH_4NEW_TAGNO = FourAMode,
            AREA_6_MIX_1 = FourBMode,
            AREA_MODE_4_LT = FourBMode,
            AreaMode4B = FourBMode,
            DISPLAY4MODE_B = FourBMode,
            FOURSCREEN_PATTERN3 = FourBMode,
            FourScreenB = FourBMode,
            H1B3OV8 = FourBMode,
            MODE2A = FourBMode,
            RightDome = FourBMode,
            STROKES_SWITCH_4B_TAGNO = FourBMode,
            AREA_6_MIX_2 = FourCMode,
            AREA_MODE_4_RB = FourCMode,
            AreaMode4C = FourCMode,
            FOURSCREEN_PATTERN4 = FourCMode,
            FourScreenC = FourCMode,
            H1B3OV15 = FourCMode,
            LeftRightDome = FourCMode,
            MODE4A = FourCMode,
            STROKES_SWITCH_4C_TAGNO = FourCMode,
            AREA_6_MIX_3 = FourDMode,
            AREA_MODE_4_LB = FourDMode,
            AreaMode4D = FourDMode,
            FOURSCREEN_PATTERN5 = FourDMode,
            FourScreenD = FourDMode,
            H2B1OV3 = FourDMode,
            LeftRightDomeMix = FourDMode,
            MODE4C = FourDMode,
            STROKES_SWITCH_4D_TAGNO = FourDMode,
            MODE5A = FiveAMode,
            AREA6A = SixAMode,
            AREA_MODE_6_RIGHT = SixAMode,
            AreaMode6A = SixAMode,
            DISPLAY6MODE_A = SixAMode,
            Div6_a = SixAMode,
            LIVE_6A = SixAMode,
            /// <summary>
            /// The three LP2PlaneMulti4x4x2 names map in order T1, T2 and T3 to SixAMode, SixBMode
            /// and SixCMode.
            /// </summary>
            LP2PlaneMulti4x4x2_T1 = SixAMode,
            MODE6 = SixAMode,
            SixScreen = SixAMode,
            SIXSCREEN_PATTERN1 = SixAMode,
            SixScreenA = SixAMode,
            STROKES_SWITCH_6A_TAGNO = SixAMode,
            AreaMode6B = SixBMode,
            LP2PlaneMulti4x4x2_T2 = SixBMode,
            MODE6A = SixBMode,
            SIXSCREEN_PATTERN2 = SixBMode,
            STROKES_SWITCH_6B_TAGNO = SixBMode,
            AREA6C = SixCMode,
            AreaMode6C = SixCMode,
            B6 = SixCMode,
            DISPLAY6MODE_C = SixCMode,
            LIVE_6C = SixCMode,
            LP2PlaneMulti4x4x2_T3 = SixCMode,
            MODE6C = SixCMode,
            SIXSCREEN_PATTERN3 = SixCMode,
            STROKES_SWITCH_6C_TAGNO = SixCMode,
            AREA8 = EightAMode,
            Eight = EightAMode,
            LORVOLIN_SCREEN_8 = EightAMode,
            AREA9 = NineMode,
            AREA_9 = NineMode,
            AREA_MODE_3_STANDARD = NineMode,
            AreaMode9A = NineMode,
            B9 = NineMode,
            DISPLAY9 = NineMode,
            Div9m = NineMode,
            LORVOLIN_SCREEN_9 = NineMode,
            MODE9 = NineMode,
            NINE = NineMode,
            Nine = NineMode,
            NINEPATTERN1WITHCROWDED = NineMode,
            NineScreen = NineMode,
            STROKES_SWITCH_9_TAGNO = NineMode,
            AREA_9_Mix = NineEtcMode,
            AREA_MODE_3_TYPE_B = NineEtcMode,
            AreaMode9B = NineEtcMode,
            MODE9B = NineEtcMode,
            NineNoBlank = NineEtcMode,
            NINEPATTERN2WITHCROWDED = NineEtcMode,
            DISPLAY12 = TwelveAMode,
            AREA_16 = SixteenMode,
            AREA_MODE_2_TYPE_SS = SixteenMode,
            AreaMode16 = SixteenMode,
            B16 = SixteenMode,
            DISPLAY16 = SixteenMode,
            Div16 = SixteenMode,
            /// <summary>
            /// FULL equals SixteenMode (18), unlike Full (43) defined earlier.
            /// </summary>
            FULL = SixteenMode,
            LORVOLIN_SCREEN_16 = SixteenMode,
            MODE16 = SixteenMode,
            SIXTEEN = SixteenMode,
            Sixteen = SixteenMode,
            SixteenScreen = SixteenMode,
            STROKES_SWITCH_16_TAGNO = SixteenMode,
            AREA_MODE_3_TYPE_SS = TwentyFiveMode,
            AreaMode25 = TwentyFiveMode,
            DISPLAY25 = TwentyFiveMode,
            Div25 = TwentyFiveMode,
            H1B24OV25 = TwentyFiveMode,
            STROKES_SWITCH_25_TAGNO = TwentyFiveMode,
            TwentyFive = TwentyFiveMode,
            TwentyFiveScreen = TwentyFiveMode,
            AREA_36 = ThirtySixMode,
            AREA_MODE_4_TYPE_SS = ThirtySixMode,
            AreaMode36 = ThirtySixMode,
            DISPLAY36 = ThirtySixMode,
            Div36 = ThirtySixMode,
            H1B35OV36 = ThirtySixMode,
            LORVOLIN_SCREEN_36 = ThirtySixMode,
            STROKES_SWITCH_36_TAGNO = ThirtySixMode,
            ThirtySixScreen = ThirtySixMode,
            /// <summary>
            /// ThirtyThree maps to ThirtySixMode, so it selects the 36-area value.
            /// </summary>
            ThirtyThree = ThirtySixMode,
            AREA_MODE_4_TYPE_E_SS = FortyNineMode,
            AreaMode49 = FortyNineMode,
            DISPLAY49 = FortyNineMode,
            Div49 = FortyNineMode,
            FortyNineScreen = FortyNineMode,
            FourtyNine = FortyNineMode,
            STROKES_SWITCH_49_TAGNO = FortyNineMode,
            AREA_MODE_5_TYPE_SS = SixtyFourMode,
            AreaMode64 = SixtyFourMode,
            DISPLAY64 = SixtyFourMode,
            Div64 = SixtyFourMode,
            SIXTYFOUR = SixtyFourMode,
            SixtyFour = SixtyFourMode,
            SixtyFourScreen = SixtyFourMode,
            STROKES_SWITCH_64_TAGNO = SixtyFourMode,
            AREA3A = ThreeAMode,
            AREA_3_A = ThreeAMode,
            AREA_MODE_DUAL_TOP = ThreeAMode,
            AreaMode3A = ThreeAMode,
            B3 = ThreeAMode,
            Div3_a = ThreeAMode,
            DPIP1 = ThreeAMode,
            LeftPTZ3 = ThreeAMode,
            LIVE_3A = ThreeAMode,
            MODE3 = ThreeAMode,
            STROKES_SWITCH_3A_TAGNO = ThreeAMode,
            THREESCREEN_PATTERN1 = ThreeAMode,
            ThreeScreenA = ThreeAMode,
            AREA3B = ThreeBMode,
            AREA_3_B = ThreeBMode,
            AREA_MODE_DUAL_BOTTOM = ThreeBMode,
            AreaMode3B = ThreeBMode,
            Div3_b = ThreeBMode,
            DPIP2 = ThreeBMode,
            H1B2 = ThreeBMode,
            LIVE_3B = ThreeBMode,
            MODE3A = ThreeBMode,
            RightPTZ3 = ThreeBMode,
            STROKES_SWITCH_3B_TAGNO = ThreeBMode,
            THREESCREEN_PATTERN2 = ThreeBMode,
            ThreeScreenB = ThreeBMode,
            AREA7 = SevenMode,
            AREA_7 = SevenMode,
            AREA_MODE_7 = SevenMode,
            AreaMode7 = SevenMode,
            Div7 = SevenMode,
            Divide3_2x2 = SevenMode,
            H1B5OV9 = SevenMode,
            LORVOLIN_SCREEN_7 = SevenMode,
            MODE7 = SevenMode,
            Seven = SevenMode,
            SevenScreen = SevenMode,
            STROKES_SWITCH_7_TAGNO = SevenMode,
            AREA10 = TenMode,
            AREA_10 = TenMode,
            AREA_MODE_10 = TenMode,
            AreaMode10 = TenMode,
            Div10 = TenMode,
            H1B9OV10 = TenMode,
            LORVOLIN_SCREEN_10 = TenMode,
            MODE10 = TenMode,
            STROKES_SWITCH_10_TAGNO = TenMode,
            Ten = TenMode,
            TenScreen = TenMode,
            AREA13 = ThirteenMode,
            AREA_13 = ThirteenMode,
            AREA_MODE_13 = ThirteenMode,
            AreaMode13 = ThirteenMode,
            DISPLAY13 = ThirteenMode,
            Div13_c = ThirteenMode,
            H1B12OV13 = ThirteenMode,
            MODE13 = ThirteenMode,
            STROKES_SWITCH_13_TAGNO = ThirteenMode,
            Thirteen = ThirteenMode,
            ThirteenScreen = ThirteenMode,
            AREA2 = TwoAMode,
            AREA_CLASSIC_1K = TwoAMode,
            AREA_MODE_2L = TwoAMode,
            AreaMode2 = TwoAMode,
            AreaMode2A = TwoAMode,
            Div2 = TwoAMode,
            H1B1 = TwoAMode,
            LeftPTZ2 = TwoAMode,
            LIVE_2A = TwoAMode,
            MODE2C = TwoAMode,
            PIP1 = TwoAMode,
            STROKES_SWITCH_2A_TAGNO = TwoAMode,
            Two = TwoAMode,
            TWOSCREEN_PATTERN1 = TwoAMode,
            TwoScreenA = TwoAMode,
            AREA2B = TwoBMode,
            AREA_CLASSIC_1K_Mix = TwoBMode,
            AREA_MODE_2R = TwoBMode,
            AreaMode2B = TwoBMode,
            B2 = TwoBMode,
            /// <summary>
            /// Div4_Wide maps to TwoBMode, a two-area value, not to a four-area one.
            /// </summary>
            Div4_Wide = TwoBMode,
            LIVE_2B = TwoBMode,
            MODE2E = TwoBMode,
            PIP2 = TwoBMode,
            RightPTZ2 = TwoBMode,
            STROKES_SWITCH_2B_TAGNO = TwoBMode,
            TWOSCREEN_PATTERN2 = TwoBMode,
            TwoScreenB = TwoBMode,
            AREA3C = ThreeCMode,
            AREA_MODE_PIP = ThreeCMode,
            AreaMode3C = ThreeCMode,
            Div3m = ThreeCMode,
            DPIP3 = ThreeCMode,
            H1B3 = ThreeCMode,
            LIVE_3C = ThreeCMode,
            MODE3B = ThreeCMode,
            STROKES_SWITCH_3C_TAGNO = ThreeCMode,
            Three = ThreeCMode,
            THREESCREEN_PATTERN3 = ThreeCMode,
            ThreeScreenC = ThreeCMode,
            AREA4 = FourMode,
            AREA_4 = FourMode,
            AREA_MODE_4_STANDARD = FourMode,
            AreaMode4 = FourMode,
            B4 = FourMode,
            Div4 = FourMode,
            Four = FourMode,
            FourArea = FourMode,
            FOURSCREEN_PATTERN1 = FourMode,
            FourScreenE = FourMode,
            LIVE_4 = FourMode,
            LORVOLIN_SCREEN_4 = FourMode,
            MODE4 = FourMode,
            Screen4 = FourMode,
            STROKES_SWITCH_4_TAGNO = FourMode,
            AREA_MODE_4_RHT = FourEMode,
            AreaMode4E = FourEMode,
            DISPLAY4PLUS1MODE_A = FourEMode,
            FixedFourScreenE = FourEMode,
            FOURSCREEN_PATTERN6 = FourEMode,
            H2B2 = FourEMode,
            MODE4E_2B = FourEMode,
            Multi2 = FourEMode,
            STROKES_SWITCH_4E_TAGNO = FourEMode,
            AREA_MODE_4_LHT = FourMMode,
            AreaMode4M = FourMMode,
            DISPLAY4PLUS2MODE_A = FourMMode,
            Div4m = FourMMode,
            FOURSCREEN_PATTERN7 = FourMMode,
            NormalP360_1_T2 = FourMMode,
            STROKES_SWITCH_4M_TAGNO = FourMMode,
            WIDE4 = FourMMode,
            AREA5 = FiveMode,
            AREA_MODE_5_STANDARD = FiveMode,
            AreaMode5 = FiveMode,
            Div5 = FiveMode,
            Five = FiveMode,
            FivePentagon = FiveMode,
            H1B4OV4 = FiveMode,
            LIVE_5 = FiveMode,
            MODE5 = FiveMode,
            OrgPtz5 = FiveMode,
            STROKES_SWITCH_5_TAGNO = FiveMode,
            AREA6 = SixMode,
            AREA_6 = SixMode,
            AREA_MODE_6_STANDARD = SixMode,
            AreaMode6 = SixMode,
            DISPLAY6 = SixMode,
            H1B3OV16 = SixMode,
            OrgPtz6 = SixMode,
            Six = SixMode,
            SixFixed = SixMode,
            STROKES_SWITCH_6_TAGNO = SixMode,
            AREA7A = SevenAMode,
            AREA_MODE_7_CENTER_RIGHT = SevenAMode,
            AreaMode7A = SevenAMode,
            Div7_a = SevenAMode,
            H1B3OV36 = SevenAMode,
            MODE7E = SevenAMode,
            PanoramaQuadMix = SevenAMode,
            SevenFixed = SevenAMode,
            SEVENSCREEN = SevenAMode,
            /// <summary>
            /// This STILL aliases SevenAMode and is unrelated to PlayStateType.STILL (17), which
            /// belongs to a different enum.
            /// </summary>
            STILL = SevenAMode,
            STROKES_SWITCH_7A_TAGNO = SevenAMode,
        }


        /// <summary>
        /// カメラ時刻名称表示位置種別
        /// </summary>
        public enum CameraTextPositionType
        {
            /// <summary>左上</summary>
            TopLeft = 0,
            /// <summary>中央上</summary>
            TopCenter = 1,
            /// <summary>右上</summary>
            TopRight = 2,
            /// <summary>左下</summary>
            BottomLeft = 3,
            /// <summary>中央下</summary>
            BottomCenter = 4,
            /// <summary>右下</summary>
            BottomRight = 5
        }
        #endregion

        #region delegate

        /// <summary>エリアダブルクリック</summary>
        private delegate void AreaDoubleClickDelegate(object sender, EventArgs e);

        /// <summary>表示枚数変更通知</summary>
        public delegate void NumberOfAreaChange(AreaModeType areMode);


        /// <summary>
        /// ImageAreaUCのBLACKPointイベント用デリゲート
        /// </summary>
        public delegate void BlackImageDelegate(object o);

        /// <summary>
        /// DrawVideoDataイベント発生時の送信デリゲートメソッドタイプ
        /// </summary>
        private delegate VideoImage DelegateGetVideoImage(int areaNo);

        /// <summary>
        /// DrawVideoDataイベント発生時の送信デリゲートメソッドタイプ(動画エリアデコードイメージ)
        /// </summary>
        private delegate VideoImage DelegateGetVideoDecodeImage(int areaNo);

        /// <summary>ドラッグズームデリゲート</summary>
        public delegate void AreaDragAndZoomDelegate(DragAndZoomInfo info);

        /// <summary>固定画エリアドラッグズームデリゲート</summary>
        public delegate void FixedAreaDragAndZoomDelegate(DragAndZoomInfo info);

        #endregion


        /// <summary>3面Dewarp可能領域表示チェック</summary>
        private bool CheckDewarpPossibleArea(AreaModeType areaMode, int cellNo)
        {
            // Starts false, so any unlisted mode yields no dewarp area. With _parentimageCount
            // above 16 the switch is skipped entirely.
            bool result = false;
            // The count guard applies to every layout; with 17 or more, even OneMode returns
            // false.
            if (_parentimageCount <= 16)
            {
                // Aliases share values with these primaries, so passing AREA3A or Div2 matches the
                // ThreeAMode or TwoAMode case.
                switch (areaMode)
                {
                    // For the multi-view layouts only cells whose GetAreaLayoutType is
                    // CylindricalScanning qualify. For example, ThreeAMode with a cell of another
                    // layout type returns false for that cell.
                    case AreaModeType.ThreeAMode:
                    case AreaModeType.ThreeBMode:
                    case AreaModeType.SevenMode:
                    case AreaModeType.TenMode:
                    case AreaModeType.ThirteenMode:
                        {
                            if (GetAreaLayoutType(areaMode, cellNo) == AreaLayoutType.CylindricalScanning)
                            {
                                result = true;
                            }
                            break;
                        }
                    // For these layouts every cell qualifies, and cellNo is never consulted.
                    case AreaModeType.OneMode:
                    case AreaModeType.FourAMode:
                    case AreaModeType.FourBMode:
                    case AreaModeType.FourCMode:
                    case AreaModeType.FourDMode:
                    case AreaModeType.TwoAMode:
                    case AreaModeType.TwoBMode:
                    case AreaModeType.FourMode:
                        {
                            result = true;
                            break;
                        }
                    default:
                        {
                            result = false;
                            break;
                        }
                }
            }
            return result;
        }

        /// <summary>指定した動画エリアに対して3面Dewarpボタン表示処理</summary>
        public bool CheckDewarpControlVisible(int selectArea)
        {
            // Returns false when the area has no IVideoActiveX; otherwise returns that control's
            // Fish3DVisible unchanged.
            bool vis = false;
            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(selectArea);
            if (video != null)
            {
                vis = video.Fish3DVisible;
            }
            return vis;
        }

        /// <summary>画像表示形態取得</summary>
        public Lorvolin360UnWarpWpfControl.IMAGE_TYPES? GetDewarpImageType(int selectArea)
        {
            // Starts at UNKNOWN, so an area without a control yields UNKNOWN. A found control's
            // DewarpImageType is nullable and may itself be null, so callers must handle both null
            // and UNKNOWN.
            Lorvolin360UnWarpWpfControl.IMAGE_TYPES? state = Lorvolin360UnWarpWpfControl.IMAGE_TYPES.UNKNOWN;
            IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(selectArea);
            if (video != null)
            {
                state = video.DewarpImageType;
            }
            return state;
        }

        /// <summary>全ての動画エリアに対して設置方法自動切替後の設置方法をFish3Dに通知</summary>
        public void SetInstallationMethodDisplayForAllAreas(int installationMethodDisplay)
        {
            // Only direct children of panels whose Name equals CTRNAME_PANEL are examined. Every
            // such panel is visited, but a video control nested deeper than one level is not
            // reached.
            foreach (Control ctr in Controls)
            {
                if (ctr.Name.Equals(CTRNAME_PANEL))
                {
                    foreach (Control ctrpanel in ctr.Controls)
                    {
                        // Children that are not IVideoActiveX give null from the cast and are
                        // skipped, as are videos with the 3D view hidden. The value therefore
                        // reaches only areas currently showing the 3D view.
                        IVideoActiveX video = ctrpanel as IVideoActiveX;
                        if (video != null && video.Fish3DVisible)
                        {
                            // 設置方法自動切替後の設置方法をFish3Dに通知
                            video.SetInstallationPositionForFish3D(installationMethodDisplay);
                        }
                        
                    }
                }
            }
        }

        /// <summary>FishEye3Dpt情報を保持する(ライブ再生切り替え直前情報)</summary>
        /// <param name="ctrlVideo">VideoActiveX</param>
        private void Keep3dInfo(IVideoActiveX ctrlVideo)
        {
            //プレイボタン押下では前の再生を先に停止するので、その前に情報を保持する
            if (this._playContinueState)
            {
                // These locals only receive GetDisplayStateInfo's out values and pass them on in
                // the same order. In the other branch, a non-continuing switch saves state only
                // when _playState is Live, which Stop also equals, and stores nothing in any other
                // state.
                int viewMode;
                double horizontalTransform, verticalTransform, horizontalTransformWall, verticalTransformWall, fieldOfView;
                int cameraModel, cameraMountingPosition, zoomMode;
                ctrlVideo.GetDisplayStateInfo(
                      out viewMode,
                      out horizontalTransform,
                      out verticalTransform,
                      out horizontalTransformWall,
                      out verticalTransformWall,
                      out fieldOfView,
                      out cameraModel,
                      out cameraMountingPosition,
                      out zoomMode
                    );

                // Stores into the shared FishEyeCropPosManager singleton, which Set3dInfo later
                // queries by the new control's CameraId. This must run before the previous
                // playback stops, or the state to carry over is gone.
                FishEyeCropPosManager.Instance.SetCropPosFor3d(
                                    viewMode,
                                    horizontalTransform,
                                    verticalTransform,
                                    horizontalTransformWall,
                                    verticalTransformWall,
                                    fieldOfView,
                                    cameraModel,
                                    cameraMountingPosition,
                                    zoomMode
                                    );
            }
            else
            {
                //再生ではDBから前回のデータを取得している
                if (this._playState == PlayStateType.Live)
                {
                    //前回のライブ情報をDBに保存する
                    ctrlVideo.RegistDisplayStateInfo();
                }
            }
        }

        /// <summary>FishEye3Dpt情報をセットする(ライブ再生切り替え後情報)</summary>
        /// <param name="ctrlVideo">VideoActiveX</param>
        /// <param name="isSetDBInfo">true:DB保持情報の適応する　false:CropPosManagerで保持している情報を適用する</param>
        private void Set3dInfo(IVideoActiveX ctrlVideo, bool isSetDBInfo)
        {
            // Mirrors Keep3dInfo. With _playContinueState set, the state saved before the switch
            // is applied to the new control; otherwise only the database state is used, and only
            // if isSetDBInfo is true. False leaves the control's 3D view as it is.
            if (this._playContinueState)
            {
                //再生継続中なので、指定のカメラの情報を取得する
                FishEyeCropPosDataFor3d data;
                // The lookup uses the new control's CameraId, so switching to a different camera
                // finds that camera's entry or null.
                data = FishEyeCropPosManager.Instance.GetCropPosFor3d(ctrlVideo.CameraId);

                // The argument order differs from GetDisplayStateInfo's: camera ID first, then
                // transforms and field of view, then view mode, model and mounting position.
                // zoomMode is not passed on, so keep both orders aligned with the control's
                // signatures when editing either method.
                if (data != null)
                {
                    //指定のカメラの状態があったら適応する
                    ctrlVideo.SetDisplayStateInfoPlayContinue(
                            ctrlVideo.CameraId,
                            data.HorizontalTransform,
                            data.VerticalTransform,
                            data.HorizontalTransformWall,
                            data.VerticalTransformWall,
                            data.FieldOfView,
                            data.ViewMode,
                            data.CameraModel,
                            data.CameraMountingPosition);
                }
                else
                {
                    //一度も継続再生を行っていない場合は、現在の設定をDB登録してその情報を引き継ぐようにコントロールの情報を呼び出し
                    ctrlVideo.SetDisplayStateInfo();
                }
            }
            else
            {
                //ここまで再生継続時の情報
                //ここから通常再生時の情報

                //通常再生時はDBの情報をもとに表示を行う
                if (isSetDBInfo)
                {
                    // Reached only when isSetDBInfo is true. It is the same call used above when
                    // no continuation entry exists for the camera.
                    ctrlVideo.SetDisplayStateInfo();
                }
            }
        }

        /// <summary>
        /// Decides whether the current monitor load calls for thinning the 3D stream. Only a
        /// _parentimageCount of 1 or 3 can return true, and 3 only when type is
        /// CylindricalScanning; any other count returns false.
        /// </summary>
        private bool CheckLiveMonitorForThinning(AreaLayoutType type)
        {
            bool result = false;

            // LiveViewer uses higher thresholds: with one parent image, one monitor needs 25 or
            // more areas and two monitors need 8, while other destinations need only 7. Example:
            // one monitor with 20 areas gives false here but true elsewhere.
            if (ConstantManager.Destination == ConstantManager.DestinationType.LiveViewer)
            {
                if (this._parentimageCount == 1 && this._liveMonitorCount >= 1 && this._liveMonitorAreaCount >= 25)
                {
                    result = true;
                }
                else if (this._parentimageCount == 1 && this._liveMonitorCount >= 2 && this._liveMonitorAreaCount >= 8)
                {
                    // Reached only if the 25-area rule failed. For example, two monitors showing
                    // 10 areas in total return true here.
                    result = true;
                }
                else if (this._parentimageCount == 1 && this._liveMonitorCount >= 2
                    && (CheckLiveMonitorHasAreaModeCount(AreaModeType.ThreeCMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.OneMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.TwoAMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.TwoBMode, 1)))
                {
                    // Two or more monitors also trigger thinning when any monitor list holds a 3C,
                    // 1-area, 2A or 2B layout at least once, whatever the area count.
                    result = true;
                }
                else if (this._parentimageCount == 3 && type == AreaLayoutType.CylindricalScanning
                        && this._liveMonitorCount >= 1 && this._liveMonitorAreaCount >= 16)
                {
                    // With three parent images and a CylindricalScanning cell, one monitor needs
                    // 16 areas instead of 25.
                    result = true;
                }
                else if (this._parentimageCount == 3 && type == AreaLayoutType.CylindricalScanning
                        && this._liveMonitorCount >= 2 && this._liveMonitorAreaCount >= 8)
                {
                    result = true;
                }
                else if (this._parentimageCount == 3 && type == AreaLayoutType.CylindricalScanning
                        && this._liveMonitorCount >= 2
                        && (CheckLiveMonitorHasAreaModeCount(AreaModeType.ThreeCMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.OneMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.TwoAMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.TwoBMode, 1)))
                {
                    result = true;
                }
            }
            else
            {
                // Outside LiveViewer there is no separate 8-area rule for two monitors. The 7-area
                // rule already covers that case because it needs only one monitor.
                if (this._parentimageCount == 1 && this._liveMonitorCount >= 1 && this._liveMonitorAreaCount >= 7)
                {
                    result = true;
                }
                else if (this._parentimageCount == 1 && this._liveMonitorCount >= 2
                    && (CheckLiveMonitorHasAreaModeCount(AreaModeType.ThreeCMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.OneMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.TwoAMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.TwoBMode, 1)))
                {
                    result = true;
                }
                else if (this._parentimageCount == 3 && type == AreaLayoutType.CylindricalScanning
                        && this._liveMonitorCount >= 1 && this._liveMonitorAreaCount >= 7)
                {
                    // The three-image rule uses the same 7-area threshold as the single-image rule
                    // in this branch.
                    result = true;
                }
                else if (this._parentimageCount == 3 && type == AreaLayoutType.CylindricalScanning
                        && this._liveMonitorCount >= 2
                        && (CheckLiveMonitorHasAreaModeCount(AreaModeType.ThreeCMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.OneMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.TwoAMode, 1)
                        || CheckLiveMonitorHasAreaModeCount(AreaModeType.TwoBMode, 1)))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Counts how many entries across all lists in _liveMonitorAreaModeDic equal the target
        /// mode's integer, then compares the total with the threshold. Aliases share values, so
        /// OneMode also counts entries stored via AREA_1. An empty dictionary gives 0: threshold 1
        /// returns false, and 0 or less always returns true.
        /// </summary>
        private bool CheckLiveMonitorHasAreaModeCount(AreaModeType targetAreaMode, int thresholdAreaMode)
        {
            bool result = false;
            int areaCount = 0;

            // Keys are never read; every list is scanned and each occurrence counts once. Example:
            // lists [0, 33] and [0] with target OneMode (0) give a count of 2.
            foreach (KeyValuePair<int, List<int>> kvp in this._liveMonitorAreaModeDic)
            {
                foreach (int areaMode in kvp.Value)
                {
                    // The comparison is on raw ints, so AreaModeType's numbering must match the
                    // values stored in the dictionary.
                    if ((int)targetAreaMode == areaMode)
                    {
                        areaCount++;
                    }
                }
            }

            if (thresholdAreaMode <= areaCount)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Finds the area carrying the 3D fisheye view, copies its Thinning, EquipmentId and
        /// CameraId into the ref arguments, and returns true. One parent image checks only area 0;
        /// three scan areas 0 to 2. Any other count, a missing control or a hidden 3D view returns
        /// false and leaves the ref arguments unchanged.
        /// </summary>
        private bool Check3DControlForThinning(ref bool thinning, ref int equipmentId, ref int cameraId)
        {
            bool retVal = false;

            if (this._parentimageCount == 1)
            {
                IVideoActiveX video = GetIVideoActiveXOfSpecifiedArea(0);
                if (video != null)
                {
                    if (video.Fish3DVisible)
                    {
                        thinning = video.Thinning;
                        equipmentId = video.EquipmentId;
                        cameraId = video.CameraId;
                        retVal = true;
                    }
                }
            }
            else if (this._parentimageCount == 3)
            {
                IVideoActiveX video = null;
                // Only the first CylindricalScanning area counts, because the loop breaks there
                // even if its 3D view is hidden. For example, a hidden cylindrical area 1 and a
                // visible cylindrical area 2 yield false.
                for (int m = 0; m < 3; m++)
                {
                    video = GetIVideoActiveXOfSpecifiedArea(m);
                    if (video != null)
                    {
                        if (video.LayoutType == AreaLayoutType.CylindricalScanning)
                        {
                            if (video.Fish3DVisible)
                            {
                                thinning = video.Thinning;
                                equipmentId = video.EquipmentId;
                                cameraId = video.CameraId;
                                retVal = true;
                            }
                            //CylindricalScanningのエリアが見つかったら以降は処理不要のため終了
                            break;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>シーケンス画面から3面から戻る際に参照する</summary>
        public bool CheckRestartForThinning(ref int equipmentId, ref int cameraId)
        {
            // Stays false unless a visible 3D control is found.
            bool thinning = false;
            // equipmentId and cameraId are filled whenever a 3D control is found, even when the
            // setting below disables thinning.
            bool check3DControlForThinning = Check3DControlForThinning(ref thinning, ref equipmentId, ref cameraId);

            bool restartForThinning = false;

            // Nothing restarts unless a visible 3D control exists and ThinningDuringHighLoad
            // equals 1.
            if (check3DControlForThinning && SettingData.Instance.ThinningDuringHighLoad == 1)
            {
                // CylindricalScanning is always passed, so with three parent images the
                // three-image rules always apply.
                bool check = CheckLiveMonitorForThinning(AreaLayoutType.CylindricalScanning);
                // Together these branches return true exactly when the wanted thinning (check)
                // differs from the control's current Thinning. Check true with thinning false, or
                // check false with thinning true, needs a restart; equal values do not.
                if (check && !thinning)
                {
                    restartForThinning = true;
                }
                else if (!check)
                {
                    if (thinning)
                    {
                        restartForThinning = true;
                    }
                }
            }

            return restartForThinning;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ImageAreaUC()
        {
            // Made before InitializeComponent: setting the designer size raises Resize, whose
            // handler lays the areas out through the screen component.
            _screenComponent = new ScreenComponent(MaxScreenNumber);
            // Creates tmrInfoBarRenew, tmrMarkerOff and tmrFishEyePTZ inside components, which is
            // why Dispose releases them through components.Dispose. None of the timers is enabled
            // there.
            InitializeComponent();
        }

        /// <summary>
        /// リソースをクリーンアップ
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true。アンマネージ リソースだけが破棄される場合は false。</param>
        protected override void Dispose( bool disposing )
        {
            // Releases happen only on the disposing path. _shareMemMutex and _screenComponent are
            // released inside the components check, so they are closed only when components is
            // non-null, which InitializeComponent ensures by creating the container.
            if( disposing && (components != null) )
            {
                components.Dispose();
                
                if (_shareMemMutex != null)
                {
                    _shareMemMutex.Close();
                }
                
                if (this._screenComponent != null)
                {
                    // スクリーン情報の開放処理
                    this._screenComponent.Dispose();
                }
            }
            // Runs on both paths, so the base UserControl finishes its own disposal after this
            // class's resources are released.
            base.Dispose( disposing );
        }

        #region Designer 生成のコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrInfoBarRenew = new System.Windows.Forms.Timer(this.components);
            this.tmrMarkerOff = new System.Windows.Forms.Timer(this.components);
            this.tmrFishEyePTZ = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tmrInfoBarRenew
            // 
            this.tmrInfoBarRenew.Interval = INFOBAR_RENEWCOUNT;
            this.tmrInfoBarRenew.Tick += new System.EventHandler(this.tmrInfoBarRenew_Tick);
            // 
            // tmrMarkerOff
            // 
            this.tmrMarkerOff.Interval = DEFAULT_FACE_TRACK_DURATION;
            this.tmrMarkerOff.Tick += new System.EventHandler(this.tmrMarkerOff_Tick);
            // 
            // tmrFishEyePTZ
            // 
            this.tmrFishEyePTZ.Interval = 1000;
            this.tmrFishEyePTZ.Tick += new System.EventHandler(this.tmrFishEyePTZ_Tick);
            // 
            // ImageAreaUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.Name = "ImageAreaUC";
            this.Size = new System.Drawing.Size(137, 125);
            this.Load += new System.EventHandler(this.ImageAreaUC_Load);
            this.Resize += new System.EventHandler(this.ImageAreaUC_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
