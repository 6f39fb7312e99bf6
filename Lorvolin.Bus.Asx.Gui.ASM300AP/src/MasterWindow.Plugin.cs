/*
 * Exposes main-window operations to plugins: fetching camera license codes, showing live or
 * recorded video in a monitor pane, showing a message box, launching a sub add-on, listing users
 * and maps, and raising alarm popups. Plugin_Live and Plugin_Play run their checks inside an
 * inline function that yields a numeric code, log any nonzero code, and turn exceptions into -99,
 * while the private Plugin_ methods log and rethrow. Both pane commands are gated by
 * CheckSequenceInAction and the shared exclusion-control manager. Every Plugin_ method and
 * GetCameraLicense writes Start and End log lines under the "PluginSDK" tag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.FW.Account;
using ASM300PluginSDK;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP
{
    public partial class MasterWindow
    {
        /// <summary>
        /// カメラのライセンス情報を取得する。
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="license">Dictionaryから選択したカメラのインストールされているライセンスコードリスト</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool GetCameraLicense(Collection<int> cameraId, out Dictionary<int, Collection<string>> license)
        {
            // Queries each camera's license codes through the getinfo CGI in background tasks,
            // with at most maxTaskSwitch tasks running at once, then copies the results into
            // license in the order of cameraId. It returns false with an empty dictionary when
            // cameraId is null, false with license set to null if the outer code throws, and true
            // otherwise, even when some cameras are left out or mapped to null.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"GetCameraLicense() Start"); // 開始ログ
                // license is assigned before anything else so the out parameter is set on every
                // path that returns normally. dicGetCameraLicense is filled by the tasks in
                // whatever order they finish.
                license = new Dictionary<int, Collection<string>>();
                Dictionary<int, Collection<string>> dicGetCameraLicense = new Dictionary<int, Collection<string>>();
                if (cameraId != null)
                {
                    int timeout = 6000; //ここで設定する（CGI送信＋相手機器からの応答待ち）
                    // The constant sets how many slots taskBuff has, and so how many cameras are
                    // queried at the same time. A value of 0 or below falls back to 8 slots.
                    int maxTaskSwitch = ConstantManager.Instance.GetAsInt("ASM300SetupGetDeviceInfo");
                    // WaitAllSwitchingCompleted のために MAX_TASK_SWITCH の値がバッファのサイズだが、値が取得できない場合の保険として 8 を入れておく
                    if (maxTaskSwitch <= 0)
                    {
                        maxTaskSwitch = 8;
                    }

                    // Each slot holds a task that WaitFreeIndex and WaitAllSwitchingCompleted
                    // inspect; slots start as null.
                    Task[] taskBuff = new Task[maxTaskSwitch]; // ステータス取得処理中だと判断するワーク (maxの切り替え限界数で定義した数だけ準備)

                    foreach (int id in cameraId)
                    {
                        //各機器分のタスクが立ち上がるのをループで待つ

                        // 他の切替え処理が MAX_TASK_SWITCH 以下になるまで待つ
                        int taskNo = WaitFreeIndex(taskBuff, timeout);
                        // A negative index is the code's timeout case. That camera gets no task
                        // and no entry, so it is missing from license rather than mapped to null.
                        if (taskNo >= 0) //タイムアウト以外
                        {
                            // The lambda captures this iteration's id, and each task does its own
                            // database reads for that camera.
                            taskBuff[taskNo] = Task.Run(() =>
                            {
                                try
                                {
                                    HttpConnection httpCon = null;
                                    int channelId = 0;
                                    CameraModel cameraInfo = new CameraModel();
                                    EquipmentModel equipmentInfo = new EquipmentModel();

                                    //カメラIDから必要情報を事前に取得
                                    int equipmentId = FW.Equipments.EquipmentManager.GetParentEquipmentId(id);
                                    ASDBRemoteObjectWrapper.GetCameraInfo(id, ref cameraInfo);
                                    ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref equipmentInfo);

                                    //保存してある設定を取得する
                                    SystemSettingModel systemSetInfo = new SystemSettingModel();
                                    ASDBRemoteObjectWrapper.GetSystemSetting(ref systemSetInfo);
                                    string proxyAddres = systemSetInfo.HttpProxyAddress;
                                    int proxyPort = systemSetInfo.HttpProxyPortNo;
                                    // Picks how to reach the camera. Equipment type 0 with
                                    // GetTarget 1, other than NX100, the NU series and the NX
                                    // high-end series, goes through the recorder. Type 1,
                                    // GetTarget 2, NX100 and the NU series go to the camera
                                    // directly. Type 0 with GetTarget 1 on an NX high-end unit
                                    // goes to the recorder's own HTTP port. If none of these
                                    // match, httpCon stays null.
                                    if (equipmentInfo.EquipmentType == 0 && cameraInfo.GetTarget == 1
                                        && equipmentInfo.CatalogName != "NX100" && !NxSeriesCommon.IsNuSeries(equipmentInfo.CatalogName) && !NxSeriesCommon.IsNxHighendSeries(equipmentInfo.CatalogName))
                                    //全体接続（非NX100、非NUシリーズ、非NXハイエンド）
                                    {
                                        // The port is offset by the channel. For example,
                                        // ChannelId 3 gives port 60003 on the recorder's IP, and
                                        // the camera's own credentials and SSL setting are used.
                                        int portNo = 60000 + cameraInfo.ChannelId;
                                        httpCon = new HttpConnection(equipmentInfo.IPAddress, portNo, proxyAddres, proxyPort, equipmentInfo.UseHttpFlag, cameraInfo.CameraLogId, SecureStringConverter.Encode(cameraInfo.CameraLogPass), cameraInfo.Ssl == 1, cameraInfo.Authentication);
                                    }
                                    else if (equipmentInfo.EquipmentType == 1 ||
                                             (equipmentInfo.EquipmentType == 0 && cameraInfo.GetTarget == 2 //カメラ単体接続
                                              || equipmentInfo.EquipmentType == 0 && (equipmentInfo.CatalogName == "NX100" || NxSeriesCommon.IsNuSeries(equipmentInfo.CatalogName))))
                                    //カメラの接続先設定が、NXソフトから出力されたNX100（または、NUシリーズ）（または、NXソフトで選択した記録機）の場合「CGI接続」
                                    {
                                        // Direct connection to the camera's own IP and HTTP port,
                                        // with the camera's credentials.
                                        httpCon = new HttpConnection(cameraInfo.IPAddress, cameraInfo.HttpPortNo, proxyAddres, proxyPort, equipmentInfo.UseHttpFlag, cameraInfo.CameraLogId, SecureStringConverter.Encode(cameraInfo.CameraLogPass), cameraInfo.Ssl == 1, cameraInfo.Authentication);
                                    }
                                    else if (equipmentInfo.EquipmentType == 0 && cameraInfo.GetTarget == 1
                                             && NxSeriesCommon.IsNxHighendSeries(equipmentInfo.CatalogName)) //全体接続（NXハイエンド）
                                    {
                                        // This route uses the recorder's login, SSL flag and
                                        // authentication rather than the camera's.
                                        httpCon = new HttpConnection(equipmentInfo.IPAddress, equipmentInfo.HttpPortNo, proxyAddres, proxyPort, equipmentInfo.UseHttpFlag, equipmentInfo.EquipmentLoginId, SecureStringConverter.Encode(equipmentInfo.EquipmentLoginPass), equipmentInfo.SslFlag, equipmentInfo.Authentication);
                                        // Only this route passes a nonzero channel to the CGI, so
                                        // the recorder answers for that channel. The other routes
                                        // query the camera itself with channel 0.
                                        channelId = cameraInfo.ChannelId;
                                    }

                                    // Stays null when no route matched or the reply has no ExtApps
                                    // list. A reply with an empty ExtApps list gives an empty
                                    // collection instead, so callers can tell the two cases apart.
                                    Collection<string> licenseCodes = null;

                                    if (httpCon != null)
                                    {
                                        // Blocking HTTP request. The outer timeout of 6000 ms is
                                        // meant to cover both sending and the device's reply.
                                        GetInfoData getInfoData = GetInfoCgiSender.Instance.SendGetInfoCgi(httpCon, EquipmentHardwareType.Camera, channelId);
                                        if ((getInfoData != null) && (getInfoData.Item != null) && getInfoData.Item.ExtApps != null)
                                        {
                                            licenseCodes = new Collection<string>();
                                            foreach (string app in getInfoData.Item.ExtApps)
                                            {
                                                licenseCodes.Add(app);
                                            }
                                        }
                                    }

                                    // 同時アクセス対策で排他
                                    lock (_lockGetCameraLicense)
                                    {
                                        // Several tasks add entries at once, and Dictionary is not
                                        // thread-safe, so every Add goes through
                                        // _lockGetCameraLicense.
                                        dicGetCameraLicense.Add(id, licenseCodes);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // 何らかの原因で上記処理が例外で落ちてしまうと
                                    // 呼出元で要素数が一致するかしないかで判断しているため例外が起きた時点で以降の処理を継続しても成功しない
                                    // ここで例外で落ちるのは一部だから全機器の取得に失敗する可能性もあるが継続しても失敗する可能性が高いのでこれ以降の処理を継続しない
                                    // catchに来るのは、タイムアウト(本来ライセンスがない機種はなし、とすべきだがここでは許容し停止しない)、ライセンスを持たないハード
                                    APLog.Print("PluginSDK", APLog.LogLevel.Info, $"GetCameraLicense() ex ={ex.ToString()}");
                                    lock (_lockGetCameraLicense)
                                    {
                                        // A failed camera is recorded as null, the same value as a
                                        // camera with no license codes. The entry still exists, so
                                        // the camera is not dropped from license.
                                        dicGetCameraLicense.Add(id, null); //暫定ライセンス取得失敗した側に寄せておく
                                    }
                                }
                            }); //Task.Run(() =>
                            // Staggers task launches by 100 ms. For example, 8 cameras add about
                            // 800 ms of sleeping to the launch loop on top of any waiting for free
                            // slots.
                            Thread.Sleep(100); //task切り替わる間があっても良いので100ms休ませる
                        } //if (taskNo >= 0)
                        else
                        {
                            APLog.Print("PluginSDK", APLog.LogLevel.Info,
                                $"GetCameraLicense() タスク終了待ちタイムアウト発生(個別) cameraId ={id.ToString()}");
                        }
                    } //foreach (int id in cameraId)

                    // A timeout here is only logged. The copy below then uses whatever entries
                    // exist at that moment.
                    if (!WaitAllSwitchingCompleted(taskBuff, timeout)) //待つタイムアウトを引数に指定
                    {
                        APLog.Print("PluginSDK", APLog.LogLevel.Info,
                            $"GetCameraLicense() タスク終了待ちタイムアウト発生(全体)");
                    }

                    //タスクIDを取得順から元の順番に入れ直す
                    foreach (int id in cameraId)
                    {
                        // Cameras skipped at launch, or whose task had not added an entry yet, are
                        // left out of license.
                        if (dicGetCameraLicense.ContainsKey(id))
                        {
                            // Walking cameraId instead of the dictionary puts the entries back in
                            // the caller's order, not in the order the tasks finished.
                            license.Add(id, dicGetCameraLicense[id]);
                        }
                    }

                    // Returns true even for an empty cameraId list, which leaves license empty.
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"GetCameraLicense() Exception: {ex.ToString()}");
                // Unlike the null-input case, license is set to null here, so callers must check
                // it before use.
                license = null;
                return false;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, $"GetCameraLicense() End"); //終了ログ
            }
        }

        /// <summary>
        /// 指定したカメラ映像をLive表示する。
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="monitor">モニタ上で表示を行うウィンドウを指定</param>
        /// <returns>0:成功、負：失敗</returns>
        public int Plugin_Live(int cameraId, int monitor)
        {
            // Shows live video from a camera in the pane selected by monitor. It returns 0 on
            // success, -7 if the window is closed, -1 for a camera ID below 1, -4 for a monitor
            // outside 0–4, -5 if the pane has no operation content, -2 while a sequence runs, -8
            // while an alarm is active, -3 if exclusion control is refused, and -99 on an
            // exception.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_Live() Start: cameraId={cameraId}, monitor={monitor}"); // 開始ログ
                // The inline function lets each check return early with its own code, while a
                // single log statement below reports every nonzero result.
                int ret = new Func<int>(() =>
                {
                    // ウィンドウが閉じられた後のコールバックを防止する (不安定現象対応 2020/01/09)
                    if (this._isWindowClosed)
                    {
                        return -7; // エラー: ウィンドウが終了している
                    }

                    if (cameraId < 1) return -1; //引数エラー: カメラIDが有効値以外

                    // monitor is cast straight to MoniterId, so only 0 to 4 are accepted. For
                    // example, 5 returns -4 before any pane is looked up.
                    if (monitor < 0 || monitor > 4) return -4; //引数エラー: モニタ番号が無効

                    //ターゲットの取得
                    OperationContent targetOpeContent = GetTargetOperationContent((MoniterId)monitor);
                    if (targetOpeContent != null)
                    {
                        // The sequence check comes before the alarm check, so a pane in both
                        // states reports -2.
                        if (CheckSequenceInAction(targetOpeContent)) return -2;

                        if (CheckAlarmInAction(targetOpeContent)) return -8;

                        // 排他制御用のチェック
                        if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.Plugin, targetOpeContent))
                        {
                            return -3;
                        }

                        // Exclusion control is taken before the command and released right after
                        // it returns. The pane is held by the plugin only while the live command
                        // runs.
                        targetOpeContent.ASM300PluginCommandArrvalLive(cameraId);

                        // 排他制御用の解除
                        ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.Plugin, targetOpeContent);
                    }
                    else
                    {
                        return -5; //内部エラー: 操作コンテンツが無い
                    }

                    return 0;
                }).Invoke();
                if (ret != 0)
                {
                    APLog.Print("PluginSDK", APLog.LogLevel.Info,
                        $"Plugin_Live() Error: return code={ret}"); // エラーログ
                }
                return ret;
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_Live() Exception: {ex.ToString()}");
                // Any exception gives -99. The End log still runs because it is in finally.
                return -99; //内部エラー扱い
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, $"Plugin_Live() End"); //終了ログ
            }
        }

        /// <summary>
        /// 指定したカメラ映像を再生する。
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="date">再生開始ＵＴＣ時刻</param>
        /// <remarks>端末のウィンドウ数上限を超えた場合は、１の監視ウィンドウで再生する</remarks>
        /// <returns>0:成功、負：失敗</returns>
        public int Plugin_Play(int cameraId, DateTime date)
        {
            // Plays back recorded video for a camera from the given UTC time. It always targets
            // pane Camera1, whatever is showing there. Return codes follow Plugin_Live, plus -6
            // for an unset date. Only the sequence and exclusion checks gate the command.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, $"Plugin_Play() Start"); // 開始ログ
                int ret = new Func<int>(() =>
                {
                    // ウィンドウが閉じられた後のコールバックを防止する (不安定現象対応 2020/01/09)
                    if (this._isWindowClosed)
                    {
                        return -7; // エラー: ウィンドウが終了している
                    }

                    if (cameraId < 1) return -1; //引数エラー: カメラIDが有効値以外
                    // DateTime.MinValue is the value of default(DateTime), so a date the caller
                    // never set is rejected with -6.
                    if (date == DateTime.MinValue) return -6; //引数エラー: 日付に規定値が入力されている

                    //ターゲットの取得（常に1に切り替え）
                    OperationContent targetOpeContent = GetTargetOperationContent(MoniterId.Camera1);
                    if (targetOpeContent != null)
                    {
                        if (CheckSequenceInAction(targetOpeContent)) return -2; //シーケンスによる操作中である

                        // 排他制御用のチェック
                        if (!ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.Plugin, targetOpeContent))
                        {
                            return -3; //操作できる状態ではない
                        }

                        // The command receives the UTC start time unchanged.
                        targetOpeContent.ASM300PluginCommandArrvalPlay(cameraId, date);
                    }
                    else
                    {
                        return -5; //内部エラー: 操作コンテンツが無い
                    }
                    return 0;
                }).Invoke();
                if (ret != 0)
                {
                    APLog.Print("PluginSDK", APLog.LogLevel.Info,
                        $"Plugin_Play() Error: return code={ret}"); // エラーログ
                }
                return ret;
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_Play() Exception: {ex.ToString()}");
                return -99; //内部エラー扱い
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, $"Plugin_Play() End"); //終了ログ
            }
        }

        /// <summary>
        /// 警告メッセージを表示
        /// </summary>
        /// <param name="messageBoxText">メッセージ本文</param>
        /// <param name="caption">タイトル</param>
        /// <param name="button">ボタンの種口</param>
        /// <param name="icon">アイコンの種類</param>
        /// <param name="defaultResult">デフォルトの戻り値</param>
        /// <returns>表示された警告メッセージの戻り値</returns>
        private MessageBoxResult Plugin_MessageBox(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            // Shows the application's own message box with this window as owner. ShowDialog blocks
            // until the user closes it, and Result is read only after that.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, $"Plugin_MessageBox() Start"); // 開始ログ
                ASMMessageBox windowControll = new ASMMessageBox(messageBoxText, caption, button, icon, defaultResult, this);
                windowControll.ShowDialog();
                return windowControll.Result;
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Error,
                    $"Plugin_MessageBox() Exception: {ex.ToString()}");
                // Errors are logged at Error level and rethrown, so the plugin caller sees the
                // exception.
                throw;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, $"Plugin_MessageBox() End"); // 終了ログ
            }
        }

        /// <summary>
        /// アドオンを起動する
        /// </summary>
        /// <param name="pluginName">起動アドオン名</param>
        private void Plugin_RunSubPlugin(string pluginName)
        {
            // Launches a registered add-on by name through the same handler as its icon button.
            // Nothing happens if the name is not a sub-plugin or is not found in the name list.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_RunSubPlugin() Start: pluginName={pluginName}"); // 開始ログ
                if (AddOnManager.Instance.isSubPlugin(pluginName))
                {
                    // The position of the name in this list is the index IconButton_Click expects.
                    // Because of the break, only the first matching name is launched.
                    List<string> nameList = AddOnManager.Instance.Name; //全部返るから絞る
                    for (int i = 0; i < nameList.Count; i++)
                    {
                        if (nameList[i] == pluginName) //名前が一致した場合は、nameList.ElementAt(i)
                        {
                            APLog.Print("PluginSDK", APLog.LogLevel.Info,
                                $"Plugin_RunSubPlugin() Information: Run plugin.");

                            // アドオン起動
                            IconButton_Click(null, i);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Error,
                    $"Plugin_RunSubPlugin() Exception: {ex.ToString()}");
                throw;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, $"Plugin_RunSubPlugin() End"); // 終了ログ
            }
        }

        /// <summary>
        /// ユーザ一覧を取得
        /// </summary>
        /// <returns>ユーザ情報一覧</returns>
        private Collection<ASM300PluginSDK.UserDataModel> Plugin_GetUserList()
        {
            // Returns the user list as seen by the logged-on user. An administrator gets every
            // user; anyone else gets only their own entry.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_GetUserList() Start"); // 開始ログ

                UserInfo logonUserInfo = PermissionController.Instance.LogOnUserInfo;
                List<Logic.DataModel.OperationDataModel.UserDataModel> allUserInfo = new List<Logic.DataModel.OperationDataModel.UserDataModel>();
                ASDBRemoteObjectWrapper.GetAllUserInfo(ref allUserInfo);

                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_GetUserList() Information: logonUserInfo.UserId={logonUserInfo.UserId}, allUserInfo.Count={allUserInfo.Count}");

                // Admin status comes from the database record whose UserId matches the logged-on
                // user and whose AdminFlag is 1, not from UserInfo itself.
                bool logonUserIsAdmin = allUserInfo.Exists(userInfo => userInfo.UserId == logonUserInfo.UserId && userInfo.AdminFlag == 1);

                Collection<ASM300PluginSDK.UserDataModel> userList = new Collection<ASM300PluginSDK.UserDataModel>();
                foreach (Logic.DataModel.OperationDataModel.UserDataModel userInfo in allUserInfo)
                {
                    // For example, a non-admin "op1" among three stored users gets a list with one
                    // entry, while an admin gets all three.
                    if (logonUserIsAdmin || userInfo.UserId == logonUserInfo.UserId)
                    {
                        ASM300PluginSDK.UserDataModel user = new ASM300PluginSDK.UserDataModel();
                        user.UserSeq = userInfo.UserSeq;
                        user.UserId = userInfo.UserId;
                        // The integer flag becomes a bool: 1 maps to true, and any other value
                        // maps to false.
                        user.AdminFlag = userInfo.AdminFlag == 1;
                        userList.Add(user);
                    }
                }
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_GetUserList() Information: userList.Count={userList.Count}");

                return userList;
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Error,
                    $"Plugin_GetUserList() Exception: {ex.ToString()}");
                throw;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, $"Plugin_GetUserList() End"); // 終了ログ
            }
        }

        /// <summary>
        /// ユーザに公開されている画像一覧を取得する。
        /// </summary>
        /// <param name="userId">ユーザID</param>
        /// <returns>ユーザに公開されている画像ID一覧</returns>
        private Collection<int> Plugin_GetAvailableMapList(string userId = null)
        {
            // Returns the map IDs that a user may view. userId defaults to the logged-on user. A
            // non-admin asking for another user gets an empty list.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_GetAvailableMapList() Start: userId={userId ?? "(null)"}"); // 開始ログ

                UserInfo logonUserInfo = PermissionController.Instance.LogOnUserInfo;
                List<Logic.DataModel.OperationDataModel.UserDataModel> allUserInfo = new List<Logic.DataModel.OperationDataModel.UserDataModel>();
                ASDBRemoteObjectWrapper.GetAllUserInfo(ref allUserInfo);

                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_GetAvailableMapList() Information: logonUserInfo.UserId={logonUserInfo.UserId}, allUserInfo.Count={allUserInfo.Count}");

                // Same admin test as in Plugin_GetUserList, applied to the logged-on user. It
                // decides whether that user may ask about someone else.
                bool logonUserIsAdmin = allUserInfo.Exists(userInfo => userInfo.UserId == logonUserInfo.UserId && userInfo.AdminFlag == 1);
                if (userId == null)
                {
                    // 指定無し → ログオン中のユーザ
                    userId = logonUserInfo.UserId;
                }
                else if (userId != logonUserInfo.UserId && !logonUserIsAdmin)
                {
                    // 指定あり → ログオン中のユーザではない、かつ、ログオン中のユーザは管理者ユーザではない
                    return new Collection<int>();
                }

                Collection<int> mapList;
                // This second admin test applies to the requested user, which decides which map
                // list is returned.
                if (allUserInfo.Exists(userInfo => userInfo.UserId == userId && userInfo.AdminFlag == 1))
                {
                    // ユーザが管理者ユーザ → 全画像が使用可、出力順で返します！
                    Collection<MapMonitorInfoModel> mapInfoList = null;
                    ASDBRemoteObjectWrapper.GetMapList(ref mapInfoList);

                    APLog.Print("PluginSDK", APLog.LogLevel.Info,
                        $"Plugin_GetAvailableMapList() Information: mapInfoList.Count={mapInfoList.Count}");

                    // Sorts by MapOrder, then by MapSequence. For example, maps (id 5, order 1,
                    // seq 2), (id 7, order 1, seq 1) and (id 3, order 0, seq 9) give [3, 7, 5].
                    mapList = new Collection<int>(mapInfoList.OrderBy(mapInfo => mapInfo.MapOrder).ThenBy(mapInfo => mapInfo.MapSequence).Select(mapInfo => mapInfo.MapId).ToList());
                }
                else
                {
                    // ユーザが一般ユーザ
                    Collection <UserSettingDataModel> userList = null;
                    // The user-settings list is fetched with the "MaxUser" constant as its size
                    // limit.
                    ASDBRemoteObjectWrapper.GetUserList(ref userList, ConstantManager.Instance.GetAsInt("MaxUser"));

                    APLog.Print("PluginSDK", APLog.LogLevel.Info,
                        $"Plugin_GetAvailableMapList() Information: userList.Count={userList.Count}");

                    UserSettingDataModel targetUser = userList.FirstOrDefault(user => user.UserId == userId);
                    // A non-admin with AllMapEnabledFlag set gets the same fully sorted list as an
                    // admin.
                    if (targetUser.AllMapEnabledFlag)
                    {
                        Collection< MapMonitorInfoModel> mapInfoList = null;
                        ASDBRemoteObjectWrapper.GetMapList(ref mapInfoList);

                        APLog.Print("PluginSDK", APLog.LogLevel.Info,
                            $"Plugin_GetAvailableMapList() Information: mapInfoList.Count={mapInfoList.Count}");

                        mapList = new Collection<int>(mapInfoList.OrderBy(mapInfo => mapInfo.MapOrder).ThenBy(mapInfo => mapInfo.MapSequence).Select(mapInfo => mapInfo.MapId).ToList());
                    }
                    else
                    {
                        // The user's own map list is returned as stored, without the sorting
                        // applied in the other branches.
                        mapList = targetUser.MapPartInfo;
                    }
                }
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_GetAvailableMapList() Information: mapList.Count={mapList.Count}");

                return mapList;
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Error,
                    $"Plugin_GetAvailableMapList() Exception: {ex.ToString()}");
                throw;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info, $"Plugin_GetAvailableMapList() End"); // 終了ログ
            }
        }

        /// <summary>
        /// アラームイベントを表示する。
        /// </summary>
        /// <param name="alarmData">ポップアップ対象のアラーム情報</param>
        /// <returns>true:成功、false:失敗</returns>
        private bool Plugin_PopupAlarm(AlarmDataModel alarmData)
        {
            // Raises a plugin alarm. Permanent popups go to PluginEventPopup. Other popup types
            // are sent through the normal alarm handler and, if AlarmLogFlag is set, also written
            // to the alarm log. It returns false when an equipment or camera reference fails to
            // resolve to a name.
            try
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_PopupAlarm() Start"); // 開始ログ
                // When either ID is nonzero, both must resolve to non-empty names. An alarm with
                // both IDs at 0 skips the check and is not tied to any device.
                if (alarmData.EquipmentId != 0 || alarmData.CameraId != 0)
                {
                    if (string.IsNullOrEmpty(DisplayControl.GetEquipmentName(alarmData.EquipmentId)) || string.IsNullOrEmpty(DisplayControl.GetCameraName(alarmData.CameraId)))
                    {
                        APLog.Print("PluginSDK", APLog.LogLevel.Info,
                            $"Plugin_PopupAlarm() Error: EquipmentId or CameraId is invalid.");
                        return false;
                    }
                }

                if (alarmData.PopupType == PopupType.Permanent)
                {
                    _alarmEventControl.PluginEventPopup(alarmData);
                }
                else
                {
                    AlarmEventArgs alarmEventArgs = new AlarmEventArgs(alarmData.GMT, alarmData.TimeZone,
                        alarmData.SummerTime, alarmData.EquipmentId, alarmData.CameraId, alarmData.Title, true, false, false, true, null, false);
                    // The plugin-specific display fields are attached to the event args. Enum
                    // values are cast to int for AlarmEventArgs.PluginAlarmData.
                    alarmEventArgs.PIAlarmData =
                        new AlarmEventArgs.PluginAlarmData()
                        {
                            SourceName = alarmData.SourceName,
                            InfoTitle1 = alarmData.InfoTitle1,
                            InfoImageUrl1 = alarmData.InfoImageUrl1,
                            InfoTitle2 = alarmData.InfoTitle2,
                            InfoImageUrl2 = alarmData.InfoImageUrl2,
                            PopupType = (int) alarmData.PopupType,
                            FrameColor = alarmData.FrameColor,
                            SoundType = (int) alarmData.SoundType,
                            SoundFilePath = alarmData.SoundFilePath,
                            Position = (int) alarmData.Position,
                            AlarmLogFlag = alarmData.AlarmLogFlag
                        };
                    _alarmEventControl.AlarmEventHandler(null, alarmEventArgs);

                    if (alarmData.AlarmLogFlag)
                    {
                        bool recorderFlag;
                        using (LogInfo logInfo = new LogInfo())
                        {
                            // The alarm counts as a recorder alarm only when EquipmentId is
                            // positive and the equipment manager reports its "Type" as "Recorder".
                            recorderFlag =
                                alarmData.EquipmentId > 0 && FW.Equipments.EquipmentManager.Instance.GetInfo(alarmData.EquipmentId,
                                    "Type") == "Recorder";

                            // The last date argument is local time, computed as GMT plus TimeZone
                            // minutes. For example, TimeZone 540 with GMT 03:00 gives 12:00.
                            ASDBRemoteObjectWrapper.AddAlarmLog(
                                alarmData.GMT, alarmData.Title, alarmData.EquipmentId, alarmData.CameraId, alarmData.SummerTime,
                                alarmData.TimeZone,
                                0,
                                0, recorderFlag,
                                alarmData.GMT.AddMinutes(alarmData.TimeZone), alarmData.SourceName);
                        }

                        // 非同期にイベント一覧画面のリフレッシュを行う（一覧画面にて自分自身で追加した情報が取得漏れしないように再度呼出し）
                        _alarmEventControl.AlarmEventHandler(null, new AlarmEventArgs(new DateTime(), 0, false, 0, 0, "", false, false, false, false, null, false));
                    }
                }

                // true means the alarm was dispatched. Failures after validation throw instead of
                // returning false.
                return true;
            }
            catch (Exception ex)
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Error,
                    $"Plugin_PopupAlarm() Exception: {ex.ToString()}");
                throw;
            }
            finally
            {
                APLog.Print("PluginSDK", APLog.LogLevel.Info,
                    $"Plugin_PopupAlarm() End"); // 終了ログ
            }
        }
        
        /// <summary>
        /// シーケンスが画面に対して何かしらの稼働を行っているかどうかを確認するメソッド
        /// </summary>
        /// <param name="targetOpeContent">対象となる操作コンテンツ</param>
        /// <returns>
        /// true：シーケンス中
        /// false：シーケンス中ではない
        /// </returns>
        private bool CheckSequenceInAction(OperationContent targetOpeContent)
        {
            // Returns true only when the pane exists, has a sequence timer, and that timer is
            // enabled. A null pane or a missing timer gives false, so the caller's own checks
            // decide what happens next.
            bool ret = false;

            // シーケンスの指定機能が起動中かどうか判断する
            if (targetOpeContent != null && targetOpeContent.displayControl.SequenceTimer != null 
                && targetOpeContent.displayControl.SequenceTimer.IsEnabled)
            {
                // シーケンスの稼働中は一部操作を受付けない
                ret = true;
            }

            return ret;
        }
    }
}
