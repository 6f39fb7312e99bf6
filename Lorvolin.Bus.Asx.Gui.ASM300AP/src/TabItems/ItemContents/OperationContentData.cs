/*
 * Holds the mutable state of one operation tab as public fields that the tab's controls read and
 * write directly, with no locking or change events, so whoever writes related fields must keep
 * them consistent. Several fields use sentinels for unset: -1 for _playMode, _playSpeed,
 * _judgeCroppingMode and liveMonitorIPIdx, and DateTime.MinValue for _playContinuePause,
 * _expiredProcessingTime and _dispLicenceRegistMessageTime. appProc, appWin, _IPLifeCheck and
 * _SendMsgTimeout each hold four elements, so a live monitor process index must stay within 0 to
 * 3. Dispose releases only the video control timer and the screen component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using ASM970.Lib.EvApi;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 運用画面(タブ)ごとの共通データ
    /// 画面の分割・選択位置・再生状態・ライブ監視プロセスの状態など、画面の各制御が共有する値を持つ。
    /// </summary>
    public class OperationContentData : IDisposable
    {
        #region enum

        /// <summary>
        /// カメラ音声モード
        /// </summary>
        public enum CameraAudioMode
        {
            /// <summary>音声なし</summary>
            Off = 0,
            /// <summary>受話</summary>
            Receive = 1,
            /// <summary>送話</summary>
            Send = 2,
            /// <summary>双方向</summary>
            Both = 3,
        }

        /// <summary>
        /// 音声出力状態
        /// </summary>
        public enum SoundState
        {
            /// <summary>消音</summary>
            Off = 0,
            /// <summary>出力</summary>
            On = 1,
        }

        #endregion

        /// <summary>
        /// 運用画面ごとに新しいデータを作る
        /// </summary>
        public static OperationContentData GetInstance
        {
            // Each read builds a new object and runs every field initialiser again, so two reads
            // give two independent states and a caller must keep the returned reference. A fresh
            // object starts in Live play state with split AREA_1 and admin type Normal. It also
            // has empty collections, the desktop as its save directory, and a 64-element _areaInfo
            // array whose entries are left at their default.
            get { return new OperationContentData(); }
        }

        #region 画面・エリア

        /// <summary>タブID(グループID)</summary>
        public int TabId;
        /// <summary>エリア情報(最大64分割)</summary>
        public ImageAreaUC.AreaInfo[] _areaInfo = new ImageAreaUC.AreaInfo[64];
        /// <summary>再生時のエリア情報</summary>
        public ImageAreaUC.AreaInfo[] _playAreaInfo;
        /// <summary>画面分割</summary>
        public ImageAreaUC.AreaModeType _areaMode = ImageAreaUC.AreaModeType.AREA_1;
        /// <summary>MOR矩形編集前の画面分割</summary>
        public ImageAreaUC.AreaModeType _morRectEditPrevAreaMode = ImageAreaUC.AreaModeType.AREA_1;
        /// <summary>選択エリア</summary>
        public int _selectArea;
        /// <summary>単画面表示中か</summary>
        public bool _singleAreaMode;
        /// <summary>運用画面の最大画面数</summary>
        public int _operationMaxScreenNumber;
        /// <summary>画面番号の管理</summary>
        public ScreenComponent _screenComponent;
        /// <summary>選択位置(ライブ監視プロセス内)</summary>
        public int selectPositon;
        /// <summary>カメラ操作パネルのページ</summary>
        public int cameraControlPanelPage;
        /// <summary>カメラ操作欄のページ（cameraControlPanelPage の値。2・3 はマイク設定を開くページ）</summary>
        public enum CameraControlPageType
        {
            /// <summary>
            /// Because cameraControlPanelPage is a plain int, these values share one range with
            /// DisplayDef.CAMERA_CONTROLPANEL_PAGE, where 2 is also MIC_SETTING_PAGE. Renumbering
            /// either enum therefore changes what a stored page number means.
            /// </summary>
            CamPtzControlTab2 = 2,
            /// <summary>
            /// 3 has no counterpart in DisplayDef.CAMERA_CONTROLPANEL_PAGE, so it can only be
            /// compared as CameraControlPageType or as a raw int.
            /// </summary>
            CamPtzControlTab3 = 3,
        }
        /// <summary>全画面表示中か</summary>
        public bool _flgFullScreenForm;
        /// <summary>ダウンロード画面を表示中か（ライブ表示プロセスへの状態取得で渡す）</summary>
        public bool _flgDownloadForm;
        /// <summary>全画面時のポップアップメッセージ表示済みか</summary>
        public bool _fullScreenPopupMessageFlg;
        /// <summary>画像情報バー表示</summary>
        public bool _imageInformation;
        /// <summary>カメラ日時表示</summary>
        public bool _cameraTimeDateIsChecked;
        /// <summary>ワープ補正操作部の表示</summary>
        public bool _dewarpControlVisible;
        /// <summary>歪補正有効</summary>
        public bool _distortionCorrectionEnable;

        #endregion

        #region 再生

        /// <summary>再生状態</summary>
        public ImageAreaUC.PlayStateType PlayState = ImageAreaUC.PlayStateType.Live;
        /// <summary>再生時刻</summary>
        public AsDateTime _playTime;
        /// <summary>再生モード(-1:なし)</summary>
        public int _playMode = -1;
        /// <summary>再生速度(-1:なし)</summary>
        public int _playSpeed = -1;
        /// <summary>現在の状態(0:停止 1:再生)</summary>
        public int _currentState;
        /// <summary>現在の速度</summary>
        public int _currentSpeed;
        /// <summary>連続再生の一時停止時刻(未使用はMinValue)</summary>
        public DateTime _playContinuePause = DateTime.MinValue;
        /// <summary>同期移動を強制するか</summary>
        public bool _forceSyncMove;
        /// <summary>日時指定移動</summary>
        public bool _goToDate;
        /// <summary>移動先日時</summary>
        public DateTime _goToDateTime;
        /// <summary>日時指定の表示</summary>
        public bool _displayGoToDateFlg;
        /// <summary>SDデータあり</summary>
        public bool _hasSdData;
        /// <summary>SD記録できないカメラ</summary>
        public List<int> _sdRecNotPossibleList = new List<int>();
        /// <summary>緊急録画中</summary>
        public bool _isEmergencyRecording;
        /// <summary>POS検索の監視表示中</summary>
        public bool _isPOSSearchMonitorDisplay;
        /// <summary>検索モード</summary>
        public int _searchMode;

        #endregion

        #region 音声

        /// <summary>音量</summary>
        public int _volume;
        /// <summary>音量(2317系)</summary>
        public int _volume2317;
        /// <summary>消音</summary>
        public int _mute;
        /// <summary>マイク音量</summary>
        public int _micVolume;
        /// <summary>音声出力状態</summary>
        public SoundState _soundState = SoundState.Off;
        /// <summary>カメラ音声モード</summary>
        public CameraAudioMode _cameraAudioMode = CameraAudioMode.Off;
        /// <summary>集音位置アイコンを常に表示</summary>
        public bool _exAudioIconAlwaysDispleayMode;

        #endregion

        #region 映像解析・表示

        /// <summary>AVMD枠表示(0:なし 1:解析前後 2:解析後)</summary>
        public int _avmdFrameValid;
        /// <summary>AVMD枠の初回設定中</summary>
        public bool _firstAvmdFrame;
        /// <summary>AVMD軌跡表示</summary>
        public int _traceLineValid;
        /// <summary>AVMD軌跡の初回設定中</summary>
        public bool _firstAvmdTraceLine;
        /// <summary>EVモード表示</summary>
        public int _evModeValid;
        /// <summary>顔画像のしきい値</summary>
        public float _faceImageThreshold;
        /// <summary>画像判定結果</summary>
        public bool _JudgeImage;
        /// <summary>切り出しモード</summary>
        public CroppingComponent.CroppingType _croppingMode = CroppingComponent.CroppingType.CROPPING_TYPE_OFF;
        /// <summary>切り出し判定(-1:未判定)</summary>
        public int _judgeCroppingMode = -1;
        /// <summary>切り出し枠表示</summary>
        public bool _croppingRectDisplayMode;
        /// <summary>魚眼モード</summary>
        public int _fishEyeMode;
        /// <summary>魚眼受信種別</summary>
        public int _fishEyeReceiveType;
        /// <summary>魚眼デコード種別</summary>
        public int _fishEyeDecodeType;
        /// <summary>魚眼デコード切替中</summary>
        public bool _isChangeFishEyeDecode;
        /// <summary>魚眼4PTZの選択番号</summary>
        public int _fishEyeCropNumber;
        /// <summary>選択枠移動中</summary>
        public bool _selectFrameMove;
        /// <summary>画質補正の設定中</summary>
        public bool ImageEnhanecementSettingMode;
        /// <summary>補正値の更新中</summary>
        public bool _compensationValueChangeFlag;
        /// <summary>プリセット削除ボタンの表示</summary>
        public bool _presetDeleteVisible;
        /// <summary>VIのプリセット一覧</summary>
        public ArrayList _viPresetList;

        #endregion

        #region PC-MOR

        /// <summary>PC-MORスイッチ</summary>
        public bool _pcMorCheckFlag;
        /// <summary>PC-MORモード判定</summary>
        public bool _judgePcMorMode;
        /// <summary>MOR実行中</summary>
        public bool _morStateExec;
        /// <summary>MORエラーメッセージ表示可否(種別ごと)</summary>
        public Dictionary<int, bool> _morErrorMessageDisplayEnable = new Dictionary<int, bool>();

        #endregion

        #region グループ・シーケンス

        /// <summary>グループ</summary>
        public int GroupSeq;
        /// <summary>最後に表示したグループ</summary>
        public int _lastGroupID;
        /// <summary>シーケンス</summary>
        public int SequenceSeq;
        /// <summary>シーケンス間隔</summary>
        public int SequenceInterval;
        /// <summary>シーケンスの最大画面数</summary>
        public int SequenceMaxCount;
        /// <summary>シーケンスの画面分割</summary>
        public List<ImageAreaUC.AreaModeType> SequenceAreaModeList = new List<ImageAreaUC.AreaModeType>();
        /// <summary>シーケンス再生成</summary>
        public bool _sequenceRegeneration;
        /// <summary>起動時のモニター状態</summary>
        public int _startMonitorStatus;
        /// <summary>起動時のグループ</summary>
        public int _startGroupSeq;
        /// <summary>起動時のシーケンス</summary>
        public int _startSequenceSeq;
        /// <summary>管理者種別</summary>
        public AdminType _adminFlg = AdminType.Normal;

        #endregion

        #region ライブ監視プロセス

        /// <summary>ライブ監視プロセス</summary>
        public Process[] appProc = new Process[4];
        /// <summary>ライブ監視プロセスのウィンドウ</summary>
        public IntPtr[] appWin = new IntPtr[4];
        /// <summary>起動したライブ監視プロセスの数</summary>
        public int m_IP;
        /// <summary>ライブ監視プロセスの生存確認(1:応答あり -1:応答なし)</summary>
        public int[] _IPLifeCheck = new int[4];
        /// <summary>メッセージ送信のタイムアウト</summary>
        public bool[] _SendMsgTimeout = new bool[4];
        /// <summary>選択中のライブ監視プロセス</summary>
        public int liveMonitorIPIdx = -1;
        /// <summary>処理番号</summary>
        public int _procNumber;
        /// <summary>終了処理中</summary>
        public bool _procEnding;
        /// <summary>画面を閉じる処理中</summary>
        public bool _frmClosingFlg;
        /// <summary>高速停止</summary>
        public bool _hsStopFlag;

        #endregion

        #region アラーム・ライセンス

        /// <summary>アラームのカメラ</summary>
        public CameraModel _alarmCameraInfo;
        /// <summary>アラーム時の自動マップ表示</summary>
        public int _alaramAutoMapMonitor;
        /// <summary>マップのアイコンに出ているカメラ</summary>
        public List<int> _mapIconCameraList = new List<int>();
        /// <summary>アラーム受信ごとの画面更新の間引き数</summary>
        public int _numberOfUpdateMainPerAlarmReceived;
        /// <summary>アラーム受信の計数</summary>
        public int _countOfUpdateMainPerAlarmReceived;
        /// <summary>期限切れ処理の時刻</summary>
        public DateTime _expiredProcessingTime = DateTime.MinValue;
        /// <summary>ライセンス登録メッセージの表示時刻</summary>
        public DateTime _dispLicenceRegistMessageTime = DateTime.MinValue;
        /// <summary>ライセンス登録メッセージの表示間隔(時間)</summary>
        public int _dispLicenceRegistMessageInterval = 1;

        #endregion

        #region 外部機器・顔照合

        /// <summary>外部機器制御</summary>
        public ExDeviceControl m_ExDeviceControl;
        /// <summary>外部機器情報</summary>
        public ExDeviceInfoModule m_ExDeviceInfoModule;
        /// <summary>外部機器設定</summary>
        public ExDeviceSetting m_ExDeviceSetting;
        /// <summary>EV API</summary>
        public UserEvAPI _evAPI;
        /// <summary>顔照合ウィンドウ表示中</summary>
        public bool _bFMWinShow;
        /// <summary>顔照合ウィンドウの前回タブ</summary>
        public int _fmWinPrevTab;
        /// <summary>顔画像登録</summary>
        public ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCRegistFaceImage m_frmRfi;
        /// <summary>サムネイル一覧</summary>
        public ASM970.control.GUI.FMPanel.FaceMatching.Pages.ThumbnailListWindow m_frmTlw;
        /// <summary>連携サーバーのエンティティ</summary>
        public List<ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.Entity> m_lstEntities = new List<ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities.Entity>();
        /// <summary>映像操作タイマー</summary>
        public System.Timers.Timer m_VideoControlTimer;

        #endregion

        #region 保存先

        /// <summary>ダウンロード先</summary>
        public string _downloadSelectedPath;
        /// <summary>グラフの保存先</summary>
        public string _graphSelectedPath;
        /// <summary>ファイル保存先</summary>
        public string _saveFileDialogSaveDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        #endregion

        /// <summary>
        /// 保持しているタイマー・画面番号管理を解放する
        /// </summary>
        public void Dispose()
        {
            // The timer is never created in this class and may be unset. After the first Dispose
            // it is null, so a second call skips this block.
            if (m_VideoControlTimer != null)
            {
                // Disabling the timer before Dispose stops new Elapsed events from being raised
                // while it is torn down.
                m_VideoControlTimer.Enabled = false;
                m_VideoControlTimer.Dispose();
                // Clearing the reference lets later code see that no timer is held, instead of
                // reaching a disposed one.
                m_VideoControlTimer = null;
            }
            // The null-conditional covers a tab whose screen component was never assigned or was
            // already released.
            _screenComponent?.Dispose();
            // Nulling it makes repeated Dispose calls do nothing further. No other field,
            // including appProc and appWin, is touched here.
            _screenComponent = null;
        }
    }
}
