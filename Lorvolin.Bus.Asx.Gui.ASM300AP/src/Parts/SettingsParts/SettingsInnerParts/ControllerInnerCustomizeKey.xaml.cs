/*
 * Builds and saves a screen that assigns controller functions to keys. There are ten F keys, each
 * with an up button and a down button (cmb1 to cmb20), an A/B pair and a single Top button, and
 * each button holds its function number as a boxed int in Tag. On construction, default Tags are
 * set first. Stored rows then overwrite them after their function-specific off codes are folded
 * into the common detail-off value, and each button's text is looked up in a DataTable list built
 * from the Tags. A click opens a TreeviewWindow that lists functions not already used elsewhere.
 * When it closes with a selection, the choice is written into the button and the partner's
 * detail-off state is adjusted. Saving checks administrator rights again under a semaphore shared
 * with other settings screens, turns detail-off back into function-specific codes, and writes only
 * the rows that differ from the defaults.
 */
using System;
using Lorvolin.Bus.Asx.Logic.DataModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvolin.Bus.Asx.FW.ControllerLib.Cu950;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// コントローラーキーカスタマイズ設定を行うユーザーコントロールです。
    /// </summary>
    public partial class ControllerInnerCustomizeKey : UserControl
    {

        #region variable

        //キー値定数
        private const string KEY_F1 = "i";

        /// <summary>
        /// The KEY_ constants are the CommandKey strings of stored rows. SetDB, GetSelectedList,
        /// GetDefaultList, GetKey and ChangeOffFromCommonToDetail all match rows by these strings,
        /// so changing one means rows saved under the old string are no longer matched on load.
        /// </summary>
        private const string KEY_F2 = "j";

        private const string KEY_F3 = "k";

        private const string KEY_F4 = "l";

        private const string KEY_F5 = "R";

        private const string KEY_F6 = "S";

        private const string KEY_F7 = "O";

        private const string KEY_F8 = "f";

        private const string KEY_F9 = "d";

        private const string KEY_F10 = "e";

        /// <summary>
        /// KEY_A and KEY_B are handled as a pair across two rows. ChangeOffFromCommonToDetail uses
        /// each one's ShiftUpKey as the other's partner, and GetReverseControlName pairs cmbA with
        /// cmbB.
        /// </summary>
        private const string KEY_A = "t";

        private const string KEY_B = "u";

        /// <summary>
        /// KEY_TOP is the row for cmbTop. It has its own fixed list in MakeComboBoxListForTop and
        /// is left out of the usage list that filters the other buttons' choices.
        /// </summary>
        private const string KEY_TOP = "o";

        //登録したTreeViewWindowを保持しておく
        TreeviewWindow _tvw = null;
        #endregion

        /// <summary>
        /// ControllerInnerCustomizeKeyクラスのインスタンスを初期化します。
        /// </summary>
        public ControllerInnerCustomizeKey()
        {
            // Construction reads the database more than once. InitializeSetting loads the key rows
            // through SetDB, and UpdateComboBoxEnabled then loads the controller basic setting and
            // the logged-on user's record.
            InitializeComponent();
            // InitializeSetting needs the named buttons that InitializeComponent creates, so this
            // order must stay.
            InitializeSetting();

            // 「コントローラー動作モードがAPモードの場合」と
            // 「ユーザの管理者フラグが "1：管理者" 以外の場合」は非活性にする
            UpdateComboBoxEnabled();
        }


        #region Event

        /// <summary>
        /// 保存ボタンが押された時の動作を定義します。
        /// </summary>
        /// <param name="sender">呼出元のインスタンス</param>
        /// <param name="e">イベントのデータ</param>
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // 他の設定画面とのDBアクセスを排他制御する
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            // The semaphore was taken before this try, so the finally block releases it on every
            // exit: the early return for a non-administrator, an exception from the database
            // calls, and the normal path after the message box.
            try
            {
                // A trace entry is written only after the semaphore is acquired, so a save that
                // waits for another settings screen is logged when it starts running, not when the
                // button was pressed.
                APLog.Print("TRACE", APLog.LogLevel.Trace, "ControllerInnerCustomizeKey.SaveBtn_Click()");

                #region 管理者権限チェック処理
                // userData is filled by the ref call below, using the sequence number of the user
                // who is logged on now.
                UserDataModel userData = null;
                // Administrator rights are read again from the database at save time, not taken
                // from the state of the buttons. A user whose flag is Normal gets a message and
                // nothing is written.
                ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userData);
                // Only the Normal flag blocks the save. Every other AdminFlag value falls through
                // to building and writing the rows.
                if (userData.AdminFlag == (int)UserDataModel.EnumUserAdminFlagType.Normal)
                {
                    // The message box has no owner window and only an OK button. After it closes,
                    // the method returns, and nothing has been written or marked as out of step.
                    MessageBox.Show(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0008,
                                    Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.Resources.COMMON_0006,
                                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information,
                                    System.Windows.MessageBoxResult.OK, System.Windows.MessageBoxOptions.None);
                    // Returning here still runs the finally block, so the semaphore is released
                    // even though nothing was saved.
                    return;
                }
                #endregion
                //入力された内容を取得する
                List<ControllerCustomizeKeySettingModel> selectlist = GetSelectedList(true, true);
                // The default list is built fresh from constants. It must hold the same values
                // that SetDefault puts into the Tags; otherwise a key showing its load-time
                // default could compare unequal and be saved, or a key could be omitted and reload
                // as a different value.
                List<ControllerCustomizeKeySettingModel> defaultlist = GetDefaultList();
                // savelist can end up empty when every key matches its default, and the empty list
                // is still passed to the database call below.
                List<ControllerCustomizeKeySettingModel> savelist = new List<ControllerCustomizeKeySettingModel>();

                //対象の値を変換する（詳細機能オフ(-1)を詳細機能の値に変換する）
                ChangeOffFromCommonToDetail(selectlist);
                // Both lists go through the same conversion, so they are compared in the same
                // form. Example: the default F5 row (Setup, Shift) becomes (Setup, LoadPreset),
                // and an unchanged selected F5 row becomes the same pair and is not saved. The
                // models are rewritten in place, but GetSelectedList built them as new objects, so
                // the button Tags keep the common value.
                ChangeOffFromCommonToDetail(defaultlist);

                // Only keys whose up or down value differs from the default are written. Keys left
                // at their defaults are omitted, and on load SetDefault supplies them. A selected
                // key with no matching default keeps ret true and is saved.
                foreach (ControllerCustomizeKeySettingModel select in selectlist)
                {
                    //初期値と異なる値があったら保存する
                    bool ret = true;
                    // This is a linear search of the thirteen default rows for the row whose
                    // CommandKey equals the selected row's key.
                    foreach (ControllerCustomizeKeySettingModel def in defaultlist)
                    {
                        // CommandKey strings are compared exactly. The A and B rows have been
                        // moved to the end of both lists by the conversion, which does not matter
                        // here because matching is by key, not by position.
                        if (def.CommandKey == select.CommandKey)
                        {
                            // Either shift side differing is enough to store the whole row, so the
                            // stored row always carries both sides.
                            if (def.ShiftUpKey != select.ShiftUpKey || def.ShiftDownKey != select.ShiftDownKey)
                            {
                                // Leaving the loop with ret still true marks this row for saving
                                // because at least one side differs. Example: F1 with up
                                // StaffScreen and down Crop differs from the default down None.
                                break;
                            }
                            else
                            {
                                // Both sides equal the default, so the row is skipped. On the next
                                // load SetDefault supplies these values because no stored row
                                // overrides them.
                                ret = false;
                                break;
                            }
                        }
                    }

                    // ret stays true both when a difference was found and when no default row
                    // matched the key at all.
                    if (ret)
                    {
                        // The row added here already carries the function-specific off codes,
                        // which is the form ChangeOffFromDetailToCommon expects to find in the
                        // database on load.
                        savelist.Add(select);
                    }

                }

                //保存
                ASDBRemoteObjectWrapper.SetControllerCustomizeKeySetting(savelist);
                // Marks the main window's data as out of step with the database. The message that
                // follows tells the user the change takes effect only after a restart.
                MasterWindow._dbUnsyncFlg = true;
                // The window that hosts this control becomes the owner of the confirmation box, so
                // the box is placed over the settings window.
                Window window = Window.GetWindow(this);

                // 保存しました。\r\n再起動すると、変更が反映されます。
                ASMMessageBox msg = new ASMMessageBox(
                            SettingMessageResource.COM_MSG_TEXT_SAVED_AND_RESTART
                          , SettingMessageResource.COM_MSG_TITLE_SAVED_AND_RESTART
                          , MessageBoxButton.OK
                          , MessageBoxImage.Information
                          , MessageBoxResult.OK
                          , window
                          , false);
                // ShowDialog is modal and runs inside the try, so the semaphore stays held until
                // the user closes the message. Other settings screens waiting for database access
                // stay blocked until then.
                msg.ShowDialog();
            }
            finally
            {
                // Release is paired with the single WaitAsync at the start, so each click takes
                // and returns exactly one count.
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 各コンボボックスがクリックされた場合の動作を定義します。
        /// </summary>
        /// <param name="sender">呼出元のインスタンス</param>
        /// <param name="e">イベントのデータ</param>
        private void cmb_Click(object sender, RoutedEventArgs e)
        {
            //TreeViewWindowが表示されている場合は閉じて処理を終了する
            if (_tvw != null && _tvw.IsVisible == true)
            {
                // Clicking any selection button while the popup is open only closes the popup.
                // Closing raises its Closed event, so _tvw_Closed runs before this method returns.
                _tvw.Close();
                // No new popup is opened on this click, so a second click is needed to open the
                // list for another button.
                return;
            }

            // A sender that is not a Button does nothing, so the handler depends on being wired
            // only to the selection buttons.
            Button btn = sender as Button;
            if (btn != null)
            {

                // setting and reverseName are used only in the non-Top branch. For Top, reverseKey
                // stays 0.
                List<ControllerCustomizeKeySettingModel> setting;
                string reverseName = null;
                int keyValue = 0;
                int reverseKey = 0;

                //スクリーン切替の場合
                DataTable table = null;
                // Top has its own fixed list and no partner button, so no usage list or reverse
                // value is built for it.
                if (btn.Name == "cmbTop")
                {
                    // The Top button's current function is read from its Tag through the name
                    // switch in GetValue.
                    keyValue = GetValue(btn.Name);
                    // Passing the current text makes it the first row. Each fixed row whose test
                    // number equals keyValue is then left out, so the current choice is not
                    // repeated.
                    table = MakeComboBoxListForTop(keyValue, (string)btn.Content);
                }

                //それ以外
                else
                {
                    // Top is left out of the usage list, so the function assigned to Top does not
                    // hide that function from the F and A/B lists.
                    setting = GetSelectedList(true, false);
                    // The partner is the other side of the same F key, or the other button of the
                    // A/B pair.
                    reverseName = GetReverseControlName(btn.Name);
                    keyValue = GetValue(btn.Name);
                    // reverseKey decides in MakeComboBoxList whether the detail-off row is
                    // offered, based on whether the partner's function is in CheckDetailOff.
                    reverseKey = GetValue(reverseName);
                    // The button's current value is passed as both key and buttonValue. Its
                    // current text becomes the first row, and the later rows exclude functions
                    // already in use.
                    table = MakeComboBoxList(keyValue, reverseKey, setting, (string)btn.Content, keyValue);
                }

                //表示倍率を求める
                AsmWindowViewModel vm = Application.Current.MainWindow.DataContext as AsmWindowViewModel;
                // The popup is owned by the main window, not by the window that hosts this
                // control.
                Window owner = Window.GetWindow(Application.Current.MainWindow);
                // The scale stays at 1.0 when the main window's data context is not an
                // AsmWindowViewModel, so the popup then uses the button's width and its own height
                // unchanged.
                Double scaleX = 1.0;
                Double scaleY = 1.0;
                if (vm != null)
                {
                    // The view model's scale factors stretch the popup to match the rest of the
                    // client. They are applied to the width and height further below.
                    scaleX = vm.ScaleX;
                    scaleY = vm.ScaleY;
                }

                // A new TreeviewWindow is created on each click that opens the list. The list
                // table and the button's current value are handed to its constructor.
                _tvw = new TreeviewWindow(table, keyValue);

                //座標を取得する
                System.Windows.Point p = btn.PointToScreen(new System.Windows.Point(0, 0));
                // The popup's top-left corner is placed at the button's top-left corner, taken in
                // screen coordinates from PointToScreen.
                _tvw.Left = p.X;
                _tvw.Top = p.Y;

                // Setting an owner keeps the popup tied to the main window rather than standing on
                // its own.
                _tvw.Owner = owner;
                // Sharing the main window's data context gives the popup the same bindings as the
                // rest of the client.
                _tvw.DataContext = owner.DataContext;

                // Example: a button 120 wide with ScaleX 1.5 gives a popup 180 wide.
                _tvw.Width = btn.ActualWidth * scaleX;
                // Height is scaled from the popup's own initial height. The width follows the
                // button's width.
                _tvw.Height = _tvw.Height * scaleY;
                // The clicked button is kept in Tag so that the Closed handler knows which button
                // to update.
                _tvw.Tag = btn;
                // The handler is attached to each new window, and only the latest window is kept
                // in _tvw.
                _tvw.Closed += _tvw_Closed;
                // Show returns at once because the popup is not modal. The user can still click
                // other buttons while it is open, which is why cmb_Click first checks whether it
                // is visible.
                _tvw.Show();
            }
        }
        #endregion

        /// <summary>
        /// Runs on every close, including the close forced in cmb_Click. It reads the field _tvw
        /// rather than sender, so it acts on the most recently opened popup.
        /// </summary>
        private void _tvw_Closed(object sender, EventArgs e)
        {
            //TreeViewWindowでOKボタンが押されて終了した場合のみ以下の処理を実行する
            if (_tvw.Selected == true)
            {
                // Tag was set to the clicked button before the popup was shown, so this is the
                // button whose list was opened.
                Button buttonClicked = _tvw.Tag as Button;

                //選択されたものを、ボタンに登録する
                buttonClicked.Content = _tvw.SelectedItemText;
                // The Tag holds the function value as an int. GetValue, GetSelectedList and
                // SetContent all unbox it as int, so every Tag must be set to an int.
                buttonClicked.Tag = _tvw.SelectedItemValue;

                // The new value is read back from the Tag just set, so the pair checks below use
                // the selected function number.
                int keyValue = (int)buttonClicked.Tag;
                // For cmbTop the partner name is String.Empty. GetValue then gives 0, which
                // matches neither -2 nor -1, so no partner is changed.
                string reverseName = GetReverseControlName(buttonClicked.Name);
                // The partner's current Tag value decides which of the two adjustments below
                // applies.
                int reverseKey = GetValue(reverseName);

                // Keeps a pair consistent after a selection. If the new function supports
                // detail-off and the partner shows the value written with the "none" text (-2),
                // the partner becomes detail-off (-1).
                if (CheckDetailOff(keyValue) && reverseKey == -2)
                {
                    // Example: choosing AUX for cmb11 while cmb12 holds -2 sets cmb12 to -1 with
                    // the detail-off text, because AUX is in the CheckDetailOff list.
                    SetValue(reverseName, -1, Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0001);
                }

                else
                {
                    // If the new function does not support detail-off but the partner is set to
                    // it, the partner is reset to -2 with the "none" text, so an unusable
                    // detail-off is never left behind.
                    if (!(CheckDetailOff(keyValue)) && reverseKey == -1)
                    {
                        // Example: choosing Crop for cmb11 while cmb12 holds -1 resets cmb12 to -2
                        // with the none text, because Crop is not in the CheckDetailOff list.
                        SetValue(reverseName, -2, Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0000);
                    }
                }
            }
        }


        /// <summary>
        /// Public, so it can be run again after construction. Each call reads the controller basic
        /// setting and the user record from the database again, and then sets the enabled state.
        /// </summary>
        public void UpdateComboBoxEnabled()
        {
            // A fresh model is passed by ref, and the database call fills ConnectionMode.
            ControllerBasicSettingModel cbSetting = new ControllerBasicSettingModel();
            // The stored ConnectionMode is compared as an int with the Station member of the enum.
            ASDBRemoteObjectWrapper.GetControllerBasicSetting(ref cbSetting);

            // Any stored mode other than Station is treated as Ap, which disables every button.
            ConnectionMode connMode = (cbSetting.ConnectionMode == (int)ConnectionMode.Station) ? ConnectionMode.Station : ConnectionMode.Ap;

            // コントローラー動作モードが AP 時のみ非活性
            if (ConnectionMode.Ap == connMode)
            {
                // In AP mode every selection button and the save button are disabled, so no list
                // can be opened and nothing can be saved.
                SetEnabled(false);
            }
            else
            {
                // SetEnabled(true) also enables the save button. The administrator check that
                // follows may turn it off again.
                SetEnabled(true);
            }


            // 「ユーザの管理者フラグが "1：管理者" 以外の場合」は非活性
            UserDataModel userInfo = null;
            // The user record is read again here rather than taken from the session object, so a
            // change to the flag in the database is reflected each time this runs.
            ASDBRemoteObjectWrapper.GetUserInfo(PermissionController.Instance.LogOnUserInfo.UserSeq, ref userInfo);
            // For a non-administrator only the save button is turned off. In Station mode the
            // selection buttons stay enabled, so choices can be viewed but not saved. This runs
            // after SetEnabled so that SetEnabled(true) cannot re-enable saving.
            if (userInfo.AdminFlag == (int)UserDataModel.EnumUserAdminFlagType.Normal)
            {
                // Only the save button changes here. The selection buttons keep whatever
                // SetEnabled gave them.
                SaveBtn.IsEnabled = false;
            }
        }

        #region private Method
        /// <summary>
        /// 初期化を行います
        /// </summary>
        private void InitializeSetting()
        {
            // Order matters. The defaults are set first, and SetDB overwrites only the keys that
            // have stored rows, because the save step writes only keys that differ from the
            // defaults. Both steps must finish before SettingComboBoxResource reads the Tags.
            SetDefault();

            // The stored rows are read after the defaults are in place. A key with no stored row
            // therefore keeps the value SetDefault gave it.
            SetDB();

            // Text is assigned last because SetContent needs the final Tags, both to look up the
            // text and to decide whether the value is offered in its list.
            SettingComboBoxResource();
        }

        /// <summary>
        /// 各コンボボックスのリソースを設定します
        /// </summary>
        private void SettingComboBoxResource()
        {
            //選択されているキーを取得する
            List<ControllerCustomizeKeySettingModel> shiftUp = GetSelectedList(true, false);
            // This list holds only the Top row. GetKey with true reads Top's ShiftUpKey from it.
            List<ControllerCustomizeKeySettingModel> shiftDown = GetSelectedList(false, true);

            //F1
            int key1 = GetKey(KEY_F1, true, shiftUp);
            // The down value of each F key is read from the same row through its ShiftDownKey.
            // cmb(n) holds up and cmb(n+1) holds down.
            int reverse1 = GetKey(KEY_F1, false, shiftUp);
            //上下連続なのでトグルさせます
            DataTable table1 = MakeComboBoxList(key1, reverse1, shiftUp);
            // Each side's list is built with the other side as its partner, so detail-off is
            // offered on the side whose partner supports it.
            DataTable table1rev = MakeComboBoxList(reverse1, key1, shiftUp);
            // SetContent replaces the Tag with None when key1 is not among the list's values, so
            // the value shown and the value later saved both become None.
            SetContent(table1, cmb1, key1);
            // The down button of F1 gets its text from the list built with the up value as its
            // partner.
            SetContent(table1rev, cmb2, reverse1);

            //F2
            int key2 = GetKey(KEY_F2, true, shiftUp);
            // Every F key repeats the F1 pattern with its own two buttons. The up value is read
            // from ShiftUpKey and the down value from ShiftDownKey of the same row.
            int reverse2 = GetKey(KEY_F2, false, shiftUp);
            DataTable table2 = MakeComboBoxList(key2, reverse2, shiftUp);
            DataTable table2rev = MakeComboBoxList(reverse2, key2, shiftUp);
            SetContent(table2, cmb3, key2);
            SetContent(table2rev, cmb4, reverse2);

            //F3
            int key3 = GetKey(KEY_F3, true, shiftUp);
            int reverse3 = GetKey(KEY_F3, false, shiftUp);
            DataTable table3 = MakeComboBoxList(key3, reverse3, shiftUp);
            DataTable table3rev = MakeComboBoxList(reverse3, key3, shiftUp);
            SetContent(table3, cmb5, key3);
            SetContent(table3rev, cmb6, reverse3);

            //F4
            int key4 = GetKey(KEY_F4, true, shiftUp);
            int reverse4 = GetKey(KEY_F4, false, shiftUp);
            DataTable table4 = MakeComboBoxList(key4, reverse4, shiftUp);
            DataTable table4rev = MakeComboBoxList(reverse4, key4, shiftUp);
            SetContent(table4, cmb7, key4);
            SetContent(table4rev, cmb8, reverse4);

            //F5
            int key5 = GetKey(KEY_F5, true, shiftUp);
            int reverse5 = GetKey(KEY_F5, false, shiftUp);
            DataTable table5 = MakeComboBoxList(key5, reverse5, shiftUp);
            DataTable table5rev = MakeComboBoxList(reverse5, key5, shiftUp);
            SetContent(table5, cmb9, key5);
            SetContent(table5rev, cmb10, reverse5);

            //F6
            int key6 = GetKey(KEY_F6, true, shiftUp);
            int reverse6 = GetKey(KEY_F6, false, shiftUp);
            DataTable table6 = MakeComboBoxList(key6, reverse6, shiftUp);
            DataTable table6rev = MakeComboBoxList(reverse6, key6, shiftUp);
            SetContent(table6, cmb11, key6);
            SetContent(table6rev, cmb12, reverse6);

            //F7
            int key7 = GetKey(KEY_F7, true, shiftUp);
            int reverse7 = GetKey(KEY_F7, false, shiftUp);
            DataTable table7 = MakeComboBoxList(key7, reverse7, shiftUp);
            DataTable table7rev = MakeComboBoxList(reverse7, key7, shiftUp);
            SetContent(table7, cmb13, key7);
            SetContent(table7rev, cmb14, reverse7);

            //F8
            int key8 = GetKey(KEY_F8, true, shiftUp);
            int reverse8 = GetKey(KEY_F8, false, shiftUp);
            DataTable table8 = MakeComboBoxList(key8, reverse8, shiftUp);
            DataTable table8rev = MakeComboBoxList(reverse8, key8, shiftUp);
            SetContent(table8, cmb15, key8);
            SetContent(table8rev, cmb16, reverse8);

            //F9
            int key9 = GetKey(KEY_F9, true, shiftUp);
            int reverse9 = GetKey(KEY_F9, false, shiftUp);
            DataTable table9 = MakeComboBoxList(key9, reverse9, shiftUp);
            DataTable table9rev = MakeComboBoxList(reverse9, key9, shiftUp);
            SetContent(table9, cmb17, key9);
            SetContent(table9rev, cmb18, reverse9);

            //F10
            int key10 = GetKey(KEY_F10, true, shiftUp);
            int reverse10 = GetKey(KEY_F10, false, shiftUp);
            DataTable table10 = MakeComboBoxList(key10, reverse10, shiftUp);
            DataTable table10rev = MakeComboBoxList(reverse10, key10, shiftUp);
            SetContent(table10, cmb19, key10);
            SetContent(table10rev, cmb20, reverse10);

            //AB(ABは共通クラスではないので単独で実施）
            int keyA = GetKey(KEY_A, true, shiftUp);
            int keyB = GetKey(KEY_B, true, shiftUp);
            // A's list uses B as its partner, so detail-off is offered on A only when B holds a
            // function in CheckDetailOff, and the reverse holds for B's list.
            DataTable tableA = MakeComboBoxList(keyA, keyB, shiftUp);
            DataTable tableB = MakeComboBoxList(keyB, keyA, shiftUp);
            SetContent(tableA, cmbA, keyA);
            SetContent(tableB, cmbB, keyB);

            //スクリーン切替（単独で実施）
            int keyTop = GetKey(KEY_TOP, true, shiftDown);
            // No buttonText is passed, so every fixed Top row is added and SetContent can find any
            // of the six fixed values.
            DataTable tableTop = MakeComboBoxListForTop(keyTop);
            // A Top value that is not one of the fixed rows is shown as none, and its Tag is set
            // to None.
            SetContent(tableTop, cmbTop, keyTop);


        }

        /// <summary>
        /// Contentに表示するテキストを設定します
        /// </summary>
        /// <param name="dt">リソース</param>
        /// <param name="cmb">設定対象ボタン</param>
        /// <param name="key">該当キー</param>
        private void SetContent(DataTable dt, Button cmb, int key)
        {
            // Value is stored as Cu950Function, so it is read as that type and cast to int before
            // comparing with the int key.
            var result = dt.AsEnumerable().Where(row => (int)row.Field<Cu950Function>("Value") == key).ToArray();

            // If the stored value is not in the list, the button is shown as "none" and its Tag is
            // set to None. The next save then stores None, not the unknown value.
            if (result != null && result.Length >= 1)
            {
                // The Tag keeps the key that was looked up. Only the text comes from the table,
                // from the first matching row.
                cmb.Tag = key;
                // At start-up the lists have no leading buttonText row, so the first match is the
                // function's own row with its resource text.
                cmb.Content = result[0].Field<string>("Text");
            }

            else
            {
                // Storing None here means the next GetSelectedList reads None for this button, and
                // the save compares None against the default.
                cmb.Tag = (int)Cu950Function.None;
                cmb.Content = Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0000;
            }
        }

        /// <summary>
        /// Controllerキーを取得します
        /// </summary>
        /// <param name="keyName">取得対象のキー名称</param>
        /// <param name="shiftup">上下フラグ</param>
        /// <param name="setCustomizeSetting">取得データ</param>
        /// <returns></returns>
        private int GetKey(string keyName, bool shiftup, List<ControllerCustomizeKeySettingModel> setCustomizeSetting)
        {
            // ret is assigned in both branches before the return inside the loop, so the compiler
            // accepts the declaration without a value.
            int ret;

            // The list is searched from the front, and the first row with a matching CommandKey
            // decides the result even if a later row repeats the key.
            foreach (ControllerCustomizeKeySettingModel csm in setCustomizeSetting)
            {
                // CommandKey is compared as an exact string with the KEY_ constant passed in.
                if (csm.CommandKey == keyName)
                {
                    if (shiftup == true)
                    {
                        ret = csm.ShiftUpKey;
                    }

                    else
                    {
                        ret = csm.ShiftDownKey;

                    }
                    // Example: GetKey(KEY_F5, false, list) with default Tags returns Shift, taken
                    // from cmb10.
                    return ret;
                }
            }
            // A key with no row in the list reads as None.
            return (int)Cu950Function.None;
        }

        /// <summary>
        /// 指定されたキー番号がすでに使われているかどうか検索します
        /// </summary>
        /// <param name="key">指定キー番号</param>
        /// <param name="setCustomizeSetting">使用データ</param>
        /// <returns></returns>
        private bool SearchKey(int key, List<ControllerCustomizeKeySettingModel> setCustomizeSetting)
        {
            // Both shift sides count as used. A function assigned to the down side of any key is
            // therefore removed from every other button's list.
            foreach (ControllerCustomizeKeySettingModel csm in setCustomizeSetting)
            {
                // Example: with default Tags, SearchKey(Setup) is true through the F5 up side, and
                // SearchKey(Crop) is false because no button holds Crop.
                if (key == csm.ShiftUpKey || key == csm.ShiftDownKey)
                {
                    return true;
                }
            }

            // An empty list gives false, so every function would be offered as unused.
            return false;
        }

        /// <summary>
        /// スクリーン切替専用リストを作成します
        /// </summary>
        /// <param name="key">キー番号</param>
        /// <param name="buttonText">ボタンが選択最初にもっていたテキスト</param>
        /// <returns></returns>
        private DataTable MakeComboBoxListForTop(int key, string buttonText = null)
        {
            // Builds the list offered to Top only. It does not check whether other keys already
            // use these functions.
            DataTable TopTable = new DataTable("cmb1ScreenEnabled");
            // Group holds the same resource text as Text in every row of this list, so the Top
            // list has no category headings of its own.
            TopTable.Columns.Add("Text", typeof(string));
            TopTable.Columns.Add("Value", typeof(Cu950Function));
            TopTable.Columns.Add("Group", typeof(string));

            //ボタンが選択最初にもっていた値の追加（null時は未追加）
            if (buttonText != null)
            {
                // The leading row pairs the button's current text with its current value, and it
                // appears before the fixed rows in the list.
                TopTable.Rows.Add(buttonText, key, buttonText);
            }

            //それ以外追加
            //なし
            if (key != -2 || buttonText == null)
            {
                // With buttonText null every fixed row is added. On a click, this row is left out
                // when key is -2.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0000, Cu950Function.None, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0000);
            }

            //Bモニタ
            if (key != 48 || buttonText == null)
            {
                // Left out on a click when key is 48.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0054, Cu950Function.bMonitor, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0054);
            }

            //トップ
            if (key != 1 || buttonText == null)
            {
                // Left out on a click when key is 1.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0051, Cu950Function.Top, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0051);
            }

            //マルチ
            if (key != 3 || buttonText == null)
            {
                // Multi and Single also appear in the F and A/B lists, but this list does not
                // check whether those keys already use them.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0052, Cu950Function.Multi, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0052);
            }

            //シングル
            if (key != 2 || buttonText == null)
            {
                // Left out on a click when key is 2.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0053, Cu950Function.Single, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0053);
            }

            //プレビュー
            if (key != 106 || buttonText == null)
            {
                // Left out on a click when key is 106.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0055, Cu950Function.PreviewScreen, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0055);
            }

            // The table holds at most one leading row plus the six fixed rows. At start-up it
            // holds exactly the six fixed rows.
            return TopTable;
        }

        /// <summary>
        /// コンボボックスへ設定するリストを作成します
        /// </summary>
        /// <param name="key">キー番号</param>
        /// <param name="reverse">上下キー</param>
        /// <param name="setCustomizeSetting">キー使用データ</param>
        /// <param name="buttonText">ボタンが選択最初にもっていたテキスト</param>
        /// <param name="buttonValue">ボタンが選択最初にもっていた値</param>
        /// <returns></returns>
        private DataTable MakeComboBoxList(int key, int reverse, List<ControllerCustomizeKeySettingModel> setCustomizeSetting, string buttonText = null, int buttonValue = 0)
        {
            //TableとTableに記述する項目を作成します
            DataTable TopTable = new DataTable("cmb1ScreenEnabled");
            // The Text, Value and Group columns match the Top list, so SetContent and the popup
            // read both kinds of table the same way.
            TopTable.Columns.Add("Text", typeof(string));
            TopTable.Columns.Add("Value", typeof(Cu950Function));
            TopTable.Columns.Add("Group", typeof(string));

            //ボタンが選択最初にもっていた値の追加（null時は未追加）
            if (buttonText != null)
            {
                // The leading row carries the text and value the button held when it was clicked.
                // SetContent never sees this row because the start-up calls pass no buttonText.
                TopTable.Rows.Add(buttonText, buttonValue, buttonText);
            }

            //なし
            TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0000, Cu950Function.None, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0000);

            //詳細機能オフ
            if (CheckDetailOff(reverse))
            {
                // The detail-off row carries Shift as its value. Example: at start-up cmb10 has
                // reverse Setup, which is in CheckDetailOff, so this row is added and SetContent
                // finds cmb10's Shift value here.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0001, Cu950Function.Shift, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0001);
            }


            #region 係員画面編集V6.0
            // A function is offered when no key uses it yet (up or down side of any F or A/B row),
            // or when it is this button's key but not the value it held when the list was opened.
            // At start-up buttonValue is 0, so a button's own function passes the first test and
            // SetContent can find its text. On click, buttonValue equals key, so the own function
            // is skipped here and appears only as the first row added from buttonText.
            if ((key == (int)Cu950Function.StaffScreen && key != buttonValue) || (SearchKey((int)Cu950Function.StaffScreen, setCustomizeSetting) == false))
            {
                // Example at start-up: F1 up holds StaffScreen, so SearchKey is true. In cmb1's
                // list key equals StaffScreen and buttonValue is 0, so the row is kept, while
                // cmb3's list leaves it out.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0002, Cu950Function.StaffScreen, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.リソースマネージャ && key != buttonValue) || (SearchKey((int)Cu950Function.リソースマネージャ, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0003, Cu950Function.リソースマネージャ, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.録画管理 && key != buttonValue) || (SearchKey((int)Cu950Function.録画管理, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0004, Cu950Function.録画管理, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.検証 && key != buttonValue) || (SearchKey((int)Cu950Function.検証, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0005, Cu950Function.検証, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            // The screen-group rows all carry GROUP_SCREEN as their Group, and each is offered
            // only while unused or held by this button, by the same two-part test.
            if ((key == (int)Cu950Function.YoutubeStream && key != buttonValue) || (SearchKey((int)Cu950Function.YoutubeStream, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0006, Cu950Function.YoutubeStream, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.ユーザ権限設定 && key != buttonValue) || (SearchKey((int)Cu950Function.ユーザ権限設定, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0007, Cu950Function.ユーザ権限設定, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.システムステータス && key != buttonValue) || (SearchKey((int)Cu950Function.システムステータス, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0008, Cu950Function.システムステータス, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.スケジュール管理 && key != buttonValue) || (SearchKey((int)Cu950Function.スケジュール管理, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0009, Cu950Function.スケジュール管理, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.イベント設定 && key != buttonValue) || (SearchKey((int)Cu950Function.イベント設定, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0010, Cu950Function.イベント設定, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.ログ管理 && key != buttonValue) || (SearchKey((int)Cu950Function.ログ管理, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0011, Cu950Function.ログ管理, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.ジャンプ設定 && key != buttonValue) || (SearchKey((int)Cu950Function.ジャンプ設定, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0012, Cu950Function.ジャンプ設定, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.マップ設定 && key != buttonValue) || (SearchKey((int)Cu950Function.マップ設定, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0013, Cu950Function.マップ設定, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.エリア設定 && key != buttonValue) || (SearchKey((int)Cu950Function.エリア設定, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0014, Cu950Function.エリア設定, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.コントローラー設定 && key != buttonValue) || (SearchKey((int)Cu950Function.コントローラー設定, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0015, Cu950Function.コントローラー設定, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.共有録画メニュー && key != buttonValue) || (SearchKey((int)Cu950Function.共有録画メニュー, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0016, Cu950Function.共有録画メニュー, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            if ((key == (int)Cu950Function.表示設定メニュー && key != buttonValue) || (SearchKey((int)Cu950Function.表示設定メニュー, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0017, Cu950Function.表示設定メニュー, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            // The last row of the screen group follows the same availability test as the rows
            // before it.
            if ((key == (int)Cu950Function.アプリケーション設定 && key != buttonValue) || (SearchKey((int)Cu950Function.アプリケーション設定, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0018, Cu950Function.アプリケーション設定, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
            }
            #endregion

            #region メモキー対応
            // Memo functions are offered only when the licence option list contains Memo. Without
            // it, a stored memo assignment is not found in the table and SetContent shows it as
            // "none".
            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.Memo))
            {
                // The four memo rows are added only inside the licence check, and each still
                // passes the same availability test as the other rows.
                if ((key == (int)Cu950Function.メモ && key != buttonValue) || (SearchKey((int)Cu950Function.メモ, setCustomizeSetting) == false))
                {
                    TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0019, Cu950Function.メモ, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
                }
                // Like the other memo rows, this one is absent when the licence list lacks Memo,
                // even for a button that already holds this function.
                if ((key == (int)Cu950Function.メモワークスペース && key != buttonValue) || (SearchKey((int)Cu950Function.メモワークスペース, setCustomizeSetting) == false))
                {
                    TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0020, Cu950Function.メモワークスペース, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
                }
                if ((key == (int)Cu950Function.管理者権限メモワークスペース && key != buttonValue) || (SearchKey((int)Cu950Function.管理者権限メモワークスペース, setCustomizeSetting) == false))
                {
                    TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0021, Cu950Function.管理者権限メモワークスペース, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
                }
                if ((key == (int)Cu950Function.メモ登録者情報 && key != buttonValue) || (SearchKey((int)Cu950Function.メモ登録者情報, setCustomizeSetting) == false))
                {
                    TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0022, Cu950Function.メモ登録者情報, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_SCREEN);
                }
            }
            #endregion

            //共通
            if ((key == (int)Cu950Function.Crop && key != buttonValue) || (SearchKey((int)Cu950Function.Crop, setCustomizeSetting) == false))
            {
                // The cropping rows use GROUP_CROPPING, so they form their own category apart from
                // the screen functions.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0023, Cu950Function.Crop, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_CROPPING);
            }

            if ((key == (int)Cu950Function.CropRelease && key != buttonValue) || (SearchKey((int)Cu950Function.CropRelease, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0024, Cu950Function.CropRelease, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_CROPPING);
            }

            if ((key == (int)Cu950Function.AutoScan && key != buttonValue) || (SearchKey((int)Cu950Function.AutoScan, setCustomizeSetting) == false))
            {
                // The auto group begins here. Most of its functions map to ManualScan in
                // ChangeDetailOff, so a partner holding one of them offers detail-off.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0025, Cu950Function.AutoScan, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUTO);
            }

            if ((key == (int)Cu950Function.StreamUp && key != buttonValue) || (SearchKey((int)Cu950Function.StreamUp, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0026, Cu950Function.StreamUp, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUTO);
            }

            if ((key == (int)Cu950Function.StreamDown && key != buttonValue) || (SearchKey((int)Cu950Function.StreamDown, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0027, Cu950Function.StreamDown, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUTO);
            }

            if ((key == (int)Cu950Function.Step && key != buttonValue) || (SearchKey((int)Cu950Function.Step, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0028, Cu950Function.Step, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUTO);
            }

            if ((key == (int)Cu950Function.LeftSplit && key != buttonValue) || (SearchKey((int)Cu950Function.LeftSplit, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0029, Cu950Function.LeftSplit, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUTO);
            }

            if ((key == (int)Cu950Function.RightSplit && key != buttonValue) || (SearchKey((int)Cu950Function.RightSplit, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0030, Cu950Function.RightSplit, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUTO);
            }

            if ((key == (int)Cu950Function.UpSplit && key != buttonValue) || (SearchKey((int)Cu950Function.UpSplit, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0031, Cu950Function.UpSplit, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUTO);
            }

            if ((key == (int)Cu950Function.DownSplit && key != buttonValue) || (SearchKey((int)Cu950Function.DownSplit, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0032, Cu950Function.DownSplit, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUTO);
            }

            if ((key == (int)Cu950Function.VideoColor && key != buttonValue) || (SearchKey((int)Cu950Function.VideoColor, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0033, Cu950Function.VideoColor, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUTO);
            }

            if ((key == (int)Cu950Function.Setup && key != buttonValue) || (SearchKey((int)Cu950Function.Setup, setCustomizeSetting) == false))
            {
                // The AUX group covers Setup, AUX and ReverseAux, which ChangeDetailOff maps to
                // three different off codes.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0034, Cu950Function.Setup, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUX);
            }

            if ((key == (int)Cu950Function.AUX && key != buttonValue) || (SearchKey((int)Cu950Function.AUX, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0035, Cu950Function.AUX, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUX);
            }

            if ((key == (int)Cu950Function.ReverseAux && key != buttonValue) || (SearchKey((int)Cu950Function.ReverseAux, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0036, Cu950Function.ReverseAux, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_AUX);
            }

            if ((key == (int)Cu950Function.WiperF && key != buttonValue) || (SearchKey((int)Cu950Function.WiperF, setCustomizeSetting) == false))
            {
                // The wiper rows use GROUP_WIPER. The five wipers offered here all share one off
                // code in ChangeDetailOff.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0037, Cu950Function.WiperF, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_WIPER);
            }

            if ((key == (int)Cu950Function.WiperM && key != buttonValue) || (SearchKey((int)Cu950Function.WiperM, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0038, Cu950Function.WiperM, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_WIPER);
            }

            if ((key == (int)Cu950Function.WiperI && key != buttonValue) || (SearchKey((int)Cu950Function.WiperI, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0039, Cu950Function.WiperI, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_WIPER);
            }

            if ((key == (int)Cu950Function.WiperIplus && key != buttonValue) || (SearchKey((int)Cu950Function.WiperIplus, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0040, Cu950Function.WiperIplus, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_WIPER);
            }

            if ((key == (int)Cu950Function.WiperIminus && key != buttonValue) || (SearchKey((int)Cu950Function.WiperIminus, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0041, Cu950Function.WiperIminus, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_WIPER);
            }

            if ((key == (int)Cu950Function.AntiShake && key != buttonValue) || (SearchKey((int)Cu950Function.AntiShake, setCustomizeSetting) == false))
            {
                // The camera group begins with AntiShake, whose detail-off maps to Defreeze.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0042, Cu950Function.AntiShake, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_CAMERA);
            }

            if ((key == (int)Cu950Function.Defog && key != buttonValue) || (SearchKey((int)Cu950Function.Defog, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0043, Cu950Function.Defog, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_CAMERA);
            }

            if ((key == (int)Cu950Function.Defrost && key != buttonValue) || (SearchKey((int)Cu950Function.Defrost, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0044, Cu950Function.Defrost, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_CAMERA);
            }

            if ((key == (int)Cu950Function.Multi && key != buttonValue) || (SearchKey((int)Cu950Function.Multi, setCustomizeSetting) == false))
            {
                // Multi is offered here with the availability test, even though the Top list
                // offers it without one.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0052, Cu950Function.Multi, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_CAMERA);
            }

            if ((key == (int)Cu950Function.Single && key != buttonValue) || (SearchKey((int)Cu950Function.Single, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0053, Cu950Function.Single, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_CAMERA);
            }

            // This test is written against the literal 107, while the row adds the NextAux member,
            // so the own-value and in-use checks compare with 107.
            if ((key == 107 && key != buttonValue) || (SearchKey(107, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0056, Cu950Function.NextAux, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_CAMERA);
            }

            if ((key == (int)Cu950Function.VideoNext && key != buttonValue) || (SearchKey((int)Cu950Function.VideoNext, setCustomizeSetting) == false))
            {
                // The video group rows have no case in ChangeDetailOff and are not in
                // CheckDetailOff, so a partner holding one of them offers no detail-off.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0045, Cu950Function.VideoNext, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_VIDEO);
            }

            if ((key == (int)Cu950Function.ConfigNext && key != buttonValue) || (SearchKey((int)Cu950Function.ConfigNext, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0046, Cu950Function.ConfigNext, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_VIDEO);
            }

            if ((key == (int)Cu950Function.Reload && key != buttonValue) || (SearchKey((int)Cu950Function.Reload, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0047, Cu950Function.Reload, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_VIDEO);
            }

            if ((key == (int)Cu950Function.Return && key != buttonValue) || (SearchKey((int)Cu950Function.Return, setCustomizeSetting) == false))
            {
                // The alarm group includes Return and the two emergency functions that SetDefault
                // assigns to F8, F9 and F10.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0048, Cu950Function.Return, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_ALARM);
            }

            if ((key == (int)Cu950Function.EmergencyAginstPlus && key != buttonValue) || (SearchKey((int)Cu950Function.EmergencyAginstPlus, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0049, Cu950Function.EmergencyAginstPlus, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_ALARM);
            }

            if ((key == (int)Cu950Function.EmergencyAginstMinus && key != buttonValue) || (SearchKey((int)Cu950Function.EmergencyAginstMinus, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0050, Cu950Function.EmergencyAginstMinus, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_ALARM);
            }

            // This test is written against the literal 108, while the row adds the WLEDMode
            // member.
            if ((key == 108 && key != buttonValue) || (SearchKey(108, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0057, Cu950Function.WLEDMode, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_WHITELED);
            }

            if ((key == (int)Cu950Function.WLEDONReleaseOFF && key != buttonValue) || (SearchKey((int)Cu950Function.WLEDONReleaseOFF, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0058, Cu950Function.WLEDONReleaseOFF, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_WHITELED);
            }

            if ((key == (int)Cu950Function.WLEDON && key != buttonValue) || (SearchKey((int)Cu950Function.WLEDON, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0059, Cu950Function.WLEDON, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_WHITELED);
            }

            if ((key == (int)Cu950Function.WLEDOFF && key != buttonValue) || (SearchKey((int)Cu950Function.WLEDOFF, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0060, Cu950Function.WLEDOFF, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_WHITELED);
            }

            if ((key == (int)Cu950Function.GlassHeaterMode && key != buttonValue) || (SearchKey((int)Cu950Function.GlassHeaterMode, setCustomizeSetting) == false))
            {
                // The glass heater rows use GROUP_GLASSHEATER, and all ten share GlassSetTime as
                // their off code in ChangeDetailOff.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0061, Cu950Function.GlassHeaterMode, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.GlassHONReleaseOFF && key != buttonValue) || (SearchKey((int)Cu950Function.GlassHONReleaseOFF, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0062, Cu950Function.GlassHONReleaseOFF, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.GlassHON && key != buttonValue) || (SearchKey((int)Cu950Function.GlassHON, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0063, Cu950Function.GlassHON, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.GlassHOFF && key != buttonValue) || (SearchKey((int)Cu950Function.GlassHOFF, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0064, Cu950Function.GlassHOFF, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.GlassSONReleaseOFF && key != buttonValue) || (SearchKey((int)Cu950Function.GlassSONReleaseOFF, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0065, Cu950Function.GlassSONReleaseOFF, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.GlassSON && key != buttonValue) || (SearchKey((int)Cu950Function.GlassSON, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0066, Cu950Function.GlassSON, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.GlassSOFF && key != buttonValue) || (SearchKey((int)Cu950Function.GlassSOFF, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0067, Cu950Function.GlassSOFF, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.GlassI1ON && key != buttonValue) || (SearchKey((int)Cu950Function.GlassI1ON, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0068, Cu950Function.GlassI1ON, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.GlassI1OFF && key != buttonValue) || (SearchKey((int)Cu950Function.GlassI1OFF, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0069, Cu950Function.GlassI1OFF, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.GlassI2 && key != buttonValue) || (SearchKey((int)Cu950Function.GlassI2, setCustomizeSetting) == false))
            {
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0070, Cu950Function.GlassI2, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_GLASSHEATER);
            }

            if ((key == (int)Cu950Function.Rotate && key != buttonValue) || (SearchKey((int)Cu950Function.Rotate, setCustomizeSetting) == false))
            {
                // Rotate is the only row in the radar group, and RotateStop is its off code.
                TopTable.Rows.Add(Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_CMB_0071, Cu950Function.Rotate, Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.CONTROLLER_INNER_CUSTOMIZE_GROUP_RADAR);
            }

            // The rows are returned in the order they were added: the leading row, none,
            // detail-off, then the functions by group.
            return TopTable;
        }

        /// <summary>
        /// コンボボックスにデフォルト値を設定します
        /// </summary>
        private void SetDefault()
        {
            // Every Tag is set to a boxed int. GetSelectedList, GetValue and SetContent unbox them
            // as int, so these must stay ints.
            cmb1.Tag = (int)Cu950Function.StaffScreen;
            cmb2.Tag = (int)Cu950Function.None;
            cmb3.Tag = (int)Cu950Function.システムステータス;
            cmb4.Tag = (int)Cu950Function.None;
            cmb5.Tag = (int)Cu950Function.コントローラー設定;
            cmb6.Tag = (int)Cu950Function.None;
            cmb7.Tag = (int)Cu950Function.アプリケーション設定;
            cmb8.Tag = (int)Cu950Function.None;
            cmb9.Tag = (int)Cu950Function.Setup;
            // cmb10 starts as detail-off because its partner cmb9 starts as Setup, which is in
            // CheckDetailOff.
            cmb10.Tag = (int)Cu950Function.Shift;
            cmb11.Tag = (int)Cu950Function.AUX;
            cmb12.Tag = (int)Cu950Function.Shift;
            cmb13.Tag = (int)Cu950Function.WiperF;
            cmb14.Tag = (int)Cu950Function.Shift;
            cmb15.Tag = (int)Cu950Function.Return;
            cmb16.Tag = (int)Cu950Function.None;
            cmb17.Tag = (int)Cu950Function.EmergencyAginstPlus;
            cmb18.Tag = (int)Cu950Function.None;
            cmb19.Tag = (int)Cu950Function.EmergencyAginstMinus;
            cmb20.Tag = (int)Cu950Function.None;
            cmbA.Tag = (int)Cu950Function.AutoScan;
            // cmbB starts as detail-off paired with cmbA's AutoScan. On save this pair converts to
            // ManualScan for B.
            cmbB.Tag = (int)Cu950Function.Shift;
            // cmbTop's default is Top, which is one of the six fixed rows of its list.
            cmbTop.Tag = (int)Cu950Function.Top;
        }
        /// <summary>
        /// 登録済みDBからコンボボックスに値を設定します
        /// </summary>
        private void SetDB()
        {
            // A fresh list is handed to the database call by ref, and whatever the call leaves in
            // keys is converted and applied.
            List<ControllerCustomizeKeySettingModel> keys = new List<ControllerCustomizeKeySettingModel>();
            // The stored rows hold function-specific off codes, which the next step turns into the
            // common value.
            ASDBRemoteObjectWrapper.GetControllerCustomizeKeySetting(ref keys);

            //DB上の詳細機能オフの値を共通の詳細機能オフ(-1)に変換する
            ChangeOffFromDetailToCommon(keys);

            // The conversion above also skips a null list, so a null result leaves every button at
            // its SetDefault value.
            if (keys != null)
            {
                foreach (ControllerCustomizeKeySettingModel key in keys)
                {
                    // Each row is dispatched by its CommandKey string, so the order of rows in the
                    // database does not matter. A repeated key lets the later row win.
                    switch (key.CommandKey)
                    {
                        case KEY_F1:
                            // Stored values are written to the Tags without checking them against
                            // the lists. SettingComboBoxResource later turns unknown values into
                            // None.
                            cmb1.Tag = key.ShiftUpKey;
                            cmb2.Tag = key.ShiftDownKey;
                            break;
                        case KEY_F2:
                            cmb3.Tag = key.ShiftUpKey;
                            cmb4.Tag = key.ShiftDownKey;
                            break;
                        case KEY_F3:
                            cmb5.Tag = key.ShiftUpKey;
                            cmb6.Tag = key.ShiftDownKey;
                            break;
                        case KEY_F4:
                            cmb7.Tag = key.ShiftUpKey;
                            cmb8.Tag = key.ShiftDownKey;
                            break;
                        case KEY_F5:
                            cmb9.Tag = key.ShiftUpKey;
                            cmb10.Tag = key.ShiftDownKey;
                            break;
                        case KEY_F6:
                            cmb11.Tag = key.ShiftUpKey;
                            cmb12.Tag = key.ShiftDownKey;
                            break;
                        case KEY_F7:
                            cmb13.Tag = key.ShiftUpKey;
                            cmb14.Tag = key.ShiftDownKey;
                            break;
                        case KEY_F8:
                            cmb15.Tag = key.ShiftUpKey;
                            cmb16.Tag = key.ShiftDownKey;
                            break;
                        case KEY_F9:
                            cmb17.Tag = key.ShiftUpKey;
                            cmb18.Tag = key.ShiftDownKey;
                            break;
                        case KEY_F10:
                            cmb19.Tag = key.ShiftUpKey;
                            cmb20.Tag = key.ShiftDownKey;
                            break;
                        // A and B keep only ShiftUpKey, and any stored down value is ignored. Rows
                        // whose CommandKey matches no constant are skipped.
                        case KEY_A:
                            // Only ShiftUpKey of the A row is applied, matching the None that
                            // GetSelectedList writes to its down side.
                            cmbA.Tag = key.ShiftUpKey;
                            break;
                        case KEY_B:
                            cmbB.Tag = key.ShiftUpKey;
                            break;
                        // Top is stored in ShiftUpKey, even though it is read through the list
                        // built by GetSelectedList(false, true).
                        case KEY_TOP:
                            // The Top row's ShiftUpKey has also passed through ChangeCommonOff,
                            // like every other stored value.
                            cmbTop.Tag = key.ShiftUpKey;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 制御部分を活性・非活性を切り替えます
        /// </summary>
        /// <param name="val"></param>
        private void SetEnabled(bool val)
        {
            // All selection buttons share one enabled state, and the save button follows the same
            // value.
            cmb1.IsEnabled = val;
            cmb2.IsEnabled = val;
            cmb3.IsEnabled = val;
            cmb4.IsEnabled = val;
            cmb5.IsEnabled = val;
            cmb6.IsEnabled = val;
            cmb7.IsEnabled = val;
            cmb8.IsEnabled = val;
            cmb9.IsEnabled = val;
            cmb10.IsEnabled = val;
            cmb11.IsEnabled = val;
            cmb12.IsEnabled = val;
            cmb13.IsEnabled = val;
            cmb14.IsEnabled = val;
            cmb15.IsEnabled = val;
            cmb16.IsEnabled = val;
            cmb17.IsEnabled = val;
            cmb18.IsEnabled = val;
            cmb19.IsEnabled = val;
            cmb20.IsEnabled = val;
            cmbA.IsEnabled = val;
            cmbB.IsEnabled = val;
            cmbTop.IsEnabled = val;

            // The save button is included, so UpdateComboBoxEnabled must run its administrator
            // check after this call to keep saving disabled for Normal users.
            SaveBtn.IsEnabled = val;
        }

        /// <summary>
        /// 現在のキーを取得します
        /// </summary>
        /// <param name="func">共通機能か</param>
        /// <param name="top">スクリーン切替か</param>
        /// <returns></returns>
        private List<ControllerCustomizeKeySettingModel> GetSelectedList(bool func, bool top)
        {
            //選択されたデータを取得
            List<ControllerCustomizeKeySettingModel> list = new List<ControllerCustomizeKeySettingModel>();
            // With func true, twelve rows are added: F1 to F10, A and B.
            if (func == true)
            {
                ControllerCustomizeKeySettingModel data1 = new ControllerCustomizeKeySettingModel();
                data1.CommandKey = KEY_F1;
                // Unboxing fails with an exception if the Tag is null or is not a boxed int, so
                // every path that writes a Tag must store an int.
                data1.ShiftUpKey = (int)cmb1.Tag;
                data1.ShiftDownKey = (int)cmb2.Tag;
                // The row is a new model, so later changes to it, such as those made by the off
                // conversion, do not touch the buttons.
                list.Add(data1);

                ControllerCustomizeKeySettingModel data2 = new ControllerCustomizeKeySettingModel();
                data2.CommandKey = KEY_F2;
                data2.ShiftUpKey = (int)cmb3.Tag;
                data2.ShiftDownKey = (int)cmb4.Tag;
                list.Add(data2);

                ControllerCustomizeKeySettingModel data3 = new ControllerCustomizeKeySettingModel();
                data3.CommandKey = KEY_F3;
                data3.ShiftUpKey = (int)cmb5.Tag;
                data3.ShiftDownKey = (int)cmb6.Tag;
                list.Add(data3);

                ControllerCustomizeKeySettingModel data4 = new ControllerCustomizeKeySettingModel();
                data4.CommandKey = KEY_F4;
                data4.ShiftUpKey = (int)cmb7.Tag;
                data4.ShiftDownKey = (int)cmb8.Tag;
                list.Add(data4);

                ControllerCustomizeKeySettingModel data5 = new ControllerCustomizeKeySettingModel();
                data5.CommandKey = KEY_F5;
                data5.ShiftUpKey = (int)cmb9.Tag;
                data5.ShiftDownKey = (int)cmb10.Tag;
                list.Add(data5);

                ControllerCustomizeKeySettingModel data6 = new ControllerCustomizeKeySettingModel();
                data6.CommandKey = KEY_F6;
                data6.ShiftUpKey = (int)cmb11.Tag;
                data6.ShiftDownKey = (int)cmb12.Tag;
                list.Add(data6);


                // F7 follows the same up/down pairing as the F keys before it.
                ControllerCustomizeKeySettingModel data7 = new ControllerCustomizeKeySettingModel();
                data7.CommandKey = KEY_F7;
                data7.ShiftUpKey = (int)cmb13.Tag;
                data7.ShiftDownKey = (int)cmb14.Tag;
                list.Add(data7);

                ControllerCustomizeKeySettingModel data8 = new ControllerCustomizeKeySettingModel();
                data8.CommandKey = KEY_F8;
                data8.ShiftUpKey = (int)cmb15.Tag;
                data8.ShiftDownKey = (int)cmb16.Tag;
                list.Add(data8);

                ControllerCustomizeKeySettingModel data9 = new ControllerCustomizeKeySettingModel();
                data9.CommandKey = KEY_F9;
                data9.ShiftUpKey = (int)cmb17.Tag;
                data9.ShiftDownKey = (int)cmb18.Tag;
                list.Add(data9);

                ControllerCustomizeKeySettingModel data10 = new ControllerCustomizeKeySettingModel();
                data10.CommandKey = KEY_F10;
                data10.ShiftUpKey = (int)cmb19.Tag;
                data10.ShiftDownKey = (int)cmb20.Tag;
                list.Add(data10);

                ControllerCustomizeKeySettingModel dataA = new ControllerCustomizeKeySettingModel();
                dataA.CommandKey = KEY_A;
                dataA.ShiftUpKey = (int)cmbA.Tag;
                // A, B and Top have no down side, and None is written so that rows compare equally
                // with the defaults.
                dataA.ShiftDownKey = (int)Cu950Function.None;
                // The A row always carries None on its down side, and GetDefaultList uses the same
                // None, so the row never differs from the default on that side.
                list.Add(dataA);

                ControllerCustomizeKeySettingModel dataB = new ControllerCustomizeKeySettingModel();
                dataB.CommandKey = KEY_B;
                dataB.ShiftUpKey = (int)cmbB.Tag;
                dataB.ShiftDownKey = (int)Cu950Function.None;
                list.Add(dataB);
            }

            // With top true, one row for cmbTop is added after any function rows.
            if (top == true)
            {
                ControllerCustomizeKeySettingModel topdata = new ControllerCustomizeKeySettingModel();
                topdata.CommandKey = KEY_TOP;
                // Top's value is stored in ShiftUpKey, which is the field SetDB reads back for
                // KEY_TOP.
                topdata.ShiftUpKey = (int)cmbTop.Tag;
                topdata.ShiftDownKey = (int)Cu950Function.None;
                list.Add(topdata);
            }

            // The list can be empty when both flags are false.
            return list;
        }

        /// <summary>
        /// 初期値にもどすためのデータを取得します
        /// </summary>
        /// <returns></returns>
        private List<ControllerCustomizeKeySettingModel> GetDefaultList()
        {
            // Thirteen rows are built, one for each CommandKey that GetSelectedList(true, true)
            // returns.
            List<ControllerCustomizeKeySettingModel> list = new List<ControllerCustomizeKeySettingModel>();

            ControllerCustomizeKeySettingModel data1 = new ControllerCustomizeKeySettingModel();
            data1.CommandKey = KEY_F1;
            data1.ShiftUpKey = (int)Cu950Function.StaffScreen;
            data1.ShiftDownKey = (int)Cu950Function.None;
            list.Add(data1);

            ControllerCustomizeKeySettingModel data2 = new ControllerCustomizeKeySettingModel();
            data2.CommandKey = KEY_F2;
            data2.ShiftUpKey = (int)Cu950Function.システムステータス;
            data2.ShiftDownKey = (int)Cu950Function.None;
            list.Add(data2);

            ControllerCustomizeKeySettingModel data3 = new ControllerCustomizeKeySettingModel();
            data3.CommandKey = KEY_F3;
            data3.ShiftUpKey = (int)Cu950Function.コントローラー設定;
            data3.ShiftDownKey = (int)Cu950Function.None;
            list.Add(data3);

            ControllerCustomizeKeySettingModel data4 = new ControllerCustomizeKeySettingModel();
            data4.CommandKey = KEY_F4;
            data4.ShiftUpKey = (int)Cu950Function.アプリケーション設定;
            data4.ShiftDownKey = (int)Cu950Function.None;
            list.Add(data4);

            ControllerCustomizeKeySettingModel data5 = new ControllerCustomizeKeySettingModel();
            data5.CommandKey = KEY_F5;
            data5.ShiftUpKey = (int)Cu950Function.Setup;
            data5.ShiftDownKey = (int)Cu950Function.Shift;
            // F5, F6 and F7 default to Shift on the down side, matching cmb10, cmb12 and cmb14 in
            // SetDefault.
            list.Add(data5);

            ControllerCustomizeKeySettingModel data6 = new ControllerCustomizeKeySettingModel();
            data6.CommandKey = KEY_F6;
            data6.ShiftUpKey = (int)Cu950Function.AUX;
            data6.ShiftDownKey = (int)Cu950Function.Shift;
            list.Add(data6);

            ControllerCustomizeKeySettingModel data7 = new ControllerCustomizeKeySettingModel();
            data7.CommandKey = KEY_F7;
            data7.ShiftUpKey = (int)Cu950Function.WiperF;
            data7.ShiftDownKey = (int)Cu950Function.Shift;
            list.Add(data7);

            ControllerCustomizeKeySettingModel data8 = new ControllerCustomizeKeySettingModel();
            data8.CommandKey = KEY_F8;
            data8.ShiftUpKey = (int)Cu950Function.Return;
            data8.ShiftDownKey = (int)Cu950Function.None;
            list.Add(data8);

            ControllerCustomizeKeySettingModel data9 = new ControllerCustomizeKeySettingModel();
            data9.CommandKey = KEY_F9;
            data9.ShiftUpKey = (int)Cu950Function.EmergencyAginstPlus;
            data9.ShiftDownKey = (int)Cu950Function.None;
            list.Add(data9);

            ControllerCustomizeKeySettingModel data10 = new ControllerCustomizeKeySettingModel();
            data10.CommandKey = KEY_F10;
            data10.ShiftUpKey = (int)Cu950Function.EmergencyAginstMinus;
            data10.ShiftDownKey = (int)Cu950Function.None;
            list.Add(data10);

            ControllerCustomizeKeySettingModel dataA = new ControllerCustomizeKeySettingModel();
            dataA.CommandKey = KEY_A;
            dataA.ShiftUpKey = (int)Cu950Function.AutoScan;
            dataA.ShiftDownKey = (int)Cu950Function.None;
            list.Add(dataA);

            ControllerCustomizeKeySettingModel dataB = new ControllerCustomizeKeySettingModel();
            dataB.CommandKey = KEY_B;
            // B's default is Shift on the up side, because for the A/B pair the partner is the
            // other row.
            dataB.ShiftUpKey = (int)Cu950Function.Shift;
            dataB.ShiftDownKey = (int)Cu950Function.None;
            list.Add(dataB);

            ControllerCustomizeKeySettingModel datatop = new ControllerCustomizeKeySettingModel();
            datatop.CommandKey = KEY_TOP;
            datatop.ShiftUpKey = (int)Cu950Function.Top;
            datatop.ShiftDownKey = (int)Cu950Function.None;
            // Top's default row matches cmbTop's SetDefault value, so a Top left at Top is not
            // written.
            list.Add(datatop);

            // Each call returns new model objects, so the in-place conversion in SaveBtn_Click
            // does not affect later calls.
            return list;
        }

        /// <summary>
        /// 詳細機能オフを詳細機能の値に変換（DB書き込み前）
        /// </summary>
        /// <param name="list"></param>
        private void ChangeOffFromCommonToDetail(List<ControllerCustomizeKeySettingModel> list)
        {
            // A null list is left as it is.
            if (list != null)
            {
                // These hold the A and B rows while they are out of the list. If only one of them
                // is found, the later block that adds them back does not run.
                ControllerCustomizeKeySettingModel dataA = null;
                ControllerCustomizeKeySettingModel dataB = null;

                // Walks the list backwards because A and B rows are removed while iterating, and
                // removing at i does not shift the indices still to be visited. A and B are held
                // aside because each one's partner is the other row's ShiftUpKey, not its own
                // ShiftDownKey. They are added back at the end, so after this call A and B sit
                // last in the list, whatever order they had before.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    //A,Bは対となるキーが別データなので取っておく
                    if (list[i].CommandKey == KEY_A)
                    {
                        //変換の対象となるAデータをとっておく
                        dataA = list[i];

                        //listからは削除する
                        list.RemoveAt(i);
                    }

                    else if (list[i].CommandKey == KEY_B)
                    {
                        //変換の対象となるBデータをとっておく
                        dataB = list[i];

                        //listからは削除する
                        list.RemoveAt(i);

                    }

                    //それ以外
                    else
                    {
                        //上側が詳細機能オフ(-1)の場合は下側の機能に対応した値に変換する
                        if (list[i].ShiftUpKey == (int)Cu950Function.Shift)
                        {
                            // Only one side of a pair is converted. If the up side is Shift, the
                            // down side is never checked in the same pass. Example: up = Shift and
                            // down = Setup gives up = LoadPreset, and down stays Setup.
                            list[i].ShiftUpKey = ChangeDetailOff(list[i].ShiftDownKey, list[i].ShiftUpKey);
                        }

                        //下側が詳細機能オフ(-1)の場合は上側の機能に対応した値に変換する
                        else if (list[i].ShiftDownKey == (int)Cu950Function.Shift)
                        {
                            // Example: F6 default up AUX, down Shift gives down = SavePreset
                            // through ChangeDetailOff.
                            list[i].ShiftDownKey = ChangeDetailOff(list[i].ShiftUpKey, list[i].ShiftDownKey);
                        }
                    }
                }

                //とっておいたAおよびBデータの変換
                if (dataA != null && dataB != null)
                {
                    // Example with defaults: A is AutoScan, not Shift, so it is left as it is.
                    if (dataA.ShiftUpKey == (int)Cu950Function.Shift)
                    {
                        dataA.ShiftUpKey = ChangeDetailOff(dataB.ShiftUpKey, dataA.ShiftUpKey);
                    }

                    // B is converted after A and reads A's value as it stands after the step
                    // above. Example with defaults: B = Shift becomes ChangeDetailOff(AutoScan,
                    // Shift), which is ManualScan.
                    if (dataB.ShiftUpKey == (int)Cu950Function.Shift)
                    {
                        dataB.ShiftUpKey = ChangeDetailOff(dataA.ShiftUpKey, dataB.ShiftUpKey);
                    }

                    //とっておいた物をlistに戻す
                    list.Add(dataA);
                    // A goes back before B, so the list ends with A then B.
                    list.Add(dataB);
                }
            }
        }

        /// <summary>
        /// 詳細機能オフの時の値を計算
        /// </summary>
        /// <param name="key">機能対象のキー</param>
        /// <param name="reverse">対となるキー</param>
        /// <returns></returns>
        private int ChangeDetailOff(int key, int reverse)
        {
            // ret is assigned in every case and in the default, so it is always set before the
            // return.
            int ret;
            // The partner function decides which function-specific "off" value replaces the common
            // Shift value. Functions not listed fall back to reverse, which is the Shift value
            // passed in, so the off marker is kept unchanged.
            switch (key)
            {
                case (int)Cu950Function.AutoScan:
                case (int)Cu950Function.StreamUp:
                case (int)Cu950Function.StreamDown:
                case (int)Cu950Function.Step:
                case (int)Cu950Function.LeftSplit:
                case (int)Cu950Function.RightSplit:
                case (int)Cu950Function.UpSplit:
                case (int)Cu950Function.DownSplit:
                case (int)Cu950Function.VideoColor:
                    // Nine scan and split functions share ManualScan. Example: key StreamUp with
                    // reverse Shift returns ManualScan.
                    ret = (int)Cu950Function.ManualScan;//9
                    break;
                case (int)Cu950Function.Setup:
                    ret = (int)Cu950Function.LoadPreset;//11
                    break;
                case (int)Cu950Function.AUX:
                    ret = (int)Cu950Function.SavePreset;//13
                    break;
                case (int)Cu950Function.ReverseAux:
                    ret = (int)Cu950Function.ReversePresetMove;//105
                    break;
                case (int)Cu950Function.WiperSOn:
                    ret = (int)Cu950Function.WiperS;//42
                    break;
                case (int)Cu950Function.WiperNOn:
                    ret = (int)Cu950Function.WiperN;//44
                    break;
                case (int)Cu950Function.WiperF:
                case (int)Cu950Function.WiperM:
                case (int)Cu950Function.WiperI:
                case (int)Cu950Function.WiperIplus:
                case (int)Cu950Function.WiperIminus:
                    // Five wiper functions share WiperIInterval as their off code.
                    ret = (int)Cu950Function.WiperIInterval;//62
                    break;
                case (int)Cu950Function.WiperOOn:
                    ret = (int)Cu950Function.WiperO;//64
                    break;
                case (int)Cu950Function.AntiShake:
                    ret = (int)Cu950Function.Defreeze;//83
                    break;
                case (int)Cu950Function.Defrost:
                    ret = (int)Cu950Function.OpticalMinusRelease;//101
                    break;
                case (int)Cu950Function.WLEDMode:
                    ret = (int)Cu950Function.WLEDOpen;//109
                    break;
                case (int)Cu950Function.GlassHeaterMode:
                case (int)Cu950Function.GlassHONReleaseOFF:
                case (int)Cu950Function.GlassHON:
                case (int)Cu950Function.GlassHOFF:
                case (int)Cu950Function.GlassSONReleaseOFF:
                case (int)Cu950Function.GlassSON:
                case (int)Cu950Function.GlassSOFF:
                case (int)Cu950Function.GlassI1ON:
                case (int)Cu950Function.GlassI1OFF:
                case (int)Cu950Function.GlassI2:
                    // Ten glass heater functions share GlassSetTime as their off code.
                    ret = (int)Cu950Function.GlassSetTime;//123
                    break;
                case (int)Cu950Function.Rotate:
                    ret = (int)Cu950Function.RotateStop;//125
                    break;
                default:
                    // Example: a partner of Crop returns reverse, so the Shift value reaches the
                    // database unchanged.
                    ret = reverse;
                    break;
            }

            // Only the returned value changes. The caller decides which side of the row receives
            // it.
            return ret;
        }

        /// <summary>
        /// 詳細機能オフを選択できるキーかどうかを判定
        /// </summary>
        /// <param name="key">対象となるキー</param>
        /// <returns>対象かどうかフラグ</returns>
        private bool CheckDetailOff(int key)
        {
            // ret is set in every branch of the switch below.
            bool ret;
            // This list decides whether a button's partner may offer the detail-off entry, and
            // whether the partner is switched to or from detail-off after a selection. Keep it in
            // step with the cases in ChangeDetailOff, or a detail-off choice may be saved as the
            // plain Shift value.
            switch (key)
            {
                case (int)Cu950Function.AutoScan:
                case (int)Cu950Function.Setup:
                case (int)Cu950Function.AUX:
                case (int)Cu950Function.WiperSOn:
                case (int)Cu950Function.WiperNOn:
                case (int)Cu950Function.WiperF:
                case (int)Cu950Function.WiperOOn:
                case (int)Cu950Function.AntiShake:
                case (int)Cu950Function.StreamUp:
                case (int)Cu950Function.StreamDown:
                case (int)Cu950Function.Step:
                case (int)Cu950Function.LeftSplit:
                case (int)Cu950Function.RightSplit:
                case (int)Cu950Function.UpSplit:
                case (int)Cu950Function.DownSplit:
                case (int)Cu950Function.VideoColor:
                case (int)Cu950Function.WiperM:
                case (int)Cu950Function.WiperI:
                case (int)Cu950Function.WiperIplus:
                case (int)Cu950Function.WiperIminus:
                case (int)Cu950Function.Defrost:
                case (int)Cu950Function.ReverseAux:
                case (int)Cu950Function.WLEDMode:
                case (int)Cu950Function.GlassHeaterMode:
                case (int)Cu950Function.GlassHONReleaseOFF:
                case (int)Cu950Function.GlassHON:
                case (int)Cu950Function.GlassHOFF:
                case (int)Cu950Function.GlassSONReleaseOFF:
                case (int)Cu950Function.GlassSON:
                case (int)Cu950Function.GlassSOFF:
                case (int)Cu950Function.GlassI1ON:
                case (int)Cu950Function.GlassI1OFF:
                case (int)Cu950Function.GlassI2:
                case (int)Cu950Function.Rotate:
                    // Example: CheckDetailOff(AUX) is true, so the detail-off row appears in the
                    // partner's list.
                    ret = true;
                    break;
                default:
                    // Example: CheckDetailOff(Crop) falls to the default and is false, so the
                    // partner offers no detail-off.
                    ret = false;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 詳細機能オフの値を共通の値に変換（DB読込後）
        /// </summary>
        /// <param name="list"></param>
        private void ChangeOffFromDetailToCommon(List<ControllerCustomizeKeySettingModel> list)
        {
            // A null list is left as it is. Otherwise both sides of every row are rewritten in
            // place.
            if (list != null)
            {
                // The models in the list are changed in place, so the caller's keys list holds the
                // converted values afterwards.
                foreach (ControllerCustomizeKeySettingModel data in list)
                {
                    //登録データの中で詳細機能オフの値は共通の詳細機能オフの値に逆変換する
                    data.ShiftUpKey = ChangeCommonOff(data.ShiftUpKey);
                    // The down side is converted on its own. A row with an off code on both sides
                    // would load with Shift on both sides.
                    data.ShiftDownKey = ChangeCommonOff(data.ShiftDownKey);
                }
            }
        }

        /// <summary>
        /// 詳細機能オフのキーを共通の値に戻す
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private int ChangeCommonOff(int key)
        {
            // ret is assigned in every branch before the return.
            int ret;

            // This reverses ChangeDetailOff on load. Any stored value in this list shows as
            // detail-off (Shift) in the screen, whichever function it came from, so these values
            // can never appear as ordinary selections.
            switch (key)
            {
                case (int)Cu950Function.ManualScan:
                case (int)Cu950Function.LoadPreset:
                case (int)Cu950Function.SavePreset:
                case (int)Cu950Function.WiperS:
                case (int)Cu950Function.WiperN:
                case (int)Cu950Function.WiperIInterval:
                case (int)Cu950Function.WiperO:
                case (int)Cu950Function.Defreeze:
                case (int)Cu950Function.OpticalMinusRelease:
                case (int)Cu950Function.ReversePresetMove:
                case (int)Cu950Function.WLEDOpen:
                case (int)Cu950Function.GlassSetTime:
                case (int)Cu950Function.RotateStop:
                    // Example: a stored F6 row (AUX, SavePreset) becomes (AUX, Shift) on load,
                    // which SetContent shows as the detail-off text.
                    ret = (int)Cu950Function.Shift;
                    break;
                default:
                    // Ordinary function values, such as AUX or Crop, pass through unchanged.
                    ret = key;
                    break;
            }
            // The result is assigned straight back into the model by ChangeOffFromDetailToCommon.
            return ret;
        }

        /// <summary>
        /// ボタンに設定されたキー値を取得
        /// </summary>
        /// <param name="name">ボタン名</param>
        /// <returns></returns>
        private int GetValue(string name)
        {
            // Names not listed, including the partner name returned for cmbTop, give 0.
            int ret = 0;
            // The names are compared with the Button.Name strings given in the markup, so renaming
            // a button there requires the same change here.
            switch (name)
            {
                case "cmb1":
                    // The value is unboxed as int, so it depends on the Tag holding an int, like
                    // the other readers.
                    ret = (int)cmb1.Tag;
                    break;
                case "cmb2":
                    ret = (int)cmb2.Tag;
                    break;
                case "cmb3":
                    ret = (int)cmb3.Tag;
                    break;
                case "cmb4":
                    ret = (int)cmb4.Tag;
                    break;
                case "cmb5":
                    ret = (int)cmb5.Tag;
                    break;
                case "cmb6":
                    ret = (int)cmb6.Tag;
                    break;
                case "cmb7":
                    ret = (int)cmb7.Tag;
                    break;
                case "cmb8":
                    ret = (int)cmb8.Tag;
                    break;
                case "cmb9":
                    ret = (int)cmb9.Tag;
                    break;
                case "cmb10":
                    ret = (int)cmb10.Tag;
                    break;
                case "cmb11":
                    ret = (int)cmb11.Tag;
                    break;
                case "cmb12":
                    ret = (int)cmb12.Tag;
                    break;
                case "cmb13":
                    ret = (int)cmb13.Tag;
                    break;
                case "cmb14":
                    ret = (int)cmb14.Tag;
                    break;
                case "cmb15":
                    ret = (int)cmb15.Tag;
                    break;
                case "cmb16":
                    ret = (int)cmb16.Tag;
                    break;
                case "cmb17":
                    ret = (int)cmb17.Tag;
                    break;
                case "cmb18":
                    ret = (int)cmb18.Tag;
                    break;
                case "cmb19":
                    ret = (int)cmb19.Tag;
                    break;
                case "cmb20":
                    ret = (int)cmb20.Tag;
                    break;
                case "cmbA":
                    ret = (int)cmbA.Tag;
                    break;
                case "cmbB":
                    ret = (int)cmbB.Tag;
                    break;
                case "cmbTop":
                    ret = (int)cmbTop.Tag;
                    break;
            }
            // Example: GetValue("cmb10") with default Tags returns Shift, and GetValue("") returns
            // 0.
            return ret;
        }

        /// <summary>
        /// ボタンにキー値と表示文字列を設定
        /// </summary>
        /// <param name="name">ボタン名</param>
        /// <param name="value">キー値</param>
        /// <param name="content">表示文字列</param>
        private void SetValue(string name, int value, string content)
        {
            // Names not listed are ignored, and no button changes.
            switch (name)
            {
                // Tag and Content are written together, so the saved value and the shown text stay
                // in step.
                case "cmb1":
                    cmb1.Tag = value;
                    cmb1.Content = content;
                    break;
                case "cmb2":
                    cmb2.Tag = value;
                    cmb2.Content = content;
                    break;
                case "cmb3":
                    cmb3.Tag = value;
                    cmb3.Content = content;
                    break;
                case "cmb4":
                    cmb4.Tag = value;
                    cmb4.Content = content;
                    break;
                case "cmb5":
                    cmb5.Tag = value;
                    cmb5.Content = content;
                    break;
                case "cmb6":
                    cmb6.Tag = value;
                    cmb6.Content = content;
                    break;
                case "cmb7":
                    cmb7.Tag = value;
                    cmb7.Content = content;
                    break;
                case "cmb8":
                    cmb8.Tag = value;
                    cmb8.Content = content;
                    break;
                case "cmb9":
                    cmb9.Tag = value;
                    cmb9.Content = content;
                    break;
                case "cmb10":
                    cmb10.Tag = value;
                    cmb10.Content = content;
                    break;
                case "cmb11":
                    cmb11.Tag = value;
                    cmb11.Content = content;
                    break;
                case "cmb12":
                    cmb12.Tag = value;
                    cmb12.Content = content;
                    break;
                case "cmb13":
                    cmb13.Tag = value;
                    cmb13.Content = content;
                    break;
                case "cmb14":
                    cmb14.Tag = value;
                    cmb14.Content = content;
                    break;
                case "cmb15":
                    cmb15.Tag = value;
                    cmb15.Content = content;
                    break;
                case "cmb16":
                    cmb16.Tag = value;
                    cmb16.Content = content;
                    break;
                case "cmb17":
                    cmb17.Tag = value;
                    cmb17.Content = content;
                    break;
                case "cmb18":
                    cmb18.Tag = value;
                    cmb18.Content = content;
                    break;
                case "cmb19":
                    cmb19.Tag = value;
                    cmb19.Content = content;
                    break;
                case "cmb20":
                    cmb20.Tag = value;
                    cmb20.Content = content;
                    break;
                case "cmbA":
                    cmbA.Tag = value;
                    cmbA.Content = content;
                    break;
                case "cmbB":
                    cmbB.Tag = value;
                    cmbB.Content = content;
                    break;
                case "cmbTop":
                    cmbTop.Tag = value;
                    cmbTop.Content = content;
                    break;
            }
        }

        /// <summary>
        /// 上下制御対となるボタンの名称を取得する
        /// </summary>
        /// <param name="name">ボタン名</param>
        /// <returns>対となるボタン名</returns>
        private string GetReverseControlName(string name)
        {
            // cmbTop has no partner. Callers use the result only for the paired buttons, and
            // unknown names give null.
            string result = null;

            // Pairs are symmetric: cmb1 with cmb2 and so on up to cmb19 with cmb20, and cmbA with
            // cmbB, so a lookup from either side finds the other.
            switch (name)
            {
                case "cmb1":
                    result = "cmb2";
                    break;
                case "cmb2":
                    result = "cmb1";
                    break;
                case "cmb3":
                    result = "cmb4";
                    break;
                case "cmb4":
                    result = "cmb3";
                    break;
                case "cmb5":
                    result = "cmb6";
                    break;
                case "cmb6":
                    result = "cmb5";
                    break;
                case "cmb7":
                    result = "cmb8";
                    break;
                case "cmb8":
                    result = "cmb7";
                    break;
                case "cmb9":
                    result = "cmb10";
                    break;
                case "cmb10":
                    result = "cmb9";
                    break;
                case "cmb11":
                    result = "cmb12";
                    break;
                case "cmb12":
                    result = "cmb11";
                    break;
                case "cmb13":
                    result = "cmb14";
                    break;
                case "cmb14":
                    result = "cmb13";
                    break;
                case "cmb15":
                    result = "cmb16";
                    break;
                case "cmb16":
                    result = "cmb15";
                    break;
                case "cmb17":
                    result = "cmb18";
                    break;
                case "cmb18":
                    result = "cmb17";
                    break;
                case "cmb19":
                    result = "cmb20";
                    break;
                case "cmb20":
                    result = "cmb19";
                    break;
                case "cmbA":
                    result = "cmbB";
                    break;
                case "cmbB":
                    result = "cmbA";
                    break;
                case "cmbTop":
                    // String.Empty matches no case in GetValue or SetValue, so for cmbTop the
                    // partner reads as 0 and is never written.
                    result = String.Empty;
                    break;
            }

            // Names not in the switch return null, which also matches no case in GetValue or
            // SetValue.
            return result;
        }
        #endregion
    }
}
