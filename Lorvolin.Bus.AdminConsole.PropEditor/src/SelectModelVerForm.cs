/*
 * Runs a dialog with two modes: picking a model and version for new property data, or choosing a
 * file, model and language for binary conversion. The constructor fills the model list from a
 * fixed set of numbers, removes duplicates and sorts them, then sets up the conversion controls
 * and radio buttons. It selects the first model only after m_loadComplete is set. The version list
 * depends on the model number: models 5, 6 and 7 are listed from ModelVerCode enum names, and the
 * others from MainApp.DevInfo's version table. OK checks the choices, applies them to
 * MainApp.DevInfo, and may ask for an admin executable path before closing with OK.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
	/// <summary>
	/// モデル・バージョン選択のフォームクラス
	/// </summary>
	public class SelectModelVerForm : Lorvolin.Bus.AdminConsole.AcForms.CommonForm
	{
		/// <summary>
		/// ワード ID
		/// </summary>
		protected enum WordIds
		{
			/// <summary>
			/// Each value except Dummy is a key passed to MainApp.WordCtrl.GetWord to fetch display
			/// text, so the numbers carry no order.
			/// </summary>
			Dummy =		0							,
			//
			WinTitle	 = 110000081	,
			GrpModelNum	 = 3002002	,
			GrpVersion	 = 3002003	,
			//
			lblBtnOK		= 110200040,
			lblBtnCancel	= 110200041,
			//
			PathNd3Admin	= 3204001	,
			PathNd2Admin	= 3204002	,
			//
			ND400			= 3100001	,
			NV200			= 4100010	,
			HD616			= 3100008	,
			HD716			= 3100009	,
			NV300			= 4200000	,
			RadioNew = 3002004,
			RadioBinaryConvert = 3002005,
			GrpFileSelect = 3002006,
			GrpLanguageSelect = 3002007,
			BtnRefer = 3002008,
			Japanese = 2100001,
			English = 2100002,
			French = 2100003,
			Spanish = 2100004,
			German = 2100005,
			Italian = 2100006,
			Russian = 2100007,
			Chinese = 2100008,
			FilterOpenFile = 3205001,
		}

		/// <summary>
		/// 言語 ID
		/// </summary>
		protected enum eLanguageIds
		{
			/// <summary>
			/// These values are the internal values of comboBoxLanguage;
			/// BinaryConvertGroupBoxCreate adds them in a different order from this numbering.
			/// </summary>
			Dummy = -1,
			Japanese = 0,
			English = 1,
			French = 2,
			Italian = 3,
			German = 4,
			Spanish = 5,
			Russian = 6,
			Chinese = 7,
		}

		#region 定数
		private const string XML_PATH_DEVICE = "Device/Model";
		// エラーメッセージ
		private const string ERR_MESSE_FILE_SIZE = "ErrFileSize";
		private const string ERR_MESSE_INVALID_VALUE = "ErrInvalidValue";
		#endregion
		#region 変数
		private System.Windows.Forms.GroupBox groupBoxModel;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboBoxModel;
		private System.Windows.Forms.GroupBox groupBoxVersion;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboBoxVersion;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton radioButtonNew;
		private System.Windows.Forms.GroupBox groupBoxBinaryFile;
		private System.Windows.Forms.GroupBox groupBoxBinaryModel;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboBoxBinaryModel;
		private System.Windows.Forms.GroupBox groupBoxBineyLanguage;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboBoxLanguage;
		private System.Windows.Forms.RadioButton radioButtonBinrlyConvert;
		private System.Windows.Forms.Button buttonRefer;
		private System.Windows.Forms.Label labelBinaryFile;

		/// <summary>
		/// comboBoxModel_SelectedIndexChanged returns at once while this is false, so the model
		/// list can be filled in the constructor without building a version list halfway through
		/// setup.
		/// </summary>
		private bool m_loadComplete = false;
		#endregion

		#region コンポーネント
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public SelectModelVerForm ()
		{
			// This must run first, because every later line sets text or items on controls that it
			// creates.
			InitializeComponent();

			//Commonly defined texts.

			this.Text			= string.Format(MainApp.WordCtrl.GetWord((int)WordIds.WinTitle),
				System.Windows.Forms.Application.ProductVersion);

			// With no main form to belong to, the dialog gets its own taskbar button.
			if (null == MainApp.MainForm)
			{
				base.ShowInTaskbar	= true;
			}

			// グループ boxes.
			groupBoxModel.Text		= MainApp.WordCtrl.GetWord((int)WordIds.GrpModelNum);
			groupBoxVersion.Text	= MainApp.WordCtrl.GetWord((int)WordIds.GrpVersion);

			// 決定・取消 buttons.
			this.btnOk.Text			= MainApp.WordCtrl.GetWord((int)WordIds.lblBtnOK);
			this.btnCancel.Text		= MainApp.WordCtrl.GetWord((int)WordIds.lblBtnCancel);

			// The array is sized by GetSupportModelNum, but six slots are written by index, so
			// that count must be at least 6 or an IndexOutOfRangeException follows. Any slots past
			// the sixth stay 0 and are merged away below; for example, a count of 8 gives
			// {0,3,4,5,6,7,0,0}, which becomes {0,3,4,5,6,7}.
			int modelNum = MainApp.DevInfo.GetSupportModelNum();
			int[] modelNums = new int[modelNum];
			string	modelName = string.Empty;
			modelNums[0] = 0;
			modelNums[1] = 3;
			modelNums[2] = 4;
			modelNums[3] = 5;
			modelNums[4] = 6;
			modelNums[5] = 7;


			if (1 > modelNums.Length)
			{
				Array.Resize(ref modelNums, 1);
				modelNums[0] = 0;
			}
			//ハッシュテーブルを使用しリストから重複した数値を削除する

			Hashtable hashtbl = new Hashtable();
			for (int i = 0; i < modelNums.Length; i++)
			{
				try
				{
					// Hashtable.Add throws ArgumentException for a key that is already present,
					// and the empty catch swallows it, so only the first copy of each number is
					// kept.
					hashtbl.Add(modelNums[i], null);
				}
				//番号が重複していた場合ハッシュテーブルに追加できないので、その際にスルーさせる
				catch (System.ArgumentException e){}
			}
			//ハッシュテーブルの要素数にリストのサイズを合わせる
			Array.Resize(ref modelNums , hashtbl.Count);
			// Hashtable key order is not defined, so the sort that follows is what puts the list
			// in ascending model order.
			hashtbl.Keys.CopyTo(modelNums, 0);
			Array.Sort(modelNums);
			//コンボボックスの初期化
			comboBoxModel.Clear();

			//コンボボックスの要素数をループして追加する
			for (int stIdx = 0; stIdx < modelNums.Length; ++stIdx)
			{
				// Each item stores the model number as its internal value, and GetModelString
				// supplies the text shown.
				comboBoxModel.Add(modelNums[stIdx],MainApp.DevInfo.GetModelString(modelNums[stIdx]));
			}

			this.BinaryConvertGroupBoxCreate();
			//ラジオボタンチェック
			this.FunctionSelectRadioButtonCreate();

			// This is set before the first model is selected below, so a SelectedIndexChanged from
			// that selection fills the version list instead of being skipped.
			m_loadComplete = true;

            // After sorting, modelNums[0] is the smallest number, which is 0 for the list above.
            comboBoxModel.SetInternalVal(modelNums[0]);

			// Pressing Enter triggers btnOk_Click.
			base.AcceptButton = btnOk;
			btnOk.Focus();
		}

		/// <summary>
		/// フォーム Load 処理イベントを処理します。
		/// </summary>
		/// <param name="sender">イベントの発生源。</param>
		/// <param name="e">イベント引数。</param>
		private void SelectModelVerForm_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// モデル選択ハンドル
		/// </summary>
		/// <param name="sender">モデルのコンボボックス</param>
		/// <param name="e">イベント引数。</param>
		private void comboBoxModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			//読み込み完了前は処理しない
			if (!m_loadComplete)
			{
				return;
			}
			//バージョンのコンボボックスを一旦リセットして選択した機種のバージョンを作る
			comboBoxVersion.Clear();
			//選択中の値
			int modelVal = comboBoxModel.GetInternalVal();
			// For models 7, 5 and 6, versions come from ModelVerCode member names that start with
			// the three-letter prefix. The Latest member is skipped, and each remaining name is
			// shown without its prefix, with the enum value as the internal value. Substring(0, 3)
			// needs every member name to be at least three characters long.
			if (modelVal == 7)
			{
				foreach (MngDeviceInfo.ModelVerCode modelVersion in System.Enum.GetValues(typeof(MngDeviceInfo.ModelVerCode)))
				{
					//最後の要素は飛ばす
					if (modelVersion == MngDeviceInfo.ModelVerCode.Nx4VLatest)
					{
						continue;
					}
					string tmpStr = modelVersion.ToString();
					if (tmpStr.Substring(0, 3) == "Nx4")
					{
						comboBoxVersion.Add((int)modelVersion, tmpStr.Substring(3));
					}
				}
				//バージョンのコンボボックスの一番上を選んでいる状態に変更
				comboBoxVersion.SelectedIndex = 0;
			}
			else if (modelVal == 5)
			{
				// Uses the same scheme as model 7, with prefix "Nv3" and Nv3VLatest skipped.
				foreach (MngDeviceInfo.ModelVerCode modelVersion in System.Enum.GetValues(typeof(MngDeviceInfo.ModelVerCode)))
				{
					//最後の要素は飛ばす
					if (modelVersion == MngDeviceInfo.ModelVerCode.Nv3VLatest)
					{
						continue;	
					}
					//機種のバージョンまで取得
					string tmpStr = modelVersion.ToString();
					if (tmpStr.Substring(0, 3) == "Nv3")
					{
						//コンボボックスの追加の為の処理
						comboBoxVersion.Add((int)modelVersion, tmpStr.Substring(3));
					}
				}
				//バージョンのコンボボックスの一番上を選んでいる状態に変更
				comboBoxVersion.SelectedIndex = 0;
			}
			else if (modelVal == 6)
			{
				// Uses the same scheme as model 7, with prefix "Nv2" and Nv2VLatest skipped.
				foreach (MngDeviceInfo.ModelVerCode modelVersion in System.Enum.GetValues(typeof(MngDeviceInfo.ModelVerCode)))
				{
					//最後の要素を飛ばす
					if (modelVersion == MngDeviceInfo.ModelVerCode.Nv2VLatest)
					{
						continue;
					}
					//機種のバージョンまで取得
					string tmpStr = modelVersion.ToString();
					if (tmpStr.Substring(0, 3) == "Nv2")
					{
						//コンボボックスの追加の為の処理
						comboBoxVersion.Add((int)modelVersion, tmpStr.Substring(3));
					}
				}
				//バージョンのコンボボックスの一番上を選んでいる状態に変更
				comboBoxVersion.SelectedIndex = 0;
			}
			else
			{					
				//その他
				//選んだモデルのバージョンリストをハッシュテーブルで取得する(key：コード value：文字列)
				Hashtable versionTable = MainApp.DevInfo.GetVersionList(comboBoxModel.GetInternalVal());
				//ハッシュテーブルの要素数合わせて配列作って後の処理に使う準備
				int[] arrKeys = new int[versionTable.Keys.Count];
				// Keys and Values of one unchanged Hashtable enumerate in matching order, so
				// arrKeys[i] and arrName[i] stay a code/name pair. Array.Sort(keys, items) then
				// reorders both arrays by code.
				string[] arrName = new string[versionTable.Values.Count];
				//コードと文字列で別々に配列に格納し直し
				versionTable.Keys.CopyTo(arrKeys, 0);
				versionTable.Values.CopyTo(arrName, 0);
				//コード順にソート
				Array.Sort(arrKeys, arrName);
				for (int listCnt = 0; listCnt < versionTable.Count; ++listCnt)
				{
					// For models 3 and 4, a version is listed only if its name equals one of the
					// eight word texts checked here; every other name reaches the continue.
					if (modelVal == 3 || modelVal == 4)
					{
						if ((arrName[listCnt] != MainApp.WordCtrl.GetWord(3101009)) &&
							(arrName[listCnt] != MainApp.WordCtrl.GetWord(3101008)) &&
							(arrName[listCnt] != MainApp.WordCtrl.GetWord(3101011)) &&
							(arrName[listCnt] != MainApp.WordCtrl.GetWord(3101012)) &&
							(arrName[listCnt] != MainApp.WordCtrl.GetWord(3101013)) &&
							(arrName[listCnt] != MainApp.WordCtrl.GetWord(3101014)) &&
							(arrName[listCnt] != MainApp.WordCtrl.GetWord(3101015)) &&
							(arrName[listCnt] != MainApp.WordCtrl.GetWord(3101019)))
						{
						continue;
						}

					}
					comboBoxVersion.Add(arrKeys[listCnt], arrName[listCnt]);
				}

				//機種によって最初の選択肢を変える
				if (modelVal == 0)
				{
					// Model 0 starts on the highest version code, and the other models start on
					// the lowest. Both lines index arrKeys, so an empty version table throws here.
					comboBoxVersion.SetInternalVal(arrKeys[arrKeys.Length-1]);
				}
				else
				{
					comboBoxVersion.SetInternalVal(arrKeys[0]);
				}
			}

        }

		/// <summary>
		/// コード定義情報設定
		/// </summary>
		/// <param name="sender">決定</param>
		/// <param name="e">イベント引数。</param>
		private void btnOk_Click(object sender, EventArgs e)
		{
			// 新規製作
			if (radioButtonNew.Checked)
			{
				//モデルコンボボックスを調査
				if (comboBoxModel.SelectedIndex < 0)
				{
					// A missing model or version selection raises PropEditorException(3), and the
					// dialog stays open.
					throw new PropEditorException(3);
				}
				//バージョンコンボボックスを調査
				if (comboBoxVersion.SelectedIndex < 0)
				{
					throw new PropEditorException(3);
				}
				// If applying the chosen model, version and ActionMode.PSSCT fails,
				// PropEditorException(4) is raised.
				if(!MainApp.DevInfo.SetThisProperties(
					comboBoxModel.GetInternalVal(),
					comboBoxVersion.GetInternalVal(),
					ActionMode.PSSCT))
				{
					throw new PropEditorException(4);
				}
				string path;
				// When IdxModelVer is 33 or 32, the executable path in OtherAppPathFiles[1] or [0]
				// must exist. If it does not, the user is asked to pick one. Cancelling that
				// prompt returns with the dialog still open and IndexModel/IndexVersion unchanged,
				// although SetThisProperties has already run.
				if (MainApp.DevInfo.IdxModelVer == 33)
				{
					//ファイルが無いなら
					if (!File.Exists(MainApp.OtherAppPathFiles[1]))
					{
						path = String.Empty;
						//ここでローカルからAdminのパスを指定させる
						if (DialogResult.OK 
							== MainApp.SelectRecorderAdminExe((int)WordIds.PathNd2Admin, ref path)) 
						{
							MainApp.OtherAppPathFiles[1] = path;
						}
						else
						{
							return;
						}
					}
				}
				else if (MainApp.DevInfo.IdxModelVer == 32)
				{
					//ファイルが無いなら
					if (!File.Exists(MainApp.OtherAppPathFiles[0]))
					{
						path = String.Empty;
						//ここでローカルからAdminのパスを指定させる
						if (DialogResult.OK 
							== MainApp.SelectRecorderAdminExe((int)WordIds.PathNd3Admin, ref path)) 
						{
							MainApp.OtherAppPathFiles[0] = path;
						}
						else
						{
							return;
						}
					}
				}

				MainApp.DevInfo.IndexModel			= comboBoxModel.GetInternalVal();
				MainApp.DevInfo.IndexVersion		= comboBoxVersion.GetInternalVal();
				// The indices are stored before DialogResult is set, so a caller that sees OK can
				// read them.
				DialogResult = DialogResult.OK;
			}
			else if (radioButtonBinrlyConvert.Checked)
			{
			}

		}

		/// <summary>
		/// キャンセルハンドラ
		/// </summary>
		/// <param name="sender">イベントの発生源。</param>
		/// <param name="e">イベント引数。</param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// バイナリデータをテキストデータに変換するボタンとコントロール
		/// </summary>
		private void BinaryConvertGroupBoxCreate()
		{
			//ボタンの文字
			groupBoxBinaryFile.Text	= MainApp.WordCtrl.GetWord((int)WordIds.GrpFileSelect);
			// The conversion model group reuses the same heading text as the new-creation model
			// group.
			groupBoxBinaryModel.Text = MainApp.WordCtrl.GetWord((int)WordIds.GrpModelNum);
			groupBoxBineyLanguage.Text	= MainApp.WordCtrl.GetWord((int)WordIds.GrpLanguageSelect);
			buttonRefer.Text = MainApp.WordCtrl.GetWord((int)WordIds.BtnRefer);
			//機種選択はシンプルに3つ
			comboBoxBinaryModel.Clear();
			// The internal values 0, 1 and 4 are what this combo reports; each is paired with its
			// word-table name.
			comboBoxBinaryModel.Add(0, MainApp.WordCtrl.GetWord((int)WordIds.NV200));
			comboBoxBinaryModel.Add(1, MainApp.WordCtrl.GetWord((int)WordIds.ND400));
			comboBoxBinaryModel.Add(4, MainApp.WordCtrl.GetWord((int)WordIds.NV300));
			//言語8
			comboBoxLanguage.Clear();
			// The display order (English first) differs from the eLanguageIds numbering, and the
			// internal value is always the enum value.
			comboBoxLanguage.Add((int)eLanguageIds.English, MainApp.WordCtrl.GetWord((int)WordIds.English));
			comboBoxLanguage.Add((int)eLanguageIds.Japanese, MainApp.WordCtrl.GetWord((int)WordIds.Japanese));
			comboBoxLanguage.Add((int)eLanguageIds.Italian, MainApp.WordCtrl.GetWord((int)WordIds.Italian));
			comboBoxLanguage.Add((int)eLanguageIds.French, MainApp.WordCtrl.GetWord((int)WordIds.French));
			comboBoxLanguage.Add((int)eLanguageIds.German, MainApp.WordCtrl.GetWord((int)WordIds.German));
			comboBoxLanguage.Add((int)eLanguageIds.Spanish, MainApp.WordCtrl.GetWord((int)WordIds.Spanish));
			comboBoxLanguage.Add((int)eLanguageIds.Chinese, MainApp.WordCtrl.GetWord((int)WordIds.Chinese));
			comboBoxLanguage.Add((int)eLanguageIds.Russian, MainApp.WordCtrl.GetWord((int)WordIds.Russian));
			//日本語を初期選択
			comboBoxLanguage.SetInternalVal((int)eLanguageIds.Japanese);
		}

		/// <summary>
		/// 機能選択ラジオボタンの初期化
		/// </summary>
		private void FunctionSelectRadioButtonCreate()
		{
			radioButtonNew.Text = MainApp.WordCtrl.GetWord((int)WordIds.RadioNew);
			radioButtonBinrlyConvert.Text = MainApp.WordCtrl.GetWord((int)WordIds.RadioBinaryConvert);
			// Selecting the new-creation radio makes that mode the starting one when the dialog
			// opens.
			radioButtonNew.Select();
		}

		/// <summary>
		/// 新規作成ラジオボタン変更時の処理
		/// </summary>
		/// <param name="sender">イベントの発生源。</param>
		/// <param name="e">イベント引数。</param>
		private void radioButtonNew_CheckedChanged(object sender, EventArgs e)
		{
			// Neither radio handler reads Checked; each one sets the full enabled state for its
			// own mode. This handler enables the model and version groups and disables the three
			// conversion groups.
			groupBoxModel.Enabled = true;
			groupBoxVersion.Enabled = true;
			groupBoxBinaryFile.Enabled = false;
			groupBoxBinaryModel.Enabled = false;
			groupBoxBineyLanguage.Enabled = false;
		}

		/// <summary>
		/// バイナリ変換ラジオボタン変更時の処理
		/// </summary>
		/// <param name="sender">イベントの発生源。</param>
		/// <param name="e">イベント引数。</param>
		private void radioButtonBinrlyConvert_CheckedChanged(object sender, EventArgs e)
		{
			// This is the mirror image of radioButtonNew_CheckedChanged.
			groupBoxModel.Enabled = false;
			groupBoxVersion.Enabled = false;
			groupBoxBinaryFile.Enabled = true;
			groupBoxBinaryModel.Enabled = true;
			groupBoxBineyLanguage.Enabled = true;
		}

		/// <summary>
		/// 参照ボタンの処理
		/// </summary>
		/// <param name="sender">イベントの発生源。</param>
		/// <param name="e">イベント引数。</param>
		private void buttonRefer_Click(object sender, EventArgs e)
		{
			// The dialog starts in the Desktop folder and takes its filter string from the word
			// table. It is disposed on both paths, and a cancel leaves the label unchanged.
			OpenFileDialog cOfd = new OpenFileDialog();
			cOfd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			cOfd.Filter = MainApp.WordCtrl.GetWord((int)WordIds.FilterOpenFile);
			//OKボタン以外が押されたとき
			if (DialogResult.OK != cOfd.ShowDialog())
			{
				cOfd.Dispose();
				return;
			}
			//ラベルにパスを張り付ける
			this.labelBinaryFile.Text = cOfd.FileName;
			cOfd.Dispose();
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose, not from a
			// finalizer.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// This builds and positions every control and wires the event handlers. The fixed texts
        /// assigned here are replaced in the constructor by word-table texts, and BackColor comes
        /// from MainApp.BaseColor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxModel = new System.Windows.Forms.GroupBox();
            this.comboBoxModel = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.groupBoxVersion = new System.Windows.Forms.GroupBox();
            this.comboBoxVersion = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.radioButtonNew = new System.Windows.Forms.RadioButton();
            this.groupBoxBinaryFile = new System.Windows.Forms.GroupBox();
            this.buttonRefer = new System.Windows.Forms.Button();
            this.labelBinaryFile = new System.Windows.Forms.Label();
            this.groupBoxBinaryModel = new System.Windows.Forms.GroupBox();
            this.comboBoxBinaryModel = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.groupBoxBineyLanguage = new System.Windows.Forms.GroupBox();
            this.comboBoxLanguage = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.radioButtonBinrlyConvert = new System.Windows.Forms.RadioButton();
            this.groupBoxModel.SuspendLayout();
            this.groupBoxVersion.SuspendLayout();
            this.groupBoxBinaryFile.SuspendLayout();
            this.groupBoxBinaryModel.SuspendLayout();
            this.groupBoxBineyLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxModel
            // 
            this.groupBoxModel.Controls.Add(this.comboBoxModel);
            this.groupBoxModel.ForeColor = System.Drawing.Color.White;
            this.groupBoxModel.Location = new System.Drawing.Point(23, 36);
            this.groupBoxModel.Name = "groupBoxModel";
            this.groupBoxModel.Size = new System.Drawing.Size(240, 83);
            this.groupBoxModel.TabIndex = 2;
            this.groupBoxModel.TabStop = false;
            this.groupBoxModel.Text = "品番を選択してください";
            // 
            // comboBoxModel
            // 
            this.comboBoxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModel.FormattingEnabled = true;
            this.comboBoxModel.Location = new System.Drawing.Point(60, 33);
            this.comboBoxModel.Name = "comboBoxModel";
            this.comboBoxModel.Size = new System.Drawing.Size(121, 22);
            this.comboBoxModel.TabIndex = 0;
            this.comboBoxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxModel_SelectedIndexChanged);
            // 
            // groupBoxVersion
            // 
            this.groupBoxVersion.Controls.Add(this.comboBoxVersion);
            this.groupBoxVersion.ForeColor = System.Drawing.Color.White;
            this.groupBoxVersion.Location = new System.Drawing.Point(269, 36);
            this.groupBoxVersion.Name = "groupBoxVersion";
            this.groupBoxVersion.Size = new System.Drawing.Size(240, 83);
            this.groupBoxVersion.TabIndex = 3;
            this.groupBoxVersion.TabStop = false;
            this.groupBoxVersion.Text = "バージョンを選択してください";
            // 
            // comboBoxVersion
            // 
            this.comboBoxVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVersion.FormattingEnabled = true;
            this.comboBoxVersion.Location = new System.Drawing.Point(60, 33);
            this.comboBoxVersion.Name = "comboBoxVersion";
            this.comboBoxVersion.Size = new System.Drawing.Size(121, 22);
            this.comboBoxVersion.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.Location = new System.Drawing.Point(293, 269);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(407, 269);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radioButtonNew
            // 
            this.radioButtonNew.AutoSize = true;
            this.radioButtonNew.ForeColor = System.Drawing.Color.White;
            this.radioButtonNew.Location = new System.Drawing.Point(23, 12);
            this.radioButtonNew.Name = "radioButtonNew";
            this.radioButtonNew.Size = new System.Drawing.Size(73, 18);
            this.radioButtonNew.TabIndex = 0;
            this.radioButtonNew.TabStop = true;
            this.radioButtonNew.Text = "新規作成";
            this.radioButtonNew.UseVisualStyleBackColor = true;
            this.radioButtonNew.CheckedChanged += new System.EventHandler(this.radioButtonNew_CheckedChanged);
            // 
            // groupBoxBinaryFile
            // 
            this.groupBoxBinaryFile.Controls.Add(this.buttonRefer);
            this.groupBoxBinaryFile.Controls.Add(this.labelBinaryFile);
            this.groupBoxBinaryFile.ForeColor = System.Drawing.Color.White;
            this.groupBoxBinaryFile.Location = new System.Drawing.Point(269, 162);
            this.groupBoxBinaryFile.Name = "groupBoxBinaryFile";
            this.groupBoxBinaryFile.Size = new System.Drawing.Size(240, 92);
            this.groupBoxBinaryFile.TabIndex = 5;
            this.groupBoxBinaryFile.TabStop = false;
            this.groupBoxBinaryFile.Text = "ファイルを選択してください。";
            // 
            // buttonRefer
            // 
            this.buttonRefer.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRefer.ForeColor = System.Drawing.Color.Black;
            this.buttonRefer.Location = new System.Drawing.Point(157, 34);
            this.buttonRefer.Name = "buttonRefer";
            this.buttonRefer.Size = new System.Drawing.Size(75, 23);
            this.buttonRefer.TabIndex = 1;
            this.buttonRefer.Text = "参照";
            this.buttonRefer.UseVisualStyleBackColor = true;
            this.buttonRefer.Click += new System.EventHandler(this.buttonRefer_Click);
            // 
            // labelBinaryFile
            // 
            this.labelBinaryFile.AutoEllipsis = true;
            this.labelBinaryFile.Location = new System.Drawing.Point(6, 16);
            this.labelBinaryFile.Name = "labelBinaryFile";
            this.labelBinaryFile.Size = new System.Drawing.Size(145, 73);
            this.labelBinaryFile.TabIndex = 0;
            this.labelBinaryFile.Text = "--";
            this.labelBinaryFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxBinaryModel
            // 
            this.groupBoxBinaryModel.Controls.Add(this.comboBoxBinaryModel);
            this.groupBoxBinaryModel.ForeColor = System.Drawing.Color.White;
            this.groupBoxBinaryModel.Location = new System.Drawing.Point(23, 162);
            this.groupBoxBinaryModel.Name = "groupBoxBinaryModel";
            this.groupBoxBinaryModel.Size = new System.Drawing.Size(240, 92);
            this.groupBoxBinaryModel.TabIndex = 4;
            this.groupBoxBinaryModel.TabStop = false;
            this.groupBoxBinaryModel.Text = "品番を選択してください";
            // 
            // comboBoxBinaryModel
            // 
            this.comboBoxBinaryModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBinaryModel.FormattingEnabled = true;
            this.comboBoxBinaryModel.Location = new System.Drawing.Point(45, 35);
            this.comboBoxBinaryModel.Name = "comboBoxBinaryModel";
            this.comboBoxBinaryModel.Size = new System.Drawing.Size(151, 22);
            this.comboBoxBinaryModel.TabIndex = 0;
            // 
            // groupBoxBineyLanguage
            // 
            this.groupBoxBineyLanguage.Controls.Add(this.comboBoxLanguage);
            this.groupBoxBineyLanguage.ForeColor = System.Drawing.Color.White;
            this.groupBoxBineyLanguage.Location = new System.Drawing.Point(515, 162);
            this.groupBoxBineyLanguage.Name = "groupBoxBineyLanguage";
            this.groupBoxBineyLanguage.Size = new System.Drawing.Size(240, 92);
            this.groupBoxBineyLanguage.TabIndex = 6;
            this.groupBoxBineyLanguage.TabStop = false;
            this.groupBoxBineyLanguage.Text = "言語を選択してください";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(60, 35);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(121, 22);
            this.comboBoxLanguage.TabIndex = 0;
            // 
            // radioButtonBinrlyConvert
            // 
            this.radioButtonBinrlyConvert.AutoSize = true;
            this.radioButtonBinrlyConvert.ForeColor = System.Drawing.Color.White;
            this.radioButtonBinrlyConvert.Location = new System.Drawing.Point(23, 138);
            this.radioButtonBinrlyConvert.Name = "radioButtonBinrlyConvert";
            this.radioButtonBinrlyConvert.Size = new System.Drawing.Size(214, 18);
            this.radioButtonBinrlyConvert.TabIndex = 1;
            this.radioButtonBinrlyConvert.TabStop = true;
            this.radioButtonBinrlyConvert.Text = "バイナリデータをテキストデータに変換する";
            this.radioButtonBinrlyConvert.UseVisualStyleBackColor = true;
            this.radioButtonBinrlyConvert.CheckedChanged += new System.EventHandler(this.radioButtonBinrlyConvert_CheckedChanged);
            // 
            // SelectModelVerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = MainApp.BaseColor;
            this.ClientSize = new System.Drawing.Size(774, 303);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.radioButtonBinrlyConvert);
            this.Controls.Add(this.groupBoxBineyLanguage);
            this.Controls.Add(this.groupBoxBinaryModel);
            this.Controls.Add(this.groupBoxBinaryFile);
            this.Controls.Add(this.radioButtonNew);
            this.Controls.Add(this.groupBoxVersion);
            this.Controls.Add(this.groupBoxModel);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SelectModelVerForm";
            this.Text = "SelectModelVerForm";
            this.Load += new System.EventHandler(this.SelectModelVerForm_Load);
            this.groupBoxModel.ResumeLayout(false);
            this.groupBoxVersion.ResumeLayout(false);
            this.groupBoxBinaryFile.ResumeLayout(false);
            this.groupBoxBinaryModel.ResumeLayout(false);
            this.groupBoxBineyLanguage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
	}
}
