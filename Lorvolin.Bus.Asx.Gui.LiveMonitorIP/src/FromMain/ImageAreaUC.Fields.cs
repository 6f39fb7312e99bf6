/*
 * Holds the constants, enums and instance state shared by the other parts of ImageAreaUC. Split
 * areas are addressed on an 8 by 8 grid, so the area and alarm-frame arrays have 64 slots and each
 * side of the surrounding frame has 8; the selected surrounding frame is tracked as a side and
 * index pair, both -1 when nothing is selected. Title font sizes, frame flags, pan-tilt and zoom
 * values and drag-check timing live here as fields. MaxScreenNumber is static, so one value is
 * shared by every instance.
 */
using System;
using System.Drawing;
using System.Resources;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    /// <summary>
    /// 画像エリアユーザコントロール（フィールド定義）
    /// </summary>
    public partial class ImageAreaUC
    {
        #region 定数

        /// <summary>クラス名（ログ出力用）</summary>
        private const string _CLASS_NAME = nameof(ImageAreaUC);

        /// <summary>最大分割エリア数（8行×8列）</summary>
        private const int MAX_AREA_NUMBER = 64;

        /// <summary>情報バーの高さ</summary>
        private const int INFOBAR_HIGHT = 16;

        /// <summary>周辺枠の一辺あたりの最大枠数</summary>
        private const int MAX_AROUND_FRAME_NUMBER = 8;

        #endregion 定数

        #region 列挙

        /// <summary>
        /// ライブ種別
        /// </summary>
        public enum LiveIndexType
        {
            /// <summary>
            /// The live kind is stored as an int in _liveIndex rather than as this enum.
            /// </summary>
            Normal = 0,
            /// <summary>連写スルー</summary>
            SpeedUp = 1,
        }

        /// <summary>
        /// 分割エリア番号（8行×8列：行×8＋列）
        /// </summary>
        public enum AreaNo
        {
            /// <summary>
            /// Values are row × 8 + column: row 2, column 3 gives 2×8+3 = 19, which is No19.
            /// </summary>
            No0 = 0,
            No1 = 1,
            No2 = 2,
            No3 = 3,
            No4 = 4,
            No5 = 5,
            No6 = 6,
            No7 = 7,
            /// <summary>
            /// No8 opens the second row, row 1 column 0.
            /// </summary>
            No8 = 8,
            No9 = 9,
            No10 = 10,
            No11 = 11,
            No12 = 12,
            No13 = 13,
            No14 = 14,
            No15 = 15,
            No16 = 16,
            No17 = 17,
            No18 = 18,
            No19 = 19,
            No20 = 20,
            No21 = 21,
            No22 = 22,
            No23 = 23,
            No24 = 24,
            No25 = 25,
            No26 = 26,
            No27 = 27,
            No28 = 28,
            No29 = 29,
            No30 = 30,
            No31 = 31,
            No32 = 32,
            No33 = 33,
            No34 = 34,
            No35 = 35,
            No36 = 36,
            No37 = 37,
            No38 = 38,
            No39 = 39,
            No40 = 40,
            No41 = 41,
            No42 = 42,
            No43 = 43,
            No44 = 44,
            No45 = 45,
            No46 = 46,
            No47 = 47,
            No48 = 48,
            No49 = 49,
            No50 = 50,
            No51 = 51,
            No52 = 52,
            No53 = 53,
            No54 = 54,
            No55 = 55,
            No56 = 56,
            No57 = 57,
            No58 = 58,
            No59 = 59,
            No60 = 60,
            No61 = 61,
            No62 = 62,
            /// <summary>
            /// The last cell, row 7 column 7, is 7×8+7 = 63, one below MAX_AREA_NUMBER.
            /// </summary>
            No63 = 63,
        }

        /// <summary>
        /// 周辺枠の配置場所
        /// </summary>
        public enum AroundSideType
        {
            /// <summary>上側</summary>
            UpperSide = 0,
            /// <summary>下側</summary>
            LowerSide = 1,
            /// <summary>左側</summary>
            LeftSide = 2,
            /// <summary>右側</summary>
            RightSide = 3,
        }

        #endregion 列挙

        #region フィールド

        /// <summary>分割エリア情報</summary>
        private AreaInfo[] _area = new AreaInfo[MAX_AREA_NUMBER];
        /// <summary>分割画面数</summary>
        private int _imageCount;
        /// <summary>親画面の分割画面数</summary>
        private int _parentimageCount;
        /// <summary>ライブIPモニタのインデックス</summary>
        private int _liveIPIndex;
        /// <summary>ライブ種別</summary>
        private int _liveIndex;
        /// <summary>選択枠表示中</summary>
        private bool _selectFrame;
        /// <summary>選択枠表示設定（1:表示）</summary>
        private int _selectFrameDisp;
        /// <summary>外枠表示</summary>
        private bool _outFrame;
        /// <summary>魚眼PTZタイマー動作中</summary>
        private bool _fishEyePTZTimer;
        /// <summary>パンチルト方向</summary>
        private PanTiltType _moveWay;
        /// <summary>ズーム倍率</summary>
        private int _zoomRate;
        /// <summary>視認性向上の表示位置</summary>
        private CameraTextPositionType _dispVisibilityEnhancementPos;
        /// <summary>視認性向上タイマー停止フラグ</summary>
        private bool _timerVisibilityEnhancementStopFlg;
        /// <summary>カメラタイトル文字サイズ</summary>
        private int _cameraTextSize;
        /// <summary>カメラタイトル1行目文字サイズ</summary>
        private int _cameraTitleFontSize1;
        /// <summary>カメラタイトル2行目文字サイズ</summary>
        private int _cameraTitleFontSize2;
        /// <summary>カメラタイトル2行目Y座標</summary>
        private int _cameraTitleY2;
        /// <summary>アラーム枠情報</summary>
        private AlarmFrameInfo[] _alarmFrame = new AlarmFrameInfo[MAX_AREA_NUMBER];
        /// <summary>上側周辺枠情報</summary>
        private AlarmFrameInfo[] _upperAroundFrame = new AlarmFrameInfo[MAX_AROUND_FRAME_NUMBER];
        /// <summary>下側周辺枠情報</summary>
        private AlarmFrameInfo[] _lowerAroundFrame = new AlarmFrameInfo[MAX_AROUND_FRAME_NUMBER];
        /// <summary>左側周辺枠情報</summary>
        private AlarmFrameInfo[] _leftAroundFrame = new AlarmFrameInfo[MAX_AROUND_FRAME_NUMBER];
        /// <summary>右側周辺枠情報</summary>
        private AlarmFrameInfo[] _rightAroundFrame = new AlarmFrameInfo[MAX_AROUND_FRAME_NUMBER];
        /// <summary>選択中の周辺枠の配置場所（-1:なし）</summary>
        private int _aroundSelFrameSide = -1;
        /// <summary>選択中の周辺枠の配置番号（-1:なし）</summary>
        private int _aroundSelFrameNo = -1;
        /// <summary>エリア上でマウスを押した位置</summary>
        private Point _areaDownPoint = Point.Empty;
        /// <summary>過去音声受信許可フラグ</summary>
        private int _pastAudioRcvEnable;
        /// <summary>情報バーの拡大率</summary>
        private float _scale = 1.0F;
        /// <summary>前回ドラッグ状態確認時刻</summary>
        private DateTime _prevDragStateCheckTime = DateTime.MinValue;
        /// <summary>ドラッグ状態確認間隔</summary>
        private TimeSpan _dragStateCheckInterval = TimeSpan.FromMilliseconds(500);
        /// <summary>画面クリック時の選択エリア色表示</summary>
        private bool _clickScreenChanges;
        /// <summary>文字列リソース</summary>
        private ResourceManager _mainRM = new ResourceManager(
            "Lorvolin.Bus.Asx.Gui.LiveMonitorIP.StringResources.LiveMonitorString", typeof(ImageAreaUC).Assembly);

        #endregion フィールド

        /// <summary>
        /// 最大画面数（ユーザーのモニタ最大画面数）
        /// </summary>
        public static int MaxScreenNumber { get; set; }

        /// <summary>
        /// コントロールの表示倍率
        /// </summary>
        public float ControlScale
        {
            // Read-only here; it returns _scale, which starts at 1.0.
            get { return _scale; }
        }
    }
}
