/*
 * Presents a grid of check boxes, one per permission category, and converts their ticked state to
 * and from the category strings held in a LevelSettingModel. GetUserLevel reads the boxes into a
 * new model and SetUserLevel ticks the boxes named in a model. While the user ticks boxes,
 * LevelSetting_CheckChanged keeps dependent boxes consistent by ticking prerequisites or clearing
 * dependants. The private _levelInitSettingFlag is shared between the loaders and that handler, so
 * the dependency rules are skipped while a stored set is applied. The constructor collapses rows
 * the current options do not allow before it stripes the remaining rows.
 */
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.Common;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts
{
	/// <summary>
	/// UserLevelControl.xaml の相互作用ロジック
	/// </summary>
	public partial class UserLevelControl : Grid
	{
		/// <summary>選択ユーザーレベルを管理します。</summary>
		public static readonly DependencyProperty LevelProperty = DependencyProperty.Register(
			nameof(Level), typeof(Level), typeof(UserLevelControl), new PropertyMetadata(Level.LV0));

		/// <summary>選択ユーザーレベル</summary>
		public Level Level
		{
			get
			{
				// The CLR wrappers only forward to GetValue and SetValue; WPF bindings, styles and
				// XAML set dependency properties through the property system directly, so logic
				// added to these accessors would not run in those cases.
				return (Level)this.GetValue(LevelProperty);
			}

			set
			{
				this.SetValue(LevelProperty, value);
			}
		}

		/// <summary>レベル表示カラム幅を管理します。</summary>
		public static readonly DependencyProperty TextColumnWidthProperty =
			DependencyProperty.Register(nameof(TextColumnWidth), typeof(GridLength), typeof(UserLevelControl),
				new PropertyMetadata(default(GridLength)));

		/// <summary>レベル表示カラム幅</summary>
		public GridLength TextColumnWidth
		{
			get
			{
				return (GridLength)this.GetValue(TextColumnWidthProperty);
			}

			set
			{
				this.SetValue(TextColumnWidthProperty, value);
			}
		}

		/// <summary>基準設定エリア表示切替を管理します。</summary>
		public static readonly DependencyProperty SettingReferenceVisibilityProperty =
			DependencyProperty.Register(nameof(SettingReferenceVisibility), typeof(Visibility), typeof(UserLevelControl),
				new PropertyMetadata(Visibility.Visible));

		/// <summary>基準設定エリア表示切替</summary>
		public Visibility SettingReferenceVisibility
		{
			get
			{
				return (Visibility)this.GetValue(SettingReferenceVisibilityProperty);
			}

			set
			{
				this.SetValue(SettingReferenceVisibilityProperty, value);
			}
		}

		/// <summary>ユーザーレベル初期状態を管理します。</summary>
		private bool _levelInitSettingFlag;

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:初期値
		/// </summary>
		public const string CATEGORY_TYPE_DEFAULT = "default";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:基準設定
		/// </summary>
		public const string CATEGORY_TYPE_SETTING_REF = "referSetting";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:カメラ操作ツール
		/// </summary>
		public const string CATEGORY_TYPE_CONTROL = "control";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:ダウンロード
		/// </summary>
		public const string CATEGORY_TYPE_DOWNLOAD = "download";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:レコーダ(再生)
		/// </summary>
		public const string CATEGORY_TYPE_PLAY = "play";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:レコーダ(ファイル変換)
		/// </summary>
		public const string CATEGORY_TYPE_FILE_CONV = "fileconversion";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:アラーム(履歴の参照)
		/// </summary>
		public const string CATEGORY_TYPE_ALARMLOG = "alarmLog";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:アラーム(履歴の削除)
		/// </summary>
		public const string CATEGORY_TYPE_ALARMLOG_DEL = "alarmLogDelete";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:ハードウェア故障履歴
		/// </summary>
		public const string CATEGORY_TYPE_HARDWAREERRORLOG = "hardwareErrorLog";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:ネットワーク故障履歴
		/// </summary>
		public const string CATEGORY_TYPE_NETWORKERRORLOG = "networkErrorLog";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:アラームリセット
		/// </summary>
		public const string CATEGORY_TYPE_ALARMRESET = "alarmReset";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:レコーダ(臨時録画)
		/// </summary>
		public const string CATEGORY_TYPE_MANUALRECORDING = "manualRecording";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:印刷ワンショット
		/// </summary>
		public const string CATEGORY_TYPE_PRINT = "print";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:プリセット登録ツール
		/// </summary>
		public const string CATEGORY_TYPE_PRESET = "preset";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:音声再生
		/// </summary>
		public const string CATEGORY_TYPE_AUDIO = "audio";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:SDメモリーカード操作ツール
		/// </summary>
		public const string CATEGORY_TYPE_SD = "sdMemoryCardOperation";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:フェイス認証操作
		/// </summary>
		public const string CATEGORY_TYPE_FACEOPERATION = "faceOperation";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:顔登録
		/// </summary>
		public const string CATEGORY_TYPE_FACE_REG = "faceRegistration";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:顔認証アラーム削除
		/// </summary>
		public const string CATEGORY_TYPE_FACE_ALARM_DEL = "faceAlarmDelete";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:顔認証アラームログ出力
		/// </summary>
		public const string CATEGORY_TYPE_FACE_ALARM_OUTPUT = "faceAlarmFileOutput";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:顔認証アラームメール送信
		/// </summary>
		public const string CATEGORY_TYPE_FACE_ALARM_MAIL = "faceAlarmSendMail";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:AIプライバシーガード
		/// </summary>
		public const string CATEGORY_TYPE_AI_PRIVACY_GUARD = "aiPrivacyGuard";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:抽出オーディオ設定ツール
		/// </summary>
		public const string CATEGORY_TYPE_EXTRACTIONAUDIO = "extractionAudio";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:見え方向上
		/// </summary>
		public const string CATEGORY_TYPE_VISIBILITY_ENHANCEMENT = "visibilityEnhancement";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:POS検索
		/// </summary>
		public const string CATEGORY_TYPE_POS = "posSearch";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:映像R&H
		/// </summary>
		public const string CATEGORY_TYPE_PC_MOR = "pcMor";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:特定人物検索処理
		/// </summary>
		public const string CATEGORY_TYPE_KNOWWHO = "particularPersonSearch";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:特定人物検索画面出力
		/// </summary>
		public const string CATEGORY_TYPE_KNOWWHO_HTML = "particularPersonOutputHTML";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:プリセット名称設定
		/// </summary>
		public const string CATEGORY_TYPE_SET_PRESET_NAME = "setPresetName";

		/// <summary>
		/// ユーザーレベルのカテゴリータイプ:補助名称設定
		/// </summary>
		public const string CATEGORY_TYPE_SET_AUX_NAME = "setAuxName";
        /// <summary>
        /// ユーザーレベルのカテゴリータイプ:顔検出範囲設定
        /// </summary>
        public const string CATEGORY_TYPE_FACE_AREA = "faceAreaRegistration";

        /// <summary>
        /// UserLevelControlクラスのコンストラクタ
        /// </summary>
        public UserLevelControl()
		{
			// InitializeComponent must run first because every later step reads named elements
			// that it creates, such as the area grids and check boxes.
			InitializeComponent();
			// Rows are collapsed here before SetBackground runs, because SetBackground stripes
			// only visible rows; reversing the two calls would count hidden rows and break the
			// alternation.
			SetLicenceState();
			SetBackground();
		}

		/// <summary>
		/// 映像R&H/アラームリセット/再生/ファイル変換/ダウンロード/音声再生/臨時録画/プリセット/SD操作ツール/カメラ操作ツール/アラームログ/フェイス認証/AIプライバシー/プリセット名称/補助名称/抽出オーディオ/見え方設定/POS/特定人物検索/映像R&H CheckChanged処理
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">イベント</param>
		private void LevelSetting_CheckChanged(object sender, RoutedEventArgs e)
		{
			// 初期状態変更は処理を行わない
			if (_levelInitSettingFlag)
			{
				// The flag is raised only by SetUserLevel and SetUserLevelZero, so a stored set is
				// applied exactly as stored. For example, a set holding "posSearch" without
				// "download" loads with POS ticked and Download left unticked instead of being
				// corrected.
				return;
			}

			// Senders that are not check boxes are ignored. The ON and OFF tests below are two
			// separate ifs on IsChecked, so an indeterminate (null) state matches neither and no
			// cascade runs.
			CheckBox currentCheckBox = sender as CheckBox;
			if (currentCheckBox != null)
			{
				// ON設定
				if (currentCheckBox.IsChecked == true)
				{
					// 臨時録画チェックON→再生もON
					if (currentCheckBox == ManualRec)
					{
						// The ON rules only tick prerequisites and never clear anything. Each ON
						// rule "A needs B" has a mirrored OFF rule "B cleared clears A" further
						// down, so a change to one table needs the matching change in the other to
						// keep the pair consistent.
						RecorderControl.IsChecked = true;
					}
					// ファイル変換チェックON→ダウンロードもON
					else if (currentCheckBox == FileConversion)
					{
						Download.IsChecked = true;
					}
					// プリセットチェックON→カメラ操作ツールもON
					else if (currentCheckBox == PresetRegist)
					{
						CameraControl.IsChecked = true;
					}
					//SD操作ツールチェックON→カメラ操作ツールもON
					else if (currentCheckBox == SDMemoryControl)
					{
						CameraControl.IsChecked = true;
					}
					//抽出オーディオ設定チェックON→再生もON、カメラ操作ツールもON	
					else if (currentCheckBox == ExtractionAudioSetting)
					{
						// Extraction audio has two prerequisites, and it is cleared if either
						// RecorderControl or CameraControl is later unticked.
						RecorderControl.IsChecked = true;
						CameraControl.IsChecked = true;
					}
					//アラームログ履歴削除チェックON→アラームログも表示
					else if (currentCheckBox == AlarmLogDelete)
					{
						AlarmLogRefernce.IsChecked = true;
					}
					//顔認証登録チェックON→フェイス認証関連操作もON
					else if (currentCheckBox == FaceInformationRegist)
					{
						FaceAlarmAndFaceSearch.IsChecked = true;
					}
					//顔認証アラームログ出力チェックON→フェイス認証関連操作もON
					else if (currentCheckBox == FaceAlarmResultOutput)
					{
						FaceAlarmAndFaceSearch.IsChecked = true;
					}
					//POS操作チェックON→（再生もON、ダウンロードもON、印刷ワンショットもON）
					else if (currentCheckBox == POS)
					{
						// POS needs three prerequisites. Unticking any of RecorderControl,
						// Download or PrintAndOneShot clears POS below.
						RecorderControl.IsChecked = true;
						Download.IsChecked = true;
						PrintAndOneShot.IsChecked = true;
					}
				}

				// OFF設定
				if (currentCheckBox.IsChecked == false)
				{

					// 再生OFF→臨時録画もOFF、抽出オーディオ設定もOFF、POSもOFF
					if (currentCheckBox == RecorderControl)
					{
						// Each OFF branch clears every box whose ON rule names the unticked box as
						// a prerequisite. For example, unticking RecorderControl removes
						// ManualRec, ExtractionAudioSetting and POS, since each of them ticks
						// RecorderControl when switched on.
						ManualRec.IsChecked = false;
						ExtractionAudioSetting.IsChecked = false;
						POS.IsChecked = false;
					}
					// ダウンロードOFF→ファイル変換もOFF、POSもOFF
					else if (currentCheckBox == Download)
					{
						FileConversion.IsChecked = false;
						POS.IsChecked = false;
					}
					// カメラ操作ツールOFF→プリセットもOFF、SD操作、抽出オーディオ設定もOFF
					else if (currentCheckBox == CameraControl)
					{
						// CameraControl is the shared prerequisite of preset registration, SD card
						// operation and extraction audio, so all three go with it.
						PresetRegist.IsChecked = false;
						SDMemoryControl.IsChecked = false;
						ExtractionAudioSetting.IsChecked = false;
					}
					//アラームログ表示OFF→アラームログ履歴削除もOFF
					else if (currentCheckBox == AlarmLogRefernce)
					{
						AlarmLogDelete.IsChecked = false;
					}
					//フェイス認証操作OFF→顔認証登録もOFFに
					else if (currentCheckBox == FaceAlarmAndFaceSearch)
					{
						// Both face sub-options tick FaceAlarmAndFaceSearch when switched on, so
						// both are cleared when it goes off. FaceAlarmDelete and FaceAlarmMail
						// have no link to it.
						FaceInformationRegist.IsChecked = false;
						//フェイス認証操作OFF→顔認証アラームログ出力もOFF
						FaceAlarmResultOutput.IsChecked = false;
					}
					//印刷ワンショットOFF→POSもOFF
					else if (currentCheckBox == PrintAndOneShot)
					{
						POS.IsChecked = false;
					}
				}
			}
		}

		/// <summary>
		/// 設定されているユーザーレベル情報を取得する
		/// </summary>
		/// <return>ユーザーレベル情報</return>
		public LevelSettingModel GetUserLevel()
		{
			// Builds a fresh model on each call. "default" is always the first entry, and the
			// others follow in the fixed order of the checks below. GetValueOrDefault treats an
			// indeterminate box as unticked. Boxes inside collapsed areas still count if they are
			// ticked. Example: with only Download and FileConversion ticked, the result is
			// "default", "download", "fileconversion".
			LevelSettingModel tempModel = new LevelSettingModel();

			// デフォルトユーザーレベルを代入
			tempModel.CategoryCollection.Add(CATEGORY_TYPE_DEFAULT);

			// 基準設定一覧
			if (ReferenceSetting.IsChecked.GetValueOrDefault())
			{
				// The reference setting box has no dependency rule in the handler, so it is
				// reported exactly as ticked.
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_SETTING_REF);
			}

			// カメラ操作ツール一覧
			if (CameraControl.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_CONTROL);
			}

			// ダウンロード一覧
			if (Download.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_DOWNLOAD);
			}

			// 再生一覧
			if (RecorderControl.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_PLAY);
			}

			// ファイル変換一覧
			if (FileConversion.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_FILE_CONV);
			}

			// アラーム履歴一覧
			if (AlarmLogRefernce.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_ALARMLOG);
			}

			// アラーム履歴編一覧
			if (AlarmLogDelete.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_ALARMLOG_DEL);
			}

			// ハードウェア障害履歴一覧
			if (HardwareErrorLogRefernce.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_HARDWAREERRORLOG);
			}

			// ネットワーク障害履歴一覧
			if (NetwokErrorLogReference.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_NETWORKERRORLOG);
			}

			// アラームリセット一覧
			if (AlarmReset.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_ALARMRESET);
			}

			// 臨時録画一覧
			if (ManualRec.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_MANUALRECORDING);
			}

			// 印刷ワンショット一覧
			if (PrintAndOneShot.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_PRINT);
			}

			// プリセット登録ツール一覧
			if (PresetRegist.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_PRESET);
			}

			// 音声再生一覧
			if (Audio.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_AUDIO);
			}

			// SDメモリーカード操作ツール
			if (SDMemoryControl.IsChecked.GetValueOrDefault())
			{
				tempModel.CategoryCollection.Add(CATEGORY_TYPE_SD);
			}
            // フェィス認証操作一覧
            if (FaceAlarmAndFaceSearch.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_FACEOPERATION);
            }
            // 顔登録一覧
            if (FaceInformationRegist.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_FACE_REG);
            }
            // 顔認証アラーム削除一覧
            if (FaceAlarmDelete.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_FACE_ALARM_DEL);
            }
            // 顔認証アラーム出力一覧
            if (FaceAlarmResultOutput.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_FACE_ALARM_OUTPUT);
            }
            // 顔認証アラームメール送信一覧
            if (FaceAlarmMail.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_FACE_ALARM_MAIL);
            }
            // AIプライバシーガード操作一覧
            if (AIPrivacyGuard.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_AI_PRIVACY_GUARD);
            }
            // 抽出オーディオ設定ツール一覧
            if (ExtractionAudioSetting.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_EXTRACTIONAUDIO);
            }
            // 見え方向上一覧
            if (VisibilityEnhancementSetting.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_VISIBILITY_ENHANCEMENT);
            }
            // POS操作一覧
            if (POS.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_POS);
            }
            // 映像R&H一覧
            if (MOR.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_PC_MOR);
            }
            // 特定人物検索処理一覧
            if (KnowWhoSearch.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_KNOWWHO);
            }
            // 特定人物検索画面出力一覧
            if (KnowWhoSearchOutput.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_KNOWWHO_HTML);
            }
            // プリセット名称設定一覧
            if (PresetNameControl.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_SET_PRESET_NAME);
            }
            // 補助名称設定一覧
            if (AuxNameControl.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_SET_AUX_NAME);
            }
            // 顔検出範囲設定一覧
            if (FaceArea.IsChecked.GetValueOrDefault())
            {
                tempModel.CategoryCollection.Add(CATEGORY_TYPE_FACE_AREA);
            }


            // Every string added here has a matching case in SetUserLevel, and "default" falls
            // through to its default branch, so a model produced here can be fed back to
            // SetUserLevel to restore the same ticks.
            return tempModel;
		}

		/// <summary>
		/// 指定されたユーザーレベル情報を設定する
		/// </summary>
		/// <param name="levelInfo">ユーザーレベル情報</param>
		public void SetUserLevel(LevelSettingModel levelInfo)
		{
			// 初期状態フラグを有効にする
			_levelInitSettingFlag = true;

			// 指定されたカテゴリタイプを設定する
			foreach (string category in levelInfo.CategoryCollection)
			{
				// Matching is exact and case-sensitive against the constants. "default", unknown
				// strings and repeated entries change nothing. The method only ticks boxes and
				// never unticks them, so boxes not named in the collection keep whatever state
				// they already had.
				switch (category)
				{
						// 基準設定
					case CATEGORY_TYPE_SETTING_REF:
						ReferenceSetting.IsChecked = true;
						break;

						// カメラ操作ツール
					case CATEGORY_TYPE_CONTROL:
						CameraControl.IsChecked = true;
						break;

						// ダウンロード
					case CATEGORY_TYPE_DOWNLOAD:
						Download.IsChecked = true;
						break;

						// レコーダ（再生）
					case CATEGORY_TYPE_PLAY:
						RecorderControl.IsChecked = true;
						break;

						// レコーダ（ファイル変換）
					case CATEGORY_TYPE_FILE_CONV:
						FileConversion.IsChecked = true;
						break;

						// アラーム（履歴の参照）
					case CATEGORY_TYPE_ALARMLOG:
						AlarmLogRefernce.IsChecked = true;
						break;

						// アラーム（履歴編集）
					case CATEGORY_TYPE_ALARMLOG_DEL:
						AlarmLogDelete.IsChecked = true;
						break;

						// ハードウェア障害履歴
					case CATEGORY_TYPE_HARDWAREERRORLOG:
						HardwareErrorLogRefernce.IsChecked = true;
						break;

						// ネットワーク障害履歴
					case CATEGORY_TYPE_NETWORKERRORLOG:
						NetwokErrorLogReference.IsChecked = true;
						break;

						// アラームリセット
					case CATEGORY_TYPE_ALARMRESET:
						AlarmReset.IsChecked = true;
						break;

						// 臨時録画
					case CATEGORY_TYPE_MANUALRECORDING:
						ManualRec.IsChecked = true;
						break;

						// 印刷ワンショット
					case CATEGORY_TYPE_PRINT:
						PrintAndOneShot.IsChecked = true;
						break;

						// プリセット登録ツール
					case CATEGORY_TYPE_PRESET:
						PresetRegist.IsChecked = true;
						break;

						// 音声再生
					case CATEGORY_TYPE_AUDIO:
						Audio.IsChecked = true;
						break;

						// SDメモリーカード操作ツール
					case CATEGORY_TYPE_SD:
						SDMemoryControl.IsChecked = true;
						break;
						// フェイス認証操作
					case CATEGORY_TYPE_FACEOPERATION:
						FaceAlarmAndFaceSearch.IsChecked = true;
						break;
						// 顔登録
					case CATEGORY_TYPE_FACE_REG:
						FaceInformationRegist.IsChecked = true;
						break;
						// 顔認証アラーム削除
					case CATEGORY_TYPE_FACE_ALARM_DEL:
						FaceAlarmDelete.IsChecked = true;
						break;
						// 顔認証アラームログ出力
					case CATEGORY_TYPE_FACE_ALARM_OUTPUT:
						FaceAlarmResultOutput.IsChecked = true;
						break;
						// 顔認証アラームメール送信
					case CATEGORY_TYPE_FACE_ALARM_MAIL:
						FaceAlarmMail.IsChecked = true;
						break;
						// AIプライバシーガード
					case CATEGORY_TYPE_AI_PRIVACY_GUARD:
						AIPrivacyGuard.IsChecked = true;
						break;
						// 抽出オーディオ設定ツール
					case CATEGORY_TYPE_EXTRACTIONAUDIO:
						ExtractionAudioSetting.IsChecked = true;
						break;
						// 見え方向上
					case CATEGORY_TYPE_VISIBILITY_ENHANCEMENT:
						VisibilityEnhancementSetting.IsChecked = true;
						break;

						// POS操作
					case CATEGORY_TYPE_POS:
						POS.IsChecked = true;
						break;

						// 映像R&H
					case CATEGORY_TYPE_PC_MOR:
						MOR.IsChecked = true;
						break;
						// 特定人物検索処理
					case CATEGORY_TYPE_KNOWWHO:
						KnowWhoSearch.IsChecked = true;
						break;
						// 特定人物検索画面出力
					case CATEGORY_TYPE_KNOWWHO_HTML:
						KnowWhoSearchOutput.IsChecked = true;
						break;
						// プリセット名称設定
					case CATEGORY_TYPE_SET_PRESET_NAME:
						PresetNameControl.IsChecked = true;
						break;
						// 補助名称設定
					case CATEGORY_TYPE_SET_AUX_NAME:
						AuxNameControl.IsChecked = true;
						break;
                        // 顔検出範囲設定
                    case CATEGORY_TYPE_FACE_AREA:
                        FaceArea.IsChecked = true;
                        break;
                    // Both the always-present "default" entry and any string this control does not
                    // know end up here.
                    default:
						break;
				}
			}

			// 初期状態フラグを無効にする
			_levelInitSettingFlag = false;
		}

		/// <summary>
		/// ユーザーレベル0情報を設定する
		/// </summary>
		public void SetUserLevelZero()
		{
			// 初期状態フラグを有効にする
			_levelInitSettingFlag = true;

			// ユーザーレベル設定一覧
			ReferenceSetting.IsChecked = true;
			// Every box read by GetUserLevel is ticked here, including boxes in areas that
			// SetLicenceState collapsed, so a later GetUserLevel reports every category, hidden
			// ones included. With the flag raised no cascade runs, and since all boxes end up
			// ticked the dependency rules would not change the result anyway.
			CameraControl.IsChecked = true;
			Download.IsChecked = true;
			RecorderControl.IsChecked = true;
			FileConversion.IsChecked = true;
			AlarmLogRefernce.IsChecked = true;
			AlarmLogDelete.IsChecked = true;
			HardwareErrorLogRefernce.IsChecked = true;
			NetwokErrorLogReference.IsChecked = true;
			AlarmReset.IsChecked = true;
			ManualRec.IsChecked = true;
			PrintAndOneShot.IsChecked = true;
			PresetRegist.IsChecked = true;
			Audio.IsChecked = true;
			SDMemoryControl.IsChecked = true;
			FaceAlarmAndFaceSearch.IsChecked = true;
			FaceInformationRegist.IsChecked = true;
			FaceAlarmDelete.IsChecked = true;
			FaceAlarmResultOutput.IsChecked = true;
			FaceAlarmMail.IsChecked = true;
			AIPrivacyGuard.IsChecked = true;
			ExtractionAudioSetting.IsChecked = true;
			VisibilityEnhancementSetting.IsChecked = true;
			POS.IsChecked = true;
			MOR.IsChecked = true;
			KnowWhoSearch.IsChecked = true;
			KnowWhoSearchOutput.IsChecked = true;
			PresetNameControl.IsChecked = true;
            AuxNameControl.IsChecked = true;
            FaceArea.IsChecked = true;
            // 初期状態フラグを無効にする
            _levelInitSettingFlag = false;
		}
		/// <summary>
		/// ライセンスに応じて各操作エリアのVisibilityを設定する
		/// </summary>
		private void SetLicenceState()
		{
			// アラーム履歴編集
			if ((!ConstantManager.OptionList.Contains(OptionFunction.AL)) &&
				(!ConstantManager.OptionList.Contains(OptionFunction.AD)) &&
				(ConstantManager.Instance.GetAsInt("Reporting") != 1)
			)
			{
				// The area is hidden only when all three tests hold: neither the AL nor the AD
				// option is present and the "Reporting" setting is not 1. Any one of them keeps it
				// visible.
				AlarmLogDeleteArea.Visibility = Visibility.Collapsed;
			}

			//ライセンスがAN、A1、A2またはENではない場合（フェイス関連一式）
			if (!ConstantManager.OptionList.Contains(OptionFunction.AN))
			{
				// Without the AN option, the whole face group is collapsed, including the face
				// detection range area. Face alarm mail is handled separately below because it has
				// an extra setting check.
				FaceInformationRegistArea.Visibility = Visibility.Collapsed;
				FaceAlarmAndFaceSearchArea.Visibility = Visibility.Collapsed;
				FaceAlarmDeleteArea.Visibility = Visibility.Collapsed;
				FaceAlarmResultOutputArea.Visibility = Visibility.Collapsed;
				FaceAreaSetArea.Visibility = Visibility.Collapsed;
			}
			// ライセンスがAN、A1、A2またはENではない場合、またはメール機能がOFFの場合
			if (!ConstantManager.OptionList.Contains(OptionFunction.AN) || ConstantManager.Instance.GetAsInt("FaceAlarmSendMail") == 0)
			{
				// The mail row needs both the AN option and a "FaceAlarmSendMail" setting other
				// than 0; a value of 0 hides it even when AN is present.
				FaceAlarmMailArea.Visibility = Visibility.Collapsed;
			}
			// ライセンスがV4、V5またはENではない場合（寒冷地向け機能）
			if (!ConstantManager.OptionList.Contains(OptionFunction.EN))
			{
				VisibilityEnhancementSettingArea.Visibility = Visibility.Collapsed;
			}
			// ライセンスがPOSではない場合(POS機能)
			if (!ConstantManager.OptionList.Contains(OptionFunction.PO))
			{
				POSArea.Visibility = Visibility.Collapsed;
			}
			// 特定人物情報サーバがインストールされていない、ライセンスがANまたはENではない場合
			if (!CheckParticularPersonServer() ||
				!ConstantManager.OptionList.Contains(OptionFunction.AN))
			{
				// The || evaluates the server check first, so the remote equipment query in
				// CheckParticularPersonServer runs on every construction, and the AN test is
				// reached only when that query finds a server.
				KnowWhoSearchArea.Visibility = Visibility.Collapsed;
				KnowWhoSearchOutputArea.Visibility = Visibility.Collapsed;
			}
			//ARKの時は非表示
			if (ConstantManager.Lineup == ConstantManager.LineupType.ARK)
			{
				ExtractionAudioSettingArea.Visibility = Visibility.Collapsed;
			}
			//ライセンスが映像R&Hではない場合(映像R&H機能)、またはARKの場合
			if (!ConstantManager.OptionList.Contains(OptionFunction.MR) || ConstantManager.Lineup == ConstantManager.LineupType.ARK)
			{
				// Without the MR option, or on the ARK lineup, the row is collapsed; either
				// condition alone is enough.
				MORArea.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// エリアの背景色を規定の交互に表します。
		/// </summary>
		private void SetBackground()
		{
			// rowCount counts only the rows that pass the filter below, so the stripes follow what
			// is actually shown. Example: with visible rows A and B, a collapsed row C, then a
			// visible row D, A is transparent, B gets the area brush and D is transparent again.
			int rowCount = 0;
			foreach (var child in this.Children)
			{
				// Only direct Grid children are striped; LevelTextArea and any collapsed or hidden
				// area are skipped and do not advance the count.
				if (child is Grid grid && LevelTextArea != grid && grid.Visibility == Visibility.Visible)
				{
					if (rowCount % 2 == 0)
					{
						grid.Background = System.Windows.Media.Brushes.Transparent;
					}
					else
					{
						// The "as" cast gives null if the resource is missing or is not a Brush,
						// which leaves that row with no background.
						grid.Background = ResourceAssistant.GetResources("ASMAreaBackgroundBrush") as System.Windows.Media.Brush;
					}

					rowCount++;
				}
			}
		}

		/// <summary>
		/// 特定人物情報サーバが稼働しているか
		/// </summary>
		private bool CheckParticularPersonServer()
		{
			// The result is true as soon as one equipment entry reports a non-zero
			// ParticularPersonServerInfo, and false when the list is empty or none does.
			var ret = false;

			var equipmentInfoCollection = new Collection<EquipmentModel>();
			ServerNodeInfoData serverInfo = null;

			// 全機器情報取得
			ASDBRemoteObjectWrapper.GetEquipmentInfoList(4, ref equipmentInfoCollection);

			if (equipmentInfoCollection.Count > 0)
			{
				foreach (var equipment in equipmentInfoCollection)
				{
					// A foreach iteration variable cannot be passed by ref, so the equipment is
					// copied into a local before the call.
					EquipmentModel tempEquipment = equipment;

					//FM情報の取得
					ASDBRemoteObjectWrapper.GetFMServerCameraInfo(ref tempEquipment, ref serverInfo);

					// serverInfo starts as null and is read here after the call, so this line
					// depends on GetFMServerCameraInfo assigning it through the ref parameter for
					// each equipment.
					if (serverInfo.ParticularPersonServerInfo != 0)
					{
						ret = true;
						break;
					}
				}
			}

			// The loop breaks at the first match, so later equipment entries are not queried once
			// a server has been found.
			return ret;
		}


	}
}
