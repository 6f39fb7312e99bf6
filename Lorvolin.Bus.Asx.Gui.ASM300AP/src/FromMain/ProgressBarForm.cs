/*
 * Modal progress dialog with a message label, a progress bar and a cancel button, used through
 * IWorkProgressIndicationDialog. The caller passes the caption and message strings, which are
 * placed on the form during Load, then shows it with ShowDialog and updates it with
 * ReportProgress. The cancel button, also fired by Escape as the CancelButton, raises WorkCanceled
 * and ends the dialog with DialogResult.Cancel. The interface's Shown, Closing and DialogResult
 * forward to the Form's own members.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.GuiLib;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
	/// <summary>
	/// プログレスバーフォーム
	/// </summary>
	public class ProgressBarForm
		: Form
		, IWorkProgressIndicationDialog
	{
		private string _titleResource;
		private string _textResource;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblComent;
		private System.Windows.Forms.ProgressBar pbrProgress;
		private System.Windows.Forms.Button btnCancel;

		#region コンストラクタ
		/// <summary>
		/// プログレスバーフォームを新しく初期化する
		/// </summary>
		public ProgressBarForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// プログレスバーフォームを新しく初期化する
		/// </summary>
		/// <param name="dialogTitleResource">プログレスバーフォームタイトル文字列リソースキー</param>
		/// <param name="dialogTextResource">プログレスバーフォームテキスト文字列リソースキー</param>
		public ProgressBarForm(string dialogTitleResource, string dialogTextResource)
		{
			// Neither argument may be null, because Length is read. The strings are used as the
			// displayed text directly, with no resource lookup, and an empty string stays empty.
			InitializeComponent();

			// 文言を設定、未設定の場合は空文字
			_titleResource = dialogTitleResource.Length > 0 ? dialogTitleResource : "";
			_textResource = dialogTextResource.Length > 0 ? dialogTextResource : "";
		}
		#endregion


		#region イベント
		/// <summary>
		/// プログレスバーフォームがロードされたときに発生する
		/// </summary>
		private void ProgressBarForm_Load(object sender, EventArgs e)
		{
			// 共用文言の設定を行う
			SetResources();
			// プログレスバーを最小値で初期化
			this.pbrProgress.Value = 0;
		}

		/// <summary>
		///  フォームが最初に表示された後に発生する
		/// </summary>
		private void ProgressBarForm_Shown(object sender, EventArgs e)
		{
			NotoSans.Instance.SetNotoSans( this );
		}

		/// <summary>
		/// キャンセルボタン押下時に発生する
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Raised only when a handler is attached. The button's DialogResult of Cancel then
			// closes a modal dialog, and Escape triggers it as well.
			EventHandler handler = WorkCanceled;
			if ( handler != null ) handler( this, e );
		}

		/// <summary>
		/// 処理キャンセル要求時に発生する
		/// </summary>
		public event System.EventHandler WorkCanceled;
		#endregion

		#region パブリックメソッド
		/// <summary>
		/// 処理の進捗状態を報告する
		/// </summary>
		/// <param name="percentProgress">処理の進捗状態 (0～100)</param>
		/// <param name="progressParameters">処理の進捗状態の情報</param>
		public void ReportProgress(int percentProgress, params object[] progressParameters)
		{
			// The value must lie within the bar's Minimum..Maximum, which come from the designer
			// resources; ProgressBar throws ArgumentOutOfRangeException otherwise.
			// progressParameters is not read.
			this.pbrProgress.Value = percentProgress;
		}

		#region private メソッド
		/// <summary>
		/// 共有文言リソースを設定する
		/// </summary>
		private void SetResources()
		{
			// Applied during Load, so the texts must be set through the constructor before the
			// form is shown.
			Text = _titleResource;
			this.lblComent.Text = _textResource;
		}
		#endregion
		#endregion
		#region IWorkProgressIndicationDialogメンバー

		/// <summary>
		/// キャンセルボタンを非表示にする
		/// </summary>
		public void NoDispCancel()
		{
			// Hides the button only; Escape still triggers it through CancelButton.
			this.btnCancel.Visible = false;
		}

		/// <summary>
		/// コントロールボックスを非表示にする
		/// </summary>
		public void NoControlBox()
		{
			// Removes the caption-bar buttons, including the close box.
			this.ControlBox = false;
		}

		#endregion

		#region 以下、自動生成コード
		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}



		#region Windows フォーム デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressBarForm));
            this.lblComent = new System.Windows.Forms.Label();
            this.pbrProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblComent
            // 
            this.lblComent.AutoEllipsis = true;
            this.lblComent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(63)))), ((int)(((byte)(96)))));
            resources.ApplyResources(this.lblComent, "lblComent");
            this.lblComent.ForeColor = System.Drawing.Color.White;
            this.lblComent.Name = "lblComent";
            // 
            // pbrProgress
            // 
            this.pbrProgress.ForeColor = System.Drawing.Color.Lime;
            resources.ApplyResources(this.pbrProgress, "pbrProgress");
            this.pbrProgress.MarqueeAnimationSpeed = 5;
            this.pbrProgress.Name = "pbrProgress";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ProgressBarForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(63)))), ((int)(((byte)(96)))));
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pbrProgress);
            this.Controls.Add(this.lblComent);
            this.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressBarForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ProgressBarForm_Load);
            this.Shown += new System.EventHandler(this.ProgressBarForm_Shown);
            this.ResumeLayout(false);
		}

		#endregion
		#endregion


        #region IWorkProgressIndicationDialog メンバ
        /// <summary>
        /// Interface subscribers attach directly to the Form's Shown event, which fires once after
        /// the first display.
        /// </summary>
        event EventHandler IWorkProgressIndicationDialog.Shown
        {
            add
            {
                this.Shown += value;
            }
            remove
            {
                this.Shown -= value;
            }
        }
        /// <summary>
        /// Forwards to the Form's Closing event; setting Cancel on its arguments keeps the dialog
        /// open.
        /// </summary>
        event CancelEventHandler IWorkProgressIndicationDialog.Closing
        {
            add
            {
                this.Closing += value;
            }
            remove
            {
                this.Closing -= value;
            }
        }
        /// <summary>
        /// Setting this on a modal dialog closes it and becomes the value ShowDialog returns.
        /// </summary>
        DialogResult IWorkProgressIndicationDialog.DialogResult
        {
            get
            {
                return this.DialogResult;
            }
            set
            {
                this.DialogResult = value;
            }
        }
        /// <summary>
        /// Blocks until the dialog closes; it returns Cancel when the cancel button or Escape ends
        /// it.
        /// </summary>
        DialogResult IWorkProgressIndicationDialog.ShowDialog()
        {
            return this.ShowDialog();
        }
        #endregion
    }
}
