/*
 * Hosts an IPC remoting endpoint through which another local process sends external-control
 * command strings, and checks each command against the current state of the main window and its
 * monitors before running it. SetAsmExternalRemoteObject builds the channel and connects a
 * marshalled remote object's SendMessageRemote event to msgExternal_SendMessage, and
 * DelAsmExternalRemoteObject removes the channel. msgExternal_SendMessage parses the string with
 * ExternalCommandAnalyzer and runs one CheckExecutable* gate per command kind. It then forwards
 * accepted commands to the operation or live monitor content, or hands unparsed strings to add-on
 * CGI plugins. Each gate yields an ExternalControlProcessingResult, and the list of these results
 * is what the remote caller gets back. The only state kept is the MasterWindow passed to the
 * constructor, from which every screen, tab, flyout and alarm control below is read.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.ExternalCommandLib.DataModel;
using Lorvolin.Bus.Asx.FW.ExternalCommandLib.Manager;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 外部通知の処理
    /// </summary>
    public class AsmExternalRemoteObjectControl
    {
        #region ■メンバ変数
        /// <summary>
        /// MasterWindow
        /// </summary>
        private MasterWindow _master;
        #endregion

        #region ■コンストラクタ
        /// <summary>
        /// Keeps the MasterWindow that every gate and helper below reads without a null check of
        /// its own. The class holds no other state, so one instance can serve any number of remote
        /// calls.
        /// </summary>
        public AsmExternalRemoteObjectControl(MasterWindow master)

        {
            this._master = master;
        }
        #endregion

        #region ■APの外部連携設定
        /// <summary>
        /// リモート外部オブジェクトのセット
        /// </summary>
        public void SetAsmExternalRemoteObject()
        {
            // The log entry is written under the declaring class name, obtained through reflection
            // on the running method.
            APLog.Print(MethodBase.GetCurrentMethod().ReflectedType.Name, APLog.LogLevel.info, "SetAsmExternalRemoteObject()");
            try
            {
                // Looks up a channel already registered under the server name. Removing it first
                // means this method can be called again, for example after
                // DelAsmExternalRemoteObject or on a second start, without the registration below
                // meeting an existing name.
                var cannel = ChannelServices.GetChannel("asmExternalRemoteServer");
                if(cannel != null)
                {
                    //サーバーチャネルが残っているとRegisterchannel_()が失敗する？為　削除
                    APLog.Print("MainForm", APLog.LogLevel.info, "SetAsmExternalRemoteObject() ★登録済みの為削除");
                    // ChannelServices.UnregisterChannel also stops a receiving channel from
                    // listening, so the old channel's pipe is released before a new channel is
                    // built on the same port name.
                    ChannelServices.UnregisterChannel(cannel);
                }

                // The second lookup lets registration happen only when no channel with this name
                // remains. If the removal above failed, the method does nothing more and no
                // handler is connected.
                if(ChannelServices.GetChannel("asmExternalRemoteServer") == null)
                {
                    // Builds a DACL that grants the built-in Administrators, Power Users and Users
                    // groups access to the pipe behind the IPC channel. The access mask -1 has
                    // every bit set, so each group gets every right.
                    SecurityIdentifier administratorsSID = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
                    SecurityIdentifier powerusersSID = new SecurityIdentifier(WellKnownSidType.BuiltinPowerUsersSid, null);
                    SecurityIdentifier usersSID = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                    // The ACL is neither a container nor a directory-object ACL and starts with
                    // capacity for one entry; each AddAccess call below appends an allow entry for
                    // one group.
                    DiscretionaryAcl dacl = new DiscretionaryAcl(false, false, 1);
                    dacl.AddAccess(AccessControlType.Allow, administratorsSID, -1,
                                InheritanceFlags.None, PropagationFlags.None);
                    dacl.AddAccess(AccessControlType.Allow, powerusersSID, -1,
                                InheritanceFlags.None, PropagationFlags.None);
                    dacl.AddAccess(AccessControlType.Allow, usersSID, -1,
                                InheritanceFlags.None, PropagationFlags.None);
                    // The descriptor carries only the DACL. Owner and group are left null with
                    // their Defaulted flags, and DiscretionaryAclPresent is what makes the DACL
                    // apply to the pipe.
                    CommonSecurityDescriptor commonDescriptor = new CommonSecurityDescriptor(false, false,
                                                        ControlFlags.OwnerDefaulted | ControlFlags.GroupDefaulted | ControlFlags.DiscretionaryAclPresent,
                                                        null, null, null, dacl);
                    // The name property must match the string passed to ChannelServices.GetChannel
                    // in this method and in DelAsmExternalRemoteObject, or those lookups would no
                    // longer find the channel. portName is the pipe name that clients connect to.
                    IDictionary props = new Hashtable();
                    props["name"] = new string("asmExternalRemoteServer".ToCharArray());
                    props["portName"] = new string("asmExternalRemote".ToCharArray());
                    // authorizedGroup names the Windows group whose members the IPC server channel
                    // lets connect.
                    props["authorizedGroup"] = new string("Everyone".ToCharArray());

                    // The server formatter decodes incoming binary remoting messages.
                    // TypeFilterLevel.Low restricts which types it will deserialize from a
                    // request.
                    System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider provider = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
                    provider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                    // The channel combines the name and pipe properties, the binary formatter
                    // provider and the security descriptor built above.
                    var serverchannel = new System.Runtime.Remoting.Channels.Ipc.IpcServerChannel(props, provider, commonDescriptor);
                    // ensureSecurity false: Mono refuses a securable IPC channel ("not securable")
                    System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(serverchannel, false);

                    // Registers the remote type at the object URI asmExternalMessage in SingleCall
                    // mode. Clients address this same URI.
                    RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(Lorvolin.Bus.Asx.Gui.AsmExternalRemoteObject.AsmExternalRemoteObject)
                    , "asmExternalMessage"
                    , WellKnownObjectMode.SingleCall);

                    // This instance is the one that carries the SendMessageRemote subscription, so
                    // a remote call routed to it ends up in msgExternal_SendMessage on this
                    // controller. RemotingServices.Marshal publishes it under the same object URI.
                    var msgExternal = new Lorvolin.Bus.Asx.Gui.AsmExternalRemoteObject.AsmExternalRemoteObject();
                    msgExternal.SendMessageRemote += this.msgExternal_SendMessage;

                    RemotingServices.Marshal(msgExternal, "asmExternalMessage");

                    // StartListening is called last, once the channel is registered and the
                    // handler object is marshalled.
                    serverchannel.StartListening(null);
                }
            }
            catch (Exception ex)
            {
                // Any exception while building, registering or publishing is only logged at info
                // level. The method then returns normally, so the caller cannot tell from the call
                // that external control is unavailable.
                APLog.Print(MethodBase.GetCurrentMethod().ReflectedType.Name, APLog.LogLevel.info, "SetAsmExternalRemoteObject() ★登録失敗 ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// リモート外部オブジェクトの削除
        /// </summary>
        public void DelAsmExternalRemoteObject()
        {
            APLog.Print(MethodBase.GetCurrentMethod().ReflectedType.Name, APLog.LogLevel.info, "DelAsmExternalRemoteObject()");
            try
            {
                // Only the named channel is removed. When nothing is registered the method does
                // nothing beyond the log line, and afterwards SetAsmExternalRemoteObject can
                // register the channel again.
                var cannel = ChannelServices.GetChannel("asmExternalRemoteServer");
                if (cannel != null)
                {
                    //サーバーチャネルが残っているとRegisterchannel_()が失敗する？為　削除
                    APLog.Print("MainForm", APLog.LogLevel.info, "DelAsmExternalRemoteObject() ★登録済みの為削除");
                    ChannelServices.UnregisterChannel(cannel);
                }
            }
            catch (Exception ex)
            {
                // A failure to unregister is logged and swallowed in the same way as in
                // SetAsmExternalRemoteObject.
                APLog.Print(MethodBase.GetCurrentMethod().ReflectedType.Name, APLog.LogLevel.info, "DelAsmExternalRemoteObject() ★削除失敗 ex=" + ex.ToString());
            }
        }

        /// <summary>
        /// メッセージ送信イベントハンドラー
        /// </summary>
        /// <param name="msg">メッセージ（GET部）</param>
        private List<ExternalControlProcessingResult> msgExternal_SendMessage(string msg)
        {
            // Runs when the remote object raises SendMessageRemote with the GET part of a request.
            // The list it returns goes back to the remote caller, with one entry per command
            // checked, in this order: system, application, alarm, then each display entry.
            APLog.Print(MethodBase.GetCurrentMethod().ReflectedType.Name, APLog.LogLevel.info, "msgExternal_SendMessage()");
            // isTargetExclusion is true when the external exclusion lock could not be taken.
            // isCallControls records that this call did take the lock, so both the normal path and
            // the catch block know whether they must release it.
            bool isTargetExclusion = false;
            bool isCallControls = false;
            // The list stays empty only if no command data model is present after a successful
            // parse. Every other path adds at least one entry.
            List<ExternalControlProcessingResult> resultList = new List<ExternalControlProcessingResult>();
            try
            {
                // The analyzer parses the message. Its data manager exposes one model each for
                // system, application and alarm commands, each tested for null before use, plus an
                // enumerable of display commands paired with their MoniterId.
                ExternalCommandAnalyzer analyzer = new ExternalCommandAnalyzer(msg);
                ExternalCommandDataManager dataManager = analyzer.ExternalCmdDataMng;
                // Only a fully parsed message reaches the built-in gates. Any other analyzer
                // result falls through to the add-on CGI branch, which may still accept the
                // message.
                if(dataManager.AnalyzedResult == AnalyzedResult.Success)
                {
                    //システム関連の制御
                    if(dataManager.SysCtlDataModel != null)
                    {
                        // A gate result is added even when it refuses the command, so the caller
                        // learns why. Only a Success result is forwarded to the operation tab.
                        ExternalControlProcessingResult result = this.CheckExecutableSysCtl(dataManager.SysCtlDataModel);
                        resultList.Add(result);
                        if (result.Result == AnalyzedResult.Success)
                        {
                            // System commands go to the operation tab content with only the
                            // command type set. No monitor choice is needed, because
                            // CheckExecutableSysCtl always judges against the operation monitor.
                            var cgiArgs = new HttpCommandEventArgs();
                            cgiArgs.CommandType = dataManager.SysCtlDataModel.CommandType;
                            // The handler is called directly with this controller as sender. Any
                            // exception it raises lands in the catch block below, which adds a
                            // WebAppOperationFail entry after the results already collected.
                            this._master.OpeItem.OperationTabItemContent.ASM300HttpCommand_HttpCommandArrval(this, cgiArgs);
                        }
                    }
                    //アプリ関連の制御
                    if(dataManager.AppCtlDataModel != null)
                    {
                        // Application commands follow the same route as system commands: they are
                        // checked against the operation monitor and forwarded with only the
                        // command type.
                        ExternalControlProcessingResult result = this.CheckExecutableAppCtl(dataManager.AppCtlDataModel);
                        resultList.Add(result);
                        if (result.Result == AnalyzedResult.Success)
                        {
                            var cgiArgs = new HttpCommandEventArgs();
                            cgiArgs.CommandType = dataManager.AppCtlDataModel.CommandType;
                            this._master.OpeItem.OperationTabItemContent.ASM300HttpCommand_HttpCommandArrval(this, cgiArgs);
                        }
                    }
                    //アラーム制御
                    if(dataManager.AlmCtlDataModel != null)
                    {
                        // An alarm command can come back as Success with a non-empty message (see
                        // the sound check in CheckExecutableAlarmCtl), and it is still forwarded
                        // in that case.
                        ExternalControlProcessingResult result = this.CheckExecutableAlarmCtl(dataManager.AlmCtlDataModel);
                        resultList.Add(result);
                        if(result.Result == AnalyzedResult.Success)
                        {
                            var cgiArgs = new HttpCommandEventArgs();
                            cgiArgs.CommandType = dataManager.AlmCtlDataModel.CommandType;
                            // Unlike the system and application cases, the whole alarm data model
                            // travels in the args alongside the command type.
                            cgiArgs.AlmCtlDataModel = dataManager.AlmCtlDataModel;
                            this._master.OpeItem.OperationTabItemContent.ASM300HttpCommand_HttpCommandArrval(this, cgiArgs);
                        }
                    }
                    //モニター表示制御
                    if (dataManager.DispCtlDataModel != null)
                    {
                        // isFirstData makes the exclusion decision once per message, from the
                        // first display entry's command type. Later entries run under whatever
                        // lock the first one took, even when their own command type would not need
                        // it.
                        bool isFirstData = false;
                        isCallControls = false;
                        foreach(KeyValuePair<Lorvolin.Bus.Asx.FW.HttpCommandLib.MoniterId, DisplayControlDataModel> data in dataManager.DispCtlDataModel)
                        {
                            if (!isFirstData)
                            {
                                isFirstData = true;
                                // CheckDispCtlExclusion is false for alarm-frame and
                                // recorded-image commands, so a message whose first display entry
                                // is one of those never takes the lock.
                                if (this.CheckDispCtlExclusion(data.Value.CommandType))
                                {
                                    // The external lock is requested against the operation tab
                                    // content, whichever monitor the entries target. The returned
                                    // value is inverted, so isTargetExclusion is true when the
                                    // lock was refused.
                                    isTargetExclusion = !ExclusionControl.ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.CallControlExternal, this._master.OpeItem.OperationTabItemContent);// 排他区間
                                    if (isTargetExclusion)
                                    {
                                        // On refusal one ExclusionControlFail entry is added and
                                        // the method returns at once, so no display entry is
                                        // checked or run. Nothing needs releasing here, because
                                        // isCallControls is still false.
                                        resultList.Add(new ExternalControlProcessingResult() { Result = AnalyzedResult.ExclusionControlFail, ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0025 });
                                        return resultList;
                                    }
                                    // From here the lock is held. The end of the display block and
                                    // the catch block both release it through this flag.
                                    isCallControls = true;
                                    APLog.RnoteOverUSER("外部接続");
                                }
                            }
                            // Each display entry is judged against its own monitor. A refused
                            // entry is still recorded, and the entries after it are checked
                            // regardless.
                            ExternalControlProcessingResult result = this.CheckExecutableDispCtl(data.Key, data.Value);
                            resultList.Add(result);
                            // ForcedExecution lets a command run despite a refused result. It is
                            // set only for AI-camera refusals where permitted cameras remain, so
                            // the caller gets the CameraAccessDeny message while the screen still
                            // changes.
                            if (result.Result == AnalyzedResult.Success
                                || result.ForcedExecution)
                            {
                                //実行可能の場合
                                this.DispCtlExecution(data.Key, data.Value);
                            }
                        }

                        if (isCallControls)
                        {
                            // The lock is released only after every display entry has been checked
                            // and run. An exception before this point releases it in the catch
                            // block instead.
                            ExclusionControl.ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.CallControlExternal, this._master.OpeItem.OperationTabItemContent);
                        }
                    }
                }
                else
                {
                    //提供元の外部連携CGI
                    bool isMatch = false;
                    // analyzedReslt holds the plugin's raw return code until it is mapped to an
                    // AnalyzedResult. Its starting value of -1 is never reported, because it is
                    // used only when a name matched.
                    int analyzedReslt = -1;
                    string errMessage = null;
                    // Add-on CGIs are consulted only when plugin functions are available.
                    // Otherwise the analyzer's own failure goes back to the caller.
                    if (AddOnManager.IsAvailablePluginFunction())
                    {
                        // ExternalCGIs and Name are indexed together, so cnt picks both the
                        // add-on's CGI list and the add-on name passed to AsmPluginExternalCGIs.
                        for (var cnt = 0; cnt < AddOnManager.Instance.ExternalCGIs.Count; cnt++)
                        {
                            // The name list is rebuilt for each add-on, in lower case with .cgi
                            // removed, so matching ignores case and whether either side carries
                            // the extension. For example, an entry Foo.CGI becomes foo.
                            List<string> cgiList = new List<string>();
                            foreach (var data in AddOnManager.Instance.ExternalCGIs[cnt])
                            {
                                string name = data.ToLower();
                                //.cgiが付いてたら外しておく
                                name = name.Replace(".cgi", "");
                                cgiList.Add(name);
                            }

                            // The CGI name is the part of the message before the first '?'. Split
                            // always returns at least one element, so a message with no query
                            // still yields a name to compare.
                            var cgiName = msg.Split(new char[] { '?' });
                            if (cgiName != null
                                && cgiName.Length > 0)
                            {
                                // For example, Remote.CGI?cmd=1 gives remote.cgi and then remote,
                                // which matches an add-on entry Remote.cgi or remote. Replace
                                // removes .cgi wherever it occurs in the name, not only at the
                                // end.
                                var name = cgiName[0].ToLower();
                                //.cgiが付いてたら外しておく
                                name = name.Replace(".cgi", "");
                                if (cgiList != null
                                    && cgiList.Contains(name))
                                {
                                    // Once a name matches, no further add-on is tried: both exits
                                    // below break out of the add-on loop.
                                    isMatch = true;
                                    // An open settings window blocks plugin CGIs just as it blocks
                                    // built-in commands, with the same SettingOpen result and
                                    // message, and the plugin is never called.
                                    if (this.CheckSettingScreen())
                                    {
                                        isMatch = true;
                                        analyzedReslt = (int)AnalyzedResult.SettingOpen;
                                        errMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                                        break;
                                    }

                                    // The whole message, query included, goes to the plugin named
                                    // by this add-on index. The plugin returns an integer code and
                                    // fills the error message.
                                    analyzedReslt = this._master.AsmPluginExternalCGIs(AddOnManager.Instance.Name[cnt], msg, out errMessage);
                                    // Negative codes are translated: -1 and -2 become
                                    // MonitorNotRunning with message 0026, and -3 becomes
                                    // WebAppOperationFail with the plugin's own message. Any other
                                    // code is later cast straight to AnalyzedResult, so a plugin's
                                    // code must be a value of that enum.
                                    switch (analyzedReslt)
                                    {
                                        case -2:
                                        case -1:
                                            analyzedReslt = (int)AnalyzedResult.MonitorNotRunning;
                                            errMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0026;
                                            break;
                                        case -3:
                                            analyzedReslt = (int)AnalyzedResult.WebAppOperationFail;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // With no match, the analyzer's own result and message are reported unchanged,
                    // so a malformed built-in command and an unknown CGI look the same to the
                    // caller.
                    if (!isMatch)
                    {
                        resultList.Add(new ExternalControlProcessingResult()
                        {
                            Result = dataManager.AnalyzedResult
                            ,ErrorMessage = dataManager.ErrorMessage
                        });
                    }
                    else
                    {
                        resultList.Add(new ExternalControlProcessingResult() {
                            Result = (AnalyzedResult)analyzedReslt
                            , ErrorMessage = errMessage 
                        });
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception, including one thrown by a forwarded command handler, becomes one
                // WebAppOperationFail entry carrying the exception message. That entry is added
                // after whatever results were collected before the failure.
                APLog.Print(MethodBase.GetCurrentMethod().ReflectedType.Name, APLog.LogLevel.info, "ExternalControlProcessingResult() エラー発生：" + ex.ToString());
                // Releases the external lock if it was taken before the exception, so a failing
                // display command does not leave the operation tab locked.
                if (isCallControls)
                {
                    ExclusionControl.ExclusionControlManage.Instance.ReleaseExclusionControl(ConstantManager.CallControls.CallControlExternal, this._master.OpeItem.OperationTabItemContent);
                }
                resultList.Add(new ExternalControlProcessingResult()
                {
                    Result = AnalyzedResult.WebAppOperationFail
                    ,ErrorMessage = ex.Message
                });
            }
            return resultList;
        }

        /// <summary>
        /// 指定モニターのOperationContentコントロールを返す
        /// </summary>
        /// <param name="monId">モニターID</param>
        /// <returns>OperationContentコントロール</returns>
        private Gui.ASM300AP.TabItems.ItemContents.OperationContent GetTargetOperationContent(MoniterId monId)
        {
            // Returns the content only when its tab item exists and the content reports IsShown. A
            // closed or hidden monitor, or a MoniterId not listed below, gives null, which
            // CheckMonitorStartup then turns into MonitorNotRunning.
            Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent = null;
            switch (monId)
            {
                case MoniterId.Operation:
                    if (this._master.OpeItem != null && this._master.OpeItem.OperationTabItemContent.IsShown)
                    {
                        targetOpeContent = this._master.OpeItem.OperationTabItemContent;
                    }
                    break;
                case MoniterId.Live1:
                    // The live tabs expose LiveTabItemContent, which is assignable to
                    // OperationContent, so the same checks and the same command handler serve
                    // every monitor.
                    if (this._master.Live1TabItem != null && this._master.Live1TabItem.LiveTabItemContent.IsShown)
                    {
                        targetOpeContent = this._master.Live1TabItem.LiveTabItemContent;
                    }
                    break;
                case MoniterId.Live2:
                    if (this._master.Live2TabItem != null && this._master.Live2TabItem.LiveTabItemContent.IsShown)
                    {
                        targetOpeContent = this._master.Live2TabItem.LiveTabItemContent;
                    }
                    break;
                case MoniterId.Live3:
                    if (this._master.Live3TabItem != null && this._master.Live3TabItem.LiveTabItemContent.IsShown)
                    {
                        targetOpeContent = this._master.Live3TabItem.LiveTabItemContent;
                    }
                    break;
                case MoniterId.Live4:
                    if (this._master.Live4TabItem != null && this._master.Live4TabItem.LiveTabItemContent.IsShown)
                    {
                        targetOpeContent = this._master.Live4TabItem.LiveTabItemContent;
                    }
                    break;
            }

            return targetOpeContent;
        }

        /// <summary>
        /// 指定モニターの最大画面数を取得する
        /// </summary>
        /// <param name="monId">モニターID</param>
        /// <returns>最大画面数</returns>
        private int GetMaxMoniterCount(MoniterId monId)
        {
            // retFlg starts at 0 but is always overwritten from the chosen settings model before
            // it is returned.
            int retFlg = 0;
            MaxMonitorSettingModel dataModel = new MaxMonitorSettingModel();
            UserDataModel userDataModel = null;
            // GetUserInfo fills userDataModel for the logged-on user's sequence number. Its
            // AdminFlag decides where the limits are read from.
            Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetUserInfo(Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.LogOnUserInfo.UserSeq, ref userDataModel);
            //管理ユーザ以外かつ、本部オプションに権限がある場合には、ユーザ情報を取得する
            if (userDataModel.AdminFlag != 1 && ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.AdminOptionEnable))
            {
                dataModel = userDataModel.MaxMonitorInfo;
            }
            else
            {
                Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetMaxMonitorSetting(ref dataModel);
            }

            // The operation monitor uses OpeMonitorMax. Live1 reads LiveMonitorMax, Live2 reads
            // Live1MonitorMax, Live3 reads Live2MonitorMax and Live4 reads Live3MonitorMax, and
            // any other MoniterId keeps the operation value.
            retFlg = dataModel.OpeMonitorMax;
            switch (monId)
            {
                case MoniterId.Operation:
                    break;
                case MoniterId.Live1:
                    retFlg = dataModel.LiveMonitorMax;
                    break;
                case MoniterId.Live2:
                    retFlg = dataModel.Live1MonitorMax;
                    break;
                case MoniterId.Live3:
                    retFlg = dataModel.Live2MonitorMax;
                    break;
                case MoniterId.Live4:
                    retFlg = dataModel.Live3MonitorMax;
                    break;
            }
            //本部オプションに権限が無い場合には、最大16画面とする
            if (!ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.HQOptionEnable))
            {
                // For example, a stored maximum of 64 without the HQ option gives 16, while 9
                // stays 9. With the option, the stored value is returned unchanged.
                retFlg = retFlg > 16 ? 16 : retFlg;
            }
            return retFlg;
        }

        /// <summary>
        /// 表示関連の外部制御処理の実行可否を確認する
        /// </summary>
        /// <param name="monId">モニターID</param>
        /// <param name="dispCtlData">表示関連の外部制御データモデル</param>
        /// <returns>実行可否状態</returns>
        private ExternalControlProcessingResult CheckExecutableDispCtl(MoniterId monId, DisplayControlDataModel dispCtlData)
        {
            // The result starts as Success and is tagged with the monitor. Each case below
            // overwrites it on the first failing check, because each chain is built from else-if
            // branches. The order therefore decides which message the caller sees when several
            // conditions hold at once.
            ExternalControlProcessingResult result = new ExternalControlProcessingResult() { Result = AnalyzedResult.Success, ErrorMessage = string.Empty, MonId = monId };
            //モニターのインスタンスを取得する
            var targetOpeContent = this.GetTargetOperationContent(monId);
            //モニターが起動しているか
            if (!this.CheckMonitorStartup(targetOpeContent))
            {
                result.Result = AnalyzedResult.MonitorNotRunning;
                result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0026;
                return result;
            }
            // unEnableCameraOnly is filled by CheckUserUnEnableAICamera. It decides whether an
            // AI-camera refusal is still run through ForcedExecution.
            bool unEnableCameraOnly = false;
            switch (dispCtlData.CommandType)
            {
                // The multi-screen layout change is checked in this order: running sequence,
                // settings open, busy search, then POS or PC-monitor panel on the operation
                // monitor. After those come the flyout, the window or dialog state, the screen
                // count, the four screen types, the playback state, camera permission, AI cameras
                // and HDD sleep.
                case HttpCommandType.MULTI_SCREEN_DISP:
                    if (this.CheckSequenceInAction(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.SequenceNowPlaying;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0027;
                    }
                    else if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (this.CheckScreenCountExccedMaxMoniterCount(monId, dispCtlData.ScreenCount))
                    {
                        result.Result = AnalyzedResult.ScreenSettingNotAvailable;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0034;
                    }
                    else if (this.GetMaxMoniterCount(monId) < 16
                            && (dispCtlData.JudgeScreenType == 401 || dispCtlData.JudgeScreenType == 402 || dispCtlData.JudgeScreenType == 403 || dispCtlData.JudgeScreenType == 404)
                        )
                    {
                        result.Result = AnalyzedResult.FailParamError;
                        result.ErrorMessage = string.Format(Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0012, "SCREEN");
                    }
                    else if(this.CheckChangeScreenPlayState(targetOpeContent, dispCtlData.ScreenCount))
                    {
                        result.Result = AnalyzedResult.ChangeScreenPlayState;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0035;
                    }
                    else if (this.CheckUserUnEnableCamera(dispCtlData.PosInfos.Where(x => x.camereNo > 0).ToList()))
                    {
                        result.Result = AnalyzedResult.CameraAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0036;
                    }
                    else if (this.CheckUserUnEnableAICamera(dispCtlData.PosInfos.Where(x => x.camereNo > 0).ToList(), out unEnableCameraOnly))
                    {
                        //AIカメラが含まれている場合はモニタ画面設定は使用不可とする
                        result.Result = AnalyzedResult.CameraAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0036;
                        if (!unEnableCameraOnly)
                        {
                            result.ForcedExecution = true;
                        }
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                // Single-screen display shares the leading checks of the multi-screen case but has
                // no screen-count, screen-type or playback checks. It adds a check that each
                // requested position fits the current layout.
                case HttpCommandType.FRONT_SCREEN:
                    if (this.CheckSequenceInAction(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.SequenceNowPlaying;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0027;
                    }
                    else if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (this.CheckUserUnEnableCamera(dispCtlData.PosInfos.Where(x => x.camereNo > 0).ToList()))
                    {
                        result.Result = AnalyzedResult.CameraAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0036;
                    }
                    else if (this.CheckUserUnEnableAICamera(dispCtlData.PosInfos.Where(x => x.camereNo > 0).ToList(), out unEnableCameraOnly))
                    {
                        //AIカメラが含まれている場合はモニタ画面設定は使用不可とする
                        result.Result = AnalyzedResult.CameraAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0036;
                        if (!unEnableCameraOnly)
                        {
                            result.ForcedExecution = true;
                        }
                    }
                    else if (this.CheckPositionExceedScreenDisplay(targetOpeContent, dispCtlData.PosInfos.Select(x => x.position).ToList()))
                    {
                        result.Result = AnalyzedResult.PositionForNextScreenNotAvailable;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0037;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                // A running sequence is handled in its own branch. On the operation monitor it
                // always refuses; on a live monitor only an unpaused sequence refuses. Because the
                // branch belongs to the else-if chain, a live monitor with a paused sequence keeps
                // Success without running any of the later checks.
                case HttpCommandType.FRONT_SCREEN_GROUP_CHANGE:
                    if (this.CheckSequenceInAction(targetOpeContent))
                    {
                        if (monId == MoniterId.Operation)
                        {
                            //シーケンス再生中NG
                            result.Result = AnalyzedResult.SequenceNowPlaying;
                            result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0027;
                        }
                        else
                        {
                            if (!this.CheckSequencePaused(targetOpeContent))
                            {
                                //シーケンス自動動作中NG
                                result.Result = AnalyzedResult.SequenceNowPlaying;
                                result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0027;
                            }
                        }
                    }
                    else if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (this.CheckUserUnEnableGroup(monId, dispCtlData.GroupNo, targetOpeContent))
                    {
                        result.Result = AnalyzedResult.GroupAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0038;
                    }
                    else if (this.CheckUserUnEnableAICameraInGroup(monId, dispCtlData.GroupNo, targetOpeContent))
                    {
                        //AIカメラが含まれているグループの場合はモニタ画面グループ選択は使用不可とする
                        result.Result = AnalyzedResult.CameraAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0036;
                        result.ForcedExecution = true;
                    }
                    //カメラアイコンが点滅中の場合は実行できないように変更 #4152
                    else if (this.CheckAlarmInAction(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.EmergencyInformationIsOccuring;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0049;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                case HttpCommandType.FRONT_SCREEN_SEQUENCE_CHANGE:
                    // No running-sequence test is made for this command. A sequence number of 0
                    // passes both sequence access checks below, because those helpers return false
                    // for it.
                    if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (this.CheckUserUnEnableSequence(monId, dispCtlData.SequenceNo, targetOpeContent))
                    {
                        result.Result = AnalyzedResult.SequenceAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0039;
                    }
                    else if (this.CheckUserUnEnableAICameraInSequence(monId, dispCtlData.SequenceNo, targetOpeContent))
                    {
                        //AIカメラが含まれているシーケンスの場合はモニタ画面グループ選択は使用不可とする
                        result.Result = AnalyzedResult.CameraAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0036;
                        result.ForcedExecution = true;
                    }
                    //カメラアイコンが点滅中の場合は実行できないように変更 #4152
                    else if (this.CheckAlarmInAction(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.EmergencyInformationIsOccuring;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0049;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                case HttpCommandType.FRONT_SCREEN_SEQUENCE_CONTINUE:
                    // Resuming is allowed only while a sequence is paused. CheckSequencePaused is
                    // true only when the timer exists, is enabled and has IsPause set, so a
                    // stopped or running sequence gives SequenceStateError with message 0040.
                    if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (!this.CheckSequencePaused(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.SequenceStateError;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0040;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                case HttpCommandType.FRONT_SCREEN_SEQUENCE_START:
                    if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (!this.CheckSequenceInAction(targetOpeContent)
                            || this.CheckSequencePaused(targetOpeContent)
                        )
                    {
                        result.Result = AnalyzedResult.SequenceStateError;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0041;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                case HttpCommandType.FRONT_SCREEN_SEQUENCE_STOP:
                    if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (!this.CheckSequenceInAction(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.SequenceStateError;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0042;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                case HttpCommandType.FRONT_SCREEN_ALARM_FRAME_DISP:
                    // This sequence test is separate from the else-if chain that follows. A later
                    // matching check overwrites SequenceNowPlaying, and when no later check
                    // matches, SequenceNowPlaying remains.
                    if (this.CheckSequenceInAction(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.SequenceNowPlaying;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0027;
                    }
                    if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (this.CheckPositionExceedScreenDisplay(targetOpeContent, dispCtlData.AlarmFrameInfos.Select(x => x.position).ToList()))
                    {
                        result.Result = AnalyzedResult.PositionForNextScreenNotAvailable;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0037;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                // The five recorded-image commands share one set of checks. CheckDispCtlExclusion
                // also exempts these types from the external lock.
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_DISP:
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_PLAY:
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_STOP:
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_FORWARD:
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_REVERSE:
                    if (this.CheckSequenceInAction(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.SequenceNowPlaying;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0027;
                    }
                    else if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (!this.CheckIsChangeFishEyeDecode(targetOpeContent) || (monId == MoniterId.Operation && this.CheckDewarpControlVisible(targetOpeContent)))
                    {
                        result.Result = AnalyzedResult.SelectLeadScreenChange;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0043;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                // Timeline moves require the logged-on user's play command category and a visible
                // HDD or timeline tab on the target content, checked in that order.
                case HttpCommandType.FRONT_SCREEN_TIME_LINE_CHANGE:
                case HttpCommandType.FRONT_SCREEN_TIME_LINE_CHANGE_NEXT_DAY:
                    if (this.CheckSequenceInAction(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.SequenceNowPlaying;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0027;
                    }
                    else if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (!Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommandCategory("play"))
                    {
                        result.Result = AnalyzedResult.NoTimeLinePermission;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0044;
                    }
                    else if (!this.CheckHddPanelIsDisplayed(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.TimelineNotDisplayed;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0051;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                case HttpCommandType.FRONT_SCREEN_TIME_LINE_START:
                case HttpCommandType.FRONT_SCREEN_TIME_LINE_STOP:
                    if (this.CheckSequenceInAction(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.SequenceNowPlaying;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0027;
                    }
                    else if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (monId == MoniterId.Operation && this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPosScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PosScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0030;
                    }
                    else if (monId == MoniterId.Operation && this.CheckPcMorScreen(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.PCMonitorScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0031;
                    }
                    else if (this.CheckOpenFlyoutMenu(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.FlyoutMenuOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0032;
                    }
                    else if (!this.CheckWindowIsEnabled(targetOpeContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (!Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommandCategory("play"))
                    {
                        result.Result = AnalyzedResult.NoTimeLinePermission;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0044;
                    }
                    else if (!this.CheckDuringPlayback(targetOpeContent))
                    {
                        result.Result = AnalyzedResult.CurrentProcessingStopError;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0045;
                    }
                    //NetworkHDDの場合動作させない
                    else if (monId == MoniterId.Operation && this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    break;
                default:
                    // Any other command type in a display entry is refused as a parameter error
                    // whose message names the command type.
                    result.Result = AnalyzedResult.FailParamError;
                    result.ErrorMessage = string.Format(Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0046, dispCtlData.CommandType.ToString());
                    break;
            }
            return result;
        }

        /// <summary>
        /// アラーム関連の外部制御処理の実行可否を確認する
        /// </summary>
        /// <param name="alarmCtlData">アラーム関連の外部制御データモデル</param>
        /// <returns>実行可否状態</returns>
        private ExternalControlProcessingResult CheckExecutableAlarmCtl(AlarmControlDataModel alarmCtlData)
        {
            // Alarm commands always target the operation monitor. The result is tagged with it,
            // and that monitor must be running.
            ExternalControlProcessingResult result = new ExternalControlProcessingResult() { Result = AnalyzedResult.Success, ErrorMessage = string.Empty, MonId = MoniterId.Operation };
            //モニターのインスタンスを取得する
            var targetOpeContent = this.GetTargetOperationContent(MoniterId.Operation);
            //モニターが起動しているか
            if (!this.CheckMonitorStartup(targetOpeContent))
            {
                result.Result = AnalyzedResult.MonitorNotRunning;
                result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0026;
                return result;
            }
            switch (alarmCtlData.CommandType)
            {
                case HttpCommandType.WARNING_START:
                    // WARNING_START checks settings, search, window and dialog state, the
                    // AlarmDispFlag system setting, HDD sleep and the sound option, in that order.
                    // Unlike the display checks, search state is examined with no monitor
                    // condition.
                    if (this.CheckSettingScreen())
                    {
                        result.Result = AnalyzedResult.SettingOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                    }
                    else if (this.CheckSerchingState())
                    {
                        result.Result = AnalyzedResult.SerchScreenOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                    }
                    else if (!this.CheckWindowIsEnabled(this._master?.OpeItem?.OperationTabItemContent)
                            || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                        )
                    {
                        result.Result = AnalyzedResult.SelectWindowOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                    }
                    else if (!RegistryAssistant.Instance.SystemSettingData.AlarmDispFlag)
                    {
                        result.Result = AnalyzedResult.AlmCtlFail;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0047;
                    }
                    //NetworkHDDの場合動作させない
                    else if(this.CheckDisplayHddSleepDialog())
                    {
                        result.Result = AnalyzedResult.HddSleepDisplayOpen;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                    }
                    else if (RegistryAssistant.Instance.SystemSettingData.AlarmSoundOutStatus == 0 && alarmCtlData.Sound)
                    {
                        //セットアップのアラーム音出力設定が「なし」でアラーム音出力ありのコマンドの場合は動作させない
                        result.Result = AnalyzedResult.Success;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0050;
                    }
                    break;
                default:
                    // Any alarm command type other than WARNING_START is refused as a parameter
                    // error naming the type.
                    result.Result = AnalyzedResult.FailParamError;
                    result.ErrorMessage = string.Format(Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0046, alarmCtlData.CommandType.ToString());
                    break;
            }
            return result;
        }

        /// <summary>
        /// システム関連の外部制御処理の実行可否を確認する
        /// </summary>
        /// <param name="sysCtlData">システム関連の外部制御データモデル</param>
        /// <returns>実行可否状態</returns>
        private ExternalControlProcessingResult CheckExecutableSysCtl(SystemControlDataModel sysCtlData)
        {
            // LOGON_OPE and LOGON_LIVE are both judged against the operation monitor, whichever
            // screen they concern. They need the close permission flag before any screen-state
            // check.
            ExternalControlProcessingResult result = new ExternalControlProcessingResult() { Result = AnalyzedResult.Success, ErrorMessage = string.Empty, MonId = MoniterId.Operation };
            //モニターのインスタンスを取得する
            var targetOpeContent = this.GetTargetOperationContent(MoniterId.Operation);
            //モニターが起動しているか
            if (!this.CheckMonitorStartup(targetOpeContent))
            {
                result.Result = AnalyzedResult.MonitorNotRunning;
                result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0026;
                return result;
            }
            switch (sysCtlData.CommandType)
            {
                case HttpCommandType.LOGON_OPE:
                case HttpCommandType.LOGON_LIVE:
                    // When the close permission flag is not granted, both logon commands are
                    // refused with ClosureAccessDeny before settings, search, window or HDD state
                    // are examined.
                    if (!this.CheckClosePermissionFlg())
                    {
                        result.Result = AnalyzedResult.ClosureAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0048;
                    }
                    else
                    {
                        if (this.CheckSettingScreen())
                        {
                            result.Result = AnalyzedResult.SettingOpen;
                            result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                        }
                        else if (this.CheckSerchingState())
                        {
                            result.Result = AnalyzedResult.SerchScreenOpen;
                            result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                        }
                        else if (!this.CheckWindowIsEnabled(this._master?.OpeItem?.OperationTabItemContent)
                                || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                            )
                        {
                            result.Result = AnalyzedResult.SelectWindowOpen;
                            result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                        }
                        //NetworkHDDの場合動作させない
                        else if (this.CheckDisplayHddSleepDialog())
                        {
                            result.Result = AnalyzedResult.HddSleepDisplayOpen;
                            result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                        }
                    }
                    break;
                default:
                    // System command types other than the two logon commands are refused as a
                    // parameter error naming the type.
                    result.Result = AnalyzedResult.FailParamError;
                    result.ErrorMessage = string.Format(Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0046, sysCtlData.CommandType.ToString());
                    break;
            }
            return result;
        }

        /// <summary>
        /// アプリケーション関連の外部制御処理の実行可否を確認する
        /// </summary>
        /// <param name="appCtlData">アプリケーション関連の外部制御データモデル</param>
        /// <returns>実行可否状態</returns>
        private ExternalControlProcessingResult CheckExecutableAppCtl(ApplicationControlDataModel appCtlData)
        {
            // END_AP passes through the same permission and screen-state gates as the logon
            // commands. Any other application command type is a parameter error.
            ExternalControlProcessingResult result = new ExternalControlProcessingResult() { Result = AnalyzedResult.Success, ErrorMessage = string.Empty, MonId = MoniterId.Operation };
            //モニターのインスタンスを取得する
            var targetOpeContent = this.GetTargetOperationContent(MoniterId.Operation);
            //モニターが起動しているか
            if (!this.CheckMonitorStartup(targetOpeContent))
            {
                result.Result = AnalyzedResult.MonitorNotRunning;
                result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0026;
                return result;
            }
            switch (appCtlData.CommandType)
            {
                case HttpCommandType.END_AP:
                    if (!this.CheckClosePermissionFlg())
                    {
                        result.Result = AnalyzedResult.ClosureAccessDeny;
                        result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0048;
                    }
                    else
                    {
                        if (this.CheckSettingScreen())
                        {
                            result.Result = AnalyzedResult.SettingOpen;
                            result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0028;
                        }
                        else if (this.CheckSerchingState())
                        {
                            result.Result = AnalyzedResult.SerchScreenOpen;
                            result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0029;
                        }
                        else if (!this.CheckWindowIsEnabled(this._master?.OpeItem?.OperationTabItemContent)
                                || this.CheckTargetTypeWindowDisplayed(new List<Type> { typeof(Dialogs.ASMMessageBox), typeof(Dialogs.ASMFreeMessageBox), typeof(Dialogs.AutoLogoffWindow) })
                            )
                        {
                            result.Result = AnalyzedResult.SelectWindowOpen;
                            result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0033;
                        }
                        //NetworkHDDの場合動作させない
                        else if (this.CheckDisplayHddSleepDialog())
                        {
                            result.Result = AnalyzedResult.HddSleepDisplayOpen;
                            result.ErrorMessage = Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0052;
                        }
                    }
                    break;
                default:
                    result.Result = AnalyzedResult.FailParamError;
                    result.ErrorMessage = string.Format(Lorvolin.Bus.Asx.FW.Properties.Resources.EXTERNAL_RECEIVE_ERROR_MESSAGE_0046, appCtlData.CommandType.ToString());
                    break;
            }
            return result;
        }

        /// <summary>
        /// シーケンスが動作中か確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>シーケンスが動作中か確認</returns>
        private bool CheckSequenceInAction(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            // True only when the content exists, has a sequence timer and that timer is enabled. A
            // paused timer still counts as in action, because IsPause is not consulted here.
            bool result = false;
            if (targetOpeContent != null
                && targetOpeContent.displayControl.SequenceTimer != null
                && targetOpeContent.displayControl.SequenceTimer.IsEnabled
            )
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// アラームイベントが発生中か確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>アラーの発生している場合True</returns>
        private bool CheckAlarmInAction(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            // Only content with TabId 1 is examined; any other tab, or null content, gives false.
            // The alarm state comes from the master window's LiveMonitorAlarmEventControl, and a
            // missing control compares as not AlarmState.
            bool ret = false;
            //モニター4画面の場合NG
            if (targetOpeContent != null && targetOpeContent.TabId == 1)
            {
                //モニターにアラームが発生している場合
                if (this._master.LiveMonitorAlarmEventControl?.MonitaState == LiveMonitorAlarmEventControl.MonitaStateType.AlarmState)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// シーケンスの一時停止を確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>シーケンスが停止中か確認</returns>
        private bool CheckSequencePaused(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            // The timer must be enabled as well as paused, so a disabled timer that still has
            // IsPause set is not reported as paused.
            bool result = false;
            if (targetOpeContent != null
                && targetOpeContent.displayControl.SequenceTimer != null
                && targetOpeContent.displayControl.SequenceTimer.IsEnabled
                && targetOpeContent.displayControl.SequenceTimer.IsPause
            )
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 設定（設定ウィンドウ）が表示されているか確認する
        /// </summary>
        /// <returns>設定（設定ウィンドウ）が表示されているか確認</returns>
        private bool CheckSettingScreen()
        {
            // Reads a static flag on SettingContent, so the answer is the same whichever monitor
            // is being checked.
            return Gui.ASM300AP.TabItems.ItemContents.SettingContent.IsSettingShown;
        }

        /// <summary>
        /// 再生検索中か確認する
        /// </summary>
        /// <returns>再生検索中か確認</returns>
        private bool CheckSerchingState()
        {
            bool result = false;
            // Busy only when the search tab exists, its static IsSearchShown flag is set, and the
            // event, VMD or thumbnail search is running. A shown but idle search screen does not
            // block commands.
            if (this._master.SearchTabItem != null && Gui.ASM300AP.TabItems.ItemContents.SearchContent.IsSearchShown)
            {
                if (this._master.SearchTabItem.SearchContent.RECEventSearch.searchManager.IsBusy
                    || this._master.SearchTabItem.SearchContent.VMDSearch.searchManager.IsBusy
                    || this._master.SearchTabItem.SearchContent.ThumbnailSearch.thumbnailSearchControl.IsSearching
                )
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// POS情報のタブが表示中か確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>POS情報のタブが表示中か確認</returns>
        private bool CheckPosScreen(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // The POS panel counts as shown only when its Visibility is exactly Visible.
                // Hidden and Collapsed both count as closed, and null content gives false.
                result = (targetOpeContent.PosGrid.Visibility == System.Windows.Visibility.Visible) ? true : false;
            }
            return result;
        }

        /// <summary>
        /// PCモニタの入力選択画面が表示中か確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>PCモニタの入力選択画面が表示中か確認</returns>
        private bool CheckPcMorScreen(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // The PC-monitor input-selection grid is judged by the same Visibility rule as the
                // POS grid.
                result = (targetOpeContent.MORGrid.Visibility == System.Windows.Visibility.Visible) ? true : false;
            }
            return result;
        }

        /// <summary>
        /// メニューフライツアウトが展開中か確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>メニューフライツアウトが展開中か確認</returns>
        private bool CheckOpenFlyoutMenu(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // Window.GetWindow must run on the thread that owns the element, so it goes
                // through Dispatcher.Invoke, which waits for and returns the window.
                System.Windows.Window window = System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    return System.Windows.Window.GetWindow(targetOpeContent);
                });
                // The content may sit in the MasterWindow or in a ChildWindow, and each has its
                // own flyout. Content in any other kind of window reports no open flyout.
                MasterWindow master = window as MasterWindow;
                if (master != null)
                {
                    if (master.menuFlyout != null)
                    {
                        result = master.menuFlyout.IsVisible;
                    }
                }
                else
                {
                    ChildWindow child = window as ChildWindow;
                    if (child != null
                        && child.MenuFlyout != null
                    )
                    {
                        result = child.MenuFlyout.IsVisible;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 指定モニターが操作可能かを確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>操作可能かを確認</returns>
        private bool CheckWindowIsEnabled(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // The hosting window is again resolved on the UI thread before its IsEnabled state
                // is read.
                System.Windows.Window window = System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    return System.Windows.Window.GetWindow(targetOpeContent);
                });
                // IsEnabled is also read through the dispatcher. Null content, or content in
                // neither a MasterWindow nor a ChildWindow, yields false, which every caller
                // reports as SelectWindowOpen.
                MasterWindow master = window as MasterWindow;
                if (master != null)
                {
                    result = System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        return master.IsEnabled;
                    });
                }
                else
                {
                    ChildWindow child = window as ChildWindow;
                    if (child != null)
                    {
                        result = System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            return child.IsEnabled;
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 閉端権限の確認を行う
        /// </summary>
        /// <returns>閉端権限確認結果</returns>
        private bool CheckClosePermissionFlg()
        {
            bool result = false;
            // Reads the external connection settings into a fresh model. The flag counts as
            // granted when nonzero, and a null model after the call counts as not granted.
            var dataModel = new ExternalConnInfoSettingModel();
            Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetExternalConnectionInfo(ref dataModel);
            if(dataModel != null)
            {
                result = dataModel.ClosePermissionFlg != 0;
            }
            return result;
        }

        /// <summary>
        /// 指定カメラリストに操作権限のないカメラがあるかを確認する
        /// </summary>
        /// <param name="posInfoList">POSリスト</param>
        /// <returns>操作権限確認結果</returns>
        private bool CheckUserUnEnableCamera(List<PosInfo> posInfoList)
        {
            bool result = false;
            // Stops at the first camera that either cannot be fetched (GetExternalCameraInfo
            // returns nonzero) or whose CameraId is not among the logged-on user's enabled
            // cameras. The || short-circuit keeps cameraModel from being read after a failed
            // fetch, and an empty list gives false.
            foreach (var posInfo in posInfoList)
            {
                CameraModel cameraModel = null;
                if (0 != Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetExternalCameraInfo(posInfo.camereNo, ref cameraModel)
                    || !Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cameraModel.CameraId))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定カメラリストに操作権限のないカメラがあるかを確認する
        /// </summary>
        /// <param name="posInfoList">POSリスト</param>
        /// <param name="unEnableCameraOnly">配置一覧にはAIカメラだけが含まれているかどうか</param>
        /// <returns>操作権限確認結果</returns>
        private bool CheckUserUnEnableAICamera(List<PosInfo> posInfoList, out bool unEnableCameraOnly)
        {
            bool result = false;
            int unEnableAICameraCount = 0;
            // The out value is set before the loop, so it is false whenever the method returns
            // false, including for an empty list.
            unEnableCameraOnly = false;

            foreach (var posInfo in posInfoList)
            {
                CameraModel cameraModel = null;
                // A camera is counted only when its info is found, the user lacks the
                // aiPrivacyGuard command category, its equipment type is 0 and its AIPrivacyGuard
                // value is 1. Cameras that cannot be fetched are not counted; in both callers
                // CheckUserUnEnableCamera runs first and already refuses those.
                if (0 == Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetExternalCameraInfo(posInfo.camereNo, ref cameraModel)
                    && !Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard")
                    && 0 == Gui.ASM300AP.TabItems.ItemContents.DisplayControl.GetEquipmentType(cameraModel.EquipmentId)
                    && cameraModel.AIPrivacyGuard == 1)
                {
                    unEnableAICameraCount++;
                }
            }

            // For example, four positions with one counted camera give true with
            // unEnableCameraOnly false, which the caller turns into ForcedExecution. Four of four
            // give true with unEnableCameraOnly true, and the command is not run.
            if (posInfoList.Count > 0 && unEnableAICameraCount > 0)
            {
                if (posInfoList.Count == unEnableAICameraCount)
                {
                    unEnableCameraOnly = true;
                }
                else
                {
                    unEnableCameraOnly = false;
                }
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 次画面に表示しきれない位置かを確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <param name="posList">POSリスト</param>
        /// <returns>次画面に表示しきれない位置の確認結果</returns>
        private bool CheckPositionExceedScreenDisplay(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent, List<int> posList)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // The limit is the screen count of the content's current area mode, and a position
                // equal to that count still fits. For example, a 9-screen layout accepts positions
                // up to 9 and refuses 10; an empty list or null content gives false.
                int maxScreenCount = targetOpeContent.displayControl.AreaModeToScreenCnt(targetOpeContent._commonData._areaMode);
                foreach (var pos in posList)
                {
                    if (pos > maxScreenCount)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 指定モニターで最大画面数以上の指定か確認する
        /// </summary>
        /// <param name="monId">モニターID</param>
        /// <param name="screenCount">画面分割数</param>
        /// <returns>指定モニターで最大画面数以上の指定か確認</returns>
        private bool CheckScreenCountExccedMaxMoniterCount(MoniterId monId, int screenCount)
        {
            bool result = false;
            // For example, with a maximum of 16, a screenCount of 16 passes and 25 is refused.
            if (this.GetMaxMoniterCount(monId) < screenCount)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 分割数変更時の再生状態か確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <param name="screenCount">画面分割数</param>
        /// <returns>分割数変更時のNG条件外れNG結果</returns>
        private bool CheckChangeScreenPlayState(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent, int screenCount)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // Both tests run, so either one can set the result. For example, NOW_SCRUB with 9
                // screens passes and NOW_SCRUB with 25 fails, while NOW_PLAY fails with any count
                // above 1.
                if(this.CheckDuringPlayback(targetOpeContent) && screenCount > 16)
                {
                    result = true;
                }
                if(this.CheckDuringSDPlayback(targetOpeContent) && screenCount > 1)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定グループに操作権限があるか確認する
        /// </summary>
        /// <param name="monId">モニターID</param>
        /// <param name="groupNo">グループ番号</param>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>グループ操作確認結果</returns>
        private bool CheckUserUnEnableGroup(MoniterId monId, int groupNo, Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                CameraGroupModel dataModel = null;
                // The group tree is built for this monitor's screen maximum, so a group that
                // exists but is missing from that tree is refused. A failed lookup short-circuits
                // before dataModel is read.
                ObservableCollection<ViewModel.AsmTreeViewModel> grpTreeViewItems = Assistants.TreeViewItemAssistant.GetGroupTreeViewItems(this.GetMaxMoniterCount(monId));
                if (0 != Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetExternalGroupInfo(groupNo, ref dataModel)
                    || targetOpeContent.GetGroupTreeViewItem(grpTreeViewItems, dataModel.GroupSeq) == null
                )
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定グループに操作権限のないAIカメラが含まれていないか確認する
        /// </summary>
        /// <param name="monId">モニターID</param>
        /// <param name="groupNo">グループ番号</param>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>AIカメラ操作確認結果</returns>
        private bool CheckUserUnEnableAICameraInGroup(MoniterId monId, int groupNo, Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                CameraGroupModel dataModel = null;
                // Only a group that is found and also present in the tree is scanned. A failed
                // lookup or a missing tree entry returns false here; CheckUserUnEnableGroup runs
                // first in the caller and refuses those cases.
                if (0 == Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetExternalGroupInfo(groupNo, ref dataModel))
                {
                    ObservableCollection<ViewModel.AsmTreeViewModel> grpTreeViewItems = Assistants.TreeViewItemAssistant.GetGroupTreeViewItems(this.GetMaxMoniterCount(monId));
                    var grpTreeViewItem = targetOpeContent.GetGroupTreeViewItem(grpTreeViewItems, dataModel.GroupSeq);
                    if (grpTreeViewItem != null)
                    {
                        // The scan stops at the first camera entry marked UnavailableAICamera; a
                        // group with none gives false.
                        foreach (var pos in grpTreeViewItem.GroupInfo.CameraGroupData)
                        {
                            if (pos.UnavailableAICamera)
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 指定シーケンスに操作権限があるか確認する
        /// </summary>
        /// <param name="monId">モニターID</param>
        /// <param name="sequenceNo">シーケンス番号</param>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>シーケンス操作確認結果</returns>
        private bool CheckUserUnEnableSequence(MoniterId monId, int sequenceNo, Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            // A sequence number of 0, or null content, skips the check and returns false, so
            // sequence 0 is never refused for access.
            if (sequenceNo != 0 && targetOpeContent != null)
            {
                SequenceListModel dataModel = null;
                ObservableCollection<ViewModel.AsmTreeViewModel> seqTreeViewItems = Assistants.TreeViewItemAssistant.GetSequenceTreeViewItems(this.GetMaxMoniterCount(monId));
                // A failed lookup short-circuits the ||, so dataModel is read only after
                // GetExternalSequenceInfo returned 0.
                if (0 != Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetExternalSequenceInfo(sequenceNo, ref dataModel)
                    || targetOpeContent.GetSequenceTreeViewItem(seqTreeViewItems, dataModel.SequenceSeq) == null
                )
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定シーケンスに操作権限のないAIカメラが含まれていないか確認する
        /// </summary>
        /// <param name="monId">モニターID</param>
        /// <param name="sequenceNo">シーケンス番号</param>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>AIカメラ操作確認結果</returns>
        public bool CheckUserUnEnableAICameraInSequence(MoniterId monId, int sequenceNo, Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (sequenceNo != 0 && targetOpeContent != null)
            {
                SequenceListModel dataModel = null;
                if (0 == Lorvolin.Bus.Asx.Logic.ASDBRemoteObject.ASDBRemoteObjectWrapper.GetExternalSequenceInfo(sequenceNo, ref dataModel))
                {
                    ObservableCollection<ViewModel.AsmTreeViewModel> seqTreeViewItems = Assistants.TreeViewItemAssistant.GetSequenceTreeViewItems(this.GetMaxMoniterCount(monId));
                    var seqTreeViewItem = targetOpeContent.GetSequenceTreeViewItem(seqTreeViewItems, dataModel.SequenceSeq);
                    if (seqTreeViewItem != null)
                    {
                        // Walks every camera group of the sequence. The inner break leaves only
                        // the camera loop, so the outer loop tests result in order to stop as
                        // well.
                        foreach (var seqGroupModel in seqTreeViewItem.SequenceInfo.SeqCameraGroupData)
                        {
                            foreach (var pos in seqGroupModel.CameraGroupData)
                            {
                                if (pos.UnavailableAICamera)
                                {
                                    result = true;
                                    break;
                                }
                            }

                            if(result)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 全方位への切り替え中のため処理が実施できない
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>処理可否の結果</returns>
        private bool CheckIsChangeFishEyeDecode(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // Returns the content's fish-eye decode flag, or false for null content. The
                // recorded-image checks refuse the command when this is false.
                result = targetOpeContent._commonData._isChangeFishEyeDecode;
            }
            return result;
        }

        /// <summary>
        /// 全方位への切り替え中のため処理が実施できない
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>処理可否の結果</returns>
        private bool CheckDewarpControlVisible(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // Returns the content's dewarp-control visibility flag, or false for null content.
                // The recorded-image checks consult it only for the operation monitor.
                result = targetOpeContent._commonData._dewarpControlVisible;
            }
            return result;
        }

        /// <summary>
        /// 指定モニターのHDD（スケジュール）、タイムラインパネルが表示されているか確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>指定モニターのHDD（スケジュール）、タイムラインパネルの表示確認</returns>
        private bool CheckHddPanelIsDisplayed(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // It is enough for either the HDD tab or the timeline tab to be Visible. Null
                // content gives false, which the timeline checks report as TimelineNotDisplayed.
                if ((System.Windows.Visibility.Visible == targetOpeContent.ControlHddTabItem.Visibility)
                    || (System.Windows.Visibility.Visible == targetOpeContent.ControlTimeLineTabItem.Visibility)
                )
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定モニターの録画映像再生中、インスタントリプレイ中、スクラビング再生中のいずれかかを確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>いずれかかを確認</returns>
        private bool CheckDuringPlayback(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // Both NOW_SCRUB and NOW_PLAY count as playback here. Any other play state, or
                // null content, gives false.
                if(Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.NOW_SCRUB == targetOpeContent._commonData.PlayState
                    || Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.NOW_PLAY == targetOpeContent._commonData.PlayState)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定モニターのSD再生中かを確認する
        /// </summary>
        /// <param name="targetOpeContent">対象モニターのOperationContent</param>
        /// <returns>再生中かを確認</returns>
        private bool CheckDuringSDPlayback(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOpeContent)
        {
            bool result = false;
            if (targetOpeContent != null)
            {
                // Only NOW_PLAY counts, so scrubbing is not treated as this kind of playback.
                // CheckChangeScreenPlayState relies on this to apply its two different
                // screen-count limits.
                if (Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.PlayStateType.NOW_PLAY == targetOpeContent._commonData.PlayState)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// モニターが起動しているか確認する
        /// </summary>
        /// <param name="targetOperationContent">対象モニターのOperationContent</param>
        /// <returns>モニターが起動しているかの確認結果</returns>
        private bool CheckMonitorStartup(Gui.ASM300AP.TabItems.ItemContents.OperationContent targetOperationContent)
        {
            // The content must exist and have IsLiveIpCreated set. A content that is shown but
            // whose IsLiveIpCreated is false still counts as not running.
            if (targetOperationContent == null
                || !targetOperationContent.IsLiveIpCreated)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// HDDスリープ解除ダイアログが表示しているか確認する
        /// </summary>
        /// <returns>HDDスリープ解除ダイアログの表示確認</returns>
        private bool CheckDisplayHddSleepDialog()
        {
            bool result = false;
            // The HDD sleep state comes from the master window's AlarmEventControl. Without that
            // control, the dialog is taken as not shown.
            if (this._master.AlarmEventControl != null)
            {
                result = this._master.AlarmEventControl.IsHddSleep;
            }
            return result;
        }

        /// <summary>
        /// 指定画面displayされているか確認する
        /// </summary>
        /// <returns>指定画面を確認</returns>
        private bool CheckTargetTypeWindowDisplayed(List<Type> targetTypeList)
        {
            bool result = false;
            if (targetTypeList != null)
            {
                // The window collection is fetched on the UI thread, and the loop then compares
                // each window's exact runtime type with the list, so a subclass of a listed dialog
                // does not match. A null list gives false.
                foreach (object window in System.Windows.Application.Current.Dispatcher.Invoke(() =>
				{
						return System.Windows.Application.Current.Windows;
				}))
                {
                    if (targetTypeList.Where(x => (x == window.GetType())).Count() > 0)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 表示関連制御処理を実行する
        /// </summary>
        /// <param name="monId">モニターID</param>
        /// <param name="dispCtlData">表示関連の外部制御データモデル</param>
        private void DispCtlExecution(MoniterId monId, DisplayControlDataModel dispCtlData)
        {
            if(dispCtlData != null)
            {
                // Builds EXTERNAL-type args that carry every field of the display data model,
                // whichever of them the command type actually uses.
                var cgiArgs = new HttpCommandEventArgs(
                    HttpCgiType.EXTERNAL
                    , dispCtlData.CommandType
                    , dispCtlData.PosInfos
                    , dispCtlData.AlarmFrameInfos
                    , dispCtlData.ScreenCount
                    , dispCtlData.GroupNo
                    , dispCtlData.SequenceNo
                    , dispCtlData.Interval
                    , dispCtlData.JudgeScreenType
                    , dispCtlData.PlayDate
                );
                // The content is looked up again at execution time. If the monitor has closed or
                // been hidden since the check, the command is dropped without adding anything to
                // the result list.
                var targetOpeContent = this.GetTargetOperationContent(monId);
                if (targetOpeContent != null)
                {
                    // For commands that need exclusion, the target content is also put into the
                    // external exclusion state before the handler runs. This is separate from the
                    // lock msgExternal_SendMessage takes on the operation tab.
                    if (this.CheckDispCtlExclusion(cgiArgs.CommandType))
                    {
                        ExclusionControl.ExclusionControlManage.Instance.GetExclusionControlExternal(targetOpeContent);
                    }
                    targetOpeContent.ASM300HttpCommand_HttpCommandArrval(this, cgiArgs);
                }
            }
        }

        /// <summary>
        /// 表示関連制御処理が排他状態にする必要があるか確認する
        /// </summary>
        /// <param name="commandType">CGIコマンドタイプ</param>
        /// <returns> 表示関連制御処理が排他状態の確認結果</returns>
        private bool CheckDispCtlExclusion(HttpCommandType commandType)
        {
            // Alarm-frame and recorded-image commands run without the exclusion lock. Every other
            // command type, including ones no gate accepts, returns true.
            switch (commandType)
            {
                case HttpCommandType.FRONT_SCREEN_ALARM_FRAME_DISP:
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_DISP:
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_PLAY:
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_STOP:
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_FORWARD:
                case HttpCommandType.FRONT_SCREEN_RECORDING_IMAGE_REVERSE:
                    return false;
                default:
                    break;
            }
            return true;
        }
        #endregion
    }
}
