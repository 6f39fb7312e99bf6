namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    partial class LiveMainFormIP
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region フィールド

        /// <summary> ライブ専用モニタIPのインデックス </summary>
        private int _LiveMonitorIPIdx;

        /// <summary> グループメニュー項目 </summary>
        private System.Collections.ObjectModel.Collection<GroupListMenuItem> _GroupListItems;

        /// <summary> 選択中のシーケンスメニュー項目 </summary>
        private SequenceListMenuItem _sequenceListMenuItem;

        /// <summary> WCFサーバ制御 </summary>
        private ServerWcfCtrl _wcfCtl;

        /// <summary> システム設定 </summary>
        private Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.SystemSettingModel _systemSettingModel;

        /// <summary> メモリ解放タイマ </summary>
        private System.Timers.Timer _releaseMemorytimer;

        /// <summary> シーケンス動作中（リジューム対象） </summary>
        private bool tmrSequenceEnabled;

        /// <summary> 全画面表示時の表示状態 </summary>
        private Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType _fullScreenMode;

        /// <summary> 監視状態種別 </summary>
        private MonitaStateType _monitaStateType;

        /// <summary> 前回の音声出力状態 </summary>
        private Lorvolin.Bus.Asx.Logic.Equipments.OutStatus _prevOutStatus;

        /// <summary> 前回の再生状態 </summary>
        private int _prevState;

        /// <summary> 前回の再生速度 </summary>
        private int _prevSpeed;

        /// <summary> 2画面表示モード（1：表示サイズを使用） </summary>
        private int _doubleWindowMode;

        /// <summary> ライブ最大画面数 </summary>
        private int _liveMaxScreenNumber;

        /// <summary> 静止画保存種別 </summary>
        private int _imageSaveType;

        /// <summary> 選択中カメラID </summary>
        private int _selectCameraID;

        /// <summary> 音量（2317用） </summary>
        private int _volume2317;

        /// <summary> 魚眼コントロールの画像更新間隔 </summary>
        private int _fishEyeFormUpdateInterval;

        /// <summary> 魚眼コントロールの画像サイズ </summary>
        private int _fishEyeFormSize;

        /// <summary> 魚眼コントロールの最大ウィンドウサイズ </summary>
        private int _fishEyeFormSizeMax;

        /// <summary> 魚眼コントロールの最小ウィンドウサイズ </summary>
        private int _fishEyeFormSizeMin;

        /// <summary> 魚眼スムーズ移動のタイムアウトカウント </summary>
        private int _fisheyeSmoothMovingTimeoutCount;

        /// <summary> 静止画保存先フォルダ </summary>
        private string _saveFileDialogSaveDirectory;

        /// <summary> CU操作による要求 </summary>
        private bool _cu;

        /// <summary> 外部音声アイコン常時表示 </summary>
        private bool _exAudioIconAlwaysDispleayMode;

        /// <summary> ダウンロード画面表示中 </summary>
        private bool _flgDownloadForm;

        /// <summary> コントロールパネル表示中 </summary>
        private bool _mnuControlPanelChecked;

        /// <summary> 特定人物サーバあり </summary>
        private bool _particularPersonServerFlag;

        /// <summary> 選択位置変更処理中 </summary>
        private bool _selectPositionChangeRunning;

        /// <summary> ウィンドウメッセージ応答タイムアウト </summary>
        private bool _wndMsgTimeoutError;

        /// <summary> カメラ表示あり </summary>
        private bool cameraExists;

        /// <summary> このプロセスが選択フォーカスを持つ </summary>
        private bool m_focusProc;

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmnImageArea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuLiveMainPopUp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPopUp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnVolume = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnEquipment = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnSearchResult = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnStillPicturePreservation = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnImageAreaSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnElectronicZoom1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnElectronicZoom2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnElectronicZoom4 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnElectronicZoom8 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnStreamControl = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnStreamControlorg = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnStreamControl1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnStreamControl2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnStreamControl3 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnStreamControl4 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFishEyeDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFishEyeDecode = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFishEyeDecodeFishEye = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFishEyeDecode1PTZ = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFishEyeDecode4PTZ = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFishEyeDecodePanorama = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFishEyeDecodeDoublePanorama = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnInstallationMethodDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnPrivacyGuard = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnPrivacyGuardOn = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnPrivacyGuardOff = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnCroppingRectDisplayMode = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnPcMorRectEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnIndividualGroupSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFaceImageSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnParticularPersonQuickSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnParticularPersonSetFilter1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnParticularPersonSetFilter2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFaceSearchSetFilter1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnFaceSearchSetFilter2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnAlarmSearchSetFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnQuickDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnQuickDownloadAll = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnImageAreaSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnAllScreenStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnLockOn = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnClear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGroupChangToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSequenceChangToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSequenceStartStopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLiveMainSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInfomationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInfomationGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInfomationCameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAvmdInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAvmdFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAvmdFrame2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAvmdTraceLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFaceFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEvMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMenuPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAllScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAllScreenClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlarmModeCancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLiveMainSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopUpRotation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopUpRotationPanoramaR1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopUpRotationPanoramaR30 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopUpRotationPanoramaL1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopUpRotationPanoramaL30 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopUpRotationPanoramaInitial = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopUpRotationDoublePanorama0 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPopUpRotationDoublePanorama180 = new System.Windows.Forms.ToolStripMenuItem();
            this.uiaImageArea = new Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC();
            this.tmrImageUpdate = new System.Windows.Forms.Timer(this.components);
            this.cmnImageArea.SuspendLayout();
            this.mnuLiveMainPopUp.SuspendLayout();
            this.mnuPopUp.SuspendLayout();
            this.cmnVolume.SuspendLayout();
            this.cmnEquipment.SuspendLayout();
            this.cmnSearchResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmnImageArea
            // 
            this.cmnImageArea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnStillPicturePreservation,
            this.cmnPrint,
            this.cmnImageAreaSep1,
            this.cmnElectronicZoom1,
            this.cmnElectronicZoom2,
            this.cmnElectronicZoom4,
            this.cmnElectronicZoom8,
            this.cmnStreamControl,
            this.cmnFishEyeDisplay,
            this.cmnFishEyeDecode,
            this.cmnInstallationMethodDisplay,
            this.cmnPrivacyGuard,
            this.cmnCroppingRectDisplayMode,
            this.cmnPcMorRectEdit,
            this.cmnIndividualGroupSetting,
            this.cmnFaceImageSelect,
            this.cmnParticularPersonQuickSearch,
            this.cmnParticularPersonSetFilter1,
            this.cmnParticularPersonSetFilter2,
            this.cmnFaceSearchSetFilter1,
            this.cmnFaceSearchSetFilter2,
            this.cmnAlarmSearchSetFilter,
            this.cmnDownload,
            this.cmnQuickDownload,
            this.cmnQuickDownloadAll,
            this.cmnImageAreaSep2,
            this.cmnAllScreenStripMenuItem,
            this.cmnLockOn,
            this.cmnClear});
            this.cmnImageArea.Name = "cmnImageArea";
            // 
            // cmnStillPicturePreservation
            // 
            this.cmnStillPicturePreservation.Name = "cmnStillPicturePreservation";
            this.cmnStillPicturePreservation.Text = "静止画保存";
            this.cmnStillPicturePreservation.Click += new System.EventHandler(this.cmnStillPicturePreservation_Click);
            // 
            // cmnPrint
            // 
            this.cmnPrint.Name = "cmnPrint";
            this.cmnPrint.Text = "印刷";
            this.cmnPrint.Click += new System.EventHandler(this.cmnPrint_Click);
            // 
            // cmnImageAreaSep1
            // 
            this.cmnImageAreaSep1.Name = "cmnImageAreaSep1";
            // 
            // cmnElectronicZoom1
            // 
            this.cmnElectronicZoom1.Name = "cmnElectronicZoom1";
            this.cmnElectronicZoom1.Text = "電子ズーム x1";
            this.cmnElectronicZoom1.Click += new System.EventHandler(this.cmnElectronicZoom1_Click);
            // 
            // cmnElectronicZoom2
            // 
            this.cmnElectronicZoom2.Name = "cmnElectronicZoom2";
            this.cmnElectronicZoom2.Text = "電子ズーム x2";
            this.cmnElectronicZoom2.Click += new System.EventHandler(this.cmnElectronicZoom2_Click);
            // 
            // cmnElectronicZoom4
            // 
            this.cmnElectronicZoom4.Name = "cmnElectronicZoom4";
            this.cmnElectronicZoom4.Text = "電子ズーム x4";
            this.cmnElectronicZoom4.Click += new System.EventHandler(this.cmnElectronicZoom4_Click);
            // 
            // cmnElectronicZoom8
            // 
            this.cmnElectronicZoom8.Name = "cmnElectronicZoom8";
            this.cmnElectronicZoom8.Text = "電子ズーム x8";
            this.cmnElectronicZoom8.Click += new System.EventHandler(this.cmnElectronicZoom8_Click);
            // 
            // cmnStreamControl
            // 
            this.cmnStreamControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnStreamControlorg,
            this.cmnStreamControl1,
            this.cmnStreamControl2,
            this.cmnStreamControl3,
            this.cmnStreamControl4});
            this.cmnStreamControl.Name = "cmnStreamControl";
            this.cmnStreamControl.Text = "ストリーム切替";
            // 
            // cmnStreamControlorg
            // 
            this.cmnStreamControlorg.Name = "cmnStreamControlorg";
            this.cmnStreamControlorg.Text = "元ストリーム";
            this.cmnStreamControlorg.Click += new System.EventHandler(this.cmnStreamControlorg_Click);
            // 
            // cmnStreamControl1
            // 
            this.cmnStreamControl1.Name = "cmnStreamControl1";
            this.cmnStreamControl1.Text = "ストリーム1";
            this.cmnStreamControl1.Click += new System.EventHandler(this.cmnStreamControl1_Click);
            // 
            // cmnStreamControl2
            // 
            this.cmnStreamControl2.Name = "cmnStreamControl2";
            this.cmnStreamControl2.Text = "ストリーム2";
            this.cmnStreamControl2.Click += new System.EventHandler(this.cmnStreamControl2_Click);
            // 
            // cmnStreamControl3
            // 
            this.cmnStreamControl3.Name = "cmnStreamControl3";
            this.cmnStreamControl3.Text = "ストリーム3";
            this.cmnStreamControl3.Click += new System.EventHandler(this.cmnStreamControl3_Click);
            // 
            // cmnStreamControl4
            // 
            this.cmnStreamControl4.Name = "cmnStreamControl4";
            this.cmnStreamControl4.Text = "ストリーム4";
            this.cmnStreamControl4.Click += new System.EventHandler(this.cmnStreamControl4_Click);
            // 
            // cmnFishEyeDisplay
            // 
            this.cmnFishEyeDisplay.Name = "cmnFishEyeDisplay";
            this.cmnFishEyeDisplay.Text = "魚眼コントロール表示";
            this.cmnFishEyeDisplay.Click += new System.EventHandler(this.cmnFishEyeDisplay_Click);
            // 
            // cmnFishEyeDecode
            // 
            this.cmnFishEyeDecode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnFishEyeDecodeFishEye,
            this.cmnFishEyeDecode1PTZ,
            this.cmnFishEyeDecode4PTZ,
            this.cmnFishEyeDecodePanorama,
            this.cmnFishEyeDecodeDoublePanorama});
            this.cmnFishEyeDecode.Name = "cmnFishEyeDecode";
            this.cmnFishEyeDecode.Text = "魚眼補正";
            // 
            // cmnFishEyeDecodeFishEye
            // 
            this.cmnFishEyeDecodeFishEye.Name = "cmnFishEyeDecodeFishEye";
            this.cmnFishEyeDecodeFishEye.Text = "魚眼";
            this.cmnFishEyeDecodeFishEye.Click += new System.EventHandler(this.cmnFishEyeDecodeFishEye_Click);
            // 
            // cmnFishEyeDecode1PTZ
            // 
            this.cmnFishEyeDecode1PTZ.Name = "cmnFishEyeDecode1PTZ";
            this.cmnFishEyeDecode1PTZ.Text = "1画PTZ";
            this.cmnFishEyeDecode1PTZ.Click += new System.EventHandler(this.cmnFishEyeDecode1PTZ_Click);
            // 
            // cmnFishEyeDecode4PTZ
            // 
            this.cmnFishEyeDecode4PTZ.Name = "cmnFishEyeDecode4PTZ";
            this.cmnFishEyeDecode4PTZ.Text = "4画PTZ";
            this.cmnFishEyeDecode4PTZ.Click += new System.EventHandler(this.cmnFishEyeDecode4PTZ_Click);
            // 
            // cmnFishEyeDecodePanorama
            // 
            this.cmnFishEyeDecodePanorama.Name = "cmnFishEyeDecodePanorama";
            this.cmnFishEyeDecodePanorama.Text = "パノラマ";
            this.cmnFishEyeDecodePanorama.Click += new System.EventHandler(this.cmnFishEyeDecodePanorama_Click);
            // 
            // cmnFishEyeDecodeDoublePanorama
            // 
            this.cmnFishEyeDecodeDoublePanorama.Name = "cmnFishEyeDecodeDoublePanorama";
            this.cmnFishEyeDecodeDoublePanorama.Text = "ダブルパノラマ";
            this.cmnFishEyeDecodeDoublePanorama.Click += new System.EventHandler(this.cmnFishEyeDecodeDoublePanorama_Click);
            // 
            // cmnInstallationMethodDisplay
            // 
            this.cmnInstallationMethodDisplay.Name = "cmnInstallationMethodDisplay";
            this.cmnInstallationMethodDisplay.Text = "設置方法表示";
            this.cmnInstallationMethodDisplay.CheckOnClick = true;
            this.cmnInstallationMethodDisplay.CheckedChanged += new System.EventHandler(this.cmnInstallationMethodDisplay_CheckedChanged);
            // 
            // cmnPrivacyGuard
            // 
            this.cmnPrivacyGuard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnPrivacyGuardOn,
            this.cmnPrivacyGuardOff});
            this.cmnPrivacyGuard.Name = "cmnPrivacyGuard";
            this.cmnPrivacyGuard.Text = "プライバシーガード";
            // 
            // cmnPrivacyGuardOn
            // 
            this.cmnPrivacyGuardOn.Name = "cmnPrivacyGuardOn";
            this.cmnPrivacyGuardOn.Text = "ON";
            this.cmnPrivacyGuardOn.Click += new System.EventHandler(this.cmnPrivacyGuardOn_Click);
            // 
            // cmnPrivacyGuardOff
            // 
            this.cmnPrivacyGuardOff.Name = "cmnPrivacyGuardOff";
            this.cmnPrivacyGuardOff.Text = "OFF";
            this.cmnPrivacyGuardOff.Click += new System.EventHandler(this.cmnPrivacyGuardOff_Click);
            // 
            // cmnCroppingRectDisplayMode
            // 
            this.cmnCroppingRectDisplayMode.Name = "cmnCroppingRectDisplayMode";
            this.cmnCroppingRectDisplayMode.Text = "クロッピング枠表示";
            this.cmnCroppingRectDisplayMode.CheckOnClick = true;
            this.cmnCroppingRectDisplayMode.CheckedChanged += new System.EventHandler(this.cmnCroppingRectDisplayMode_CheckedChanged);
            // 
            // cmnPcMorRectEdit
            // 
            this.cmnPcMorRectEdit.Name = "cmnPcMorRectEdit";
            this.cmnPcMorRectEdit.Text = "PC-MOR枠編集";
            this.cmnPcMorRectEdit.Click += new System.EventHandler(this.cmnPcMorRectEdit_Click);
            // 
            // cmnIndividualGroupSetting
            // 
            this.cmnIndividualGroupSetting.Name = "cmnIndividualGroupSetting";
            this.cmnIndividualGroupSetting.Text = "個別グループ設定";
            this.cmnIndividualGroupSetting.Click += new System.EventHandler(this.cmnIndividualGroupSetting_Click);
            // 
            // cmnFaceImageSelect
            // 
            this.cmnFaceImageSelect.Name = "cmnFaceImageSelect";
            this.cmnFaceImageSelect.Text = "顔画像選択";
            this.cmnFaceImageSelect.Click += new System.EventHandler(this.cmnFaceImageSelect_Click);
            // 
            // cmnParticularPersonQuickSearch
            // 
            this.cmnParticularPersonQuickSearch.Name = "cmnParticularPersonQuickSearch";
            this.cmnParticularPersonQuickSearch.Text = "特定人物クイック検索";
            this.cmnParticularPersonQuickSearch.Click += new System.EventHandler(this.cmnParticularPersonQuickSearch_Click);
            // 
            // cmnParticularPersonSetFilter1
            // 
            this.cmnParticularPersonSetFilter1.Name = "cmnParticularPersonSetFilter1";
            this.cmnParticularPersonSetFilter1.Text = "特定人物検索条件設定1";
            this.cmnParticularPersonSetFilter1.Click += new System.EventHandler(this.cmnParticularPersonSetFilter1_Click);
            // 
            // cmnParticularPersonSetFilter2
            // 
            this.cmnParticularPersonSetFilter2.Name = "cmnParticularPersonSetFilter2";
            this.cmnParticularPersonSetFilter2.Text = "特定人物検索条件設定2";
            this.cmnParticularPersonSetFilter2.Click += new System.EventHandler(this.cmnParticularPersonSetFilter2_Click);
            // 
            // cmnFaceSearchSetFilter1
            // 
            this.cmnFaceSearchSetFilter1.Name = "cmnFaceSearchSetFilter1";
            this.cmnFaceSearchSetFilter1.Text = "顔検索条件設定1";
            this.cmnFaceSearchSetFilter1.Click += new System.EventHandler(this.cmnFaceSearchSetFilter1_Click);
            // 
            // cmnFaceSearchSetFilter2
            // 
            this.cmnFaceSearchSetFilter2.Name = "cmnFaceSearchSetFilter2";
            this.cmnFaceSearchSetFilter2.Text = "顔検索条件設定2";
            this.cmnFaceSearchSetFilter2.Click += new System.EventHandler(this.cmnFaceSearchSetFilter2_Click);
            // 
            // cmnAlarmSearchSetFilter
            // 
            this.cmnAlarmSearchSetFilter.Name = "cmnAlarmSearchSetFilter";
            this.cmnAlarmSearchSetFilter.Text = "アラーム検索条件設定";
            this.cmnAlarmSearchSetFilter.Click += new System.EventHandler(this.cmnAlarmSearchSetFilter_Click);
            // 
            // cmnDownload
            // 
            this.cmnDownload.Name = "cmnDownload";
            this.cmnDownload.Text = "ダウンロード";
            this.cmnDownload.Click += new System.EventHandler(this.cmnDownload_Click);
            // 
            // cmnQuickDownload
            // 
            this.cmnQuickDownload.Name = "cmnQuickDownload";
            this.cmnQuickDownload.Text = "クイックダウンロード";
            this.cmnQuickDownload.Click += new System.EventHandler(this.cmnQuickDownload_Click);
            // 
            // cmnQuickDownloadAll
            // 
            this.cmnQuickDownloadAll.Name = "cmnQuickDownloadAll";
            this.cmnQuickDownloadAll.Text = "全画面クイックダウンロード";
            this.cmnQuickDownloadAll.Click += new System.EventHandler(this.cmnQuickDownloadAll_Click);
            // 
            // cmnImageAreaSep2
            // 
            this.cmnImageAreaSep2.Name = "cmnImageAreaSep2";
            // 
            // cmnAllScreenStripMenuItem
            // 
            this.cmnAllScreenStripMenuItem.Name = "cmnAllScreenStripMenuItem";
            this.cmnAllScreenStripMenuItem.Text = "全画面";
            // 
            // cmnLockOn
            // 
            this.cmnLockOn.Name = "cmnLockOn";
            this.cmnLockOn.Text = "ロックオン";
            this.cmnLockOn.Click += new System.EventHandler(this.cmnLockOn_Click);
            // 
            // cmnClear
            // 
            this.cmnClear.Name = "cmnClear";
            this.cmnClear.Text = "画面クリア";
            this.cmnClear.Click += new System.EventHandler(this.cmnClear_Click);
            // 
            // mnuLiveMainPopUp
            // 
            this.mnuLiveMainPopUp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGroupChangToolStripMenuItem,
            this.mnuSequenceChangToolStripMenuItem,
            this.mnuSequenceStartStopToolStripMenuItem,
            this.mnuLiveMainSep1,
            this.mnuInfomationToolStripMenuItem,
            this.mnuAvmdInfo,
            this.mnuFaceFrame,
            this.mnuEvMode,
            this.mnuMenuPanel,
            this.mnuAllScreenToolStripMenuItem,
            this.mnuFullScreenToolStripMenuItem,
            this.mnuAllScreenClearToolStripMenuItem,
            this.mnuAlarmModeCancelToolStripMenuItem,
            this.mnuLiveMainSep2,
            this.mnuCloseToolStripMenuItem,
            this.mnuEndToolStripMenuItem,
            this.mnuExitToolStripMenuItem});
            this.mnuLiveMainPopUp.Name = "mnuLiveMainPopUp";
            this.mnuLiveMainPopUp.Opening += new System.ComponentModel.CancelEventHandler(this.mnuLiveMainPopUp_Opening);
            // 
            // mnuGroupChangToolStripMenuItem
            // 
            this.mnuGroupChangToolStripMenuItem.Name = "mnuGroupChangToolStripMenuItem";
            this.mnuGroupChangToolStripMenuItem.Text = "グループ切替";
            // 
            // mnuSequenceChangToolStripMenuItem
            // 
            this.mnuSequenceChangToolStripMenuItem.Name = "mnuSequenceChangToolStripMenuItem";
            this.mnuSequenceChangToolStripMenuItem.Text = "シーケンス切替";
            // 
            // mnuSequenceStartStopToolStripMenuItem
            // 
            this.mnuSequenceStartStopToolStripMenuItem.Name = "mnuSequenceStartStopToolStripMenuItem";
            this.mnuSequenceStartStopToolStripMenuItem.Text = "シーケンス開始／停止";
            this.mnuSequenceStartStopToolStripMenuItem.Click += new System.EventHandler(this.mnuSequenceStartStopToolStripMenuItem_Click);
            // 
            // mnuLiveMainSep1
            // 
            this.mnuLiveMainSep1.Name = "mnuLiveMainSep1";
            // 
            // mnuInfomationToolStripMenuItem
            // 
            this.mnuInfomationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInfomationGroupToolStripMenuItem,
            this.mnuInfomationCameraToolStripMenuItem});
            this.mnuInfomationToolStripMenuItem.Name = "mnuInfomationToolStripMenuItem";
            this.mnuInfomationToolStripMenuItem.Text = "情報表示";
            // 
            // mnuInfomationGroupToolStripMenuItem
            // 
            this.mnuInfomationGroupToolStripMenuItem.Name = "mnuInfomationGroupToolStripMenuItem";
            this.mnuInfomationGroupToolStripMenuItem.Text = "グループ情報";
            this.mnuInfomationGroupToolStripMenuItem.CheckOnClick = true;
            this.mnuInfomationGroupToolStripMenuItem.Click += new System.EventHandler(this.mnuInfomationGroupToolStripMenuItem_Click);
            this.mnuInfomationGroupToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.mnuInfomationGroupToolStripMenuItem_CheckStateChanged);
            // 
            // mnuInfomationCameraToolStripMenuItem
            // 
            this.mnuInfomationCameraToolStripMenuItem.Name = "mnuInfomationCameraToolStripMenuItem";
            this.mnuInfomationCameraToolStripMenuItem.Text = "カメラ情報";
            this.mnuInfomationCameraToolStripMenuItem.CheckOnClick = true;
            this.mnuInfomationCameraToolStripMenuItem.Click += new System.EventHandler(this.mnuInfomationCameraToolStripMenuItem_Click);
            this.mnuInfomationCameraToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.mnuInfomationCameraToolStripMenuItem_CheckStateChanged);
            // 
            // mnuAvmdInfo
            // 
            this.mnuAvmdInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAvmdFrame,
            this.mnuAvmdFrame2,
            this.mnuAvmdTraceLine});
            this.mnuAvmdInfo.Name = "mnuAvmdInfo";
            this.mnuAvmdInfo.Text = "AVMD情報表示";
            // 
            // mnuAvmdFrame
            // 
            this.mnuAvmdFrame.Name = "mnuAvmdFrame";
            this.mnuAvmdFrame.Text = "AVMD枠";
            this.mnuAvmdFrame.CheckOnClick = true;
            this.mnuAvmdFrame.CheckedChanged += new System.EventHandler(this.mnuAvmdFrame_CheckedChanged);
            // 
            // mnuAvmdFrame2
            // 
            this.mnuAvmdFrame2.Name = "mnuAvmdFrame2";
            this.mnuAvmdFrame2.Text = "AVMD枠2";
            this.mnuAvmdFrame2.CheckOnClick = true;
            this.mnuAvmdFrame2.CheckedChanged += new System.EventHandler(this.mnuAvmdFrame2_CheckedChanged);
            // 
            // mnuAvmdTraceLine
            // 
            this.mnuAvmdTraceLine.Name = "mnuAvmdTraceLine";
            this.mnuAvmdTraceLine.Text = "AVMD軌跡";
            this.mnuAvmdTraceLine.CheckOnClick = true;
            this.mnuAvmdTraceLine.CheckedChanged += new System.EventHandler(this.mnuAvmdTraceLine_CheckedChanged);
            // 
            // mnuFaceFrame
            // 
            this.mnuFaceFrame.Name = "mnuFaceFrame";
            this.mnuFaceFrame.Text = "顔枠表示";
            this.mnuFaceFrame.CheckOnClick = true;
            this.mnuFaceFrame.CheckedChanged += new System.EventHandler(this.mnuFaceFrame_CheckedChanged);
            // 
            // mnuEvMode
            // 
            this.mnuEvMode.Name = "mnuEvMode";
            this.mnuEvMode.Text = "EVモード表示";
            this.mnuEvMode.CheckOnClick = true;
            this.mnuEvMode.CheckedChanged += new System.EventHandler(this.mnuEvMode_CheckedChanged);
            // 
            // mnuMenuPanel
            // 
            this.mnuMenuPanel.Name = "mnuMenuPanel";
            this.mnuMenuPanel.Text = "メニューパネル表示";
            this.mnuMenuPanel.CheckOnClick = true;
            this.mnuMenuPanel.CheckedChanged += new System.EventHandler(this.mnuMenuPanel_CheckedChanged);
            // 
            // mnuAllScreenToolStripMenuItem
            // 
            this.mnuAllScreenToolStripMenuItem.Name = "mnuAllScreenToolStripMenuItem";
            this.mnuAllScreenToolStripMenuItem.Text = "全画面";
            this.mnuAllScreenToolStripMenuItem.CheckOnClick = true;
            this.mnuAllScreenToolStripMenuItem.Click += new System.EventHandler(this.mnuAllScreenToolStripMenuItem_Click);
            this.mnuAllScreenToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.mnuAllScreenToolStripMenuItem_CheckStateChanged);
            // 
            // mnuFullScreenToolStripMenuItem
            // 
            this.mnuFullScreenToolStripMenuItem.Name = "mnuFullScreenToolStripMenuItem";
            this.mnuFullScreenToolStripMenuItem.Text = "フルスクリーン";
            // 
            // mnuAllScreenClearToolStripMenuItem
            // 
            this.mnuAllScreenClearToolStripMenuItem.Name = "mnuAllScreenClearToolStripMenuItem";
            this.mnuAllScreenClearToolStripMenuItem.Text = "全画面クリア";
            this.mnuAllScreenClearToolStripMenuItem.Click += new System.EventHandler(this.mnuAllScreenClearToolStripMenuItem_Click);
            // 
            // mnuAlarmModeCancelToolStripMenuItem
            // 
            this.mnuAlarmModeCancelToolStripMenuItem.Name = "mnuAlarmModeCancelToolStripMenuItem";
            this.mnuAlarmModeCancelToolStripMenuItem.Text = "アラームモード解除";
            this.mnuAlarmModeCancelToolStripMenuItem.Click += new System.EventHandler(this.mnuAlarmModeCancelToolStripMenuItem_Click);
            // 
            // mnuLiveMainSep2
            // 
            this.mnuLiveMainSep2.Name = "mnuLiveMainSep2";
            // 
            // mnuCloseToolStripMenuItem
            // 
            this.mnuCloseToolStripMenuItem.Name = "mnuCloseToolStripMenuItem";
            this.mnuCloseToolStripMenuItem.Text = "閉じる";
            this.mnuCloseToolStripMenuItem.Click += new System.EventHandler(this.mnuCloseToolStripMenuItem_Click);
            // 
            // mnuEndToolStripMenuItem
            // 
            this.mnuEndToolStripMenuItem.Name = "mnuEndToolStripMenuItem";
            this.mnuEndToolStripMenuItem.Text = "終了";
            this.mnuEndToolStripMenuItem.Click += new System.EventHandler(this.mnuEndToolStripMenuItem_Click);
            // 
            // mnuExitToolStripMenuItem
            // 
            this.mnuExitToolStripMenuItem.Name = "mnuExitToolStripMenuItem";
            this.mnuExitToolStripMenuItem.Text = "全モニタ終了";
            this.mnuExitToolStripMenuItem.Click += new System.EventHandler(this.mnuExitToolStripMenuItem_Click);
            // 
            // mnuPopUp
            // 
            this.mnuPopUp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPopUpRotation});
            this.mnuPopUp.Name = "mnuPopUp";
            this.mnuPopUp.Opening += new System.ComponentModel.CancelEventHandler(this.mnuPopUp_Opening);
            this.mnuPopUp.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.mnuPopUp_Closed);
            // 
            // mnuPopUpRotation
            // 
            this.mnuPopUpRotation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPopUpRotationPanoramaR1,
            this.mnuPopUpRotationPanoramaR30,
            this.mnuPopUpRotationPanoramaL1,
            this.mnuPopUpRotationPanoramaL30,
            this.mnuPopUpRotationPanoramaInitial,
            this.mnuPopUpRotationDoublePanorama0,
            this.mnuPopUpRotationDoublePanorama180});
            this.mnuPopUpRotation.Name = "mnuPopUpRotation";
            this.mnuPopUpRotation.Text = "回転";
            // 
            // mnuPopUpRotationPanoramaR1
            // 
            this.mnuPopUpRotationPanoramaR1.Name = "mnuPopUpRotationPanoramaR1";
            this.mnuPopUpRotationPanoramaR1.Text = "右 1°";
            this.mnuPopUpRotationPanoramaR1.Click += new System.EventHandler(this.cmnRotationPanoramaR1_Click);
            // 
            // mnuPopUpRotationPanoramaR30
            // 
            this.mnuPopUpRotationPanoramaR30.Name = "mnuPopUpRotationPanoramaR30";
            this.mnuPopUpRotationPanoramaR30.Text = "右 30°";
            this.mnuPopUpRotationPanoramaR30.Click += new System.EventHandler(this.cmnRotationPanoramaR30_Click);
            // 
            // mnuPopUpRotationPanoramaL1
            // 
            this.mnuPopUpRotationPanoramaL1.Name = "mnuPopUpRotationPanoramaL1";
            this.mnuPopUpRotationPanoramaL1.Text = "左 1°";
            this.mnuPopUpRotationPanoramaL1.Click += new System.EventHandler(this.cmnRotationPanoramaL1_Click);
            // 
            // mnuPopUpRotationPanoramaL30
            // 
            this.mnuPopUpRotationPanoramaL30.Name = "mnuPopUpRotationPanoramaL30";
            this.mnuPopUpRotationPanoramaL30.Text = "左 30°";
            this.mnuPopUpRotationPanoramaL30.Click += new System.EventHandler(this.cmnRotationPanoramaL30_Click);
            // 
            // mnuPopUpRotationPanoramaInitial
            // 
            this.mnuPopUpRotationPanoramaInitial.Name = "mnuPopUpRotationPanoramaInitial";
            this.mnuPopUpRotationPanoramaInitial.Text = "初期位置";
            this.mnuPopUpRotationPanoramaInitial.Click += new System.EventHandler(this.cmnRotationPanoramaInitial_Click);
            // 
            // mnuPopUpRotationDoublePanorama0
            // 
            this.mnuPopUpRotationDoublePanorama0.Name = "mnuPopUpRotationDoublePanorama0";
            this.mnuPopUpRotationDoublePanorama0.Text = "0°";
            this.mnuPopUpRotationDoublePanorama0.Click += new System.EventHandler(this.cmnRotationDoublePanorama0_Click);
            // 
            // mnuPopUpRotationDoublePanorama180
            // 
            this.mnuPopUpRotationDoublePanorama180.Name = "mnuPopUpRotationDoublePanorama180";
            this.mnuPopUpRotationDoublePanorama180.Text = "180°";
            this.mnuPopUpRotationDoublePanorama180.Click += new System.EventHandler(this.cmnRotationDoublePanorama180_Click);
            // 
            // cmnVolume
            // 
            this.cmnVolume.Name = "cmnVolume";
            // 
            // cmnEquipment
            // 
            this.cmnEquipment.Name = "cmnEquipment";
            // 
            // cmnSearchResult
            // 
            this.cmnSearchResult.Name = "cmnSearchResult";
            // 
            // uiaImageArea
            // 
            this.uiaImageArea.BackColor = System.Drawing.Color.Black;
            this.uiaImageArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiaImageArea.Location = new System.Drawing.Point(0, 0);
            this.uiaImageArea.Margin = new System.Windows.Forms.Padding(0);
            this.uiaImageArea.Name = "uiaImageArea";
            this.uiaImageArea.Size = new System.Drawing.Size(640, 480);
            this.uiaImageArea.TabIndex = 0;
            // 
            // tmrImageUpdate
            // 
            this.tmrImageUpdate.Tick += new System.EventHandler(this.tmrImageUpdate_Tick);
            // 
            // LiveMainFormIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.uiaImageArea);
            this.KeyPreview = true;
            this.Name = "LiveMainFormIP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ライブモニタ";
            this.Load += new System.EventHandler(this.LiveMainFormIP_Load);
            this.Shown += new System.EventHandler(this.LiveMainFormIP_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LiveMainFormIP_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LiveMainFormIP_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LiveMainFormIP_KeyPress);
            this.cmnImageArea.ResumeLayout(false);
            this.mnuLiveMainPopUp.ResumeLayout(false);
            this.mnuPopUp.ResumeLayout(false);
            this.cmnVolume.ResumeLayout(false);
            this.cmnEquipment.ResumeLayout(false);
            this.cmnSearchResult.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmnImageArea;
        private System.Windows.Forms.ContextMenuStrip mnuLiveMainPopUp;
        private System.Windows.Forms.ContextMenuStrip mnuPopUp;
        private System.Windows.Forms.ContextMenuStrip cmnVolume;
        private System.Windows.Forms.ContextMenuStrip cmnEquipment;
        private System.Windows.Forms.ContextMenuStrip cmnSearchResult;
        private System.Windows.Forms.ToolStripMenuItem cmnStillPicturePreservation;
        private System.Windows.Forms.ToolStripMenuItem cmnPrint;
        private System.Windows.Forms.ToolStripSeparator cmnImageAreaSep1;
        private System.Windows.Forms.ToolStripMenuItem cmnElectronicZoom1;
        private System.Windows.Forms.ToolStripMenuItem cmnElectronicZoom2;
        private System.Windows.Forms.ToolStripMenuItem cmnElectronicZoom4;
        private System.Windows.Forms.ToolStripMenuItem cmnElectronicZoom8;
        private System.Windows.Forms.ToolStripMenuItem cmnStreamControl;
        private System.Windows.Forms.ToolStripMenuItem cmnStreamControlorg;
        private System.Windows.Forms.ToolStripMenuItem cmnStreamControl1;
        private System.Windows.Forms.ToolStripMenuItem cmnStreamControl2;
        private System.Windows.Forms.ToolStripMenuItem cmnStreamControl3;
        private System.Windows.Forms.ToolStripMenuItem cmnStreamControl4;
        private System.Windows.Forms.ToolStripMenuItem cmnFishEyeDisplay;
        private System.Windows.Forms.ToolStripMenuItem cmnFishEyeDecode;
        private System.Windows.Forms.ToolStripMenuItem cmnFishEyeDecodeFishEye;
        private System.Windows.Forms.ToolStripMenuItem cmnFishEyeDecode1PTZ;
        private System.Windows.Forms.ToolStripMenuItem cmnFishEyeDecode4PTZ;
        private System.Windows.Forms.ToolStripMenuItem cmnFishEyeDecodePanorama;
        private System.Windows.Forms.ToolStripMenuItem cmnFishEyeDecodeDoublePanorama;
        private System.Windows.Forms.ToolStripMenuItem cmnInstallationMethodDisplay;
        private System.Windows.Forms.ToolStripMenuItem cmnPrivacyGuard;
        private System.Windows.Forms.ToolStripMenuItem cmnPrivacyGuardOn;
        private System.Windows.Forms.ToolStripMenuItem cmnPrivacyGuardOff;
        private System.Windows.Forms.ToolStripMenuItem cmnCroppingRectDisplayMode;
        private System.Windows.Forms.ToolStripMenuItem cmnPcMorRectEdit;
        private System.Windows.Forms.ToolStripMenuItem cmnIndividualGroupSetting;
        private System.Windows.Forms.ToolStripMenuItem cmnFaceImageSelect;
        private System.Windows.Forms.ToolStripMenuItem cmnParticularPersonQuickSearch;
        private System.Windows.Forms.ToolStripMenuItem cmnParticularPersonSetFilter1;
        private System.Windows.Forms.ToolStripMenuItem cmnParticularPersonSetFilter2;
        private System.Windows.Forms.ToolStripMenuItem cmnFaceSearchSetFilter1;
        private System.Windows.Forms.ToolStripMenuItem cmnFaceSearchSetFilter2;
        private System.Windows.Forms.ToolStripMenuItem cmnAlarmSearchSetFilter;
        private System.Windows.Forms.ToolStripMenuItem cmnDownload;
        private System.Windows.Forms.ToolStripMenuItem cmnQuickDownload;
        private System.Windows.Forms.ToolStripMenuItem cmnQuickDownloadAll;
        private System.Windows.Forms.ToolStripSeparator cmnImageAreaSep2;
        private System.Windows.Forms.ToolStripMenuItem cmnAllScreenStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cmnLockOn;
        private System.Windows.Forms.ToolStripMenuItem cmnClear;
        private System.Windows.Forms.ToolStripMenuItem mnuGroupChangToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSequenceChangToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSequenceStartStopToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mnuLiveMainSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuInfomationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuInfomationGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuInfomationCameraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuAvmdInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuAllScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuFullScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuAllScreenClearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuAlarmModeCancelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator mnuLiveMainSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuExitToolStripMenuItem;
        private System.Windows.Forms.Timer tmrImageUpdate;
    }
}
