/*
 * Edits the disk-related recording parameters held in MainApp.PropRec: what the event and copy
 * areas do when the disk fills, the remaining-capacity warnings for three areas, the hour-meter
 * warning and automatic disk deletion, plus a read-only display of the normal-area value. The
 * constructor replaces the designer's label texts with strings looked up by WordIds and takes the
 * radio captions from PropRec. The Load handler first fills each combo box with the options
 * PropRec lists for its parameter, then shows the stored values. SaveProperties works in two
 * passes: it checks every on-screen value with CheckValue, and only if all of them pass does it
 * write back the values that differ and raise IsChanged.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Lorvolin.Bus.AdminConsole.AcForms;


namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>
    /// ディスク設定ページ
    /// </summary>
    public partial class PageRecMainDisk : CommonPageSetup
    {
        /// <summary>
        /// ディスク設定ページ ログ要ワードID定義
        /// </summary>
        protected enum WordIds
        {
            Dummy        = 0,   // ダミー

            // 画面表示
            DiskEnd      = 2291001,   // 終端設定 
            /// <summary>
            /// Normal, event and copy each have one ID under the end heading and a separate ID
            /// under the remaining-capacity heading, so the two sets of labels are looked up
            /// independently.
            /// </summary>
            DiskEndNormal= 2291002,   // 通常録画領域
            DiskEndEvent = 2291003,   // イベント録画領域
            DiskEndCopy  = 2291004,   // コピー領域
            DiskRest     = 2291005,   // 残容量警告
            DiskRestNormal=2291006,   // 通常録画領域
            DiskRestEvent =2291007,   // イベント録画領域
            DiskRestCopy  =2291008,   // コピー領域
            DiskHourMeter =2291009,   // アワーメーター警告
            DiskDel       =2291010,   // データ消去
            DiskDelAuto   =2291011,    // ディスク自動消去

        }

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageRecMainDisk()
        {
            // This call must come first because it creates the labels and radio buttons that the
            // lookups below assign to; moved later, those assignments would hit null fields. The
            // designer's fixed Japanese texts are then overwritten.
            InitializeComponent();

            // ---------------- 画面表示
            this.labelDiskEnd.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskEnd);
            this.labelDiskEndNormal.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskEndNormal);
            this.labelDiskEndEvent.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskEndEvent);
            this.labelDiskEndCopy.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskEndCopy);
            this.labelDiskRest.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskRest);
            this.labelDiskRestNormal.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskRestNormal);
            this.labelDiskRestEvent.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskRestEvent);
            this.labelDiskRestCopy.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskRestCopy);
            this.labelDiskHourMeter.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskHourMeter);
            this.labelDiskDel.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskDel);
            this.labelDiskDelAuto.Text = MainApp.WordCtrl.GetWord((int)WordIds.DiskDelAuto);

            // ---------------- DBセットした値のOPTION名称表示
            // Disk完了通知（イベント録画領域）
            this.radioDiskEndEventContinue.Text = MainApp.PropRec.GetString((int)RecordParameter.VAL_TYPE.COMPLT_EVENT_DISK, 0);    // ディスクがいっぱいになった時のオプション（continue行）
            // The literals 0 and 1 sit where the Load handler passes stored option values. These
            // captions are therefore whatever PropRec returns for values 0 and 1 of this
            // parameter, and they replace the designer's CONTINUE and STOP.
            this.radioDiskEndEventStop.Text = MainApp.PropRec.GetString((int)RecordParameter.VAL_TYPE.COMPLT_EVENT_DISK, 1);    // ディスクがいっぱいになった時のオプション（stop行）
            // Disk完了通知（コピー領域）
            this.radioDiskEndCopyContinue.Text = MainApp.PropRec.GetString((int)RecordParameter.VAL_TYPE.COMPLT_COPY_DISK, 0);    // ディスクがいっぱいになった時のオプション（continue行）
            this.radioDiskEndCopyStop.Text = MainApp.PropRec.GetString((int)RecordParameter.VAL_TYPE.COMPLT_COPY_DISK, 1);    // ディスクがいっぱいになった時のオプション（stop行）
        }
        #endregion

        #region "オーバーライド関数"

        /// <summary>
        /// パラメータ設定(OKボタンを押下)
        /// </summary>
        /// <returns>true=戻る OK,false=戻る 異常 </returns>
        public override bool SaveProperties()
        {
            // Zero means the value passed; any other code is handed to CommonControl.Error and
            // ends the save.
            int stVerifyError = 0;                  // 処理結果

            #region 入力チェック
            // Disk完了通知（イベント録画領域）
            if (this.radioDiskEndEventContinue.Checked == true)     // 設定値１
            {
                // 設定値１格納
                stVerifyError = MainApp.PropRec.CheckValue(
                    (int)RecordParameter.VAL_TYPE.COMPLT_EVENT_DISK, (int)RecordParameter.COM_OPT.CONTINUE);
            }
            else
            {
                // 設定値２格納
                stVerifyError = MainApp.PropRec.CheckValue(
                    (int)RecordParameter.VAL_TYPE.COMPLT_EVENT_DISK, (int)RecordParameter.COM_OPT.STOP);
            }

            // Checks stop at the first failing field. No SetValue has run yet at this point, so a
            // false return leaves PropRec untouched by this call.
            if (stVerifyError != 0)
            {
                // The error is tied to the Continue button whichever button of the pair is
                // checked.
                CommonControl.Error(this, this.radioDiskEndEventContinue, stVerifyError);
                return false;
            }

            // Disk完了通知（コピー領域）
            if (this.radioDiskEndCopyContinue.Checked == true)     // 設定値１
            {
                // 設定値１格納
                stVerifyError = MainApp.PropRec.CheckValue(
                    (int)RecordParameter.VAL_TYPE.COMPLT_COPY_DISK, (int)RecordParameter.COM_OPT.CONTINUE);
            }
            else
            {
                // 設定値２格納
                stVerifyError = MainApp.PropRec.CheckValue(
                    (int)RecordParameter.VAL_TYPE.COMPLT_COPY_DISK, (int)RecordParameter.COM_OPT.STOP);
            }

            if (stVerifyError != 0)
            {
                // Same rule as the event pair: the error is reported on Continue, and the fields
                // after this one are not checked.
                CommonControl.Error(this, this.radioDiskEndCopyContinue, stVerifyError);
                return false;
            }

            // キー入力値の取得（通常録画領域）
            stVerifyError = MainApp.PropRec.CheckValue(
                (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_NORMAL, comboDiskRestNormal.GetInternalVal());

            // Combo values go to CheckValue exactly as GetInternalVal returns them, which is the
            // raw option values added in the Load handler.
            if (stVerifyError != 0)
            {
                CommonControl.Error(this, this.comboDiskRestNormal, stVerifyError);
                return false;
            }

            // 残容量警告証(イベント録画領域)
            stVerifyError = MainApp.PropRec.CheckValue(
                (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_EVENT, comboDiskRestEvent.GetInternalVal());

            // Each remaining-capacity area is checked on its own, so an error points at the exact
            // combo that failed.
            if (stVerifyError != 0)
            {
                CommonControl.Error(this, this.comboDiskRestEvent, stVerifyError);
                return false;
            }

            // 残容量警告証(コピー領域)
            stVerifyError = MainApp.PropRec.CheckValue(
                (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_COPY, comboDiskRestCopy.GetInternalVal());

            if (stVerifyError != 0)
            {
                CommonControl.Error(this, this.comboDiskRestCopy, stVerifyError);
                return false;
            }

            // キー入力値の取得（ハードディスクアワーメーター警告）
            stVerifyError = MainApp.PropRec.CheckValue(
                (int)RecordParameter.VAL_TYPE.HD_HOURMETER_WARMING, comboDiskHourMeter.GetInternalVal());

            // The hour-meter value is checked and reported the same way as the capacity combos,
            // against its own combo.
            if (stVerifyError != 0)
            {
                CommonControl.Error(this, this.comboDiskHourMeter, stVerifyError);
                return false;
            }
            
            // Disc一括消去
            stVerifyError = MainApp.PropRec.CheckValue(
                (int)RecordParameter.VAL_TYPE.DISC_ALL_DELECT, comboDiskDelAuto.GetInternalVal());
            
            // This is the last check; getting past it means all six values were accepted and the
            // write pass may begin.
            if (stVerifyError != 0)
            {
                CommonControl.Error(this, this.comboDiskDelAuto, stVerifyError);
                return false;
            }
            #endregion

            #region 更新チェック
            // One variable is reused for every stored value; each GetValue call fills it again
            // before the comparison that follows it.
            int internalVal = 0;
            // Disk完了通知（イベント録画領域）
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.COMPLT_EVENT_DISK, ref internalVal);
            // Only the Continue button is tested, so anything else counts as Stop. Example: stored
            // STOP with Continue checked writes CONTINUE and sets IsChanged; stored CONTINUE
            // writes nothing.
            if (this.radioDiskEndEventContinue.Checked == true)     // 設定値１
            {
                if (internalVal != (int)RecordParameter.COM_OPT.CONTINUE)
                {
                    MainApp.PropRec.SetValue(
                        (int)RecordParameter.VAL_TYPE.COMPLT_EVENT_DISK, (int)RecordParameter.COM_OPT.CONTINUE);
                    // This method sets IsChanged to true but never clears it, so a single changed
                    // field is enough to leave it true after the save.
                    MainApp.PropRec.IsChanged = true;
                }
            }
            else
            {
                // This branch runs when Stop is checked, and also whenever Continue is not
                // checked, since Stop itself is never tested.
                if (internalVal != (int)RecordParameter.COM_OPT.STOP)
                {
                    MainApp.PropRec.SetValue(
                        (int)RecordParameter.VAL_TYPE.COMPLT_EVENT_DISK, (int)RecordParameter.COM_OPT.STOP);
                    MainApp.PropRec.IsChanged = true;
                }
            }

            // Disk完了通知（コピー領域）
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.COMPLT_COPY_DISK, ref internalVal);
            // The copy area follows the same one-button test and write-on-difference rule as the
            // event area.
            if (this.radioDiskEndCopyContinue.Checked == true)     // 設定値１
            {
                if (internalVal != (int)RecordParameter.COM_OPT.CONTINUE)
                {
                    MainApp.PropRec.SetValue(
                        (int)RecordParameter.VAL_TYPE.COMPLT_COPY_DISK, (int)RecordParameter.COM_OPT.CONTINUE);
                    MainApp.PropRec.IsChanged = true;
                }
            }
            else
            {
                if (internalVal != (int)RecordParameter.COM_OPT.STOP)
                {
                    MainApp.PropRec.SetValue(
                        (int)RecordParameter.VAL_TYPE.COMPLT_COPY_DISK, (int)RecordParameter.COM_OPT.STOP);
                    MainApp.PropRec.IsChanged = true;
                }
            }
            // 残容量警告証(通常録画領域)
            MainApp.PropRec.GetValue(
                (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_NORMAL, ref internalVal);
            // The value is written only when the selection differs from the stored one, so an
            // unchanged combo leaves PropRec and IsChanged as they were.
            if (this.comboDiskRestNormal.GetInternalVal() != internalVal)
            {
                MainApp.PropRec.SetValue(
                    (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_NORMAL, this.comboDiskRestNormal.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            // 残容量警告証(イベント録画領域)
            MainApp.PropRec.GetValue(
                (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_EVENT, ref internalVal);
            // Same compare-then-write step; GetInternalVal is read twice, once to compare and once
            // to store.
            if (this.comboDiskRestEvent.GetInternalVal() != internalVal)
            {
                MainApp.PropRec.SetValue(
                    (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_EVENT, this.comboDiskRestEvent.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            // 残容量警告証(コピー領域)
            MainApp.PropRec.GetValue(
                (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_COPY, ref internalVal);
            if (this.comboDiskRestCopy.GetInternalVal() != internalVal)
            {
                MainApp.PropRec.SetValue(
                    (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_COPY, this.comboDiskRestCopy.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            // アワーメーター警告
            MainApp.PropRec.GetValue(
                (int)RecordParameter.VAL_TYPE.HD_HOURMETER_WARMING, ref internalVal);
            if (this.comboDiskHourMeter.GetInternalVal() != internalVal)
            {
                MainApp.PropRec.SetValue(
                    (int)RecordParameter.VAL_TYPE.HD_HOURMETER_WARMING, this.comboDiskHourMeter.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            // Disc一括消去
            MainApp.PropRec.GetValue(
                (int)RecordParameter.VAL_TYPE.DISC_ALL_DELECT, ref internalVal);
            // Automatic deletion is the last parameter written; any earlier difference has already
            // set IsChanged, whatever this one holds.
            if (this.comboDiskDelAuto.GetInternalVal() != internalVal)
            {
                MainApp.PropRec.SetValue(
                    (int)RecordParameter.VAL_TYPE.DISC_ALL_DELECT, this.comboDiskDelAuto.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }
            #endregion
            // True means every value passed CheckValue, not that anything changed; IsChanged
            // carries that.
            return true;
        }
        #endregion

        #region "イベントハンドル"
        /// <summary>
        /// Load イベント
        /// </summary>
        /// <param name="sender">object型</param>
        /// <param name="e">イベント</param>
        private void PageRecMainDisk_Load(object sender, EventArgs e)
        {
            // GetOption refills this array for each parameter below. The loops read its Length, so
            // GetOption must supply an array each time.
            int[] aiOption = null;
            int iItem = 0;

            // Each block fills one combo with every option PropRec lists for its parameter. This
            // must happen before the SetInternalVal calls at the end, so the stored values are set
            // on combos that already hold their options.
            iItem = (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_NORMAL;        // 残容量警告(通常録画領域)
            MainApp.PropRec.GetOption((int)iItem, ref aiOption);
            //  Combo Box追加
            for (int index = 0; index < aiOption.Length; index++)
            {
                // Each entry pairs a raw option value with its display string. That raw value is
                // the same kind of value that SetInternalVal receives below and that
                // SaveProperties reads back through GetInternalVal.
                this.comboDiskRestNormal.Add(aiOption[index], MainApp.PropRec.GetString(iItem, aiOption[index]));
            }

            iItem = (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_EVENT;        // 残容量警告(イベント録画領域)
            MainApp.PropRec.GetOption((int)iItem, ref aiOption);
            //  Combo Box追加
            for (int index = 0; index < aiOption.Length; index++)
            {
                this.comboDiskRestEvent.Add(aiOption[index], MainApp.PropRec.GetString(iItem, aiOption[index]));
            }

            iItem = (int)RecordParameter.VAL_TYPE.DISC_REMAINDER_COPY;        // 残容量警告(コピー録画領域)
            MainApp.PropRec.GetOption((int)iItem, ref aiOption);
            //  Combo Box追加
            for (int index = 0; index < aiOption.Length; index++)
            {
                this.comboDiskRestCopy.Add(aiOption[index], MainApp.PropRec.GetString(iItem, aiOption[index]));
            }

            iItem = (int)RecordParameter.VAL_TYPE.HD_HOURMETER_WARMING;        // アワーメーター警告
            MainApp.PropRec.GetOption((int)iItem, ref aiOption);
            //  Combo Box追加
            for (int index = 0; index < aiOption.Length; index++)
            {
                this.comboDiskHourMeter.Add(aiOption[index], MainApp.PropRec.GetString(iItem, aiOption[index]));
            }
            
            iItem = (int)RecordParameter.VAL_TYPE.DISC_ALL_DELECT;        // Disk一括消去
            // The five loops differ only in parameter and target combo. A new option parameter on
            // this page needs the same fill here, a load at the end, and a check-and-write pair in
            // SaveProperties.
            MainApp.PropRec.GetOption((int)iItem, ref aiOption);
            //  Combo Box追加
            for (int index = 0; index < aiOption.Length; index++)
            {
                this.comboDiskDelAuto.Add(aiOption[index], MainApp.PropRec.GetString(iItem, aiOption[index]));
            }

            // ---------------- DB値を画面に配置
            int normalVal = 0;
            // EVENT_NORMAL_REC is only shown as text; SaveProperties neither checks nor writes it,
            // so this page cannot change it.
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.EVENT_NORMAL_REC, ref normalVal);
                                                                                                 // ディスク設定ページ,通常録動領域
            this.labelNormalVal.Text = MainApp.PropRec.GetString((int)RecordParameter.VAL_TYPE.EVENT_NORMAL_REC, normalVal);


            // If the stored value is neither CONTINUE nor STOP, neither branch below runs and the
            // designer default (Continue checked) stays. Saving would then write CONTINUE and set
            // IsChanged.
            int compltevent = 0;        // 完了通知（イベント録画領域）
            // DBからcompleteeventを取得する
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.COMPLT_EVENT_DISK, ref compltevent);    // ディスク設定ページ,disk 完了通知（イベント録画領域）

            // 取得したcompletdvalの値により、画面反映出来る物は変える
            if (compltevent == (int)RecordParameter.COM_OPT.CONTINUE)
            {
                // Both buttons are set explicitly so the pair shows exactly the stored choice.
                this.radioDiskEndEventContinue.Checked = true;
                this.radioDiskEndEventStop.Checked = false;
            }
                
            else if (compltevent == (int)RecordParameter.COM_OPT.STOP)
            {
                this.radioDiskEndEventContinue.Checked = false;
                this.radioDiskEndEventStop.Checked = true;
            }

            // Same handling as the event area, with the same fallback to the designer's Continue
            // default for unknown values.
            int compltcopy = 0;        // 完了通知（コピー録画領域）
            // DBからcompleteeventを取得する
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.COMPLT_COPY_DISK, ref compltcopy);    // ディスク設定ページ,disk 完了通知（コピー録画領域）

            // 取得したcompltcopyの値により、画面反映出来る物は変える
            if (compltcopy == (int)RecordParameter.COM_OPT.CONTINUE)
            {
                this.radioDiskEndCopyContinue.Checked = true;
                this.radioDiskEndCopyStop.Checked = false;
            }
                
            else if (compltcopy == (int)RecordParameter.COM_OPT.STOP)
            {
                this.radioDiskEndCopyContinue.Checked = false;
                this.radioDiskEndCopyStop.Checked = true;
            }

            // Each stored value selects its combo entry through SetInternalVal, which relies on
            // the options added above.
            int restnormal = 0;       // 残容量警告(通常録画領域)
            // DBから残容量警告(通常録画領域)を取得する
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.DISC_REMAINDER_NORMAL, ref restnormal);    // ディスク設定ページ,disk 残容量警告
            this.comboDiskRestNormal.SetInternalVal(restnormal);         // 取得した残容量警告(通常録画領域)

            int restevent = 0;        // 残容量警告(イベント録画領域)
            // DBから残容量警告(イベント録画領域)を取得する
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.DISC_REMAINDER_EVENT, ref restevent);    // ディスク設定ページ,disk 残容量警告
            this.comboDiskRestEvent.SetInternalVal(restevent);           // 取得した残容量警告(イベント録画領域

            int restcopy = 0;         // 残容量警告(コピー領域)
            // DBから残容量警告(コピー領域)を取得する
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.DISC_REMAINDER_COPY, ref restcopy);    // ディスク設定ページ,disk 残容量警告
            this.comboDiskRestCopy.SetInternalVal(restcopy);             // 取得した残容量警告(コピー領域)

            int hourmeter = 0;        // アワーメーター警告
            // DBからアワーメーター警告を取得する
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.HD_HOURMETER_WARMING, ref hourmeter);    // ディスク設定ページ,hd アワーメーター警告
            this.comboDiskHourMeter.SetInternalVal(hourmeter);           // 取得したアワーメーター警告

            // Last load. SaveProperties compares against these same stored values, so saving an
            // untouched page writes nothing.
            int discdel = 0;        // Disk一括消去
            // DBからDisk一括消去を取得する
            MainApp.PropRec.GetValue((int)RecordParameter.VAL_TYPE.DISC_ALL_DELECT, ref discdel);    // ディスク設定ページ,Disk一括消去
            this.comboDiskDelAuto.SetInternalVal(discdel);             // 取得したDisk一括消去
        }
        #endregion

    }
}
