/*
 * Edits two event-time recording settings, the alarm output time and the buzzer mode, each shown
 * as a combo box. The constructor swaps the designer's label texts for words looked up by WordIds.
 * On load, each combo is filled with the allowed values and display strings from MainApp.PropRec,
 * and then the stored value is selected. SaveProperties checks both combo values before writing
 * either one. It then writes only the values that differ from the stored ones and sets IsChanged
 * when it writes.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.PropEditorNV;
using Lorvolin.Bus.AdminConsole.PropEditorNX;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	/// <summary>
	/// プロパティエディタクラス(録画設定[イベント発生時])
	/// </summary>
	public class PageRecEveBasic : CommonPageSetup
	{
		#region メンバー定義

		private System.Windows.Forms.Panel panelBuzzer;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboBuzzer;
		private System.Windows.Forms.Label labelBuzzer;
		private System.Windows.Forms.Panel panelAlarmTime;
		private System.Windows.Forms.Label labelAlarmTime;
		private Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt comboAlarmTime;
		private System.ComponentModel.IContainer components = null;

		#endregion
		#region 定数定義

		/// <summary>
		/// 文言管理コード
		/// </summary>
		protected enum WordIds
		{
			Dummy = 0,

			AlarmTime = 2231001,	// 「アラーム出力時間」
			Buzzer = 2231002,		// 「ブザー」
		}

		#endregion
		#region コンストラクタ・デストラクタ

		/// <summary>
		/// The word lookups run after InitializeComponent, so they replace the fixed Japanese texts
		/// the designer code assigns.
		/// </summary>
		public PageRecEveBasic()
		{
			// 画面コンポーネント構築と初期化
			InitializeComponent();

			// 文言反映処理
			this.labelAlarmTime.Text = MainApp.WordCtrl.GetWord((int)WordIds.AlarmTime);
			this.labelBuzzer.Text = MainApp.WordCtrl.GetWord((int)WordIds.Buzzer);
		}

		#endregion
		#region オーバーライドメソッド

		/// <summary>
		/// プロパティ保存
		/// </summary>
		/// <returns>保存結果 (true : 正常, false : 異常)</returns>
		public override bool SaveProperties()
		{
			// 以前表示した情報
			int nOldVal = 0;
			int nValue = 0;

			// アラーム出力時間:入力チェック
			nValue = MainApp.PropRec.CheckValue((int)PropCodeRec.EveAlmRecTime, this.comboAlarmTime.GetInternalVal());
			// A nonzero CheckValue result is an error code. It is reported against the combo, and
			// the save stops with false before anything is written.
			if (0 != nValue)
			{
				CommonControl.Error(this, this.comboAlarmTime, nValue);
				return false;
			}

			// ブザー:入力チェック
			nValue = MainApp.PropRec.CheckValue((int)PropCodeRec.EveSounderMode, this.comboBuzzer.GetInternalVal());
			// Both checks come before any write, so a buzzer error also leaves an edited alarm
			// time unwritten.
			if (0 != nValue)
			{
				CommonControl.Error(this, this.comboBuzzer, nValue);
				return false;
			}

			// アラーム出力時間
			MainApp.PropRec.GetValue((int)PropCodeRec.EveAlmRecTime, ref nOldVal);
			// Each value is compared with the stored one and written only if it differs, so
			// IsChanged stays false when nothing was edited.
			nValue = this.comboAlarmTime.GetInternalVal();
			if (nValue != nOldVal)
			{
				MainApp.PropRec.SetValue((int)PropCodeRec.EveAlmRecTime, nValue);
				MainApp.PropRec.IsChanged = true;
			}

			// ブザー
			MainApp.PropRec.GetValue((int)PropCodeRec.EveSounderMode, ref nOldVal);
			// nOldVal is reused here: the GetValue call just above overwrote the alarm value with
			// the stored buzzer value before this comparison.
			nValue = this.comboBuzzer.GetInternalVal();
			if (nValue != nOldVal)
			{
				MainApp.PropRec.SetValue((int)PropCodeRec.EveSounderMode, nValue);
				MainApp.PropRec.IsChanged = true;
			}

			return true;
		}

		#endregion
		#region 画面更新

		/// <summary>
		/// Runs through the Load event wired in InitializeComponent. Choices for both combos are
		/// filled first, and the stored values are selected after that.
		/// </summary>
		private void PageRecEveBasic_Load(object sender, System.EventArgs e)
		{
			// 取得用文字列変数
			int nValue = 0;

			// 選択肢取得
			int[] aryValue = null;
			int nPropCode = 0;

			// アラーム出力時間 選択肢取得
			nPropCode = (int)PropCodeRec.EveAlmRecTime;
			// Choices must be added before SetInternalVal, since the stored value is selected from
			// the loaded list.
			MainApp.PropRec.GetOption(nPropCode, ref aryValue);
			for(int i = 0; i < aryValue.Length; i++)
			{
				this.comboAlarmTime.Add(aryValue[i], MainApp.PropRec.GetString(nPropCode, aryValue[i]));
			}

			// ブザー 選択肢取得
			nPropCode = (int)PropCodeRec.EveSounderMode;
			// aryValue is passed by ref again, and the loop below reads the buzzer choices from
			// it.
			MainApp.PropRec.GetOption(nPropCode, ref aryValue);
			for(int i = 0; i < aryValue.Length; i++)
			{
				this.comboBuzzer.Add(aryValue[i], MainApp.PropRec.GetString(nPropCode, aryValue[i]));
			}

			// アラーム出力時間 選択値取得
			MainApp.PropRec.GetValue((int)PropCodeRec.EveAlmRecTime, ref nValue);
			this.comboAlarmTime.SetInternalVal(nValue);

			// ブザー 選択値取得
			MainApp.PropRec.GetValue((int)PropCodeRec.EveSounderMode, ref nValue);
			this.comboBuzzer.SetInternalVal(nValue);
		}



		#endregion
		#region 自動生成処理

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBuzzer = new System.Windows.Forms.Panel();
			this.comboBuzzer = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.labelBuzzer = new System.Windows.Forms.Label();
			this.panelAlarmTime = new System.Windows.Forms.Panel();
			this.labelAlarmTime = new System.Windows.Forms.Label();
			this.comboAlarmTime = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
			this.panelBuzzer.SuspendLayout();
			this.panelAlarmTime.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBuzzer
			// 
			this.panelBuzzer.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelBuzzer.Controls.Add(this.comboBuzzer);
			this.panelBuzzer.Controls.Add(this.labelBuzzer);
			this.panelBuzzer.Location = new System.Drawing.Point(18, 54);
			this.panelBuzzer.Name = "panelBuzzer";
			this.panelBuzzer.Size = new System.Drawing.Size(675, 32);
			this.panelBuzzer.TabIndex = 30;
			// 
			// comboBuzzer
			// 
			this.comboBuzzer.DropDownHeight = 150;
			this.comboBuzzer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBuzzer.FormattingEnabled = true;
			this.comboBuzzer.IntegralHeight = false;
			this.comboBuzzer.Location = new System.Drawing.Point(295, 6);
			this.comboBuzzer.Name = "comboBuzzer";
			this.comboBuzzer.Size = new System.Drawing.Size(130, 21);
			this.comboBuzzer.TabIndex = 5;
			// 
			// labelBuzzer
			// 
			this.labelBuzzer.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
			this.labelBuzzer.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelBuzzer.ForeColor = System.Drawing.Color.White;
			this.labelBuzzer.Location = new System.Drawing.Point(0, 0);
			this.labelBuzzer.Name = "labelBuzzer";
			this.labelBuzzer.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelBuzzer.Size = new System.Drawing.Size(280, 32);
			this.labelBuzzer.TabIndex = 3;
			this.labelBuzzer.Text = "ブザー";
			this.labelBuzzer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelAlarmTime
			// 
			this.panelAlarmTime.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.SettingColor;
			this.panelAlarmTime.Controls.Add(this.labelAlarmTime);
			this.panelAlarmTime.Controls.Add(this.comboAlarmTime);
			this.panelAlarmTime.Location = new System.Drawing.Point(18, 20);
			this.panelAlarmTime.Name = "panelAlarmTime";
			this.panelAlarmTime.Size = new System.Drawing.Size(675, 32);
			this.panelAlarmTime.TabIndex = 29;
			// 
			// labelAlarmTime
			// 
			this.labelAlarmTime.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.TitleColor;
			this.labelAlarmTime.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelAlarmTime.ForeColor = System.Drawing.Color.White;
			this.labelAlarmTime.Location = new System.Drawing.Point(0, 0);
			this.labelAlarmTime.Name = "labelAlarmTime";
			this.labelAlarmTime.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelAlarmTime.Size = new System.Drawing.Size(280, 32);
			this.labelAlarmTime.TabIndex = 0;
			this.labelAlarmTime.Text = "アラーム出力時間";
			this.labelAlarmTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboAlarmTime
			// 
			this.comboAlarmTime.DropDownHeight = 150;
			this.comboAlarmTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAlarmTime.FormattingEnabled = true;
			this.comboAlarmTime.IntegralHeight = false;
			this.comboAlarmTime.Location = new System.Drawing.Point(295, 6);
			this.comboAlarmTime.Name = "comboAlarmTime";
			this.comboAlarmTime.Size = new System.Drawing.Size(130, 21);
			this.comboAlarmTime.TabIndex = 2;
			// 
			// PageRecEveBasic
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = Lorvolin.Bus.AdminConsole.PropEditor.MainApp.BaseColor;
			this.Controls.Add(this.panelBuzzer);
			this.Controls.Add(this.panelAlarmTime);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.Name = "PageRecEveBasic";
			this.Load += new System.EventHandler(this.PageRecEveBasic_Load);
			this.panelBuzzer.ResumeLayout(false);
			this.panelAlarmTime.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
