/*
 * Loads, edits and saves one settings page with seven items: recording on/off, automatic key lock
 * with its password, display language, latest-image position, fault buzzer, fault output time and
 * power-failure start time. Every item is addressed in MainApp.PropRec by a property index from 9
 * to 16. The constructor localises the label and radio texts. The Load handler fills each combo
 * with its choices and then shows the current stored values. SaveProperties first checks every
 * on-screen value and stops at the first one rejected; only when all pass does it write back the
 * values that differ from the stored ones.
 */
using System;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcForms;

namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
    /// <summary>基本設定</summary>
    public partial class PageRecBasBasic : CommonPageSetup
    {
        /// <summary>ワードID定義</summary>
        protected enum WordIds
        {
            /// <summary>BASE</summary>
            Dummy = 0,
            /// <summary>録画動作</summary>
            Recording = 2211001,
            /// <summary>自動キーロック／パスワード</summary>
            AutoLock,
            /// <summary>画面表示言語</summary>
            Language,
            /// <summary>最新画像位置</summary>
            GoToLast,
            /// <summary>障害ブザー鳴動</summary>
            ErrBuzzer,
            /// <summary>障害出力動作</summary>
            WarningOutput,
            /// <summary>停電処理開始時間</summary>
            BlackOut,
        }

        /// <summary>コンストラクタ</summary>
        public PageRecBasBasic()
        {
            // Must run first: the designer creates the labels and radio buttons that the lines
            // below write to, and they are null until it does.
            InitializeComponent();

            #region ラベル言語設定
            // Replaces the designer's fixed text with the word for the current language; WordIds
            // numbers consecutively from 2211001, so Recording is 2211001, AutoLock 2211002, and
            // BlackOut is 2211007.
            labelRecording.Text = MainApp.WordCtrl.GetWord((int)WordIds.Recording);
            labelAutoLock.Text = MainApp.WordCtrl.GetWord((int)WordIds.AutoLock);
            labelLanguage.Text = MainApp.WordCtrl.GetWord((int)WordIds.Language);
            labelGoToLast.Text = MainApp.WordCtrl.GetWord((int)WordIds.GoToLast);
            labelErrBuzzer.Text = MainApp.WordCtrl.GetWord((int)WordIds.ErrBuzzer);
            // WarningOutput (2211006) sits before BlackOut (2211007) in WordIds, so the enum order
            // fixes these numbers; inserting a member in the middle would shift every later ID.
            labelWarningOutput.Text = MainApp.WordCtrl.GetWord((int)WordIds.WarningOutput); 
            labelBlackOut.Text = MainApp.WordCtrl.GetWord((int)WordIds.BlackOut); 
            #endregion

            //言語設定
            radioRecOn.Text = MainApp.PropRec.GetString(9, 1);
            // The second argument is the property value whose display text is wanted: for index 9,
            // 1 gives the On text and 0 the Off text.
            radioRecOff.Text = MainApp.PropRec.GetString(9, 0);

            // Index 10 is the key-lock flag, with the same 1 = On and 0 = Off convention.
            radioKeyLockOn.Text = MainApp.PropRec.GetString(10, 1);
            radioKeyLockOff.Text = MainApp.PropRec.GetString(10, 0);

        }

        /// <summary>画面ロード前処理</summary>
        private void PageRecBasBasic_Load(object sender, EventArgs e)
        {
            // GetOption fills this array through ref for each index in turn, so one variable
            // serves all five combos.
            int[] an_Option = null;

            #region 各コンボボックスに選択肢設定
            //画面表示言語
            int n_TempIndex = 12;
            // Index 12 is the display language; each option value is stored as the item's internal
            // value, and its text comes from GetString for that value.
            MainApp.PropRec.GetOption(n_TempIndex, ref an_Option);
            for (int i = 0; i < an_Option.Length; i++)
            {
                //選択肢を追加
                comboLanguage.Add(an_Option[i], MainApp.PropRec.GetString(n_TempIndex, an_Option[i]));
            }

            //最新画像位置
            n_TempIndex = 13;
            // Index 13 is the latest-image position.
            MainApp.PropRec.GetOption(n_TempIndex, ref an_Option);
            for (int i = 0; i < an_Option.Length; i++)
            {
                //選択肢を追加
                comboGoToLast.Add(an_Option[i], MainApp.PropRec.GetString(n_TempIndex, an_Option[i]));
            }

            //障害ブザー鳴動
            n_TempIndex = 14;
            // Index 14 is the fault buzzer.
            MainApp.PropRec.GetOption(n_TempIndex, ref an_Option);
            for (int i = 0; i < an_Option.Length; i++)
            {
                //選択肢を追加
                comboErrBuzzer.Add(an_Option[i], MainApp.PropRec.GetString(n_TempIndex, an_Option[i]));
            }

            //障害出力時間
            n_TempIndex = 15;
            // Index 15 is the fault output time.
            MainApp.PropRec.GetOption(n_TempIndex, ref an_Option);
            for (int i = 0; i < an_Option.Length; i++)
            {
                //選択肢を追加
                comboWarningOutput.Add(an_Option[i], MainApp.PropRec.GetString(n_TempIndex, an_Option[i]));
            }

            // 停電処理開始時間
            n_TempIndex = 16;
            // Index 16 is the power-failure start time; the choices for all combos are in place
            // before the stored values are applied below.
            MainApp.PropRec.GetOption(n_TempIndex, ref an_Option);
            for (int i = 0; i < an_Option.Length; i++)
            {
                //選択肢を追加
                comboBlackOut.Add(an_Option[i], MainApp.PropRec.GetString(n_TempIndex, an_Option[i]));
            }

            #endregion

            //テキストボックスにプロパティから設定情報を設定
            CommonControl.SetTextProperty(11, txtLockPass);

            #region プロパティから設定情報を取得

            //録画動作
            bool b_TempIndex = false;
            // The flag is reset to false first, so if GetValue leaves it untouched the page shows
            // Off.
            MainApp.PropRec.GetValue(9, ref b_TempIndex); //プロパティから値を取得
            if(b_TempIndex == true)
            {
                //プロパティ情報が真の場合、ラジオボタンにシステム情報を設定
                radioRecOn.Checked = true;
                // Both buttons of the pair are set explicitly, so exactly one is checked whatever
                // the designer default was.
                radioRecOff.Checked = false;
            }
            else
            {
                //プロパティ情報が偽の場合、ラジオボタンにシステム情報を設定
                radioRecOn.Checked = false;
                radioRecOff.Checked = true;
            }

            //自動キーロック
            b_TempIndex = false;
            // Same pattern for the key-lock flag at index 10.
            MainApp.PropRec.GetValue(10, ref b_TempIndex); //プロパティから値を取得
            if (b_TempIndex == true)
            {
                //プロパティ情報が真の場合、ラジオボタンにシステム情報を設定
                radioKeyLockOn.Checked = true;
                radioKeyLockOff.Checked = false;
            }
            else
            {
                //プロパティ情報が偽の場合、ラジオボタンにシステム情報を設定
                radioKeyLockOn.Checked = false;
                radioKeyLockOff.Checked = true;
            }

            //パスワード
            string s_TempIndex = null;
            // Index 11 is the lock password; the box takes at most 5 characters (MaxLength in the
            // designer).
            MainApp.PropRec.GetValue(11, ref s_TempIndex); //プロパティから値を取得
            txtLockPass.Text = s_TempIndex;

            //言語
            int n_TempVal = 0;
            // For each combo the stored value is read into an int reset to 0 and passed to
            // SetInternalVal, which picks the item whose internal value matches.
            MainApp.PropRec.GetValue(12, ref n_TempVal);
            comboLanguage.SetInternalVal(n_TempVal);

            //最新画像位置
            n_TempVal = 0;
            MainApp.PropRec.GetValue(13, ref n_TempVal);
            comboGoToLast.SetInternalVal(n_TempVal);

            //障害ブザー鳴動
            n_TempVal = 0;
            MainApp.PropRec.GetValue(14, ref n_TempVal);
            comboErrBuzzer.SetInternalVal(n_TempVal);

            // 障害出力時間
            n_TempVal = 0;
            MainApp.PropRec.GetValue(15, ref n_TempVal);
            comboWarningOutput.SetInternalVal(n_TempVal);

            // 停電処理開始時間
            n_TempVal = 0;
            MainApp.PropRec.GetValue(16, ref n_TempVal);
            comboBlackOut.SetInternalVal(n_TempVal);

            #endregion
        }

        /// <summary>プロパティへの反映</summary>
        public override bool SaveProperties()
        {
            #region プロパティからの値のセットチェック

            //録画動作
            int n_TempRec = MainApp.PropRec.CheckValue(9, radioRecOn.Checked);
            // A nonzero result from CheckValue is an error code; it is handed to
            // CommonControl.Error together with the control to point at.
            if (n_TempRec != 0)
            {
                //正しくセットされなかった場合、メッセージを表示し処理終了
                CommonControl.Error(this, radioRecOn, n_TempRec);
                // Returning false here means no property is written, because all writes happen
                // only after every check has passed.
                return false;
            }

            //自動キーロック
            int n_TempRec2 = MainApp.PropRec.CheckValue(10, radioKeyLockOn.Checked);
            if (n_TempRec2 != 0)
            {
                //正しくセットされなかった場合、メッセージを表示し処理終了
                CommonControl.Error(this, radioKeyLockOn, n_TempRec2);
                return false;
            }

            //パスワード
            int n_TempRec3 = MainApp.PropRec.CheckValue(11, txtLockPass.Text);
            // The password text is checked as a string against index 11 before anything is saved.
            if (n_TempRec3 != 0)
            {
                //正しくセットされなかった場合、メッセージを表示し処理終了
                CommonControl.Error(this, txtLockPass, n_TempRec3);
                return false;
            }

            //言語
            int n_TempRec4 = MainApp.PropRec.CheckValue(12, comboLanguage.GetInternalVal());
            // Combos are checked by their internal values, the same values that Load passed to
            // SetInternalVal.
            if (n_TempRec4 != 0)
            {
                //正しくセットされなかった場合、メッセージを表示し処理終了
                CommonControl.Error(this, comboLanguage, n_TempRec4);
                return false;
            }

            //最新画像位置
            int n_TempRec5 = MainApp.PropRec.CheckValue(13, comboGoToLast.GetInternalVal());
            if (n_TempRec5 != 0)
            {
                //正しくセットされなかった場合、メッセージを表示し処理終了
                CommonControl.Error(this, comboGoToLast, n_TempRec5);
                return false;
            }

            //障害ブザー鳴動
            int n_TempRec6 = MainApp.PropRec.CheckValue(14, comboErrBuzzer.GetInternalVal());
            if (n_TempRec6 != 0)
            {
                //正しくセットされなかった場合、メッセージを表示し処理終了
                CommonControl.Error(this, comboErrBuzzer, n_TempRec6);
                return false;
            }

            // 障害出力時間
            int n_TempRec7 = MainApp.PropRec.CheckValue(15, comboWarningOutput.GetInternalVal());
            if (n_TempRec7 != 0)
            {
                //正しくセットされなかった場合、メッセージを表示し処理終了
                CommonControl.Error(this, comboWarningOutput, n_TempRec7);
                return false;
            }

            // 停電処理開始時間
            int n_TempRec8 = MainApp.PropRec.CheckValue(16, comboBlackOut.GetInternalVal());
            if (n_TempRec8 != 0)
            {
                //正しくセットされなかった場合、メッセージを表示し処理終了
                CommonControl.Error(this, comboBlackOut, n_TempRec8);
                // This is the last check; after it, every on-screen value has been accepted.
                return false;
            }
            #endregion

            #region プロパティへの値を保存
            //録画動作
            bool b_TempRec1 = false;
            // From here on, each item is read back from PropRec and compared with the screen, and
            // it is written only when the two differ.
            MainApp.PropRec.GetValue(9, ref b_TempRec1);
            if (radioRecOn.Checked != b_TempRec1)       //画面表示情報とプロパティ情報が異なる場合、プロパティ更新
            {
                MainApp.PropRec.SetValue(9, radioRecOn.Checked);
                // IsChanged is only ever set to true here, never cleared, so saving an untouched
                // page leaves the flag as it was.
                MainApp.PropRec.IsChanged = true;
            }

            //自動キーロック
            bool b_TempRec2 = false;
            MainApp.PropRec.GetValue(10, ref b_TempRec2);
            if (radioKeyLockOn.Checked != b_TempRec2)       //画面表示情報とプロパティ情報が異なる場合、プロパティ更新
            {
                MainApp.PropRec.SetValue(10, radioKeyLockOn.Checked);
                MainApp.PropRec.IsChanged = true;
            }

            //パスワード
            string s_TempRec3 = null;
            MainApp.PropRec.GetValue(11, ref s_TempRec3);
            if (txtLockPass.Text != s_TempRec3)       //画面表示情報とプロパティ情報が異なる場合、プロパティ更新
            {
                // With string !=, the texts are compared by value, so retyping the same password
                // causes no write.
                MainApp.PropRec.SetValue(11, txtLockPass.Text);
                MainApp.PropRec.IsChanged = true;
            }

            //言語
            n_TempRec4 = 0;
            // The n_TempRec variables are reused to hold the stored values; each is reset to 0
            // before GetValue fills it.
            MainApp.PropRec.GetValue(12, ref n_TempRec4);
            if (comboLanguage.GetInternalVal() != n_TempRec4) //画面表示情報とプロパティ情報が異なる場合、プロパティ更新
            {
                MainApp.PropRec.SetValue(12, comboLanguage.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            //最新画像位置
            n_TempRec5 = 0;
            MainApp.PropRec.GetValue(13, ref n_TempRec5);
            if (comboGoToLast.GetInternalVal() != n_TempRec5) //画面表示情報とプロパティ情報が異なる場合、プロパティ更新
            {
                MainApp.PropRec.SetValue(13, comboGoToLast.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            //障害ブザー鳴動
            n_TempRec6 = 0;
            MainApp.PropRec.GetValue(14, ref n_TempRec6);
            if (comboErrBuzzer.GetInternalVal() != n_TempRec6) //画面表示情報とプロパティ情報が異なる場合、プロパティ更新
            {
                MainApp.PropRec.SetValue(14, comboErrBuzzer.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            // 障害出力時間
            n_TempRec7 = 0;
            MainApp.PropRec.GetValue(15, ref n_TempRec7);
            if (comboWarningOutput.GetInternalVal() != n_TempRec7) //画面表示情報とプロパティ情報が異なる場合、プロパティ更新
            {
                MainApp.PropRec.SetValue(15, comboWarningOutput.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            // 停電処理開始時間
            n_TempRec8 = 0;
            MainApp.PropRec.GetValue(16, ref n_TempRec8);
            if (comboBlackOut.GetInternalVal() != n_TempRec8) //画面表示情報とプロパティ情報が異なる場合、プロパティ更新
            {
                MainApp.PropRec.SetValue(16, comboBlackOut.GetInternalVal());
                MainApp.PropRec.IsChanged = true;
            }

            #endregion 

            // Reached only when all eight checks passed; true tells the caller that the page's
            // values are now in PropRec.
            return true;
        }
    }
}
