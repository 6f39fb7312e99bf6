/*
 * Settings panel for HDD information logging, made of an on/off switch and a retention-period
 * combo box whose four entries map to 14, 30, 90 and 180 days. The constructor loads the stored
 * HDDGetInfoSettingModel into the controls, records them as the baseline, and disables saving for
 * users whose AdminFlag is 0. Control changes run CheckInitValue, which bolds each label that
 * differs from the baseline, updates the dirty flag returned by SettingUpdateCheck, and raises
 * SystemUpdateCheck. Saving runs under the shared database semaphore and writes the model. It runs
 * the HDD SMART info service control when the flag was set, confirms, notifies other views and
 * resets the baseline.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// SystemInnerHDDGetInfoSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemInnerHDDGetInfoSetting : Grid
    {
        #region 定数
        /// <summary>
        /// Direction selectors for ConvertRetentionPeriod: 0 turns a combo index into days, and 1
        /// turns days into a combo index.
        /// </summary>
        private const int INDEX_TO_VALUE = 0;
        private const int VALUE_TO_INDEX = 1;
        #endregion

        #region メンバ変数
        /// <summary>
        /// Baseline values from the last load or save; the index field holds the combo position,
        /// not the day count.
        /// </summary>
        private bool _swBtnHDDGetInfoIsChecked = false;
        private int _cmbRetentionPeriodSelectedIndex = 0;
        #endregion

        #region プライベート変数
        /// <summary>
        /// Dirty flag set by CheckInitValue; SaveBtn_Click also uses it to decide whether the
        /// service control runs.
        /// </summary>
        private bool _bInitValue = false;
        #endregion

        #region コンストラクタ
        public SystemInnerHDDGetInfoSetting()
        {
            //---------------------------------------------
            //画面遷移イベント設定
            //---------------------------------------------
            this.InitializeComponent();

            //---------------------------------------------
            //設定情報を画面に設定
            //---------------------------------------------
            this.InitializeSetting();

            //---------------------------------------------
            //ユーザ情報取得
            //---------------------------------------------
            Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel.UserDataModel userInfo = null;
            // Looks up the logged-on user's record; with AdminFlag 0 the panel stays editable but
            // cannot be saved.
            Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(
                Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq,
                ref userInfo);

            //管理者権限がない場合は保存ボタンを使用不可とする
            if (userInfo.AdminFlag == 0)
            {
                SaveBtn.IsEnabled = false;
            }
        }
        #endregion

        #region イベント
        //--------------------------------------------------------------------------
        /// <summary>
        /// 保存ボタン
        /// </summary>
        //--------------------------------------------------------------------------
        private async void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            // Shared database semaphore; the finally block releases it even if a remote call
            // throws.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();
            try {
                //---------------------------------------------
                //登録データを生成
                //---------------------------------------------
                var setting = new HDDGetInfoSettingModel
                {
                    HDDGetInfo = this.swBtnHDDGetInfo.IsChecked ? 1 : 0,
                    HDDRetentionPeriod = this.ConvertRetentionPeriod(this.cmbRetentionPeriod.SelectedIndex, INDEX_TO_VALUE),
                };

                //---------------------------------------------
                //HDD情報取得ログサービスへ通知
                //---------------------------------------------
                ASDBRemoteObjectWrapper.UpdateHDDGetInfoSetting(setting);
                // Read before SettingUpdateCheckClear and KeepInitValue reset it, so it shows
                // whether either control differed from the baseline at save time. The controller
                // is disposed as soon as Execution returns.
                if (_bInitValue)
                {
                    using (var HDDSmartInfoServiceController = new HDDSmartInfoServiceControl(Application.Current.MainWindow))
                    {
                        HDDSmartInfoServiceController.Execution();
                    }
                }

                //---------------------------------------------
                //メッセージボックス表示
                //---------------------------------------------
                var owner = Window.GetWindow(this);
                // The confirmation is shown on every save, whether or not anything changed.
                var messageBox = new ASMMessageBox(
                    Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.USER_SETTING_PART_0006,
                    Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.SettingResource.USER_SETTING_PART_0005,
                    MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK, owner);
                messageBox.ShowDialog();

                //---------------------------------------------
                //設定変更を他のビューに通知
                //---------------------------------------------          
                NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.System);

                //---------------------------------------------
                //画面共通の更新フラグ
                //---------------------------------------------
                MasterWindow._dbUnsyncFlg = true;

                //---------------------------------------------
                //更新後、太文字を戻し設定値パラメータを上書きする。
                //---------------------------------------------
                SettingUpdateCheckClear();
                // New baseline; the recheck finds no differences and raises SystemUpdateCheck with
                // the flag false.
                KeepInitValue();
            }
            finally{
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        #region 太文字処理用
        /// <summary>
        /// コントロールが変更されたかどうかの判定
        /// </summary>
        private void CheckInitValue(object sender, RoutedEventArgs e)
        {
            // Switch toggles have no confirmation step here and go straight to the comparison.
            CheckInitValue();
        }

        /// <summary>
        /// コントロールが変更されたかどうかの判定
        /// </summary>
        private void cmbRetentionPeriod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Combo selection changes rerun the same comparison.
            CheckInitValue();
        }
        #endregion

        /// <summary>
        /// 設定情報が変更されたかを取得
        /// </summary>
        public bool SettingUpdateCheck()
        {
            // Reflects the last CheckInitValue result, or false after a clear or a new baseline.
            return this._bInitValue;
        }

        /// <summary>
        /// 設定情報の更新チェックをクリア
        /// </summary>
        public void SettingUpdateCheckClear()
        {
            // Resets the flag and both labels; the baseline fields are left unchanged.
            this._bInitValue = false;
            this.txtHDDGetInfo.FontWeight = FontWeights.Normal;
            this.txtRetentionPeriod.FontWeight = FontWeights.Normal;
        }
        #endregion

        #region 設定情報を画面に設定

        //--------------------------------------------------------------------------
        /// <summary>
        /// 設定情報を画面に設定
        /// </summary>
        //--------------------------------------------------------------------------
        private void InitializeSetting()
        {
            //--------------------------------------------------------------------------
            // 背景色を設定をします
            // 優先順位が「上」のほど１番優先 -----------------START-----------------
            // 優先順位
            //   01    本クラス(呼び出し元) > SetBackgroundColor() > StaticResrouce.xaml(ASMAreaBackgroundBrush)
            // 優先順位が「下」のほど１番優先 -----------------END-----------------
            //--------------------------------------------------------------------------
            this.SetBackground();

            //--------------------------------------------------------------------------
            // HDD情報取得設定情報を取得
            //--------------------------------------------------------------------------
            HDDGetInfoSettingModel setting = null;
            // Fills the model from the database; its stored day count is converted to a combo
            // index below.
            ASDBRemoteObjectWrapper.GetHDDGetInfoSetting(out setting);

            //--------------------------------------------------------------------------
            // 取得データを反映
            //--------------------------------------------------------------------------
            this.swBtnHDDGetInfo.IsChecked = setting.HDDGetInfo == 1;
            // Example: a stored 30 selects index 1, while a value outside 14, 30, 90 and 180, such
            // as 60, selects index 2, so the next save writes 90.
            this.cmbRetentionPeriod.SelectedIndex = this.ConvertRetentionPeriod(setting.HDDRetentionPeriod, VALUE_TO_INDEX);

            //---------------------------------------------
            //画面に表示された情報を保持
            //---------------------------------------------
            KeepInitValue();
        }
        #endregion

        #region スイッチボタンのチェック結果取得
        //--------------------------------------------------------------------------
        /// <summary>
        /// 画面のスイッチボタンチェック結果取得
        /// </summary>
        /// <param name="switchButton">スイッチボタン</param>
        /// <returns>0:チェックなし、1:チェックあり</returns>
        //--------------------------------------------------------------------------
        private int SwitchButtonCheck(SwitchButton switchButton)
        {
            int result = 0;
            if (switchButton.IsChecked)
            {
                result = 1;
            }

            return result;
        }
        #endregion

        #region コンボボックスの値を入れ替える
        //--------------------------------------------------------------------------
        /// <summary>
        /// 保存期間数値変換
        /// </summary>
        /// <param name="number">数値</param>
        /// <param name="changeMode">
        /// INDEX_TO_VALUE 0:コンボボックスインデックス番号を数値へ変換
        /// VALUE_TO_INDEX 1:数値をコンボボックスインデックス番号へ変換
        /// </param>
        /// <returns>変換番号</returns>
        //--------------------------------------------------------------------------
        private int ConvertRetentionPeriod(int number, int changeMode)
        {
            // Both directions fall back to the 90-day entry: index 4 or -1 gives 90 days, and an
            // unknown day count gives index 2. The mapping therefore round-trips only for 14, 30,
            // 90 and 180.
            int returnNumber = 0;

            if (changeMode == INDEX_TO_VALUE)
            {
                switch (number)
                {
                    case 0:
                    {
                        returnNumber = 14;
                    }
                    break;

                    case 1:
                    {
                        returnNumber = 30;
                    }
                    break;

                    case 2:
                    {
                        returnNumber = 90;
                    }
                    break;

                    case 3:
                    {
                        returnNumber = 180;
                    }
                    break;

                    default:
                    {
                        returnNumber = 90;
                    }
                    break;
                }
            }
            else
            {
                switch (number)
                {
                    case 14:
                    {
                        returnNumber = 0;
                    }
                    break;

                    case 30:
                    {
                        returnNumber = 1;
                    }
                    break;

                    case 90:
                    {
                        returnNumber = 2;
                    }
                    break;

                    case 180:
                    {
                        returnNumber = 3;
                    }
                    break;

                    default:
                    {
                        returnNumber = 2;
                    }
                    break;
                }
            }

            return returnNumber;
        }
        #endregion

        #region 背景色を設定

        /// <summary>
        /// 背景色を設定します
        /// </summary>
        private void SetBackground()
        {
            var count = 0;
            // Only visible Grid children advance the counter, so the visible rows alternate
            // between transparent and ASMAreaBackgroundBrush, starting with transparent.
            foreach (var child in this.BaseArea.Children)
            {
                var grid = child as Grid;
                if (grid != null && grid.Visibility == Visibility.Visible)
                {
                    if (count % 2 == 0)
                    {
                        grid.Background = Brushes.Transparent;
                    }
                    else
                    {
                        grid.Background = ResourceAssistant.GetResources("ASMAreaBackgroundBrush") as Brush;
                    }
                    count++;
                }
            }
        }
        #endregion

        #region 画面上の値を保持
        //--------------------------------------------------------------------------
        /// <summary>
        /// 設定値の保持
        /// </summary>
        //--------------------------------------------------------------------------
        private void KeepInitValue()
        {
            // Captures the current control state as the baseline.
            _swBtnHDDGetInfoIsChecked = swBtnHDDGetInfo.IsChecked;
            _cmbRetentionPeriodSelectedIndex = cmbRetentionPeriod.SelectedIndex;

            // There is no construction guard in this class, so the recheck and its
            // SystemUpdateCheck notification also run from InitializeSetting inside the
            // constructor.
            _bInitValue = false;
            CheckInitValue();
        }
        #endregion

        #region データ変更の確認処理
        //--------------------------------------------------------------------------
        /// <summary>
        /// データ変更の確認処理
        /// </summary>
        //--------------------------------------------------------------------------
        private void CheckInitValue()
        {
            //HDD情報取得通知
            txtHDDGetInfo.FontWeight = _swBtnHDDGetInfoIsChecked == swBtnHDDGetInfo.IsChecked ? FontWeights.Normal : FontWeights.UltraBold;

            //保存期間
            txtRetentionPeriod.FontWeight = _cmbRetentionPeriodSelectedIndex == cmbRetentionPeriod.SelectedIndex ? FontWeights.Normal : FontWeights.UltraBold;

            //変更箇所のチェック
            if (txtHDDGetInfo.FontWeight == FontWeights.UltraBold
            || txtRetentionPeriod.FontWeight == FontWeights.UltraBold
            )
            {
                // The flag is derived from the label weights, so the flag and the labels agree
                // when this method returns.
                this._bInitValue = true;
            }
            else
            {
                this._bInitValue = false;
            }

            //設定変更を他のビューに通知
            NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.SystemUpdateCheck);
        }
        #endregion
    }
}
