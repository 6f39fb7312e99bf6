/*
 * Modal dialog that edits one camera setting entry's recording rate, audio on/off and SD memory
 * backup option. The caller fills SelectNo, Model, Compress, CamCompressUnknownModel, RecRate,
 * RecAudio and SdMemory before showing it. Load builds both combo lists from MainApp.PropRec for
 * the compression format, selects the stored values and applies the enable rules. CtrlEnableAudio
 * and CtrlEnableSdBackup run again whenever the rate, audio or SD choice changes, because each
 * choice limits the others. Save checks each value in turn with PropRec.CheckValue, writes the
 * accepted values into the fields and sets DialogResult.OK, so the caller reads the results back
 * from the properties.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcDocument;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.ErrCode;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// CAM動作設定(緊急、通常)ダイアログ
    /// </summary>
    public partial class EmeRecordingForm : CommonForm
    {
        /// <summary>単語ID</summary>
        protected enum WordIds
        {
            /// <summary>Dummy</summary>
            Dummy = 0,
            /// <summary> 録画レート </summary>
            RecRate = 2221002,
            /// <summary> 音声 </summary>
            Audio = 2221003,
            /// <summary> SDメモリーバックアップ </summary>
            SdRec = 2221004,
            /// <summary> 設定保存 </summary>
            Save = 3000003,
            /// <summary> キャンセル </summary>
            Cancel = 110200041,
        }

        /// <summary>選択Noを取得/設定</summary>
        private int m_selectNo;
        /// <summary>選択中の機種名を取得/設定</summary>
        private int m_model;
        /// <summary>情報としての選択No</summary>
        private int m_compress;
        /// <summary>呼出側の圧縮フォーマット</summary>
        private int m_compressUnknownModel;
        /// <summary>選択中の録画レートを取得/設定</summary>
        private int m_recRate;
        /// <summary>選択中の音声録音可否を取得/設定</summary>
        private bool m_audio;
        /// <summary>選択中のSDバックアップを取得/設定</summary>
        private int m_sdBackup;

        /// <summary>選択Noを取得/設定</summary>
        public int SelectNo
        {
            get { return m_selectNo; }
            set { m_selectNo = value; }
        }

        /// <summary>選択中の機種名を取得/設定</summary>
        public int Model
        {
            get { return m_model; }
            set { m_model = value; }
        }

        /// <summary>情報としての選択Noを取得/設定</summary>
        public int Compress
        {
            // Compress keys both the rate option list and the compression name in the title, and
            // it is compared with the KndPropID compression constants to choose the SD property
            // kind and the audio rule.
            get { return m_compress; }
            set { m_compress = value; }
        }

        /// <summary>呼出側の圧縮フォーマットを取得/設定</summary>
        public int CamCompressUnknownModel
        {
            // Used only in Load, compared with ReceiveCamSetCompH264L1 to choose which property
            // kind supplies the label for a stored SD value that is missing from the list.
            get { return m_compressUnknownModel; }
            set { m_compressUnknownModel = value; }
        }

        /// <summary>選択中の録画レートを取得/設定</summary>
        public int RecRate
        {
            get { return m_recRate; }
            set { m_recRate = value; }
        }

        /// <summary>選択中の音声録音可否を取得/設定</summary>
        public bool RecAudio
        {
            get { return m_audio; }
            set { m_audio = value; }
        }

        /// <summary>選択中のSDバックアップを取得/設定</summary>
        public int SdMemory
        {
            get { return m_sdBackup; }
            set { m_sdBackup = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EmeRecordingForm()
        {
            // The controls must exist before their texts are set, so InitializeComponent runs
            // first. The labels and buttons then get localized words that replace the designer's
            // fixed texts.
            this.InitializeComponent();

            labelRecRate.Text = MainApp.WordCtrl.GetWord((int)WordIds.RecRate);
            labelAudio.Text = MainApp.WordCtrl.GetWord((int)WordIds.Audio);
            labelSdRec.Text = MainApp.WordCtrl.GetWord((int)WordIds.SdRec);
            btnSave.Text = MainApp.WordCtrl.GetWord((int)WordIds.Save);
            btnCancel.Text = MainApp.WordCtrl.GetWord((int)WordIds.Cancel);

            // The radio captions are the property record's strings for audio value 1 on the On
            // radio and value 0 on the Off radio.
            radioAudioOn.Text = MainApp.PropRec.GetString((int)KndPropID.ReceiveCamSetEmeAudio, 1);
            radioAudioOff.Text = MainApp.PropRec.GetString((int)KndPropID.ReceiveCamSetEmeAudio, 0);
        }

        /// <summary>
        /// フォームがロードされるときに発生
        /// </summary>
        /// <param name="sender">イベント発生源であるオブジェクト</param>
        /// <param name="e">イベント発生時の状態を格納している</param>
        private void EmeRecordingForm_Load(object sender, EventArgs e)
        {
            // The title shows a 1-based number, so SelectNo 0 becomes "No.1", followed by the
            // model name and the compression name. The null format provider means the current
            // culture is used.
            this.Text = string.Format(null, "No.{0}  {1}  {2}",
                                            this.m_selectNo + 1,
                                            MainApp.PropRec.GetString((int)KndPropID.ReceiveCamSetModelName, this.m_model),
                                            MainApp.PropRec.GetString((int)KndPropID.ReceiveCamSetCompName, this.m_compress));

            int[] recRate = null;
            int numKndPropId = 0;

            // コンボボックスに値を設定する。
            numKndPropId = (int)KndPropID.ReceiveCamSetEmeRecRate;
            // Rate options depend only on the compression format. Each option is added as a value
            // paired with its display string.
            MainApp.PropRec.GetOption(numKndPropId, this.Compress, ref recRate);
            for (int i = 0; i < recRate.Length; i++)
            {
                comboRecRate.Add(recRate[i], MainApp.PropRec.GetString(numKndPropId, recRate[i]));
            }

            // When the device model index is 12 or more, the model string contains the checked
            // substring and the format is one of the two H264 levels, the
            // ReceiveCamSetNormSdMemory2 list is used. Every other case uses
            // ReceiveCamSetEmeSdMemory. btnSave_Click repeats this same choice, so the two must be
            // kept in step.
            int numKndPropId2 = 0;
            // WJNX200用
            if ((12 <= MainApp.DevInfo.IdxModelVer) && MainApp.DevInfo.ModelString.Contains("ND400"))
            {
                if ((int)KndPropID.ReceiveCamSetCompH264L1 == this.Compress || (int)KndPropID.ReceiveCamSetCompH264L2 == this.Compress)
                {
                    numKndPropId2 = (int)KndPropID.ReceiveCamSetNormSdMemory2;
                }
                else
                {
                    numKndPropId2 = (int)KndPropID.ReceiveCamSetEmeSdMemory;
                }
            }
            else
            {
                numKndPropId2 = (int)KndPropID.ReceiveCamSetEmeSdMemory;
            }
            // recRate is reused here to hold the SD options, which depend on both the model and
            // the format.
            MainApp.PropRec.GetOption(numKndPropId2, this.Model, this.Compress, ref recRate);
            for (int i = 0; i < recRate.Length; i++)
            {
                comboSdRec.Add(recRate[i], MainApp.PropRec.GetString(numKndPropId2, recRate[i]));
            }

            // 登録済み値をセット
            if (!comboRecRate.SetInternalVal(this.m_recRate))
            {
                // リストに存在しない場合、リストに一次的に追加する。
                // 追加した値は保存時には使用しない。
                comboRecRate.Add(this.m_recRate, MainApp.PropRec.GetString(numKndPropId, this.m_recRate));
                // The stored rate is added with its own display string and then selected, so the
                // entry shows its real value even though the current format does not offer it.
                comboRecRate.SetInternalVal(this.m_recRate);
            }
            // Both radios are set explicitly so exactly one is checked. A change here can raise
            // the CheckedChanged handlers, which call CtrlEnableSdBackup with the combo's current
            // value.
            radioAudioOn.Checked = this.m_audio;
            radioAudioOff.Checked = !this.m_audio;
            // 登録済み値をセット
            if (!comboSdRec.SetInternalVal(this.m_sdBackup))
            {
                // The label for an SD value outside the list comes from NormSdMemory2 only when
                // the caller's format is ReceiveCamSetCompH264L1, and from EmeSdMemory otherwise.
                if ((int)KndPropID.ReceiveCamSetCompH264L1 == this.CamCompressUnknownModel)
                {
                    comboSdRec.Add(this.m_sdBackup, MainApp.PropRec.GetString((int)KndPropID.ReceiveCamSetNormSdMemory2, this.m_sdBackup));
                }
                else
                {
                    comboSdRec.Add(this.m_sdBackup, MainApp.PropRec.GetString((int)KndPropID.ReceiveCamSetEmeSdMemory, this.m_sdBackup));
                }
                comboSdRec.SetInternalVal(this.m_sdBackup);
            }

            // These rules take the stored field values rather than the control states. An empty
            // model skips them, because the block below disables every input anyway.
            if (this.m_model != (int)KndPropID.ReceiveCamSetModelEmpty)
            {
                // コントロール制御(音声)
                this.CtrlEnableAudio(this.m_recRate, this.m_sdBackup);

                // コントロール制御(ＳＤ録画)
                this.CtrlEnableSdBackup(this.m_recRate, this.m_audio);
            }

            // WJ-NV200の場合、
            if (this.m_model == (int)KndPropID.ReceiveCamSetModelNV200)
            {
                // 各コントロール非活性
                comboRecRate.Enabled = false;
                // ReceiveCamSetModelNV200 entries cannot be edited, but Save stays enabled, so
                // saving submits the loaded values for checking.
                comboSdRec.Enabled = false;
                radioAudioOff.Enabled = false;
                radioAudioOn.Enabled = false;
            }

            // 新設定Noを追加する場合、モデル名選択不可
            if (this.m_model == (int)KndPropID.ReceiveCamSetModelEmpty)
            {
                // 以下プロパティは新設定Noを追加する場合でも全て選択の必要があるが、
                // UI　として選択不可にする仕様とする。
                comboRecRate.Enabled = false;
                comboSdRec.Enabled = false;
                radioAudioOff.Enabled = false;
                radioAudioOn.Enabled = false;
                // Save is disabled as well, so an entry with an empty model cannot be saved from
                // this dialog.
                btnSave.Enabled = false;
            }
        }

        /// <summary>更新時 録画レートの選択状況を元に、音声、SD録画の制御を行う。</summary>
        /// <param name="sender">イベント発生源であるオブジェクト</param>
        /// <param name="e">イベント発生時の状態を格納している</param>
        private void comboRecRate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // コントロール制御(音声)
            this.CtrlEnableAudio(this.comboRecRate.GetInternalVal(), this.comboSdRec.GetInternalVal());
            // コントロール制御(ＳＤ録画)
            this.CtrlEnableSdBackup(this.comboRecRate.GetInternalVal(), this.radioAudioOn.Checked);
        }

        /// <summary>
        /// ラジオボタン(音声)チェック時
        /// logic:音声On時の動作
        /// </summary>
        /// <param name="sender">イベント発生源であるオブジェクト</param>
        /// <param name="e">イベント発生時の状態を格納している</param>
        private void radioAudioOn_CheckedChanged(object sender, EventArgs e)
        {
            // コントロール制御(ＳＤ録画)
            this.CtrlEnableSdBackup(this.comboRecRate.GetInternalVal(), this.radioAudioOn.Checked);
        }

        /// <summary>
        /// ラジオボタン(音声)チェック時
        /// logic:音声Off時の動作
        /// </summary>
        /// <param name="sender">イベント発生源であるオブジェクト</param>
        /// <param name="e">イベント発生時の状態を格納している</param>
        private void radioAudioOff_CheckedChanged(object sender, EventArgs e)
        {
            // コントロール制御(ＳＤ録画)
            this.CtrlEnableSdBackup(this.comboRecRate.GetInternalVal(), this.radioAudioOn.Checked);
        }

        /// <summary>
        /// SDメモリーバックアップ　ドロップダウン変更時
        /// 音声制御、ラジオボタンを制御をここで行う。
        /// </summary>
        /// <param name="sender">イベント発生源であるオブジェクト</param>
        /// <param name="e">イベント発生時の状態を格納している</param>
        private void comboSdRec_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // コントロール制御(音声)
            this.CtrlEnableAudio(this.comboRecRate.GetInternalVal(), this.comboSdRec.GetInternalVal());
        }

        /// <summary>設定保存ボタン(btnSave)押下時</summary>
        /// <param name="sender">イベント発生源であるオブジェクト</param>
        /// <param name="e">イベント発生時の状態を格納している</param>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            int res;
            // EmeRecIO collects the on-screen choices, so the audio and SD checks see the whole
            // set rather than a single value.
            var emeRecIo = new EmeRecIO();

            // 一次格納
            emeRecIo.RecRate = this.comboRecRate.GetInternalVal();
            emeRecIo.Audio = this.radioAudioOn.Checked;
            // The SD value goes to SDMemRateH264 or SDMemRate under the same device and format
            // test used in Load. The other field is not assigned.
            if ((12 <= MainApp.DevInfo.IdxModelVer) && MainApp.DevInfo.ModelString.Contains("ND400"))
            {
                if ((int)KndPropID.ReceiveCamSetCompH264L1 == this.Compress || (int)KndPropID.ReceiveCamSetCompH264L2 == this.Compress)
                {
                    emeRecIo.SDMemRateH264 = this.comboSdRec.GetInternalVal();
                }
                else
                {
                    emeRecIo.SDMemRate = this.comboSdRec.GetInternalVal();
                }
            }
            else
            {
                emeRecIo.SDMemRate = this.comboSdRec.GetInternalVal();
            }

            // 値のチェック：録画レート
            res = MainApp.PropRec.CheckValue((int)KndPropID.ReceiveCamSetEmeRecRate, this.m_compress, emeRecIo.RecRate);
            // The checks stop at the first failure: Error shows the message and focuses the
            // control, and the method returns without setting DialogResult, so the dialog stays
            // open.
            if (Result.ENUM_IM_OK != res)
            {
                CommonControl.Error(this, comboRecRate, res);
                return;
            }
            // m_recRate is updated as soon as its check passes, so if a later check fails it
            // already holds the new rate.
            this.m_recRate = emeRecIo.RecRate;

            // 値のチェック：音声
            res = MainApp.PropRec.CheckValue((int)KndPropID.ReceiveCamSetEmeAudio, this.m_selectNo, emeRecIo);
            if (Result.ENUM_IM_OK != res)
            {
                // Focus goes to the On radio whichever radio is checked.
                CommonControl.Error(this, radioAudioOn, res);
                return;
            }
            this.m_audio = emeRecIo.Audio;

            // 値のチェック：SDメモリーバックアップ
            // WJNX200用
            int numKndPropId = 0;
            if ((12 <= MainApp.DevInfo.IdxModelVer) && MainApp.DevInfo.ModelString.Contains("ND400"))
            {
                if ((int)KndPropID.ReceiveCamSetCompH264L1 == this.Compress || (int)KndPropID.ReceiveCamSetCompH264L2 == this.Compress)
                {
                    numKndPropId = (int)KndPropID.ReceiveCamSetNormSdMemory2;
                }
                else
                {
                    numKndPropId = (int)KndPropID.ReceiveCamSetEmeSdMemory;
                }
            }
            else
            {
                numKndPropId = (int)KndPropID.ReceiveCamSetEmeSdMemory;
            }
            // The SD check uses the property kind chosen by the same device and format test, with
            // the entry number and the whole EmeRecIO.
            res = MainApp.PropRec.CheckValue(numKndPropId, this.m_selectNo, emeRecIo);
            if (Result.ENUM_IM_OK != res)
            {
                CommonControl.Error(this, comboSdRec, res);
                return;
            }
            // Reads the SD value back from whichever EmeRecIO field it was stored in above.
            if ((12 <= MainApp.DevInfo.IdxModelVer) && MainApp.DevInfo.ModelString.Contains("ND400"))
            {
                if ((int)KndPropID.ReceiveCamSetCompH264L1 == this.Compress || (int)KndPropID.ReceiveCamSetCompH264L2 == this.Compress)
                {
                    this.m_sdBackup = emeRecIo.SDMemRateH264;
                }
                else
                {
                    this.m_sdBackup = emeRecIo.SDMemRate;
                }
            }
            else
            {
                this.m_sdBackup = emeRecIo.SDMemRate;
            }

            // Setting DialogResult on a modally shown form closes it, and the caller then reads
            // the updated properties.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>キャンセルボタン(btnCancel)押下時</summary>
        /// <param name="sender">イベント発生源であるオブジェクト</param>
        /// <param name="e">イベント発生時の状態を格納している</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Nothing is written back here, so the fields keep whatever values they held.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 音声のコントロール制御
        /// </summary>
        /// <param name="recRate">録画レートの値</param>
        /// <param name="sdRate">SD録画の値</param>
        protected void CtrlEnableAudio(int recRate, int sdRate)
        {
            // Audio is locked to Off when the format is one of the three listed, or when
            // IsSettableEmeAudio returns nonzero for the model, rate and SD value. For example, a
            // ReceiveCamSetCompH2652MS entry always has both radios disabled with Off checked.
            // Forcing Off raises CheckedChanged when it changes the choice, which runs
            // CtrlEnableSdBackup again.
            if ((int)KndPropID.ReceiveCamSetComp12xH264L1 == this.Compress ||
                (int)KndPropID.ReceiveCamSetCompH264Semi == this.Compress ||
                (int)KndPropID.ReceiveCamSetCompH2652MS == this.Compress ||
                 0 != MainApp.PropRec.IsSettableEmeAudio(this.m_model, recRate, sdRate))
            {
                this.radioAudioOn.Enabled = false;
                this.radioAudioOff.Enabled = false;
                this.radioAudioOff.Checked = true;
            }
            else
            {
                // Re-enabling leaves the current choice as it is, so a forced Off stays until the
                // user changes it.
                this.radioAudioOn.Enabled = true;
                this.radioAudioOff.Enabled = true;
            }
        }

        /// <summary>
        /// SD録画のコントロール制御
        /// </summary>
        /// <param name="recRate">録画レートの値</param>
        /// <param name="audio">音声の値</param>
        protected void CtrlEnableSdBackup(int recRate, bool audio)
        {
            // A nonzero result from IsSettableEmeSd for the model, format, rate and audio choice
            // disables the SD list and sets it to value 0. The model and format come from the
            // fields, and only the rate and audio vary with the controls.
            if (0 != MainApp.PropRec.IsSettableEmeSd(this.m_model, this.m_compress, recRate, audio))
            {
                this.comboSdRec.Enabled = false;
                this.comboSdRec.SetInternalVal(0);
            }
            else
            {
                // Enabling keeps the current SD selection unchanged.
                this.comboSdRec.Enabled = true;
            }
        }
    }
}
