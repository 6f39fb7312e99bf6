/*
 * A window for adding or renaming one of the logged-on user's individual camera groups. The
 * constructor shows the current name and a "count/max" label, borrows the owner's DataContext and
 * scales its size by the owner's view model. OK takes the shared database semaphore, validates the
 * name with CheckGroupInfo, writes it into the passed model, then adds or updates that model in
 * the database depending on the EditType chosen at construction. After a successful save the
 * window closes, a settings-changed notification is raised and MasterWindow._dbUnsyncFlg is set;
 * Cancel only closes.
 */
using MahApps.Metro.Controls;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System;
using System.Windows;
using System.Windows.Interop;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using System.Windows.Media;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// 個別グループ設定ウィンドウ
    /// </summary>
    public partial class IndividualGroupSettingWindow : MetroWindow
    {
        /// <summary>
        /// 個別グループモデル
        /// </summary>
        IndividualGroupSettingModel _individualGrpSettingModel = null;

        /// <summary>
        /// BASE BRUSH
        /// </summary>
        private Brush BASE_BRUSH = ResourceAssistant.GetResources("ASMControlBackgroundBrush") as Brush;

        /// <summary>
        /// RED BRUSH
        /// </summary>
        private Brush RED_BRUSH = ResourceAssistant.GetResources("ASMStatusNGControlBackgroundBrush") as Brush;

        /// <summary>
        /// 編集タイプ
        /// </summary>
        private EditType _editType;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">オーナーウィンドウ</param>
        /// <param name="individualGrpSettingModel">個別カメラグループモデル</param>
        /// <param name="groupCount">グループ数</param>
        /// <param name="editType">編集モード</param>
        public IndividualGroupSettingWindow(Window owner, IndividualGroupSettingModel individualGrpSettingModel, int groupCount, EditType editType)
        {
            // Must run first, because the named controls used below are created here.
            this.InitializeComponent();

            //親ウインドウ
            this.Owner = owner;
            // The model is kept so that OK can overwrite its GroupName and send it to the
            // database.
            _individualGrpSettingModel = individualGrpSettingModel;
            _editType = editType;

            // 個別グループ名
            this.txtBoxIndividualGroup.Text = individualGrpSettingModel.GroupName;

            // With groupCount 3 and a MaxUserCameraGroup constant of 10 this shows "3/10";
            // groupCount is displayed as given and not checked against the maximum here.
            this.txtBkIndividualGroupCount.Text = string.Format("{0}/{1}", groupCount, ConstantManager.Instance.GetAsInt("MaxUserCameraGroup"));
            // Bindings in this window resolve against the owner's view model.
            this.DataContext = owner.DataContext;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // When the owner's context is an AsmWindowViewModel, the XAML size is multiplied by
            // its scale factors, e.g. Width 400 with ScaleX 1.5 becomes 600; otherwise the design
            // size is kept.
            var windowViewModel = owner.DataContext as AsmWindowViewModel;
            if (windowViewModel != null)
            {
                Width = Width * windowViewModel.ScaleX;
                Height = Height * windowViewModel.ScaleY;
            }
        }

        /// <summary>
        /// ロード時にソフトウェアレンダリングへ切り替える
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private void IndividualGroupSettingWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The HwndSource exists only once the window has a handle, which is why the render
            // mode is switched in Loaded rather than in the constructor.
            Window window = sender as Window;
            if (window != null)
            {
                HwndSource hwndSource = PresentationSource.FromVisual(window) as HwndSource;
                HwndTarget hwndTarget = hwndSource.CompositionTarget;

                if (hwndTarget.RenderMode != RenderMode.SoftwareOnly)
                {
                    hwndTarget.RenderMode = RenderMode.SoftwareOnly;
                }
            }
        }

        /// <summary>
        /// On closed event handler
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (this.Owner != null)
            {
                // Focus goes back to the owner once this window has closed.
                Owner.Focus();
            }
        }

        /// <summary>
        /// 個別グループ設定を保存します。
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private async void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The semaphore shared through NotifySettingsAssistant serialises database work
            // between settings screens; the finally block releases it on every exit, including the
            // validation-failure return.
            await NotifySettingsAssistant.SemaphoreDataBaseAccess.WaitAsync();

            try
            {
                if (this._individualGrpSettingModel != null)
                {
                    // CheckGroupInfo also recolours the text box, so the red background is visible
                    // while the message box is up.
                    if (!CheckGroupInfo())
                    {
                        ASMMessageBox messageBox = new ASMMessageBox(Properties.Resources.TAB_SET_0002_0005_001, "", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK, this, false);
                        messageBox.ShowDialog();
                        return;
                    }

                    // The name reaches the model only after validation passes, so a rejected name
                    // is never written into it.
                    this._individualGrpSettingModel.GroupName = this.txtBoxIndividualGroup.Text;

                    // ADD inserts a new row; any other EditType updates the existing one.
                    if (this._editType == EditType.ADD)
                    {
                        //個別グループのグループ設定をDBに追加
                        ASDBRemoteObjectWrapper.AddIndividualGroupSetting(this._individualGrpSettingModel);
                    }
                    else
                    {
                        //個別グループのグループ設定をDBに更新
                        ASDBRemoteObjectWrapper.UpdateIndividualGroupSetting(this._individualGrpSettingModel);
                    }
                    // Close does not end this method: the notification and the flag below still
                    // run, and all three happen while the semaphore is held.
                    this.Close();
                    NotifySettingsAssistant.OnNotifySettingsChanged(SettingsType.IndividualGroup);
                    MasterWindow._dbUnsyncFlg = true;
                }
            }
            finally
            {
                NotifySettingsAssistant.SemaphoreDataBaseAccess.Release();
            }
        }

        /// <summary>
        /// 個別グループ設定画面をクローズします。
        /// </summary>
        /// <param name="sender">SENDER</param>
        /// <param name="e">e</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// グループ情報のチェックを行う
        /// </summary>
        /// <returns></returns>
        private bool CheckGroupInfo()
        {
            // The result starts true and can only turn false; both checks always run, so the
            // database is queried even when the format check has already failed.
            bool isCheck = true;

            // The checker is given the bounds 1 and 16 together with the current text.
            Lorvolin.Bus.Asx.Gui.GuiLib.CheckInputString checker = new Lorvolin.Bus.Asx.Gui.GuiLib.CheckStringNameUnderBar(txtBoxIndividualGroup.Text, 1, 16);

            if(checker.CheckInputData() == false)
            {
                isCheck = false;
            }

            Collection<Logic.DataModel.OperationDataModel.IndividualGroupModel> modells = null;
            // Duplicate check against the user's groups: a name equal to another group's name
            // fails, while the group's own row, with GroupSeq equal to the model's CameraGroupSeq,
            // is skipped. Editing group 5 named "A" and keeping "A" therefore passes, but if group
            // 7 is also "A" it fails. The comparison is exact and case-sensitive.
            ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(PermissionController.Instance.LogOnUserInfo.UserSeq, ref modells);
            foreach (Logic.DataModel.OperationDataModel.IndividualGroupModel modell in modells)
            {
                if (modell.GroupSeq != this._individualGrpSettingModel.CameraGroupSeq 
                    && modell.GroupName == this.txtBoxIndividualGroup.Text)
                {
                    isCheck = false;
                    break;
                }
            }

            // The background is set on both outcomes, so a red box from an earlier failed attempt
            // returns to normal once the name is valid.
            if (isCheck == false)
            {
                //エラーのためBackground色を変更
                txtBoxIndividualGroup.Background = RED_BRUSH;
            }
            else
            {
                //正者のためBackground色を戻す
                txtBoxIndividualGroup.Background = BASE_BRUSH;
            }
            return isCheck;
        }

        /// <summary>
        /// 編集タイプ
        /// </summary>
        public enum EditType
        {
            /// <summary>
            /// 登録
            /// </summary>
            ADD,

            /// <summary>
            /// 修正
            /// </summary>
            UPDATE,
        }
    }
}
