/*
 * Connects MasterWindow to the services around it. Drag events from the Dragablz tab control are
 * passed on to every AsmTabItem. Plugin icons either focus the plugin's existing tab or create a
 * new one. Background health checking and failover are paused and resumed through their shared
 * singleton managers. License use or release requests go to the CAL server chosen at login. The
 * methods keep no state between calls. They read the tab control's items, the singleton managers,
 * ConstantManager and RegistryAssistant each time they run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    /// <summary>
    /// MasterWindow: 裏ヘルスチェック・フェイルオーバーの停止、CALサーバーとの通信
    /// </summary>
    public partial class MasterWindow
    {
        /// <summary>
        /// MasterWindowから開く確認ダイアログの表示時: ソフトウェア描画にする（MasterWindow自身と同じ）
        /// </summary>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // PresentationSource.FromVisual returns an HwndSource only after the window has its
            // Win32 handle, which is why this runs on Loaded.
            System.Windows.Interop.HwndSource source = System.Windows.PresentationSource.FromVisual(sender as System.Windows.Window) as System.Windows.Interop.HwndSource;
            // RenderMode is written only when it differs, so a window that already uses software
            // rendering is left alone.
            if (source != null && source.CompositionTarget.RenderMode != System.Windows.Interop.RenderMode.SoftwareOnly)
            {
                source.CompositionTarget.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
            }
        }

        /// <summary>
        /// タブのドラッグ開始: このウィンドウのタブへ通知する（選択中のタブかどうかは各タブが渡す）
        /// </summary>
        private void ItemDragStarted(object sender, Dragablz.DragablzDragStartedEventArgs e)
        {
            // ToList takes a snapshot, so a tab that changes Items while it reacts cannot break
            // the loop. OfType skips items that are not AsmTabItem.
            foreach (AsmTabItem item in Tab_Dragablez.Items.OfType<AsmTabItem>().ToList())
            {
                item.ExecDragStarted();
            }
        }

        /// <summary>
        /// タブのドラッグ終了: このウィンドウのタブへ通知する
        /// </summary>
        private void ItemDragCompleted(object sender, Dragablz.DragablzDragCompletedEventArgs e)
        {
            // Uses the same snapshot-and-filter loop as the drag start handler, and every tab is
            // told, whether selected or not.
            foreach (AsmTabItem item in Tab_Dragablez.Items.OfType<AsmTabItem>().ToList())
            {
                item.ExecDragCompleted();
            }
        }

        /// <summary>
        /// タブのドラッグ中: ウィンドウの移動をタブへ通知する
        /// </summary>
        private void ItemDragDelta(object sender, Dragablz.DragablzDragDeltaEventArgs e)
        {
            // Runs on every drag delta, so each AsmTabItem is notified at each step of the
            // window's move.
            foreach (AsmTabItem item in Tab_Dragablez.Items.OfType<AsmTabItem>().ToList())
            {
                item.ExecParentMoving();
            }
        }

        /// <summary>
        /// ウィンドウステータス書き込みタイマー: 配置が変わっていればXMLファイルへ書き込む（変化がなければ書かない）
        /// </summary>
        private void WindowStateWriteTimer_Tick(object sender, System.EventArgs e)
        {
            WindowStateAssistant.WriteWindowStateInfo();
        }

        /// <summary>
        /// 外部アプリケーション（定数定義のファイル名のプロセス）を停止する
        /// </summary>
        /// <param name="name">ファイル名の定数名</param>
        /// <param name="waitTime">終了待ち時間(ms)の定数名</param>
        /// <param name="directlyTerminate">待たずに強制終了する</param>
        private void StopExternalApplication(string name, string waitTime, bool directlyTerminate)
        {
            try
            {
                // Both parameters are keys into ConstantManager, not values. The file name and the
                // wait time are looked up here.
                string fileName = ConstantManager.Instance.GetAsString(name);
                int num = ConstantManager.Instance.GetAsInt(waitTime);
                // Stop receives the file name without its extension. For example, a constant value
                // of viewer.exe is passed as viewer.
                LimitedProcess.Stop(System.IO.Path.GetFileNameWithoutExtension(fileName), num, directlyTerminate);
            }
            catch (System.Exception ex)
            {
                // A missing constant or a failed stop is only logged at Info level and then
                // swallowed, so the caller's next steps run anyway.
                FW.APLogLib.APLog.Print("MasterWindow", FW.APLogLib.APLog.LogLevel.Info, "StopExternalApplication() ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// プラグインのアイコン（運用画面のツールバー、サブプラグインの起動）: プラグインのタブを表示する
        /// </summary>
        /// <param name="sender">押されたボタン</param>
        /// <param name="iconIndex">AddOnManager.Name での位置（-1 は登録なし）</param>
        public void IconButton_Click(object sender, int iconIndex)
        {
            // Guards the indexer below. An index of -1, or any index at or past Name.Count,
            // returns before the flyout is closed. For example, with three plugins only indexes 0
            // to 2 go on.
            if (iconIndex < 0 || iconIndex >= AddOnManager.Instance.Name.Count)
            {
                return;
            }
            _menuFlyout?.Close();

            // 表示中ならそのタブを選ぶ。なければ SetTabItems がタブを作る（TabId がプラグインの位置）
            AnyAddOnTabItem shown = _anyAddOnTabItemList.FirstOrDefault(item => item.Name == AddOnManager.Instance.Name[iconIndex] && item.AnyAddOnTabItemContent.IsShown);
            // A shown tab may sit in a window other than MasterWindow, so its own window is looked
            // up and activated.
            System.Windows.Window owner = (shown != null) ? System.Windows.Window.GetWindow(shown) : null;
            // If the tab is not in any window, GetWindow returns null and the code falls through
            // to SetTabItems, as it does for a tab that is not shown.
            if (owner != null)
            {
                owner.Activate();
                shown.IsSelected = true;
                return;
            }
            SetTabItems(Tab_Dragablez.Items, new TabStateInfo { Tab = typeof(AnyAddOnTabItem).ToString(), IsSelected = true, TabId = iconIndex }, false, false);
        }

        /// <summary>
        /// 裏ヘルスチェック停止（ログイン後に StartHealthCheck で開始したもの）
        /// </summary>
        public void HealthCheckStop()
        {
            // Calls the shared HealthCheckManager singleton directly, so stopping here stops it
            // for every user of that instance, not only this window.
            Logic.Equipments.Common.HealthCheckManager.Instance.StopHealthCheck();
        }

        /// <summary>
        /// 裏ヘルスチェック開始（HealthCheckStop で止めたものを再開する）
        /// </summary>
        public void HealthCheckStart()
        {
            Logic.Equipments.Common.HealthCheckManager.Instance.StartHealthCheck();
        }

        /// <summary>
        /// フェイルオーバー停止（ログイン後に Start で開始したもの）
        /// </summary>
        public void FailOverStop()
        {
            // Calls the shared FailOverManager singleton directly, with the same reach as the
            // health check methods above.
            Logic.Equipments.Common.FailOverManager.Instance.Stop();
        }

        /// <summary>
        /// フェイルオーバー開始（FailOverStop で止めたものを再開する）
        /// </summary>
        public void FailOverStart()
        {
            Logic.Equipments.Common.FailOverManager.Instance.Start();
        }

        /// <summary>
        /// ログイン時に選択したCALサーバーへライセンスの利用要求・解放要求を送る
        /// </summary>
        /// <param name="retryCount">リトライ回数</param>
        /// <param name="userRetrySleep">リトライ前に待機する</param>
        /// <param name="isLicenseUse">true：利用要求、false：解放要求</param>
        /// <param name="isIdentifier">識別子を送る</param>
        /// <returns>HTTPステータスコード（サーバーがなければnull）</returns>
        public HttpStatusCode? ConnectionCalServer(int retryCount, bool userRetrySleep, bool isLicenseUse, bool isIdentifier)
        {
            // System settings supply only the proxy address and port. The CAL server entry
            // supplies the target address, credentials and the proxy switch.
            SystemSettingModel systemSetting = new SystemSettingModel();
            ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetting);
            List<CalServerSettingModel> calServerList = null;
            // The list starts as null and is filled by reference. If it stays null, the lookup
            // below finds nothing.
            ASDBRemoteObjectWrapper.GetCalSetting(ref calServerList);

            // Picks the server whose ID matches the ID stored at login. A null list or no match
            // returns null, so no request is sent.
            CalServerSettingModel data = calServerList?.FirstOrDefault(cal => cal.CalServerID == RegistryAssistant.Instance.OpeData.LoginCalServerID);
            if (data == null)
            {
                return null;
            }

            // ログイン画面の利用要求と同じ接続で送る
            HttpConnection connection = new HttpConnection(
                data.IpAddress,
                data.PortNo,
                systemSetting.HttpProxyAddress,
                systemSetting.HttpProxyPortNo,
                data.IsProxy,
                data.UserName,
                SecureStringConverter.Encode(data.Password),
                true,
                true,
                SecureStringConverter.Encode("Lorvolin AS100"),
                HttpConnection.AuthenticationType.Digest,
                false);
            // retryCount, userRetrySleep, isLicenseUse and isIdentifier are passed through
            // unchanged, and the status code or null from Send is returned as is.
            return ConcurrentAccessLicenseCgiSender.Send(connection, retryCount, userRetrySleep, isLicenseUse, isIdentifier);
        }
    }
}
