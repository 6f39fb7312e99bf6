/*
 * A modal dialog edits one camera's recording program: live, manual, schedule, pre and post event
 * rates, pre and post times, live and recording audio, and SD memory backup. Load fills each combo
 * from the recorder's option lists for the camera's compression, selects the stored values, and
 * copies them into m_valSchRec. Change handlers keep three enabling rules linked. Rate and SD
 * changes decide whether the audio radios can be used, audio changes decide whether the SD combo
 * can be used, and a forced SD reset feeds back into the audio rules. Save refreshes m_valSchRec
 * from the controls, runs the PropRec checks in screen order, then copies the remaining values
 * into ProgramInfo and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcDocument;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400 {
	/// <summary>
	/// Dialog that edits one camera's recording program. The caller sets CamIndex and ProgramInfo
	/// before showing it; Save writes the accepted values back into that same ProgramSetInfo object
	/// and closes with OK.
	/// </summary>
	public class SchProgramEditForm : CommonForm
	{
		#region コンストラクタ／デストラクタ
		/// <summary>
		/// Event handlers are attached here, before Load assigns initial values. Every value set
		/// during Load therefore goes through the same enabling rules as a user change.
		/// </summary>
		public SchProgramEditForm() {
			// Creates the controls and wires the live rate and SD combos, both buttons and Load.
			// It must run first, because every statement below dereferences controls it creates.
			this.InitializeComponent();

			// ワード登録
			// ラベル↓
			this.labelLiveRate.Text       = MainApp.WordCtrl.GetWord( (int)WordIds.LiveRate );		// 2241023 ライブ配信
			// Each label's designer text is replaced by the WordCtrl entry for its WordIds value.
			this.labelLiveAudio.Text      = MainApp.WordCtrl.GetWord( (int)WordIds.LiveAudio );		// 2241024 音声
			this.labelManRec.Text	      = MainApp.WordCtrl.GetWord( (int)WordIds.ManRec );		// 2241025 マニュアル録画
			this.labelSchRec.Text	      = MainApp.WordCtrl.GetWord( (int)WordIds.SchRec );		// 2241026 スケジュール録画
			this.labelPreRecRate.Text     = MainApp.WordCtrl.GetWord( (int)WordIds.PreRecRate );	// 2241027 プレ録画レート
			this.labelPreRecTime.Text     = MainApp.WordCtrl.GetWord( (int)WordIds.PreRecTime );	// 2241028 プレ録画時間
			this.labelPostRecRate.Text    = MainApp.WordCtrl.GetWord( (int)WordIds.PostRecRate );	// 2241029 ポスト 録画レート
			this.labelPostRecTime.Text    = MainApp.WordCtrl.GetWord( (int)WordIds.PostRecTime );	// 2241030 ポスト録画時間
			this.labelRecAudio.Text       = MainApp.WordCtrl.GetWord( (int)WordIds.RecAudio );		// 2241031 録音
			this.labelSdRec.Text          = MainApp.WordCtrl.GetWord( (int)WordIds.SdRec );			// 2241032 SDメモリーバックアップ

			// ボタン↓
			this.btnSave.Text			  = MainApp.WordCtrl.GetWord( (int)WordIds.Save );			// 3000003 設定保存
			this.btnCancel.Text			  = MainApp.WordCtrl.GetWord( (int)WordIds.Cancel );		// 110200041 キャンセル

			// ラジオボタン
			this.radioLiveAudioOn.Text	    = MainApp.PropRec.GetString( PropRecInfo.PropKind.Mic, (int)PropRecND400.eMicOnOff.On );		// 133 On
			// The radio captions come from PropRec option strings rather than the word table, so
			// they match the On and Off wording of the Mic and ProgramAudio settings.
			this.radioLiveAudioOff.Text	    = MainApp.PropRec.GetString( PropRecInfo.PropKind.Mic, (int)PropRecND400.eMicOnOff.Off );		// 133 Off
			this.radioRecAudioOn.Text	    = MainApp.PropRec.GetString( PropRecInfo.PropKind.ProgramAudio, (int)PropRecND400.eProgramAudio.On );	// 144 On
			this.radioRecAudioOff.Text	    = MainApp.PropRec.GetString( PropRecInfo.PropKind.ProgramAudio, (int)PropRecND400.eProgramAudio.Off );	// 144 Off

			// コンボボックスイベント登録
			this.comboManRec.SelectedIndexChanged	+= new System.EventHandler(this.RecRates_SelectedIndexChanged);
			// Only the four recording rates share this handler. The two time combos get no
			// handler, and UpdateSchRecIO copies no time into m_valSchRec, so times never feed the
			// audio rules.
			this.comboSchRec.SelectedIndexChanged	+= new System.EventHandler(this.RecRates_SelectedIndexChanged);
			this.comboPreRecRate.SelectedIndexChanged	+= new System.EventHandler(this.RecRates_SelectedIndexChanged);
			this.comboPostRecRate.SelectedIndexChanged	+= new System.EventHandler(this.RecRates_SelectedIndexChanged);

			// ラジオボタンイベント登録(ライブ)
			this.radioLiveAudioOn.CheckedChanged	+= new System.EventHandler(this.Audio_CheckedChanged);
			// Both buttons of a group raise CheckedChanged when the selection moves, so one toggle
			// runs CtrlEnableSdBackup twice with the same final state.
			this.radioLiveAudioOff.CheckedChanged	+= new System.EventHandler(this.Audio_CheckedChanged);

			// ラジオボタンイベント登録(録画)
			this.radioRecAudioOn.CheckedChanged		+= new System.EventHandler(this.Audio_CheckedChanged);
			// These are subscribed after InitializeComponent sets On as checked, so that designer
			// default raises no handler.
			this.radioRecAudioOff.CheckedChanged	+= new System.EventHandler(this.Audio_CheckedChanged);

			// スケジュール録画設定情報
			this.m_valSchRec				= new SchRecIO();
		}
		#endregion


		#region プロパティ
		/// <summary>
		/// カメラ№
		/// </summary>
		public int CamIndex {
			// No range check is made here. The value appears in the title plus 1 and is passed to
			// CheckValue for the Mic, ProgramAudio and SD checks.
			get {return this.m_camIndex;}
			set {this.m_camIndex = value;}
		}

		/// <summary>
		/// プログラム情報
		/// </summary>
		public ProgramSetInfo ProgramInfo {
			// Load dereferences this object without a null test, so it must be set before the form
			// is shown.
			get {return this.m_program;}
			set {this.m_program = value;}
		}
		#endregion


		#region 内部定義
		/// <summary>
		/// 単語番号
		/// </summary>
		protected enum WordIds {
			/// <summary>
			/// Word ids passed to WordCtrl.GetWord for the label and button texts.
			/// </summary>
			Dummy			  = 0,
			/// <summary>
			/// The label ids run 2241023 to 2241032, one per row from live rate down to SD backup,
			/// in the same order as the panels on screen.
			/// </summary>
			LiveRate		  = 2241023,
			LiveAudio		  = 2241024,
			ManRec			  = 2241025,
			SchRec			  = 2241026,
			PreRecRate		  = 2241027,
			PreRecTime		  = 2241028,
			PostRecRate		  = 2241029,
			PostRecTime		  = 2241030,
			RecAudio		  = 2241031,
			SdRec			  = 2241032,

			Save			  = 3000003,
			Cancel			  = 110200041,
		}
		#endregion


		#region フィールド変数
		/// <summary>
		/// Zero-based camera index. The title shows it plus 1.
		/// </summary>
		protected int				m_camIndex;			// カメラ№
		/// <summary>
		/// The caller's object. Load reads it and Save writes it, but CamModel and CamCompress are
		/// only read, so the option lists and rules stay fixed for one showing.
		/// </summary>
		protected ProgramSetInfo	m_program;			// プログラム情報
		/// <summary>
		/// Despite its name, this holds the on-screen values after any rate change, SD change or
		/// Save, because UpdateSchRecIO overwrites it in place. It is passed whole to CheckValue
		/// and IsSettableProgramAudio.
		/// </summary>
		protected SchRecIO			m_valSchRec;		// 編集前スケジュール設定情報

		#endregion


		#region イベントプロシージャ
		/// <summary>
		/// フォームロード
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SchProgramEditForm_Load( object sender, EventArgs e ) {
			// フォームタイトル
			this.Text = string.Format( "No.{0}  {1}  {2}", m_camIndex + 1,
				MainApp.PropRec.GetString( PropRecInfo.PropKind.CamModel, m_program.CamModel ),
				MainApp.PropRec.GetString( PropRecInfo.PropKind.CamCompress, m_program.CamCompress ) );

			// The same array is reused through ref, and each GetOption call replaces it with the
			// options for the next kind.
			int[]	propOpt = null;
			// Each section sets propKind before both GetOption and GetString, so an option value
			// and its display text come from the same kind.
			int		propKind = 0;

			// ライブ配信
			propKind = PropRecInfo.PropKind.LiveRate;
			// Rate options are looked up for the camera's CamCompress, so cameras with different
			// compression get different lists.
			MainApp.PropRec.GetOption( propKind, m_program.CamCompress, ref propOpt );
			// Each entry pairs an internal value with its display string, so SetInternalVal and
			// GetInternalVal work with device values rather than list indexes.
			for( int i = 0; i < propOpt.Length; i++ ) this.comboLiveRate.Add( propOpt[i], MainApp.PropRec.GetString( propKind, propOpt[i] ) );

			// マニュアル録画
			propKind = PropRecInfo.PropKind.ManualRate;
			MainApp.PropRec.GetOption( propKind, m_program.CamCompress, ref propOpt );
			for( int i = 0; i < propOpt.Length; i++ ) this.comboManRec.Add( propOpt[i], MainApp.PropRec.GetString( propKind, propOpt[i] ) );

			// スケジュール録画
			propKind = PropRecInfo.PropKind.ScheduleRate;
			MainApp.PropRec.GetOption( propKind, m_program.CamCompress, ref propOpt );
			for( int i = 0; i < propOpt.Length; i++ ) this.comboSchRec.Add( propOpt[i], MainApp.PropRec.GetString( propKind, propOpt[i] ) );

			// プレ録画レート
			propKind = PropRecInfo.PropKind.EventPreRate;
			MainApp.PropRec.GetOption( propKind, m_program.CamCompress, ref propOpt );
			for( int i = 0; i < propOpt.Length; i++ )
				this.comboPreRecRate.Add( propOpt[i], MainApp.PropRec.GetString( propKind, propOpt[i] ) );

			// プレ録画時間
			propKind = PropRecInfo.PropKind.EventPreTime;
			// The pre and post time options do not depend on compression, so this overload takes
			// no compression argument.
			MainApp.PropRec.GetOption( propKind, ref propOpt );
			// Time entries are added in the order GetOption returns them.
			for( int i = 0; i < propOpt.Length; i++ )
				this.comboPreRecTime.Add( propOpt[i], MainApp.PropRec.GetString( propKind, propOpt[i] ) );

			// ポスト録画レート
			propKind = PropRecInfo.PropKind.EventPostRate;
			MainApp.PropRec.GetOption( propKind, m_program.CamCompress, ref propOpt );
			for( int i = 0; i < propOpt.Length; i++ ) this.comboPostRecRate.Add( propOpt[i], MainApp.PropRec.GetString( propKind, propOpt[i] ) );

			// ポスト録画時間
			propKind = PropRecInfo.PropKind.EventPostTime;
			MainApp.PropRec.GetOption( propKind, ref propOpt );
			for( int i = 0; i < propOpt.Length; i++ ) this.comboPostRecTime.Add( propOpt[i], MainApp.PropRec.GetString( propKind, propOpt[i] ) );

			// SDメモリーバックアップ
			if( 12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains( "ND400" ) ) {
				// The SD backup option kind depends on the recorder model version and the camera's
				// compression. The same test appears again in the value snapshot, UpdateSchRecIO,
				// the save check and the write-back, and all five places must stay identical or
				// the rate is read from one SchRecIO field and written to the other.
				if( this.m_program.CamCompress == (int)PropRecND400.eCamCompress.MPEG4 ||
					this.m_program.CamCompress == (int)PropRecND400.eCamCompress.H264 ) {
					// MPEG4 and H264 cameras use the H264 SD option set only on an ND400 recorder
					// at model version index 12 or above. For example, an H264 camera with
					// IdxModelVer 12 and "ND400" in the model string takes SdMemRateH264, while
					// the same camera with IdxModelVer 11 takes SdMemRate.
					propKind = PropRecInfo.PropKind.SdMemRateH264;
				}
				else {
					// Any other compression on such a recorder keeps the ordinary SD option set.
					propKind = PropRecInfo.PropKind.SdMemRate;
				}
			}
			else {
				// Older or non-ND400 recorders always use the ordinary set, whatever the
				// compression.
				propKind = PropRecInfo.PropKind.SdMemRate;
			}
			// The SD options also depend on the camera model, which is why this overload takes
			// both model and compression.
			MainApp.PropRec.GetOption( propKind, this.m_program.CamModel, this.m_program.CamCompress, ref propOpt );
			// The SD list is filled before any radio value is set. The Audio handlers that fire
			// below may call SetInternalVal(0) on it, so the list must already hold its entries.
			for( int i = 0; i < propOpt.Length; i++ ) this.comboSdRec.Add( propOpt[i], MainApp.PropRec.GetString( propKind, propOpt[i] ) );

			// 各コントロールに値をセットする
			// ライブ配信
			this.comboLiveRate.SetInternalVal( this.m_program.LiveRate );

			// ライブ　音声
			this.radioLiveAudioOn.Checked  = this.m_program.LiveAudio;
			// The CheckedChanged handlers are wired in the constructor, so these assignments
			// already run CtrlEnableSdBackup while the form is still loading.
			this.radioLiveAudioOff.Checked = !this.m_program.LiveAudio;

			// マニュアル録画
			this.comboManRec.SetInternalVal( this.m_program.ManualRate );

			// スケジュール録画
			this.comboSchRec.SetInternalVal( this.m_program.ScheduleRate );

			// プレ録画レート
			this.comboPreRecRate.SetInternalVal( this.m_program.EvtPreRate );

			// プレ録画時間
			this.comboPreRecTime.SetInternalVal( this.m_program.EvtPreTime );

			// ポスト録画レート
			this.comboPostRecRate.SetInternalVal( this.m_program.EvtPostRate );

			// ポスト録画時間
			this.comboPostRecTime.SetInternalVal( this.m_program.EvtPostTime );

			// 録音
			this.radioRecAudioOn.Checked  = this.m_program.AudioRec;
			// By now CtrlEnableSdBackup may already have disabled the SD combo and reset it. The
			// stored SdRate is selected again just below, and the SD rule is applied once more at
			// the end of Load.
			this.radioRecAudioOff.Checked = !this.m_program.AudioRec;

			// SDメモリーバックアップ
			this.comboSdRec.SetInternalVal( this.m_program.SdRate );

			// 編集前スケジュール設定情報を格納
			this.m_valSchRec.LiveRate       = this.m_program.LiveRate;				// ライブ配信
			// The snapshot is taken from ProgramInfo rather than from the controls, and it
			// overwrites anything the change handlers stored in m_valSchRec while the values above
			// were being set.
			this.m_valSchRec.LiveAudio      = this.m_program.LiveAudio;				// ライブ音声
			this.m_valSchRec.ManualRate     = this.m_program.ManualRate;			// マニュアル録画
			this.m_valSchRec.ScheduleRate   = this.m_program.ScheduleRate;			// スケジュール録画
			this.m_valSchRec.EventPreRate   = this.m_program.EvtPreRate;			// プレ録画レート
			this.m_valSchRec.EventPostRate  = this.m_program.EvtPostRate;			// ポスト録画レート
			this.m_valSchRec.Audio          = this.m_program.AudioRec;				// 録画音声
			// Only one of SDMemRateH264 and SDMemRate receives the current SD rate. The other
			// keeps whatever SchRecIO held, and CheckValue and IsSettableProgramAudio receive the
			// whole object.
			if( 12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains( "ND400" ) ) {
				if( this.m_program.CamCompress == (int)PropRecND400.eCamCompress.MPEG4 ||
					this.m_program.CamCompress == (int)PropRecND400.eCamCompress.H264 ) {
					// SD rates are cast back to int on write-back, so the field written here must
					// be the one Save reads.
					this.m_valSchRec.SDMemRateH264 = this.m_program.SdRate;
				}
				else {
					this.m_valSchRec.SDMemRate = this.m_program.SdRate;
				}
			}
			else{
				this.m_valSchRec.SDMemRate		= this.m_program.SdRate;				// SDメモリーバックアップ
			}

			// 音声設定制御
			this.CtrlEnableLiveAudio( this.m_program.LiveRate, this.m_program.SdRate );
			// This runs after the snapshot because CtrlEnableAudio reads m_valSchRec. The SD rule
			// follows last so that it re-disables and resets the SD combo after the stored SdRate
			// was selected, if the current audio choices do not allow SD backup.
			this.CtrlEnableAudio( this.m_valSchRec );

			// SDメモリーバックアップ制御
			this.CtrlEnableSdBackup( this.radioLiveAudioOn.Checked, this.radioRecAudioOn.Checked );

			// ND250は使われない
			if( this.m_program.CamModel == (int)PropRecND400.eCamModel.ND250 ) {
				// For this model only the combo boxes are locked. The audio radio buttons keep the
				// state that the enabling rules gave them.
				this.comboLiveRate.Enabled = false;
				// Disabling leaves the selected values as they are, so Save still checks them and
				// writes them back for this model.
				this.comboManRec.Enabled = false;
				this.comboSchRec.Enabled = false;
				this.comboPreRecRate.Enabled = false;
				this.comboPreRecTime.Enabled = false;
				this.comboPostRecRate.Enabled = false;
				this.comboPostRecTime.Enabled = false;
				this.comboSdRec.Enabled = false;
			}
		}

		/// <summary>
		/// ライブ配信(変更時)
		/// 音声設定制御
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboLiveRate_SelectedIndexChanged(object sender, System.EventArgs e) {
			// The SD value is read from the combo, because m_valSchRec may not yet hold the
			// current selection.
			this.CtrlEnableLiveAudio( this.comboLiveRate.GetInternalVal(), this.comboSdRec.GetInternalVal() );
		}

		// 各録画時の音声設定制御
		private void RecRates_SelectedIndexChanged(object sender, System.EventArgs e) {
			// 編集後スケジュール設定情報を格納
			this.UpdateSchRecIO();
			// 音声設定制御
			this.CtrlEnableAudio( this.m_valSchRec );
		}

		/// <summary>
		/// ライブ音声・録音(変更時)
		/// SDメモリーバックアップ制御
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Audio_CheckedChanged(object sender, System.EventArgs e) {
			// SDメモリーバックアップ制御
			this.CtrlEnableSdBackup( this.radioLiveAudioOn.Checked, this.radioRecAudioOn.Checked );
		}

		/// <summary>
		/// SDメモリーバックアップ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboSdRec_SelectedIndexChanged(object sender, System.EventArgs e) {
			// 編集後スケジュール設定情報を格納
			this.UpdateSchRecIO();
			// 音声設定制御
			this.CtrlEnableLiveAudio( (int)this.m_valSchRec.LiveRate, this.comboSdRec.GetInternalVal() );
			// Recomputed after the SD change because the audio rules take the SD rate into
			// account.
			this.CtrlEnableAudio( this.m_valSchRec );
		}

		/// <summary>
		/// 設定変更？
		/// OKボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSave_Click( object sender, EventArgs e ) {
			// Copies the current control values first so that every check below validates what is
			// on screen, not the snapshot taken at load.
			this.UpdateSchRecIO();
			// Zero means the value passed. Any other code is passed unchanged to
			// CommonControl.Error.
			int errCode = 0;

			// ライブ配信
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.LiveRate, this.m_program.CamCompress, (int)this.m_valSchRec.LiveRate );
			// A nonzero code reports the error against the matching control and leaves the dialog
			// open. The checks run top to bottom and stop at the first failure.
			if( 0 != errCode ) {
				CommonControl.Error( this, this.comboLiveRate, errCode );
				return;
			}
			// ライブ音声
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.Mic, this.m_camIndex, this.m_valSchRec );
			// The audio check takes the camera index and the whole SchRecIO rather than a single
			// value and compression.
			if( 0 != errCode ) {
				CommonControl.Error( this, this.radioLiveAudioOn, errCode );
				return;
			}
			// マニュアル録画
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.ManualRate, this.m_program.CamCompress, (int)this.m_valSchRec.ManualRate );
			if( 0 != errCode ) {
				CommonControl.Error( this, this.comboManRec, errCode );
				return;
			}
			// スケジュール録画
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.ScheduleRate, this.m_program.CamCompress, (int)this.m_valSchRec.ScheduleRate );
			if( 0 != errCode ) {
				CommonControl.Error( this, this.comboSchRec, errCode );
				return;
			}
			// プレ録画レート
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.EventPreRate, this.m_program.CamCompress, (int)this.m_valSchRec.EventPreRate );
			if( 0 != errCode ) {
				CommonControl.Error( this, this.comboPreRecRate, errCode );
				return;
			}
			// プレ録画時間
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.EventPreTime, this.comboPreRecTime.GetInternalVal() );
			// The time checks take only the value, like the GetOption overload used to fill these
			// lists. They read the combo directly because m_valSchRec has no time field here.
			if( 0 != errCode ) {
				CommonControl.Error( this, this.comboPreRecTime, errCode );
				return;
			}
			// Stored as soon as its own check passes, so it stays changed in ProgramInfo even if a
			// later check returns early. The same holds for EvtPostTime.
			this.m_program.EvtPreTime = this.comboPreRecTime.GetInternalVal();
			// ポスト録画レート
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.EventPostRate, this.m_program.CamCompress, (int)this.m_valSchRec.EventPostRate );
			if( 0 != errCode ) {
				CommonControl.Error( this, this.comboPostRecRate, errCode );
				return;
			}
			// ポスト録画時間
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.EventPostTime, this.comboPostRecTime.GetInternalVal() );
			if( 0 != errCode ) {
				CommonControl.Error( this, this.comboPostRecTime, errCode );
				return;
			}
			this.m_program.EvtPostTime = this.comboPostRecTime.GetInternalVal();
			// 録音
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.ProgramAudio, this.m_camIndex, this.m_valSchRec );
			// The Audio field checked here may have been forced Off by CtrlEnableAudio. The
			// UpdateSchRecIO call at the top of Save has already picked that change up.
			if( 0 != errCode ) {
				CommonControl.Error( this, this.radioRecAudioOn, errCode );
				return;
			}
			// SDメモリーバックアップ
			if( 12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains( "ND400" ) ) {
				// The check kind here matches the option kind Load used to fill comboSdRec, so the
				// value is checked against the same list it was chosen from.
				if( this.m_program.CamCompress == (int)PropRecND400.eCamCompress.MPEG4 ||
					this.m_program.CamCompress == (int)PropRecND400.eCamCompress.H264 ) {
					errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.SdMemRateH264, this.m_camIndex, this.m_valSchRec );
				}
				else {
					errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.SdMemRate, this.m_camIndex, this.m_valSchRec );
				}
			}
			else{
			errCode = MainApp.PropRec.CheckValue( PropRecInfo.PropKind.SdMemRate, this.m_camIndex, this.m_valSchRec );
			}
			// A single error path serves whichever SD branch ran.
			if( 0 != errCode ) {
				CommonControl.Error( this, this.comboSdRec, errCode );
				return;
			}

			// プログラム情報
			this.m_program.LiveRate       = (int)this.m_valSchRec.LiveRate;				// ライブ配信
			// This is reached only when every check passed, so a failed Save leaves these fields
			// unchanged. Only the two times may already have been stored.
			this.m_program.LiveAudio      = this.m_valSchRec.LiveAudio;					// ライブ音声
			this.m_program.ManualRate     = (int)this.m_valSchRec.ManualRate;			// マニュアル録画
			this.m_program.ScheduleRate   = (int)this.m_valSchRec.ScheduleRate;			// スケジュール録画
			this.m_program.EvtPreRate     = (int)this.m_valSchRec.EventPreRate;			// プレ録画レート
			this.m_program.EvtPostRate    = (int)this.m_valSchRec.EventPostRate;		// ポスト録画レート
			this.m_program.AudioRec       = this.m_valSchRec.Audio;						// 録画音声
			// The SD field read here must be the one UpdateSchRecIO wrote. For an H264 camera on
			// an ND400 at version index 12, both use SDMemRateH264. If this test differed, SdRate
			// would take SDMemRate, which this form never wrote for that camera.
			if( 12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains( "ND400" ) ) {
				if( this.m_program.CamCompress == (int)PropRecND400.eCamCompress.MPEG4 ||
					this.m_program.CamCompress == (int)PropRecND400.eCamCompress.H264 ) {
					this.m_program.SdRate = (int)this.m_valSchRec.SDMemRateH264;
				}
				else {
					this.m_program.SdRate = (int)this.m_valSchRec.SDMemRate;
				}
			}
			else{
			// On these recorders the ordinary SD field always holds the on-screen rate.
			this.m_program.SdRate         = (int)this.m_valSchRec.SDMemRate;			// SDメモリーバックアップ
			}

			// OKで閉じる
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// キャンセルボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click( object sender, EventArgs e ) {
			// Closes without touching ProgramInfo, apart from the times already stored by an
			// earlier failed Save.
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion


		#region プロテクト関数
		/// <summary>
		/// 音声制御(制御項目：ライブ)
		/// 本機能未サポートの場合も制御
		/// </summary>
		/// <param name="recLive"></param>
		/// <param name="sdRate"></param>
		protected void CtrlEnableLiveAudio( int recLive, int sdRate ) {
			// ライブ配信
			if( this.m_program.CamCompress == (int)PropRecND400.eCamCompress.JPEG2000 ||
				this.m_program.CamCompress == (int)PropRecND400.eCamCompress.JPEG2000_2 ||
				this.m_program.CamCompress == (int)PropRecND400.eCamCompress.MPEG4_2 ||
				0 != MainApp.PropRec.IsSettableLiveAudio( this.m_program.CamModel, recLive, sdRate ) ) {
				// When live audio is not allowed, both buttons are disabled and Off is forced. The
				// forced Off raises CheckedChanged, which re-runs the SD backup rule.
				this.radioLiveAudioOn.Enabled = false;
				// A forced Off reaches ProgramInfo through Save. A JPEG2000 camera stored with
				// LiveAudio true loads as Off, UpdateSchRecIO reads Off, and Save writes LiveAudio
				// false.
				this.radioLiveAudioOff.Enabled = false;
				this.radioLiveAudioOff.Checked = true;
			}
			else {
				// Re-enabling does not restore the earlier choice. Off stays checked until the
				// user changes it.
				this.radioLiveAudioOn.Enabled = true;
				this.radioLiveAudioOff.Enabled = true;
			}
		}

		/// <summary>
		/// 音声制御(制御項目：プレ、ポスト、スケジュール、マニュアル)
		/// 本機能未サポートの場合も制御
		/// </summary>
		/// <param name="recRates"></param>
		protected void CtrlEnableAudio( SchRecIO recRates ) {
			// プレ、ポスト、スケジュール、マニュアル
			if( this.m_program.CamCompress == (int)PropRecND400.eCamCompress.JPEG2000 ||
				this.m_program.CamCompress == (int)PropRecND400.eCamCompress.JPEG2000_2 ||
				this.m_program.CamCompress == (int)PropRecND400.eCamCompress.MPEG4_2 ||
				0 != MainApp.PropRec.IsSettableProgramAudio( this.m_program.CamModel, recRates ) ) {
				// When recording audio is not allowed, both buttons are disabled and Off is
				// forced.
				this.radioRecAudioOn.Enabled = false;
				// Both buttons are disabled so the user cannot switch back to On while the rule
				// forbids it.
				this.radioRecAudioOff.Enabled = false;
				// This raises CheckedChanged, so the SD rule is re-run. m_valSchRec.Audio keeps
				// its old value until the next UpdateSchRecIO call.
				this.radioRecAudioOff.Checked = true;
			}
			else {
				// As with live audio, enabling leaves the current Off or On selection in place.
				this.radioRecAudioOn.Enabled = true;
				this.radioRecAudioOff.Enabled = true;
			}
		}

		/// <summary>
		/// SDメモリーバックアップ制御
		/// </summary>
		/// <param name="audioLive"></param>
		/// <param name="audio"></param>
		protected void CtrlEnableSdBackup( bool audioLive, bool audio ) {
			// When SD backup is not allowed, the combo is disabled and reset to internal value 0.
			// The reset fires comboSdRec_SelectedIndexChanged, which re-runs both audio rules.
			if( 0 != MainApp.PropRec.IsSettableProgramSd( this.m_program.CamModel, m_program.CamCompress, audioLive, audio ) ) {
				// A nonzero result means SD backup is not allowed, the same convention the
				// IsSettable calls for live and recording audio use.
				this.comboSdRec.Enabled = false;
				// The user's SD rate is discarded. Re-enabling the combo later does not bring it
				// back.
				this.comboSdRec.SetInternalVal( 0 );
			}
			else {
				// The selected rate is left as it is when enabling.
				this.comboSdRec.Enabled = true;
			}
		}
		#endregion


		#region プライベート関数
		/// <summary>
		/// スケジュール設定情報格更新
		/// </summary>
		protected void UpdateSchRecIO() {
			// Copies every control into m_valSchRec. Only the SD field that matches the model and
			// compression test is written.
			this.m_valSchRec.LiveRate = this.comboLiveRate.GetInternalVal();
			// Live audio is read from the On button alone. Off is its complement within the same
			// panel group.
			this.m_valSchRec.LiveAudio = (bool)this.radioLiveAudioOn.Checked;
			this.m_valSchRec.ManualRate = this.comboManRec.GetInternalVal();
			this.m_valSchRec.ScheduleRate = this.comboSchRec.GetInternalVal();
			this.m_valSchRec.EventPreRate = this.comboPreRecRate.GetInternalVal();
			this.m_valSchRec.EventPostRate = this.comboPostRecRate.GetInternalVal();
			// Recording audio follows the same rule, so a value forced Off by CtrlEnableAudio is
			// stored here as false.
			this.m_valSchRec.Audio = (bool)this.radioRecAudioOn.Checked;
			// This reads CamCompress through ProgramInfo rather than m_program. Both refer to the
			// same object, so the result matches the other copies of this test.
			if( 12 <= MainApp.DevInfo.IdxModelVer && MainApp.DevInfo.ModelString.Contains( "ND400" ) ) {
				if( this.ProgramInfo.CamCompress == (int)PropRecND400.eCamCompress.MPEG4 ||
					this.ProgramInfo.CamCompress == (int)PropRecND400.eCamCompress.H264 ) {
					// The ordinary SD field is not touched here, so it keeps the value from
					// construction or from an earlier write.
					this.m_valSchRec.SDMemRateH264 = this.comboSdRec.GetInternalVal();
				}
				else {
					this.m_valSchRec.SDMemRate = this.comboSdRec.GetInternalVal();
				}
			}
			else{
			// Older or non-ND400 recorders store the combo value only in the ordinary SD field.
			this.m_valSchRec.SDMemRate = this.comboSdRec.GetInternalVal();
			}
		}
		#endregion


		#region コンポーネント デザイナーで生成されたコード
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes designer components before the base form.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Child controls are disposed by base.Dispose through the form's Controls collection,
			// not through this container.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The designer layout stacks ten 32-pixel rows 34 pixels apart, starting at 20, so the SD
		/// row sits at 20 + 34 × 9 = 326 with the buttons below at 364. Rows indented with a left
		/// padding of 30 are sub-settings of the row above. The designer texts are defaults that
		/// the constructor replaces.
		/// </summary>
		private void InitializeComponent() {
			this.panelLiveRate = new System.Windows.Forms.Panel();
			this.comboLiveRate = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelLiveRate = new System.Windows.Forms.Label();
			this.panelLiveAudio = new System.Windows.Forms.Panel();
			this.radioLiveAudioOff = new System.Windows.Forms.RadioButton();
			this.radioLiveAudioOn = new System.Windows.Forms.RadioButton();
			this.labelLiveAudio = new System.Windows.Forms.Label();
			this.panelManRec = new System.Windows.Forms.Panel();
			this.comboManRec = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelManRec = new System.Windows.Forms.Label();
			this.panelSchRec = new System.Windows.Forms.Panel();
			this.comboSchRec = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelSchRec = new System.Windows.Forms.Label();
			this.panelPreRecRate = new System.Windows.Forms.Panel();
			this.comboPreRecRate = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelPreRecRate = new System.Windows.Forms.Label();
			this.panelPreRecTime = new System.Windows.Forms.Panel();
			this.comboPreRecTime = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelPreRecTime = new System.Windows.Forms.Label();
			this.panelPostRecRate = new System.Windows.Forms.Panel();
			this.comboPostRecRate = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelPostRecRate = new System.Windows.Forms.Label();
			this.panelPostRecTime = new System.Windows.Forms.Panel();
			this.comboPostRecTime = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelPostRecTime = new System.Windows.Forms.Label();
			this.panelRecAudio = new System.Windows.Forms.Panel();
			this.radioRecAudioOff = new System.Windows.Forms.RadioButton();
			this.radioRecAudioOn = new System.Windows.Forms.RadioButton();
			this.labelRecAudio = new System.Windows.Forms.Label();
			this.panelSdRec = new System.Windows.Forms.Panel();
			this.comboSdRec = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelSdRec = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panelLiveRate.SuspendLayout();
			this.panelLiveAudio.SuspendLayout();
			this.panelManRec.SuspendLayout();
			this.panelSchRec.SuspendLayout();
			this.panelPreRecRate.SuspendLayout();
			this.panelPreRecTime.SuspendLayout();
			this.panelPostRecRate.SuspendLayout();
			this.panelPostRecTime.SuspendLayout();
			this.panelRecAudio.SuspendLayout();
			this.panelSdRec.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelLiveRate
			// 
			this.panelLiveRate.BackColor = MainApp.SettingColor;
			this.panelLiveRate.Controls.Add( this.comboLiveRate );
			this.panelLiveRate.Controls.Add( this.labelLiveRate );
			this.panelLiveRate.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelLiveRate.Location = new System.Drawing.Point( 18, 20 );
			this.panelLiveRate.Name = "panelLiveRate";
			this.panelLiveRate.Size = new System.Drawing.Size( 675, 32 );
			this.panelLiveRate.TabIndex = 1;
			// 
			// comboLiveRate
			// 
			this.comboLiveRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLiveRate.FormattingEnabled = true;
			this.comboLiveRate.Location = new System.Drawing.Point( 295, 6 );
			this.comboLiveRate.Name = "comboLiveRate";
			this.comboLiveRate.Size = new System.Drawing.Size( 284, 21 );
			this.comboLiveRate.TabIndex = 12;
			this.comboLiveRate.SelectedIndexChanged += new System.EventHandler( this.comboLiveRate_SelectedIndexChanged );
			// 
			// labelLiveRate
			// 
			this.labelLiveRate.BackColor = MainApp.TitleColor;
			this.labelLiveRate.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelLiveRate.ForeColor = System.Drawing.Color.White;
			this.labelLiveRate.Location = new System.Drawing.Point( 0, 0 );
			this.labelLiveRate.Name = "labelLiveRate";
			this.labelLiveRate.Padding = new System.Windows.Forms.Padding( 5, 0, 5, 0 );
			this.labelLiveRate.Size = new System.Drawing.Size( 280, 32 );
			this.labelLiveRate.TabIndex = 0;
			this.labelLiveRate.Text = "ライブ配信";
			this.labelLiveRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelLiveAudio
			// 
			this.panelLiveAudio.BackColor = MainApp.SettingColor;
			this.panelLiveAudio.Controls.Add( this.radioLiveAudioOff );
			this.panelLiveAudio.Controls.Add( this.radioLiveAudioOn );
			this.panelLiveAudio.Controls.Add( this.labelLiveAudio );
			this.panelLiveAudio.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelLiveAudio.Location = new System.Drawing.Point( 18, 54 );
			this.panelLiveAudio.Name = "panelLiveAudio";
			this.panelLiveAudio.Size = new System.Drawing.Size( 675, 32 );
			this.panelLiveAudio.TabIndex = 2;
			// 
			// radioLiveAudioOff
			// 
			this.radioLiveAudioOff.AutoSize = true;
			this.radioLiveAudioOff.Location = new System.Drawing.Point( 475, 8 );
			this.radioLiveAudioOff.Name = "radioLiveAudioOff";
			this.radioLiveAudioOff.Size = new System.Drawing.Size( 42, 17 );
			this.radioLiveAudioOff.TabIndex = 2;
			this.radioLiveAudioOff.Text = "Off";
			this.radioLiveAudioOff.UseVisualStyleBackColor = true;
			// 
			// radioLiveAudioOn
			// 
			this.radioLiveAudioOn.AutoSize = true;
			this.radioLiveAudioOn.Checked = true;
			this.radioLiveAudioOn.Location = new System.Drawing.Point( 295, 8 );
			this.radioLiveAudioOn.Name = "radioLiveAudioOn";
			this.radioLiveAudioOn.Size = new System.Drawing.Size( 41, 17 );
			this.radioLiveAudioOn.TabIndex = 1;
			this.radioLiveAudioOn.TabStop = true;
			this.radioLiveAudioOn.Text = "On";
			this.radioLiveAudioOn.UseVisualStyleBackColor = true;
			// 
			// labelLiveAudio
			// 
			this.labelLiveAudio.BackColor = MainApp.TitleColor;
			this.labelLiveAudio.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelLiveAudio.ForeColor = System.Drawing.Color.White;
			this.labelLiveAudio.Location = new System.Drawing.Point( 0, 0 );
			this.labelLiveAudio.Name = "labelLiveAudio";
			this.labelLiveAudio.Padding = new System.Windows.Forms.Padding( 30, 0, 5, 0 );
			this.labelLiveAudio.Size = new System.Drawing.Size( 280, 32 );
			this.labelLiveAudio.TabIndex = 0;
			this.labelLiveAudio.Text = "音声";
			this.labelLiveAudio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelManRec
			// 
			this.panelManRec.BackColor = MainApp.SettingColor;
			this.panelManRec.Controls.Add( this.comboManRec );
			this.panelManRec.Controls.Add( this.labelManRec );
			this.panelManRec.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelManRec.Location = new System.Drawing.Point( 18, 88 );
			this.panelManRec.Name = "panelManRec";
			this.panelManRec.Size = new System.Drawing.Size( 675, 32 );
			this.panelManRec.TabIndex = 3;
			// 
			// comboManRec
			// 
			this.comboManRec.DropDownHeight = 195;
			this.comboManRec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboManRec.FormattingEnabled = true;
			this.comboManRec.IntegralHeight = false;
			this.comboManRec.Location = new System.Drawing.Point( 295, 6 );
			this.comboManRec.Name = "comboManRec";
			this.comboManRec.Size = new System.Drawing.Size( 284, 21 );
			this.comboManRec.TabIndex = 12;
			// 
			// labelManRec
			// 
			this.labelManRec.BackColor = MainApp.TitleColor;
			this.labelManRec.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelManRec.ForeColor = System.Drawing.Color.White;
			this.labelManRec.Location = new System.Drawing.Point( 0, 0 );
			this.labelManRec.Name = "labelManRec";
			this.labelManRec.Padding = new System.Windows.Forms.Padding( 5, 0, 5, 0 );
			this.labelManRec.Size = new System.Drawing.Size( 280, 32 );
			this.labelManRec.TabIndex = 0;
			this.labelManRec.Text = "マニュアル録画";
			this.labelManRec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSchRec
			// 
			this.panelSchRec.BackColor = MainApp.SettingColor;
			this.panelSchRec.Controls.Add( this.comboSchRec );
			this.panelSchRec.Controls.Add( this.labelSchRec );
			this.panelSchRec.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelSchRec.Location = new System.Drawing.Point( 18, 122 );
			this.panelSchRec.Name = "panelSchRec";
			this.panelSchRec.Size = new System.Drawing.Size( 675, 32 );
			this.panelSchRec.TabIndex = 4;
			// 
			// comboSchRec
			// 
			this.comboSchRec.DropDownHeight = 195;
			this.comboSchRec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSchRec.FormattingEnabled = true;
			this.comboSchRec.IntegralHeight = false;
			this.comboSchRec.Location = new System.Drawing.Point( 295, 6 );
			this.comboSchRec.Name = "comboSchRec";
			this.comboSchRec.Size = new System.Drawing.Size( 284, 21 );
			this.comboSchRec.TabIndex = 12;
			// 
			// labelSchRec
			// 
			this.labelSchRec.BackColor = MainApp.TitleColor;
			this.labelSchRec.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelSchRec.ForeColor = System.Drawing.Color.White;
			this.labelSchRec.Location = new System.Drawing.Point( 0, 0 );
			this.labelSchRec.Name = "labelSchRec";
			this.labelSchRec.Padding = new System.Windows.Forms.Padding( 5, 0, 5, 0 );
			this.labelSchRec.Size = new System.Drawing.Size( 280, 32 );
			this.labelSchRec.TabIndex = 0;
			this.labelSchRec.Text = "スケジュール録画";
			this.labelSchRec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelPreRecRate
			// 
			this.panelPreRecRate.BackColor = MainApp.SettingColor;
			this.panelPreRecRate.Controls.Add( this.comboPreRecRate );
			this.panelPreRecRate.Controls.Add( this.labelPreRecRate );
			this.panelPreRecRate.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelPreRecRate.Location = new System.Drawing.Point( 18, 156 );
			this.panelPreRecRate.Name = "panelPreRecRate";
			this.panelPreRecRate.Size = new System.Drawing.Size( 675, 32 );
			this.panelPreRecRate.TabIndex = 5;
			// 
			// comboPreRecRate
			// 
			this.comboPreRecRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPreRecRate.FormattingEnabled = true;
			this.comboPreRecRate.Location = new System.Drawing.Point( 295, 6 );
			this.comboPreRecRate.Name = "comboPreRecRate";
			this.comboPreRecRate.Size = new System.Drawing.Size( 284, 21 );
			this.comboPreRecRate.TabIndex = 12;
			// 
			// labelPreRecRate
			// 
			this.labelPreRecRate.BackColor = MainApp.TitleColor;
			this.labelPreRecRate.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelPreRecRate.ForeColor = System.Drawing.Color.White;
			this.labelPreRecRate.Location = new System.Drawing.Point( 0, 0 );
			this.labelPreRecRate.Name = "labelPreRecRate";
			this.labelPreRecRate.Padding = new System.Windows.Forms.Padding( 5, 0, 5, 0 );
			this.labelPreRecRate.Size = new System.Drawing.Size( 280, 32 );
			this.labelPreRecRate.TabIndex = 0;
			this.labelPreRecRate.Text = "プレ録画レート";
			this.labelPreRecRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelPreRecTime
			// 
			this.panelPreRecTime.BackColor = MainApp.SettingColor;
			this.panelPreRecTime.Controls.Add( this.comboPreRecTime );
			this.panelPreRecTime.Controls.Add( this.labelPreRecTime );
			this.panelPreRecTime.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelPreRecTime.Location = new System.Drawing.Point( 18, 190 );
			this.panelPreRecTime.Name = "panelPreRecTime";
			this.panelPreRecTime.Size = new System.Drawing.Size( 675, 32 );
			this.panelPreRecTime.TabIndex = 6;
			// 
			// comboPreRecTime
			// 
			this.comboPreRecTime.DropDownHeight = 165;
			this.comboPreRecTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPreRecTime.FormattingEnabled = true;
			this.comboPreRecTime.IntegralHeight = false;
			this.comboPreRecTime.Location = new System.Drawing.Point( 295, 6 );
			this.comboPreRecTime.Name = "comboPreRecTime";
			this.comboPreRecTime.Size = new System.Drawing.Size( 284, 21 );
			this.comboPreRecTime.TabIndex = 12;
			// 
			// labelPreRecTime
			// 
			this.labelPreRecTime.BackColor = MainApp.TitleColor;
			this.labelPreRecTime.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelPreRecTime.ForeColor = System.Drawing.Color.White;
			this.labelPreRecTime.Location = new System.Drawing.Point( 0, 0 );
			this.labelPreRecTime.Name = "labelPreRecTime";
			this.labelPreRecTime.Padding = new System.Windows.Forms.Padding( 30, 0, 5, 0 );
			this.labelPreRecTime.Size = new System.Drawing.Size( 280, 32 );
			this.labelPreRecTime.TabIndex = 0;
			this.labelPreRecTime.Text = "プレ録画時間";
			this.labelPreRecTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelPostRecRate
			// 
			this.panelPostRecRate.BackColor = MainApp.SettingColor;
			this.panelPostRecRate.Controls.Add( this.comboPostRecRate );
			this.panelPostRecRate.Controls.Add( this.labelPostRecRate );
			this.panelPostRecRate.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelPostRecRate.Location = new System.Drawing.Point( 18, 224 );
			this.panelPostRecRate.Name = "panelPostRecRate";
			this.panelPostRecRate.Size = new System.Drawing.Size( 675, 32 );
			this.panelPostRecRate.TabIndex = 7;
			// 
			// comboPostRecRate
			// 
			this.comboPostRecRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPostRecRate.FormattingEnabled = true;
			this.comboPostRecRate.Location = new System.Drawing.Point( 295, 6 );
			this.comboPostRecRate.Name = "comboPostRecRate";
			this.comboPostRecRate.Size = new System.Drawing.Size( 284, 21 );
			this.comboPostRecRate.TabIndex = 12;
			// 
			// labelPostRecRate
			// 
			this.labelPostRecRate.BackColor = MainApp.TitleColor;
			this.labelPostRecRate.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelPostRecRate.ForeColor = System.Drawing.Color.White;
			this.labelPostRecRate.Location = new System.Drawing.Point( 0, 0 );
			this.labelPostRecRate.Name = "labelPostRecRate";
			this.labelPostRecRate.Padding = new System.Windows.Forms.Padding( 5, 0, 5, 0 );
			this.labelPostRecRate.Size = new System.Drawing.Size( 280, 32 );
			this.labelPostRecRate.TabIndex = 0;
			this.labelPostRecRate.Text = "ポスト 録画レート";
			this.labelPostRecRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelPostRecTime
			// 
			this.panelPostRecTime.BackColor = MainApp.SettingColor;
			this.panelPostRecTime.Controls.Add( this.comboPostRecTime );
			this.panelPostRecTime.Controls.Add( this.labelPostRecTime );
			this.panelPostRecTime.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelPostRecTime.Location = new System.Drawing.Point( 18, 258 );
			this.panelPostRecTime.Name = "panelPostRecTime";
			this.panelPostRecTime.Size = new System.Drawing.Size( 675, 32 );
			this.panelPostRecTime.TabIndex = 8;
			// 
			// comboPostRecTime
			// 
			this.comboPostRecTime.DropDownHeight = 210;
			this.comboPostRecTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPostRecTime.FormattingEnabled = true;
			this.comboPostRecTime.IntegralHeight = false;
			this.comboPostRecTime.Location = new System.Drawing.Point( 295, 6 );
			this.comboPostRecTime.Name = "comboPostRecTime";
			this.comboPostRecTime.Size = new System.Drawing.Size( 284, 21 );
			this.comboPostRecTime.TabIndex = 12;
			// 
			// labelPostRecTime
			// 
			this.labelPostRecTime.BackColor = MainApp.TitleColor;
			this.labelPostRecTime.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelPostRecTime.ForeColor = System.Drawing.Color.White;
			this.labelPostRecTime.Location = new System.Drawing.Point( 0, 0 );
			this.labelPostRecTime.Name = "labelPostRecTime";
			this.labelPostRecTime.Padding = new System.Windows.Forms.Padding( 30, 0, 5, 0 );
			this.labelPostRecTime.Size = new System.Drawing.Size( 280, 32 );
			this.labelPostRecTime.TabIndex = 0;
			this.labelPostRecTime.Text = "ポスト録画時間";
			this.labelPostRecTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelRecAudio
			// 
			this.panelRecAudio.BackColor = MainApp.SettingColor;
			this.panelRecAudio.Controls.Add( this.radioRecAudioOff );
			this.panelRecAudio.Controls.Add( this.radioRecAudioOn );
			this.panelRecAudio.Controls.Add( this.labelRecAudio );
			this.panelRecAudio.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelRecAudio.Location = new System.Drawing.Point( 18, 292 );
			this.panelRecAudio.Name = "panelRecAudio";
			this.panelRecAudio.Size = new System.Drawing.Size( 675, 32 );
			this.panelRecAudio.TabIndex = 9;
			// 
			// radioRecAudioOff
			// 
			this.radioRecAudioOff.AutoSize = true;
			this.radioRecAudioOff.Location = new System.Drawing.Point( 475, 8 );
			this.radioRecAudioOff.Name = "radioRecAudioOff";
			this.radioRecAudioOff.Size = new System.Drawing.Size( 42, 17 );
			this.radioRecAudioOff.TabIndex = 2;
			this.radioRecAudioOff.Text = "Off";
			this.radioRecAudioOff.UseVisualStyleBackColor = true;
			// 
			// radioRecAudioOn
			// 
			this.radioRecAudioOn.AutoSize = true;
			this.radioRecAudioOn.Checked = true;
			this.radioRecAudioOn.Location = new System.Drawing.Point( 295, 8 );
			this.radioRecAudioOn.Name = "radioRecAudioOn";
			this.radioRecAudioOn.Size = new System.Drawing.Size( 41, 17 );
			this.radioRecAudioOn.TabIndex = 1;
			this.radioRecAudioOn.TabStop = true;
			this.radioRecAudioOn.Text = "On";
			this.radioRecAudioOn.UseVisualStyleBackColor = true;
			// 
			// labelRecAudio
			// 
			this.labelRecAudio.BackColor = MainApp.TitleColor;
			this.labelRecAudio.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelRecAudio.ForeColor = System.Drawing.Color.White;
			this.labelRecAudio.Location = new System.Drawing.Point( 0, 0 );
			this.labelRecAudio.Name = "labelRecAudio";
			this.labelRecAudio.Padding = new System.Windows.Forms.Padding( 5, 0, 5, 0 );
			this.labelRecAudio.Size = new System.Drawing.Size( 280, 32 );
			this.labelRecAudio.TabIndex = 0;
			this.labelRecAudio.Text = "録音";
			this.labelRecAudio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSdRec
			// 
			this.panelSdRec.BackColor = MainApp.SettingColor;
			this.panelSdRec.Controls.Add( this.comboSdRec );
			this.panelSdRec.Controls.Add( this.labelSdRec );
			this.panelSdRec.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.panelSdRec.Location = new System.Drawing.Point( 18, 326 );
			this.panelSdRec.Name = "panelSdRec";
			this.panelSdRec.Size = new System.Drawing.Size( 675, 32 );
			this.panelSdRec.TabIndex = 10;
			// 
			// comboSdRec
			// 
			this.comboSdRec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSdRec.FormattingEnabled = true;
			this.comboSdRec.Location = new System.Drawing.Point( 295, 6 );
			this.comboSdRec.Name = "comboSdRec";
			this.comboSdRec.Size = new System.Drawing.Size( 284, 21 );
			this.comboSdRec.TabIndex = 12;
			this.comboSdRec.SelectedIndexChanged += new System.EventHandler( this.comboSdRec_SelectedIndexChanged );
			// 
			// labelSdRec
			// 
			this.labelSdRec.BackColor = MainApp.TitleColor;
			this.labelSdRec.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelSdRec.ForeColor = System.Drawing.Color.White;
			this.labelSdRec.Location = new System.Drawing.Point( 0, 0 );
			this.labelSdRec.Name = "labelSdRec";
			this.labelSdRec.Padding = new System.Windows.Forms.Padding( 5, 0, 5, 0 );
			this.labelSdRec.Size = new System.Drawing.Size( 280, 32 );
			this.labelSdRec.TabIndex = 0;
			this.labelSdRec.Text = "SDメモリーバックアップ";
			this.labelSdRec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point( 511, 364 );
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size( 87, 25 );
			this.btnSave.TabIndex = 11;
			this.btnSave.Text = "設定保存";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler( this.btnSave_Click );
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Location = new System.Drawing.Point( 606, 364 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 87, 25 );
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
			// 
			// SchProgramEditForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = MainApp.BaseColor;
			this.ClientSize = new System.Drawing.Size( 712, 398 );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnSave );
			this.Controls.Add( this.panelSdRec );
			this.Controls.Add( this.panelRecAudio );
			this.Controls.Add( this.panelPostRecTime );
			this.Controls.Add( this.panelPostRecRate );
			this.Controls.Add( this.panelPreRecTime );
			this.Controls.Add( this.panelPreRecRate );
			this.Controls.Add( this.panelSchRec );
			this.Controls.Add( this.panelManRec );
			this.Controls.Add( this.panelLiveAudio );
			this.Controls.Add( this.panelLiveRate );
			this.Font = new System.Drawing.Font( "ＭＳ Ｐゴシック", 9.75F );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "SchProgramEditForm";
			this.Load += new System.EventHandler( this.SchProgramEditForm_Load );
			this.panelLiveRate.ResumeLayout( false );
			this.panelLiveAudio.ResumeLayout( false );
			this.panelLiveAudio.PerformLayout();
			this.panelManRec.ResumeLayout( false );
			this.panelSchRec.ResumeLayout( false );
			this.panelPreRecRate.ResumeLayout( false );
			this.panelPreRecTime.ResumeLayout( false );
			this.panelPostRecRate.ResumeLayout( false );
			this.panelPostRecTime.ResumeLayout( false );
			this.panelRecAudio.ResumeLayout( false );
			this.panelRecAudio.PerformLayout();
			this.panelSdRec.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		/// <summary>
		/// Panels and labels only group and caption the rows, and no code reads them after the
		/// constructor sets their texts.
		/// </summary>
		private Panel panelLiveRate;
		private Label labelLiveRate;
		private Panel panelLiveAudio;
		private RadioButton radioLiveAudioOff;
		private RadioButton radioLiveAudioOn;
		private Label labelLiveAudio;
		private Panel panelManRec;
		private Label labelManRec;
		private Panel panelSchRec;
		private Label labelSchRec;
		private Panel panelPreRecRate;
		private Label labelPreRecRate;
		private Panel panelPreRecTime;
		private Label labelPreRecTime;
		private Panel panelPostRecRate;
		private Label labelPostRecRate;
		private Panel panelPostRecTime;
		private Label labelPostRecTime;
		private Panel panelRecAudio;
		private RadioButton radioRecAudioOff;
		private RadioButton radioRecAudioOn;
		private Label labelRecAudio;
		private Panel panelSdRec;
		private Label labelSdRec;
		/// <summary>
		/// These combos store an internal value with each entry. Code reads and selects by that
		/// value through GetInternalVal and SetInternalVal, not by list index.
		/// </summary>
		private AcForms.ComboBoxExt comboLiveRate;
		private AcForms.ComboBoxExt comboManRec;
		private AcForms.ComboBoxExt comboSchRec;
		private AcForms.ComboBoxExt comboPreRecRate;
		private AcForms.ComboBoxExt comboPreRecTime;
		private AcForms.ComboBoxExt comboPostRecRate;
		private AcForms.ComboBoxExt comboPostRecTime;
		private AcForms.ComboBoxExt comboSdRec;
		/// <summary>
		/// Save sets DialogResult only when every check passes. Cancel always sets it.
		/// </summary>
		private Button btnSave;
		private Button btnCancel;
		#endregion
	}
}
