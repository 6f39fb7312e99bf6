using ASM970.Lib.EvApi;
using System;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.DateLib;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// ActiveXへの共通命令
    /// </summary>
    public interface IVideoActiveX
    {
        #region プロパティ

        int EquipmentId { get; set; }

        int CameraId { get; set; }

        /// <summary>
        /// Trailing version notes mark the ActiveX release that added the member.
        /// </summary>
        short ChannelNo { get; }  // ~1.70

        AxHost AxHost { get; }

        UserControl UserControl { get; }

        AsDateTime FrameDate { get; }

        AsDateTime NowFrameDate { get; }

        VideoActiveXStatus Status { get; set; }

        ElectronicZoomValue ElectronicZoom { get; set; }

        ContextMenuStrip ContextMenuStrip { get; set; }

        int StreamType { get; set; }

        int ExecStreamType { get; set; }

        /// <summary>
        /// Tagプロパティ
        /// </summary>
        object Tag { get; set; }

        int VolumeLevel { get; set; }

        bool AudioPossibleScreen { get; set; }

        bool AudioIconDisplayMonitor { get; set; }

        int MuteLevel { get; set; }

        /// <summary>
        /// ディスプレイプロパティ(モニターID設定)
        /// </summary>
        int Monitor { get; set; }

        /// <summary>
        /// 間引き表示(true:間引き表示する, false:間引き表示しない)
        /// </summary>
        bool Thinning { get; set; }    // ~1.1


        /// <summary>
        /// シーケンス表示(true:シーケンス表示する, false:シーケンス表示しない)
        /// </summary>
        bool Sequence { get; set; }

        /// <summary>
        /// Write-only, like the frame and trace-line settings that follow.
        /// </summary>
        int AvmdFrameValid { set; }    // ~2.20

        int TraceLineValid { set; }

        int TraceLineColor { set; }

        int TraceLineSize { set; }     // ~Ver2.30

        int FaceFrameValid { set; }    // ~2.20

        int VMREnable { get; set; }    // ~1.42,

        int LeaveImageEnable { get; set; }     // ~1.40

        bool DragZoomEnable { get; set; }      // ~1.40   

        int SDStatus { get; set; }	   // MT750

        int SDSpeed { get; set; }      // MT750

        int ImageFitToControl { get; set; }

        int SmoothFastPlayModeReg { get; set; }	// MT750
        int SmoothFastPlaySkipModeReg { get; set; } // MT750

        // 映像縦横サイズ
        int ImageDecodeWidth { get; }
        int ImageDecodeHeight { get; }

        //表示領域縦横サイズ
        int ViewWidth { get; }
        int ViewHeight { get; }

        int DotByDot { get; set; }	// ~Ver2.50

        int DotByDotMode { get; set; }	// ~Ver2.50

        int SmoothView { get; set; }	// ~Ver2.80

        int HalfTone { get; set; }	// ~Ver2.80

        /// <summary>
        /// 可視性向上設定モード
        /// AsxActiveX.DLLバージョン:Ver2.80
        /// </summary>
        bool VisibilityEnhancementSettingMode { set; }

        /// <summary>
        /// 可視性向上処理(積雪対策)
        /// AsxActiveX.DLLバージョン:Ver2.80
        /// </summary>
        bool VisibilityEnhancementSnowEnable { set; }

        /// <summary>
        /// 可視性向上処理(大気透過テクノロジー)
        /// AsxActiveX.DLLバージョン:Ver2.80
        /// </summary>
        bool VisibilityEnhancementDtccEnable { set; }

        /// <summary>
        /// 可視性向上処理(フレーム内積雪対策)
        /// AsxActiveX.DLLバージョン:Ver2.80
        /// </summary>
        bool VisibilityEnhancementFrmsynEnable { set; }

        /// <summary>
        /// ネットワークマイク・スピーカーを使用するかどうか
        /// AsxActiveX.DLLバージョン:Ver2.95
        /// </summary>
        bool UsedNetworkMic { get; set; }

        bool ExtractionAudioIconMode { get; set; }

        bool FrameBorder { get; set; }

        bool CroppingMode { get; set; }

        bool PcMorEnable { get; set; }

        #endregion //~プロパティ

        #region メソッド

        /// <summary>
        /// Return values follow the same pattern as the fisheye methods: 0 for success and a
        /// negative value for an error.
        /// </summary>
        int SetAvmdFrameConfig(int lFrameType, int lID);

        int SetAiFrameConfig(int lFrameType, int lID);

        int SetAiAlarmObjectName(int objectType, string name);

        int SetAvmdFrameColor(int lFrameType, int lColor);

        int SetAiFrameColor(int lFrameType, int lColor);

        int SetCongestionFrameEdgeColor(int lFrameType, int lColor);

        int SetAvmdFrameEdgeSize(int lFrameType, int lWidth);

        int SetAiFrameEdgeSize(int lFrameType, int lWidth);

        int SetCongestionFrameEdgeSize(int lFrameType, int lWidth);

        // events
        event EventHandler Click;
        event EventHandler DoubleClick;
        event MouseEventHandler MouseDown;
        event MouseEventHandler MouseMove;
        event MouseEventHandler MouseUp;
        event MouseEventHandler MouseWheel;
        event MouseEventHandler MouseClick;

        event PreviewKeyDownEventHandler PreviewKeyDown;

        event EventHandler BlackImage;

        event EventHandler<ErrorArgs> EvError;

        event EventHandler<PlayStatusArgs> EvPlayStatus;

        event EventHandler<RecordStatus> EvRecordStatus;

        event EventHandler<DownloadStatus> EvDownloadStatus;

        event EventHandler<AlarmType> EvAlarm;

        event EventHandler<SearchStatus> EvSearchStatus;

        /// <summary>
        /// ActiveXに表書きを設定する
        /// </summary>
        /// <param name="id">表書きキー識別番号</param>
        /// <param name="text">表書きテキスト</param>
        /// <param name="x">座標</param>
        /// <param name="y"></param>
        /// <param name="align">左右寄せ(0:左寄せ,1:中央寄せ,2:右寄せ)</param>
        /// <param name="font">フォント(名)</param>
        /// <param name="size">フォントサイズ</param>
        /// <param name="foreColor">前景色</param>
        /// <param name="borderColor">枠色</param>
        /// <param name="style">文字装飾</param>
        /// <returns></returns>
        int SetTitle(int id, string text, int x, int y, int align, string font, int size, int foreColor, int borderColor, int style);

        int DeleteTitle(int id);

        bool GetPosition(ref int sx, ref int sy, ref int ex, ref int ey);

        void ClearPosition();

        void ClearVideoImage();

        //////////////////////
        // METHODS Ver1.20
        //////////////////////
        // AVMD検出枠の表示
        int DisplayAvmdSensingFrame(int color, bool selectFrameMove);

        //AVMD検出枠の削除
        int DeleteAvmdSensingFrame();


        //////////////////////
        // METHODS Ver2.00
        //////////////////////
        /// <summary>
        /// フィッシュアイ切り出しサイズの設定
        /// </summary>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetFishEyeCropSize(int id, int width, int height);

        /// <summary>
        /// フィッシュアイ切り出しサイズの取得
        /// </summary>
        /// <param name="id">取得対象の切り出しID</param>
        /// <param name="sizeType">取得対象のサイズの種類(0:横サイズ、1:縦サイズ）</param>
        /// <returns>指定ID、指定取得対象のサイズ 負数:エラー</returns>
        int GetFishEyeCropSize(int id, int sizeType);

        /// <summary>
        /// フィッシュアイ切り出し座標の設定
        /// </summary>
        /// <param name="cropNumber">切り出しの順番(0～9)</param>
        /// <param name="x">切り出しのX座標値</param>
        /// <param name="y">切り出しのY座標値</param>
        /// <param name="mode">アクセス方法( 0:素の座標、1:ワープ用の座標、2:デワープ用の座標)</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetFishEyeCropPos(int cropNumber, int x, int y, int mode);

        /// <summary>
        /// フィッシュアイ切り出し座標の取得
        /// </summary>
        /// <param name="cropNumber">切り出しの順番(1～10)</param>
        /// <param name="xyType">取得対象の座標の種類( 0:X座標、1:Y座標）</param>
        /// <param name="mode">アクセス方法( 0:素の座標、1:ワープ用の座標、2:デワープ用の座標)</param>
        /// <returns>指定ID、指定取得対象の座標値 負数:エラー</returns>
        int GetFishEyeCropPos(int cropNumber, int xyType, int mode);


        int SetVMDScaleMAX(int minX, int minY, int maxX, int maxY);


        /// <summary>
        /// フィッシュアイ切り出しピッチングの設定
        /// </summary>
        /// <param name="cropNumber">切り出しの順番(0～9)</param>
        /// <param name="roll">PTZロール</param>
        /// <param name="pitch">PTZピッチ</param>
        /// <param name="yaw">PTZヨー</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetFishEyeCropPitching(int cropNumber, double roll, double pitch, double yaw);

        /// <summary>
        /// フィッシュアイ切り出しピッチングの取得
        /// </summary>
        /// <param name="cropNumber"></param>
        /// <param name="getType"></param>
        /// <returns></returns>
        double GetFishEyeCropPitching(int cropNumber, int getType);

        /// <summary>
        /// フィッシュアイ切り出しズーム倍率の設定
        /// </summary>
        /// <param name="cropNumber">切り出しの順番(0～9)</param>
        /// <param name="rate">倍率</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetFishEyeZoomRatio(int cropNumber, double rate);

        /// <summary>
        /// フィッシュアイ切出しズーム倍率の取得
        /// </summary>
        /// <param name="cropNumber"></param>
        /// <returns></returns>
        double GetFishEyeZoomRatio(int cropNumber);

        /// <summary>
        /// フィッシュアイプリセット情報を取得する
        /// </summary>
        /// <returns>プリセット情報</returns>
        PresetInfo GetFishEyePresetInfo(int presetNo);

        /// <summary>
        /// PTZ情報を取得する
        /// </summary>
        /// <param name="cropNo"></param>
        /// <returns></returns>
        PtzInfo GetFishEyePtzInfo(int cropNo);

        /// <summary>
        /// フィッシュアイプリセット情報を設定する
        /// </summary>
        void SetFishEyePresetInfo(int presetNo, double roll, double pitch, double yaw, double zoom);

        /// <summary>
        /// PTZ情報を設定する
        /// </summary>
        /// <param name="cropNo"></param>
        /// <param name="pan"></param>
        /// <param name="tilt"></param>
        /// <param name="zoom"></param>
        void SetFishEyePtzInfo(int cropNo, double pan, double tilt, double zoom);

        /// <summary>
        /// フィッシュアイプリセット情報を削除する
        /// </summary>
        void DeleteFishEyePresetInfo();

        /// <summary>
        /// PTZ情報を削除する
        /// </summary>
        void DeleteFishEyePtzInfo();

        /// <summary>
        /// AVMD検出エリアの色の設定
        /// </summary>
        /// <param name="lAreaNo">エリア指定番号：1～9</param>
        /// <param name="lColor"> 検出エリアの色  0:赤、1:青、2:緑、3:黄、4:白、5:水色</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetVMDAreaColor(int lAreaNo, int lColor);

        /// <summary>
        /// AVMD検出エリアパターンの設定
        /// </summary>
        /// <param name="lAreaNo">エリア指定番号：1～9</param>
        /// <param name="lPatternNo">監視パターン番号　1～32</param>
        /// <param name="lOrder">監視パターンの順番　1～10</param>
        /// <param name="lReserved">予備領域 常に０</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetVMDAreaPattern(int lAreaNo, int lPatternNo, int lOrder, int lReserved);

        /// <summary>
        /// AVMD検出エリアの設定
        /// </summary>
        /// <param name="lAreaNo">AVMD検出エリア番号：1～9</param>
        /// <param name="lULX">検出エリア(左上の座標)のXY座標  lULX：横軸X奪標 0～352,または0～176,  lULY：縦軸Y奪標 0～480,または0～240</param>
        /// <param name="lULY">検出エリア(左上の座標)のXY座標  lULX：横軸X奪標 0～352,または0～176,  lULY：縦軸Y奪標 0～480,または0～240</param>
        /// <param name="lDRX">検出エリア(右上の座標)のXY座標  lDRX：横軸X奪標 0～352,または0～176,  lDRY：縦軸Y奪標 0～480,または0～240</param>
        /// <param name="lDRY">検出エリア(右上の座標)のXY座標  lDRX：横軸X奪標 0～352,または0～176,  lDRY：縦軸Y奪標 0～480,または0～240</param>
        /// <param name="ptn">監視パターン番号：1～32</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetVMDArea(int lAreaNo, int lULX, int lULY, int lDRX, int lDRY, int ptn);

        /// <summary>
        /// AVMDエリアの削除
        /// </summary>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int DeleteVMDArea(int lAreaNo);

        /// <summary>
        /// フィッシュアイ 4PTZ枠の描画
        /// </summary>
        /// <param name="cropNo">切り出し枠番号(0～9)</param>
        /// <param name="fourPtzFrameDisp">TRUE(専用枠を描画する) ／ FALSE(専用枠を描画しない)</param>
        /// <param name="selectFrameMove">TRUE(切り出し枠移動可能) ／ FALSE(切り出し枠移動不可)</param>
        void Draw4PtzFrame(int cropNo, bool fourPtzFrameDisp, bool selectFrameMove);

        /// <summary>
        /// フィッシュアイ 4PTZ枠の削除
        /// </summary>
        void Delete4PtzFrame();

        /// <summary>
        /// フィッシュアイの切り出しサイズを一括で変更する
        /// </summary>
        /// <param name="cropType">切り出しの種類</param>
        /// <returns>true:处理成功 / false:处理失败</returns>
        bool SetFishEyeCropSizeAll(int cropType);

        /// <summary>
        /// 切り出し座標ズーム倍率の設定
        /// </summary>
        /// <param name="cropNumber">切り出しの順番(0～9)</param>
        /// <param name="x">切り出しのX座標値</param>
        /// <param name="y">切り出しのY座標値</param>
        /// <param name="mode">アクセス方法( 0:素の座標、1:ワープ用の座標、2:デワープ用の座標)</param>
        /// <param name="rate">切り出しのズーム倍率</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetFishEyeCropPosAndZoom(int cropNumber, int x, int y, int mode, double rate);

        /// <summary>
        /// フィッシュアイのデコードレートの最大値を切り出し枠、もしくはフレームレート毎に制限する
        /// </summary>
        /// <param name="cropType">切り出し枠</param>
        bool SetFishEyeDecodeMaxRateForType(int cropType);

        /// <summary>
        /// フィッシュアイのデコードレートの最大値に制限を行っていた場合は解除する
        /// </summary>
        bool ClearFishEyeDecodeMaxRate();

        /// <summary>
        /// 表情認識の設定
        /// </summary>
        /// <param name="color"> 表情認識の色  0:赤、1:青、2:緑、3:黄、4:白、5:水色</param>
        /// <param name="size"> 表情認識検出枠サイズ。0:小、1:中、2:大</param>
        /// <param name="shapenumber"> 表情認識形状番号</param>
        /// <param name="basicwidth"> 画像の基本横サイズ</param>
        /// <param name="basicheight"> 画像の基本縦サイズ</param>
        /// <param name="x"> 顔中心座標X</param>
        /// <param name="y"> 顔中心座標Y</param>
        /// <param name="width"> 表情認識枠横サイズ</param>
        /// <param name="height"> 表情認識枠縦サイズ</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int DrawFaceFrame(int color, int size, int shapenumber, int basicwidth, int basicheight, int x, int y, int width, int height);

        /// <summary>
        /// 表情認識の枠の削除
        /// </summary>
        /// <param name="shapenumber"></param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int DeleteFaceFrame(int shapenumber);

        /// <summary>
        /// 可視性向上処理-積雪対策の設定
        /// </summary>
        /// <param name="mode">無効(0)/有効(1)/自動(2) の切り替え処理</param>
        /// <param name="level">弱(0)/中(1)/強(2) の切り替え処理</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetVisibilityEnhancementSnow(int mode, int level);

        /// <summary>
        /// 可視性向上処理-大気透過テクノロジーの設定
        /// </summary>
        /// <param name="mode">無効(0)/手動(1)/自動(2) の切り替え処理</param>
        /// <param name="level">0(OFF)～8(最大) の切り替え処理</param>
        /// <param name="brightness">0(OFF) ～ 50(最大)の切り替え処理</param>
        /// <param name="colorLevel">0(最低)～50(最高)の切り替え処理</param>
        /// <param name="size">画像補正値（フレームの大きさ）の極値。0～15</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetVisibilityEnhancementDtcc(int mode, int level, int brightness, int colorLevel, int size);

        /// <summary>
        /// 可視性向上処理-フレーム内積雪対策の設定
        /// </summary>
        /// <param name="type">積雪タイプ(0～3 の4種類)</param>
        /// <param name="precision">何フレームに一度検出を行うか(0～数値は未定) 現在は0</param>
        /// <param name="range">動体の移動位置に応じて領域を維持しておく時間(0～数値は未定) 現在は0</param>
        /// <param name="detectMode">積雪のイメージ(0～4 の中から1つ)</param>
        /// <param name="detectLevel">積雪の検出力(0～100 まで1刻み)</param>
        /// <param name="noiseLevel">積雪のイメージ(0～10 の11段階)はOFF含めた検出力</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int SetVisibilityEnhancementFrmsyn(int type, int precision, int range, int detectMode, int detectLevel, int noiseLevel);

        /// <summary>
        /// 可視性向上処理の取得
        /// </summary>
        /// <param name="isStart">True：読み込み TrueFalse：解除</param>
        /// <param name="isReset">True：雪対策 Dtcc のリセット)</param>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int VisibilityEnhancement(bool isStart, bool isReset);

        /// <summary>
        /// 可視性向上マスク処理エリア情報の設定
        /// </summary>
        /// <param name="sx">開始座標X</param>
        /// <param name="sy">開始座標Y</param>
        /// <param name="ex">終了座標X</param>
        /// <param name="ey">終了座標Y</param>
        /// <returns>処理結果 0:TRUE/FALSE</returns>
        int SetVisibilityEnhancementMaskArea(int sx, int sy, int ex, int ey);

        /// <summary>
        /// 可視性向上マスク処理エリア情報のクリア
        /// </summary>
        /// <returns>処理結果 0:正常、負数:エラー</returns>
        int ClearVisibilityEnhancementMaskArea();

        /// <summary>
        /// VMD可動範囲を枠で表示する
        /// </summary>
        void SetVmdMovableArea();

        /// <summary>
        /// バンド幅制御各画像処理ソフトH.264最大デコードレートの設定
        /// AsxActiveX.DLLバージョン:Ver2.95
        /// </summary>
        /// <param name="no">H.264ストリーム番号(T.B.D)</param>
        /// <param name="resolution">解像度(T.B.D)</param>
        /// <param name="limit">レート上限指定(fps)</param>
        /// <returns>0:正常、負数:エラー</returns>
        int SetH264DecodeMaxRate(int no, int resolution, int limit);

        /// <summary>
        /// バンド幅制御各画像処理ソフト HEVC 最大デコードレートの設定
        /// AsxActiveX.DLLバージョン:Ver2.95
        /// </summary>
        /// <param name="no">HEVCストリーム番号(T.B.D)</param>
        /// <param name="resolution">解像度(T.B.D)</param>
        /// <param name="limit">レート上限指定(fps)</param>
        /// <returns>0:正常、負数:エラー</returns>
        int SetHEVCDecodeMaxRate(int no, int resolution, int limit);

        /// <summary>
        /// 切り出し拡大処理
        /// AsxActiveX.DLLバージョン:Ver2.95
        /// </summary>
        /// <param name="id">全体の映像情報読込処理最大ID</param>
        /// <param name="srcX">特定範囲を指定する座標</param>
        /// <param name="srcY">特定範囲を指定する座標</param>
        /// <param name="srcWidth">特定範囲を指定する座標</param>
        /// <param name="srcHeight">特定範囲を指定する座標</param>
        /// <param name="dstX">映像を拡大して表示したい座標</param>
        /// <param name="dstY">映像を拡大して表示したい座標</param>
        /// <param name="dstWidth">映像を拡大して表示したい座標</param>
        /// <param name="dstHeight">映像を拡大して表示したい座標</param>
        /// <param name="showMode">現座標表示時の表示フラグ</param>
        /// <param name="mode1">処理選択</param>
        /// <param name="mode2">処理選択</param>
        /// <returns>0:正常、負数:エラー</returns>
        int CroppingView(int id,
			                 // ソースイメージを座標で指定
			                 int srcX,
			                 int srcY,
			                 int srcWidth,
			                 int srcHeight,
			                 // 表示先までを座標で指定
			                 int dstX,
			                 int dstY,
			                 int dstWidth,
			                 int dstHeight,
			    // 新しく取得した座標を何フレーム表示するかの指定
			                 int showMode,
			    // マウスドラックの非表示
			                 int mode1,
			    // 0で静止画補強
			                 int mode2);

        /// <summary>
        /// 描画する
        /// AsxActiveX.DLLバージョン:Ver2.95
        /// </summary>
        /// <param name="id">切り出しNo.</param>
        /// <param name="x">描画位置X</param>
        /// <param name="y">描画終了位置Y</param>
        /// <param name="w">描画位置のW</param>
        /// <param name="h">描画位置のH</param>
        /// <param name="color">ライン見えないから使用禁止のline colour</param>
        /// <param name="lineWeight">描画する枠線の太い方のWhiteライン太さ</param>
        /// <param name="circleLineColor">円のcolour</param>
        /// <param name="circleColor">円が見えないから使用禁止が円のcolour</param>
        /// <param name="dotWeight">円の太さ</param>
        /// <param name="mode">描画環境に応じて円を隠すFlag</param>
        /// <returns>0:正常、負数:エラー</returns>
        int DrawCroppingRect(int id,
			                     int x,
			                     int y,
			                     int w,
			                     int h,
			                     int color,
			                     int lineWeight,
			                     int circleLineColor,
			                     int circleColor,
			                     int dotWeight,
			                     int mode);

        /// <summary>
        /// 領域切り出し用
        /// AsxActiveX.DLLバージョン:Ver2.95
        /// </summary>
        /// <param name="mode">切出表示 0:動作設定  1:切出エリアの描画</param>
        /// <returns></returns>
        int SetCroppingMode(int mode);

        /// <summary>
        /// IAmmyかASX専用の設定
        /// </summary>
        /// <param name="mode">如果是1的话ASX专用</param>
        /// <returns></returns>
        int UpdateCroppingView(int mode);

        /// <summary>
        /// 画像をデコードして描画する最大レートの設定を切り替えを行う
        /// AsxActiveX.DllバージョンVer2.9.5以降
        /// </summary>
        /// <param name="maxRate">画像をデコードして描画する最大レート（1～30）</param>
        /// <returns>0:正常、負数:エラー</returns>
        int SetMaxDrawRate(int maxRate);

        /// <summary>
        /// Members from here on carry no version notes.
        /// </summary>
        Control Parent { get; set; }

        void SetDragDrop();

        NotifyDragDropDelegate NotifyDragDrop { get; set; }

        int RawImageWidth { get; }

        int RawImageHeight { get; }

        int SetMORMode(int mode);

        int SetMORArea(int id, int type, int color, int imgWidth, int imgHeight, string figinfo);

        int PCMORInputFramerate { get; set; }

        int PCMORLearnStat { get; }

        int MORInitialLearnMode { get; set; }

        int StartMORInitialLearn();

        AsDateTime LastTimePlay { get; set; }

        bool MorTextEnable { get; set; }

        int prevMorLearnImageWidth { get; set; }

        int prevMorLearnImageHeight { get; set; }

        int RightClickX { get; }

        int RightClickY { get; }

        int MarkerMode { get; set; }

        int MarkerSize { get; set; }

        bool RightClickOnDrawingArea { get; set; }

        int AutoTrackSetting { get; set; }

        int FishEyeDecodeEnabled { get; set; }

        int FishEyeDecodeMode { get; set; }

        int FishEyeCropMode { get; set; }

        int FishEyeReceiveMode { get; }

        int FishEyeImageDecodeWidth { get; }

        int FishEyeImageDecodeHeight { get; }

        int VmdEnable { get; set; }

        int VMDAreaMax { get; set; }

        int FishCropType { get; set; }

        int FishEyeInstallationStyle { get; }

        int H264ColorRangeMode { get; set; }

        int DebugOutputMode { get; set; }

        int SDRecordingState1 { get; }

        int SDRecordingState2 { get; }

        AreaLayoutType LayoutType { get; set; }

        SizeRateType RateType { get; set; }

        AreaQuoridorType QuoridorType { get; set; }

        bool DistortionCorrectionEnable { get; set; }

        bool FixedEleZoomEnable { get; set; }

        int SetEleZoomView(int posX, int posY, int width, int height);

        /// <summary>
        /// Position and size come back through out parameters; the int is the call's status.
        /// </summary>
        int GetViewPosition(out int posX, out int posY, out int width, out int height);

        int EleZoomMax { get; }

        int ShowStreamStatus { get; set; }

        int StreamStatusColor { get; set; }

        PanoramaInfo GetFishEyePanoramaInfo();

        void SetFishEyePanoramaInfo(int panoramaStartAngle, int upsideDown, double doublePanoramaStartAngle);

        int FishEyeDoublePanoramaUpsideDown { get; set; }

        double FishEyeDoublePanoramaStartAngle { get; set; }

        double FishEyePanoramaStartAngle { get; set; }

        double FishEyePanoramaCropPosUpDown { get; set; }

        double FishEyeDoublePanoramaCropPosUpDown { get; set; }

        /// <summary>
        /// Name spelled as shown; implementations must use the same spelling.
        /// </summary>
        int FisyEyeCropMoveMode { get; set; }

        int FishEyeSmoothMoveTime { get; set; }

        int FishEyeSmoothMoveCount { get; set; }

        int FishEyeInstallationStyle2 { get; set; }

        int EleZoomCropMoveMode { get; set; }

        int EleZoomSmoothMoveTime { get; set; }

        int EleZoomSmoothMoveCount { get; set; }

        bool FisheyeSmoothMoving { get; set; }

        void ResetMouseState();

        int SetFishEyeDecodeModeAndInstallationStyle2(int mode, int style);

        bool Fish3DVisible { get; set; }

        /// <summary>
        /// Nullable, so no dewarp image type can be reported.
        /// </summary>
        Lorvolin360UnWarpWpfControl.IMAGE_TYPES? DewarpImageType { get; }

        void Fish3DPTZ(int pan, int tilt, int zoom);

        void SetInstallationPositionForFish3D(int installationMethodDisplay);

        void RegistDisplayStateInfo();

        /// <summary>
        /// Counterpart of SetDisplayStateInfoPlayContinue; both take the same values in the same
        /// order.
        /// </summary>
        void GetDisplayStateInfo(out int cameraId, out double horizontalTransform, out double verticalTransform, out double horizontalTransformWall, out double verticalTransformWall, out double fieldOfView, out int viewMode, out int cameraModel, out int cameraMountingPosition);

        void SetDisplayStateInfoPlayContinue(int cameraId, double horizontalTransform, double verticalTransform, double horizontalTransformWall, double verticalTransformWall, double fieldOfView, int viewMode, int cameraModel, int cameraMountingPosition);

        void SetDisplayStateInfo();

        void Fish3DPTZReset();

        #endregion //~メソッド
    }
}
