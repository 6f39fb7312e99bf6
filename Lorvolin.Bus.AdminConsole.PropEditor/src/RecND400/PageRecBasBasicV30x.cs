/*
 * Adds an aspect-ratio choice of 4:3 or 16:9 to the base basic recording settings page, stored in
 * MainApp.PropRec under Prop.index.AspectRatio. The constructor sets the label and button texts,
 * and the Load handler checks the button that matches the stored value. SaveProperties saves the
 * base page first, then validates the choice and writes it only when it differs from the store.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	/// <summary>
	/// PageRecBasicV30x の概要の説明です。
	/// </summary>
	public class PageRecBasBasicV30x : PageRecBasBasic 
	{
		// 表示文字列ID
		protected enum WordIds
		{
			Dummy				= 0,					/// ダミー
			Recording			= 2211001,				/// 録画設定
			AutoLock			= 2211002,				/// 自動ロック
			Language			= 2211003,				/// 表示言語
			GoToLast			= 2211004,				/// 最終画面表示
			ErrBuzzer			= 2211005,				/// エラー通知音
			WarningOutput		= 2211006,				/// 警告出力
			BlackOut			= 2211007,				/// カメラ映像消失
			AspectRatio			= 2211010				/// アスペクト比
		}

		#region フィールド

		/// <summary>アスペクト比ラベル</summary>
		private System.Windows.Forms.Label labelAspectRatio;

		/// <summary>アスペクト比用パネル</summary>
		private System.Windows.Forms.Panel panelAspectRatio;

		/// <summary>アスペクト比（4：3）表示ラジオボタン</summary>
		private System.Windows.Forms.RadioButton radioAspectRatio4_3;

		/// <summary>アスペクト比（16：9）表示ラジオボタン</summary>
		private System.Windows.Forms.RadioButton radioAspectRatio16_9;

		#endregion

		#region コンストラクタ／デストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PageRecBasBasicV30x()
		{
			// コントロールの初期化
			this.InitializeComponent();

            // ラベルの名称を初期化
            this.labelAspectRatio.Text = MainApp.WordCtrl.GetWord((int)WordIds.AspectRatio);
            // Radio captions come from the property store's string table for each aspect-ratio
            // value, replacing the designer texts "4:3" and "16:9".
            this.radioAspectRatio4_3.Text = MainApp.PropRec.GetString( (int)Prop.index.AspectRatio, (int)Prop.AspectRatio.V_ARATIO_4_3);
            this.radioAspectRatio16_9.Text = MainApp.PropRec.GetString((int)Prop.index.AspectRatio, (int)Prop.AspectRatio.V_ARATIO_16_9);
		}

		#endregion
		
		#region Windows フォーム デザイナ生成コード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.panelAspectRatio = new System.Windows.Forms.Panel();
			this.radioAspectRatio16_9 = new System.Windows.Forms.RadioButton();
			this.radioAspectRatio4_3 = new System.Windows.Forms.RadioButton();
			this.labelAspectRatio = new System.Windows.Forms.Label();
			this.panelAspectRatio.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelAspectRatio
			// 
			this.panelAspectRatio.BackColor = MainApp.SettingColor;
			this.panelAspectRatio.Controls.Add(this.radioAspectRatio16_9);
			this.panelAspectRatio.Controls.Add(this.radioAspectRatio4_3);
			this.panelAspectRatio.Controls.Add(this.labelAspectRatio);
			this.panelAspectRatio.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
			this.panelAspectRatio.Location = new System.Drawing.Point(18, 292);
			this.panelAspectRatio.Name = "panelAspectRatio";
			this.panelAspectRatio.Size = new System.Drawing.Size(675, 32);
			this.panelAspectRatio.TabIndex = 8;
			// 
			// radioAspectRatio16_9
			// 
			this.radioAspectRatio16_9.AutoSize = true;
			this.radioAspectRatio16_9.Location = new System.Drawing.Point(475, 8);
			this.radioAspectRatio16_9.Name = "radioAspectRatio16_9";
			this.radioAspectRatio16_9.Size = new System.Drawing.Size(42, 17);
			this.radioAspectRatio16_9.TabIndex = 2;
			this.radioAspectRatio16_9.Text = "16:9";
			this.radioAspectRatio16_9.UseVisualStyleBackColor = true;
			// 
			// radioAspectRatio4_3
			// 
			this.radioAspectRatio4_3.AutoSize = true;
			this.radioAspectRatio4_3.Checked = true;
			this.radioAspectRatio4_3.Location = new System.Drawing.Point(295, 8);
			this.radioAspectRatio4_3.Name = "radioAspectRatio4_3";
			this.radioAspectRatio4_3.Size = new System.Drawing.Size(41, 17);
			this.radioAspectRatio4_3.TabIndex = 1;
			this.radioAspectRatio4_3.TabStop = true;
			this.radioAspectRatio4_3.Text = "4:3";
			this.radioAspectRatio4_3.UseVisualStyleBackColor = true;
			// 
			// labelAspectRatio
			// 
			this.labelAspectRatio.BackColor = MainApp.TitleColor;
			this.labelAspectRatio.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelAspectRatio.ForeColor = System.Drawing.Color.White;
			this.labelAspectRatio.Location = new System.Drawing.Point(0, 0);
			this.labelAspectRatio.Name = "labelAspectRatio";
			this.labelAspectRatio.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.labelAspectRatio.Size = new System.Drawing.Size(280, 32);
			this.labelAspectRatio.TabIndex = 0;
			this.labelAspectRatio.Text = "アスペクト比";
			this.labelAspectRatio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PageRecBasBasicV30x
			// 
			this.Controls.Add(this.panelAspectRatio);
			this.Font = new System.Drawing.Font("Arial", 8F);
			this.Name = "PageRecBasBasicV30x";
			this.Load += new System.EventHandler(this.PageRecBasBasic_Load);
			this.panelAspectRatio.ResumeLayout(false);
			this.panelAspectRatio.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region イベントハンドラ

		/// <summary>このページが動作する時に呼ばれる</summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="e">イベントアグリゲーションパラメータ</param>
		private void PageRecBasBasic_Load(object sender, System.EventArgs e)
		{
			int value = 0;

			MainApp.PropRec.GetValue( (int)Prop.index.AspectRatio, ref value);
			// Only the exact 4:3 value checks that button; any other stored value shows 16:9.
			if ( value == (int)Prop.AspectRatio.V_ARATIO_4_3 )
			{
				this.radioAspectRatio4_3.Checked = true;
				this.radioAspectRatio16_9.Checked = false;
			}
			else
			{
				this.radioAspectRatio4_3.Checked = false;
				this.radioAspectRatio16_9.Checked = true;
			}
		}

		#endregion

		#region 腟Щ

		/// <summary>このページで表示している値を保存する</summary>
		/// <returns>保存に成功した場合はtrue、エラー発生で保存していない場合はfalse</returns>
		public override bool SaveProperties()
		{
			// ページ内容が不定になっているライブページを確定＆再描画のため
			// 元項目のページを先に保存しておく
			// ベース側の保存結果は無視
			base.SaveProperties();

			int checkValue = 0;
			// Both buttons sit in panelAspectRatio, so an unchecked 4:3 button is read as a 16:9
			// choice.
			if (this.radioAspectRatio4_3.Checked == true )
			{
				checkValue = MainApp.PropRec.CheckValue( (int)Prop.index.AspectRatio, (int)Prop.AspectRatio.V_ARATIO_4_3 );
			}
			else
			{
				checkValue = MainApp.PropRec.CheckValue( (int)Prop.index.AspectRatio, (int)Prop.AspectRatio.V_ARATIO_16_9 );
			}
			// A nonzero result from CheckValue is an error code that is passed to
			// CommonControl.Error together with the 4:3 button, and the method returns false
			// without writing anything.
			if ( checkValue != 0 )
			{
				CommonControl.Error( this, this.radioAspectRatio4_3, checkValue );
				return false;
			}

			// 値が変わっていると思われる場合のみ保存
			int value = 0;
			int radioValue = 0;

			MainApp.PropRec.GetValue( (int)Prop.index.AspectRatio, ref value);
			if ( this.radioAspectRatio4_3.Checked == true )
			{
				radioValue = (int)Prop.AspectRatio.V_ARATIO_4_3;
			}
			else
			{
				radioValue = (int)Prop.AspectRatio.V_ARATIO_16_9;
			}
			if ( radioValue != value )
			{
				// 値が異なるので保存
				MainApp.PropRec.SetValue( (int)Prop.index.AspectRatio, radioValue );
				// IsChanged is only ever raised here, never cleared, so a change already flagged
				// by another page stays flagged.
				MainApp.PropRec.IsChanged = true;
			}

			return true;
		}

		#endregion
	}
}
