/*
 * Fits the operation screen's panels, layout toolbar and three notification expanders to the saved
 * display settings and to the logged-on user's command permissions. The panel, toolbar and
 * expander-visibility methods work on the OperationContent given to the constructor. The three
 * Open methods instead reach the content through the tab they are passed. SetGuiSetting runs
 * SetOpeInitDisplay, which restores the menu panel and then the operation panel, and then
 * ExpandtlpControl(false), which shows or hides each expander by permission. The Open methods act
 * only on an expander that is currently visible, so one collapsed by ExpandtlpControl stays
 * closed.
 */
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 運用画面のパネル・通知欄を、利用者の権限と保存された表示設定に合わせる
    /// </summary>
    public class UserLevelResourceControl
    {
        /// <summary>
        /// Screen changed by the panel, toolbar and expander-visibility methods. It is set once in
        /// the constructor and never replaced.
        /// </summary>
        private readonly OperationContent _owner;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">運用画面</param>
        public UserLevelResourceControl(OperationContent owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// メニューパネルを保存された表示設定にする
        /// </summary>
        public void ControlPanelDisplayMenu()
        {
            // The saved menu-panel visibility is read from RegistryAssistant.Instance.OpeData on
            // every call, so a value saved since the last call is picked up.
            _owner.SetMenuPanelState(RegistryAssistant.Instance.OpeData.MainFormPanelVisible, true);
        }

        /// <summary>
        /// 操作パネルを保存された表示設定にする
        /// </summary>
        public void ControlPanelDisplayOperation()
        {
            _owner.SetControlPanelState(RegistryAssistant.Instance.OpeData.MainFormOperationPanelVisible);
        }

        /// <summary>
        /// 運用タブの初期表示（両パネルを保存された表示設定にする）
        /// </summary>
        public void SetOpeInitDisplay()
        {
            // Both panels take only their saved state here; permissions play no part until
            // ExpandtlpControl runs.
            ControlPanelDisplayMenu();
            ControlPanelDisplayOperation();
        }

        /// <summary>
        /// GUI設定の反映（パネルの表示と権限による通知欄の表示）
        /// </summary>
        public void SetGuiSetting()
        {
            SetOpeInitDisplay();
            // With false, permitted expanders become visible but keep whatever open state they
            // had, and unpermitted ones are collapsed and closed.
            ExpandtlpControl(false);
        }

        /// <summary>
        /// 通知欄（アラーム・機器異常・ネットワーク障害）を権限のあるものだけ出す
        /// </summary>
        /// <param name="resOpen">true なら出す欄を開く</param>
        public void ExpandtlpControl(bool resOpen)
        {
            // Each expander is checked against its own command. A user can, for example, see the
            // alarm log but not the network error log.
            SetExpander(_owner.AlarmLogExpander, CommonControlEvent.COMMAND_TYPE_ALARMLOG, resOpen);
            SetExpander(_owner.HardwareErrorExpander, CommonControlEvent.COMMAND_TYPE_HARDWAREERRORLOG, resOpen);
            SetExpander(_owner.NetworkErrorExpander, CommonControlEvent.COMMAND_TYPE_NETWORKERRORLOG, resOpen);
        }

        /// <summary>
        /// 画面分割のツールバー（再生中は分割を変えられない）
        /// </summary>
        /// <param name="isPlayback">再生中なら true</param>
        public void SetLayoutToolBar(bool isPlayback)
        {
            // All five rows are disabled together when isPlayback is true and enabled again when
            // it is false. The rows are fetched from the owner on each call.
            foreach (Panel row in new Panel[] { _owner.LayoutToolBarTrayRow1, _owner.LayoutToolBarTrayRow2, _owner.LayoutToolBarTrayRow3, _owner.LayoutToolBarTrayRow4, _owner.LayoutToolBarTrayRow5 })
            {
                row.IsEnabled = !isPlayback;
            }
        }

        /// <summary>
        /// アラーム通知欄を開く（アラームから）
        /// </summary>
        public void AlarmLogExpanderHeaderOpen(OperationTabItem tab)
        {
            // Goes through the passed tab's own content rather than _owner, so the expander on any
            // operation tab can be opened.
            OpenExpander(tab, tab.OperationTabItemContent.AlarmLogExpander);
        }

        /// <summary>
        /// 機器異常通知欄を開く（機器異常のアラームから）
        /// </summary>
        public void HardwareErrorExpanderOpen(OperationTabItem tab)
        {
            OpenExpander(tab, tab.OperationTabItemContent.HardwareErrorExpander);
        }

        /// <summary>
        /// ネットワーク障害通知欄を開く（ネットワーク障害のアラームから）
        /// </summary>
        public void NetworkErrorExpanderOpen(OperationTabItem tab)
        {
            OpenExpander(tab, tab.OperationTabItemContent.NetworkErrorExpander);
        }

        /// <summary>
        /// Returns at once when the expander is not visible, for instance after SetExpander
        /// collapsed it for lack of permission. Otherwise it shows the menu panel with
        /// SetMenuPanelState(true, true) before expanding, so the opened expander can be seen.
        /// </summary>
        private static void OpenExpander(OperationTabItem tab, Expander expander)
        {
            if (expander.Visibility != Visibility.Visible)
            {
                return;
            }
            tab.OperationTabItemContent.SetMenuPanelState(true, true);
            expander.IsExpanded = true;
        }

        /// <summary>
        /// A command counts as permitted only when QueryCommand yields a non-null CommandInfo whose
        /// status is Permissible. A null info or any other status hides the expander. When
        /// permitted, resOpen true opens it and false leaves its open state unchanged.
        /// </summary>
        private static void SetExpander(Expander expander, string command, bool resOpen)
        {
            CommandInfo info;
            PermissionController.Instance.QueryCommand(command, null, out info);
            bool permitted = info != null && info.CommandStatus == CommandStatus.Permissible;
            expander.Visibility = permitted ? Visibility.Visible : Visibility.Collapsed;
            if (!permitted)
            {
                // Closing as well as collapsing keeps the expander from reappearing already open
                // if it is later shown again.
                expander.IsExpanded = false;
            }
            else if (resOpen)
            {
                expander.IsExpanded = true;
            }
        }
    }
}
