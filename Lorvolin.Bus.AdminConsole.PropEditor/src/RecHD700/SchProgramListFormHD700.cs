/*
 * Adds a maximum recording rate combo box to the base schedule program list form and keeps
 * property 131 and the per-camera settings consistent with it. Load fills the combo from property
 * 131's options for the current resolution. Changes to resolution or to the combo write 131
 * through AdjustRates, which lowers per-camera values 135, 137 and 141 that exceed the new
 * options, and then redraw the list. The flags m_nowCopying and m_changingResolutionComboboxIndex
 * stop the confirmation prompt during copies and combo refills. When 131 is 4 or 5, list rows from
 * index 8 onward are greyed and cannot be edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.PropEditor;
using Lorvolin.Bus.AdminConsole.PropEditor.RecHD600;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecHD700
{
    /// <summary>
    /// Overrides the base form's load, resolution, edit, copy, selection and redraw hooks, and
    /// keeps every value in MainApp.PropRec for the current ProgramNo.
    /// </summary>
    public class SchProgramListFormHD700 : SchProgramListForm
    {
        #region コンポーネント定義
        private Panel panel2;
        private ComboBoxExt comboMaxRecRate;
        private Label labelMaxRecRate;
        #endregion

        #region メンバ変数定義
        /// <summary>
        /// Set only while the resolution handler resets the combo's index, so that the rate combo's
        /// handler skips its confirmation dialog.
        /// </summary>
        protected bool	m_changingResolutionComboboxIndex = false;

        #endregion

        #region ワード定義
        /// <summary>
        /// IDs passed to MainApp.WordCtrl.GetWord to fetch the label text and the confirmation
        /// dialog text.
        /// </summary>
        protected enum WordIds{
			Dummy                       = 0,							// ダミー(0"は無効値として扱われるため)

			// フォーム・コントロール
			LabelMaxRecRate				= 2241520,

			// メッセージ・タイトル
			ComfirmTitleChangeResolution= 3011003,
			ComfirmMsgChangeResolution  = 3011025,
			
		}
        #endregion

        /// <summary>デザイナーで使用する変数</summary>
        private System.ComponentModel.IContainer components = null;

        #region コンストラクタ

        public SchProgramListFormHD700(int programNo):base(programNo)
        {
            // The label text from WordCtrl replaces the fixed text set in InitializeComponent.
            InitializeComponent();

			// ラベルテキストセット
			labelMaxRecRate.Text		 = MainApp.WordCtrl.GetWord((int)WordIds.LabelMaxRecRate);

        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// The base load runs first so comboResolution already holds a value when the rate options
        /// are built from it.
        /// </summary>
        protected override void SchProgramListForm_Load(object sender, EventArgs e)
        {
            base.SchProgramListForm_Load(sender, e);

            // The change handler is attached only after the initial selection, so setting that
            // selection here never shows the confirmation dialog.
            int value = 0;
            CommonForm.AddComboBoxItems(131, comboResolution.GetInternalVal(), comboMaxRecRate);
            MainApp.PropRec.GetValue(131, this.ProgramNo, ref value);
            // A stored 131 value of 0 or 1 selects the first option if there is one; any other
            // value is selected by its internal value.
            if ((value == 0) || (1 == value))
            {
                if (0 < comboMaxRecRate.Items.Count)comboMaxRecRate.SelectedIndex = 0;
            }
            else 
            {
                comboMaxRecRate.SetInternalVal(value);
            }

			// コンボ選択変更イベント追加
            comboMaxRecRate.SelectedIndexChanged += comboMaxRecRate_SelectedIndexChanged;
        }

        /// <summary>
        /// After the base handling, the rate combo is enabled only for resolution 0 or 1, refilled
        /// for the new resolution, and reset to its first item.
        /// </summary>
        protected override void comboResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.comboResolution_SelectedIndexChanged(sender, e);

            int resolution = comboResolution.GetInternalVal();

            // 最大録画レートのコンボは解像度が最高解像度の場合のみ有効
            bool val = false;
            if((resolution == 0) || (1 == resolution))
            {
                val = true;
            }
            comboMaxRecRate.Enabled = val;

            //解像度変更に伴い、最大録画レートのコンボ内容を書換
            CommonForm.AddComboBoxItems(131, resolution, comboMaxRecRate);
            if (0 < comboMaxRecRate.Items.Count)
            {
                // Any SelectedIndexChanged raised by the next assignment sees this flag and skips
                // the prompt, so the reset is not treated as a user change.
                m_changingResolutionComboboxIndex = true;
                comboMaxRecRate.SelectedIndex = 0;                  //任意の解像度で、固定の最大録画レートを選択
                m_changingResolutionComboboxIndex = false;
            }
            //解像度変更に伴い、画質別の設定も書換
            AdjustRates(resolution);
            //リスト再描画
            RefreshScheduleList();
        }

        /// <summary>デイ編集 最大録画レートコンボボックス 変更イベント</summary>
        private void comboMaxRecRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares the new selection with the stored 131 value; the prompt appears only for a
            // real user change, not during a copy or a refill.
            int newValue = comboMaxRecRate.GetInternalVal();
            int val = 0;
            MainApp.PropRec.GetValue(131, this.ProgramNo, ref val);
            if ((newValue != val)                               //値を変更した場合
                && (!m_nowCopying)                              //コピー操作ではない場合
                && (!m_changingResolutionComboboxIndex)         //コンボソース書換操作では無い場合
            )
            {
                DialogResult result = MessageBox.Show(MainApp.WordCtrl.GetWord((int)WordIds.ComfirmMsgChangeResolution),
                            MainApp.WordCtrl.GetWord((int)WordIds.ComfirmTitleChangeResolution),
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2);
                // On cancel, the combo is set back to the stored value and the method returns
                // before AdjustRates, so 131 and the per-camera values stay unchanged.
                if (result != DialogResult.OK)
                {
                    //値を元に戻す
                    comboMaxRecRate.SetInternalVal(val);
                    return ;
                }
            }

            //解像度変更に伴い、画質別の設定も書換
            AdjustRates(comboResolution.GetInternalVal());
            //リスト再描画
            RefreshScheduleList();
        }

        /// <summary>ドメイン別録画レート値の調整
        /// </summary>
        /// <param name="newResolution">調整する解像度</param>
        protected override void AdjustRates(int newResolution)
        {
            // For resolution 2 the rate is taken from global property 1 and the combo is ignored;
            // for other resolutions it is taken from the combo.
            int ret;

            //最大録画レート値を決定
            int maxRate = 0;
            if (2 == newResolution)
            {
                int sim = 0;
                ret = MainApp.PropRec.GetValue(1, ref sim);
                // If property 1 cannot be read, it is treated as 1, which gives rate 0.
                if (ret != 0)
                {
                    sim = 1;
                }
                
                if (1 == sim)
                {
                    maxRate = 0;
                }
                else
                {
                    maxRate = 1;
                }
            }
            else
            {
                // An empty combo returns before anything is written, so 131 keeps its old value.
                if (0 >= comboMaxRecRate.Items.Count)
                {
                    return ;
                }
                else
                {
                    maxRate = comboMaxRecRate.GetInternalVal();
                }
            }

            //スケジュール録画の画質別設定は、最大録画レート設定とリンクしている
            MainApp.PropRec.SetValue(131, this.ProgramNo, maxRate);
            
            // For each camera, a value of 135, 137 or 141 that fails CheckValue is lowered to the
            // last entry of its option list. For example, options {1,2,3} with value 5 give 3. A
            // failing value not above that last entry is left as it is.
            int value=0;
            int[] arr = null;				// 選択肢の整数値を収めた配列
            string message = string.Empty;
            for (int i = 0; m_nMaxCameraCount > i; i++)
            {
                //変更後振り分け値が、変更後選択肢から外れるかチェック
                MainApp.PropRec.GetValue(135, this.ProgramNo, i, ref value);
                ret = MainApp.PropRec.CheckValue(135, newResolution, maxRate, value);
                if (ret != 0)
                {
                    arr = null;
                    MainApp.PropRec.GetOption(135 ,newResolution ,maxRate ,ref arr);
                    if (value > arr[arr.Length - 1])
                    {
                        MainApp.PropRec.SetValue(135, this.ProgramNo, i, arr[arr.Length - 1]);
                    }
                }

                //変更後振り分け値が、変更後選択肢から外れるかチェック
                MainApp.PropRec.GetValue(137, this.ProgramNo, i, ref value);
                ret = MainApp.PropRec.CheckValue(137, newResolution, maxRate, value);
                if (ret != 0)
                {
                    arr = null;
                    MainApp.PropRec.GetOption(137 ,newResolution ,maxRate ,ref arr);
                    if (value > arr[arr.Length - 1])
                    {
                        MainApp.PropRec.SetValue(137, this.ProgramNo, i, arr[arr.Length - 1]);
                    }
                }
                
                // 変更後振り分け値が、変更後選択肢から外れるかチェック
                MainApp.PropRec.GetValue(141, ProgramNo, i, ref value);
                ret = MainApp.PropRec.CheckValue(141, newResolution, maxRate, value);
                if (ret != 0)
                {
                    arr = null;
                    MainApp.PropRec.GetOption(141 ,newResolution ,maxRate ,ref arr);
                    if (value > arr[arr.Length - 1])
                    {
                        MainApp.PropRec.SetValue(141, ProgramNo, i, arr[arr.Length - 1]);
                    }
                }
            }
        }
        
        #endregion

        #region コントロールイベント定義

        /// <summary>編集ボタン 押下イベント</summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // Nothing is selected, so there is no row to edit.
            if (0 >= lstVwSetPg.SelectedItems.Count)
            {
                return;
            }
            ListViewItem li = lstVwSetPg.SelectedItems[0];
            int index=lstVwSetPg.SelectedItems[0].Index;
            // The edit dialog gets the current resolution and the row index, which is also the
            // camera index used for the per-camera properties.
            SchProgramEditFormHD700 form = new SchProgramEditFormHD700(this.ProgramNo,comboResolution.GetInternalVal(), index);
            // Cancelling disposes the dialog and discards its changes, because nothing has been
            // written to MainApp.PropRec yet.
            if (DialogResult.OK != form.ShowDialog())
            {
                form.Dispose();
                return;
            }
            
            // After OK, the eight per-camera properties are copied from the dialog's own PropRec
            // into MainApp.PropRec for this camera.
            int workval=0;
            form.PropRec.GetValue(134,this.ProgramNo,index,ref workval);
            MainApp.PropRec.SetValue(134,this.ProgramNo,index,workval);
            
            form.PropRec.GetValue(135,this.ProgramNo,index,ref workval);
            MainApp.PropRec.SetValue(135,this.ProgramNo,index,workval);
            
            form.PropRec.GetValue(136,this.ProgramNo,index,ref workval);
            MainApp.PropRec.SetValue(136,this.ProgramNo,index,workval);
            
            form.PropRec.GetValue(137,this.ProgramNo,index,ref workval);
            MainApp.PropRec.SetValue(137,this.ProgramNo,index,workval);
            
            form.PropRec.GetValue(140,this.ProgramNo,index,ref workval);
            MainApp.PropRec.SetValue(140,this.ProgramNo,index,workval);
            
            form.PropRec.GetValue(141,this.ProgramNo,index,ref workval);
            MainApp.PropRec.SetValue(141,this.ProgramNo,index, workval);
            
            form.PropRec.GetValue(139,this.ProgramNo,index,ref workval);
            MainApp.PropRec.SetValue(139,this.ProgramNo,index,workval);
            
            form.PropRec.GetValue(142,this.ProgramNo,index,ref workval);
            MainApp.PropRec.SetValue(142,this.ProgramNo,index,workval);
   
            // リスト再描画
            RefreshScheduleList();
            form.Dispose();

            // 元のアイテム選択状態に戻す
            lstVwSetPg.Items[index].Selected = true;
            // Selects and focuses the edited row again by index after the redraw.
            lstVwSetPg.Items[index].Focused = true;

        }
        
        #endregion
        
        #region protectedメソッド
        /// <summary>リスト再描画</summary>
        protected override void RefreshScheduleList()
        {
            // The base redraw runs first, then row colours are set from the stored 131 value.
            base.RefreshScheduleList();
            
            // 最大録画レートの設定により、9台目以降のカメラの表示を切り替える
            int maxRate=0;
            MainApp.PropRec.GetValue(131, this.ProgramNo, ref maxRate);
            ListViewItem li = null;
            // With 16 cameras, rates 4 and 5 turn rows 8 to 15 grey. Every other rate resets them
            // to white, so a greyed row does not stay grey after the rate changes.
            if((4==maxRate) || (5==maxRate))
            {
                // 対象外のカメラは灰色
                for (int i = 8; i < m_nMaxCameraCount; i++)
                {
                    li = lstVwSetPg.Items[i];
                    li.BackColor = Color.Gray;
                }
            }
            else
            {
                // それ以外は通常
                for (int i = 8; i < m_nMaxCameraCount; i++)
                {
                    li = lstVwSetPg.Items[i];
                    li.BackColor = Color.White;
                }
            }
        }
        
        /// <summary>アイテム選択変更 イベント</summary>
		protected override void lstVwSetPg_SelectedIndexChanged(object sender, EventArgs e)
		{
            base.lstVwSetPg_SelectedIndexChanged(sender, e);

            // The base handler decides first whether editing is allowed; this override can only
            // disable the button further, never enable it.
            if (!btnEdit.Enabled)return;

            // 最大録画レートの設定により、9台目以降のカメラは編集不可
            int maxRate=0;
            MainApp.PropRec.GetValue(131, this.ProgramNo, ref maxRate);
            if((4==maxRate) || (5==maxRate))
            {
                // 対象外カメラの選択時には編集ボタンを無効
                ListViewItem li = lstVwSetPg.SelectedItems[0];
                if (8 <= li.Index)
                {
                    btnEdit.Enabled = false;
                }
            }
		}
        
        /// <summary>コピー実行ボタン 押下イベント</summary>
        protected override void btnCopy_Click(object sender, EventArgs e)
        {
            // The base copy runs before this. m_nowCopying then stops the rate combo from
            // prompting while its value is updated to match the source program.
            base.btnCopy_Click(sender, e);

            //最大録画レートの画質をコピー元と同一に書き換える
            m_nowCopying = true;
            // The source program number comes from comboCopyOtherPg; its 131 value is stored for
            // this program before the per-camera values are copied.
            int copyOther = comboCopyOtherPg.GetInternalVal();
            int val = 0;
            MainApp.PropRec.GetValue(131, copyOther, ref val);
            MainApp.PropRec.SetValue(131, this.ProgramNo, val);
            // An enabled combo shows the copied rate; a disabled one is reset to its first item.
            if (comboMaxRecRate.Enabled)comboMaxRecRate.SetInternalVal(val);
            else if (0 < comboMaxRecRate.Items.Count)comboMaxRecRate.SelectedIndex = 0;

            //指定スケジュールの設定を、編集中のスケジュールにコピーする
            for (int i = 0; m_nMaxCameraCount > i; i++)
            {
                // Copies the same eight per-camera properties that the edit dialog returns, for
                // every camera of the source program.
                MainApp.PropRec.GetValue(134, copyOther, i, ref val);
                MainApp.PropRec.SetValue(134, this.ProgramNo, i, val);
                MainApp.PropRec.GetValue(135, copyOther, i, ref val);
                MainApp.PropRec.SetValue(135, this.ProgramNo, i, val);
                MainApp.PropRec.GetValue(136, copyOther, i, ref val);
                MainApp.PropRec.SetValue(136, this.ProgramNo, i, val);
                MainApp.PropRec.GetValue(137, copyOther, i, ref val);
                MainApp.PropRec.SetValue(137, this.ProgramNo, i, val);
                MainApp.PropRec.GetValue(140, copyOther, i, ref val);
                MainApp.PropRec.SetValue(140, this.ProgramNo, i, val);
                MainApp.PropRec.GetValue(141, copyOther, i, ref val);
                MainApp.PropRec.SetValue(141, this.ProgramNo, i, val);
                MainApp.PropRec.GetValue(139, copyOther, i, ref val);
                MainApp.PropRec.SetValue(139, this.ProgramNo, i, val);
                MainApp.PropRec.GetValue(142, copyOther, i, ref val);
                MainApp.PropRec.SetValue(142, this.ProgramNo, i, val);
            }

            // リスト再描画
            RefreshScheduleList();
            //編集ボタンの有効/無効を設定
            btnEdit.Enabled = false;
            // The flag is cleared only after the redraw, so no prompt appears during it.
            m_nowCopying = false;
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>デザイナサポートに必要なメソッドです。</summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places panel2 with the rate combo at y=88 and moves panelPg down to y=132 to make room.
        /// SetChildIndex sets the z-order of both panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboMaxRecRate = new Lorvolin.Bus.AdminConsole.AcForms.ComboBoxExt();
            this.labelMaxRecRate = new System.Windows.Forms.Label();
            this.panelPg.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPg
            // 
            this.panelPg.Font = new System.Drawing.Font("Arial", 8F);
            this.panelPg.Location = new System.Drawing.Point(18, 132);
            // 
            // comboResolution
            // 
            this.comboResolution.Font = new System.Drawing.Font("Arial", 8F);
            this.comboResolution.Size = new System.Drawing.Size(284, 22);
            this.lstVwSetPg.Font = new System.Drawing.Font("Arial", 8F);
            // 
            // panel2
            // 
            this.panel2.BackColor = MainApp.SettingColor;
            this.panel2.Controls.Add( this.comboMaxRecRate );
            this.panel2.Controls.Add( this.labelMaxRecRate );
            this.panel2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9.75F);
            this.panel2.Location = new System.Drawing.Point(18, 88);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(980, 32);
            this.panel2.TabIndex = 1;
            // 
            // comboMaxRecRate
            // 
            this.comboMaxRecRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMaxRecRate.FormattingEnabled = true;
            this.comboMaxRecRate.Location = new System.Drawing.Point(295, 6 );
            this.comboMaxRecRate.Name = "comboMaxRecRate";
            this.comboMaxRecRate.Size = new System.Drawing.Size(284, 21 );
            this.comboMaxRecRate.TabIndex = 2;
            // 
            // labelMaxRecRate
            // 
            this.labelMaxRecRate.BackColor = MainApp.TitleColor;
            this.labelMaxRecRate.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelMaxRecRate.ForeColor = System.Drawing.Color.White;
            this.labelMaxRecRate.Location = new System.Drawing.Point(0, 0);
            this.labelMaxRecRate.Name = "labelMaxRecRate";
            this.labelMaxRecRate.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelMaxRecRate.Size = new System.Drawing.Size(280, 32);
            this.labelMaxRecRate.TabIndex = 7;
            this.labelMaxRecRate.Text = "最大録画レート";
            this.labelMaxRecRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SchProgramListFormHD700
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = MainApp.BaseColor;
            this.ClientSize = new System.Drawing.Size(1016, 631);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.Name = "SchProgramListFormHD700";
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panelPg, 0);
            this.panelPg.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
