/*
 * Starts, stops and checks the platform services this maintenance class depends on, and moves
 * display and behaviour settings between the registry-backed RegistryFolder store and this
 * object's fields. StartWindowsService is the core step. It treats an unregistered service as
 * success, starts a stopped service through the single _serviceController field, and maps the
 * outcome to a SqlReturnCode value. The public Start methods wrap it in up to three attempts
 * spaced 3 and 5 seconds apart. The Restart methods call StopWindowsService first and start only
 * when that returns Ok. GeRegValue fills the setting fields from either the setting key or the
 * constant key, SetSettingRegValue writes values taken from _sqlMaintenance back under the setting
 * key, and _key and _serviceController are fields every call replaces or reuses.
 */
using System;
using System.ServiceProcess;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// DB保守
    /// </summary>
    /// <remarks>
    /// DB保守を行うクラスです
    /// </remarks>
    public partial class DatabaseMaintenance : IDisposable
    {
        /// <summary>
        /// 指定サービスを起動する
        /// </summary>
        ///<param name="serviceName">サービス名</param>
        /// <retval> 0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        private int StartWindowsService(string serviceName)
        {
            // 開始ログ出力
            System.Reflection.MethodBase strMethodNamespace = System.Reflection.MethodBase.GetCurrentMethod();
            // The log tag is built by reflection as "ClassName.MethodName", so the Start, NOTICE
            // and End lines of one call all share the same tag and can be matched in the log.
            APLog.Print($"{strMethodNamespace.ReflectedType.Name}.{strMethodNamespace.Name}",
                        APLog.LogLevel.TRACE, $"Start {serviceName}");

            // 戻り値
            int retCode = -9999;

            // サービス名チェック
            //（Mono のこの環境では他の版・構成のサービスは登録されないため、名前を問わず未登録は正常終了する）
            if (!CheckServiceRegistration(serviceName))
            {
                // ASM拡張録画サーバの登録を確認し、登録されていない場合、正常終了する。
                APLog.Print($"{strMethodNamespace.ReflectedType.Name}.{strMethodNamespace.Name}",
                            APLog.LogLevel.NOTICE, $"{serviceName}未登録");
                // A service that is not registered counts as a normal result, 0, which the
                // documentation lists as success. This return also skips the End TRACE line, so a
                // call for an unregistered name logs only Start and the NOTICE.
                retCode = 0;
                return retCode;

            }
            // アップグレードで旧メニューを削除する対応 ここから
            // サービス名チェック
            else if (serviceName == ASMServiceType.MoveInfomationServiceName.ServiceName()
                && !CheckServiceRegistration(serviceName))
            {
                // ASM動線情報サーバの登録を確認し、登録されていない場合、正常終了する。
                retCode = 0;
                return retCode;
            }
            // ここまで

            try
            {
                // サービスが存在しているかをチェックする
                // 既にインスタンスがあり、サービス名の値が異なっているかをチェック
                if (_serviceController !=null)
                {
                    // The single _serviceController is shared by every method in this class; it is
                    // rebuilt only when the requested name differs, so consecutive calls for the
                    // same service reuse one instance, whose status is refreshed before it is read.
                    if ( _serviceController.ServiceName != serviceName)
                    {
                        // インスタンスを再作成する
                        _serviceController.Dispose();
                        // Disposing before replacing releases the controller bound to the previous
                        // name. The new controller is bound to serviceName and reads that
                        // service's status when Status is first accessed.
                        _serviceController = new ServiceController(serviceName);
                    }
                }
                else
                {
                    // 新規にインスタンスを作成する
                    _serviceController = new ServiceController(serviceName);
                }

                // 停止中の場合は起動
                _serviceController.Refresh();
                // Only Stopped triggers a start. A service in any other state, such as
                // StartPending, StopPending or Paused, is not started here and is judged only by
                // the Running check below, so a Paused service other than the enlarged recording
                // one yields DbUnknownError.
                if (_serviceController.Status == ServiceControllerStatus.Stopped)
                {
                    // Start only issues the start request and returns before the service is
                    // running, which is why the wait that follows is needed before the status can
                    // be trusted.
                    _serviceController.Start();

                    // The enlarged recording service is not waited on, and the check below also
                    // exempts it. For that name the result is Ok whenever no exception is thrown,
                    // whatever state the service reaches.
                    if (serviceName != ASMServiceType.ASMEnlargedRecServiceName.ServiceName())
                    {
                        try
                        {
                            // The timeout is GetStartStopTimeOutValue seconds for this service
                            // name, built as TimeSpan(0 hours, 0 minutes, n seconds). For example,
                            // a value of 30 gives a 30-second wait. WaitForStatus polls until
                            // Running or until the time runs out, and throws the ServiceProcess
                            // TimeoutException in the second case.
                            _serviceController.WaitForStatus(ServiceControllerStatus.Running,
                                                               new TimeSpan(0, 0, serviceName.GetStartStopTimeOutValue()));
                        }
                        catch (System.ServiceProcess.TimeoutException timeoutEx)
                        {
                            // The timeout is logged and swallowed instead of rethrown, so control
                            // falls through to the Running check and becomes DbUnknownError there
                            // rather than in the general catch below.
                            APLog.Print($"{strMethodNamespace.ReflectedType.Name}.{strMethodNamespace.Name}", APLog.LogLevel.NOTICE, $"{timeoutEx}");
                        }

                    }
                }

                // Status here is the value refreshed by WaitForStatus or by the Refresh before the
                // Stopped check. A service that reaches Running just after the timeout is
                // still reported as DbUnknownError, which makes the callers retry.
                if (serviceName != ASMServiceType.ASMEnlargedRecServiceName.ServiceName()
                    && _serviceController.Status != ServiceControllerStatus.Running)
                {
                    // 拡張録画サーバ以外のサービスが動作していない場合は未知のエラーを返す
                    retCode = (int)SqlReturnCode.DbUnknownError;
                }
                else
                {
                    // Reached when the service reports Running, or for the enlarged recording
                    // service in any state.
                    retCode = (int)SqlReturnCode.Ok;
                }


                // 終了ログ出力
                APLog.Print($"{strMethodNamespace.ReflectedType.Name}.{strMethodNamespace.Name}",
                            APLog.LogLevel.TRACE, $"End retCode={retCode}");

                return retCode;
            }
            catch (System.Exception ex)
            {
                // 未知のエラー。
                APLog.Print($"{strMethodNamespace.ReflectedType.Name}.{strMethodNamespace.Name}",
                            APLog.LogLevel.NOTICE, $"{ex}");
                // Any other exception, for example an InvalidOperationException from
                // ServiceController when the service cannot be opened or the start request is
                // refused, is logged at NOTICE and reported as DbUnknownError. The End TRACE line
                // is not written on this path.
                retCode = (int)SqlReturnCode.DbUnknownError;

                return retCode;
            }
        }
        /// <summary>
        /// SQLServerサービスを再起動する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        private int RestartSqlServerService()
        {
            // -9999 is only an initial value. Both paths below overwrite it before it is returned.
            int retCode = -9999;

            // まず停止を試みる
            retCode = StopWindowsService(SQL_SERVICE_NAME);

            // 停止できた場合は、起動を試みる
            if (retCode == (int)SqlReturnCode.Ok)
            {
                // The start runs only after a stop that returned Ok, and only once, with none of
                // the retries the public Start methods use. When the stop fails, its code is
                // returned unchanged and no start is attempted.
                retCode = StartWindowsService(SQL_SERVICE_NAME);
            }

            // 成功した場合は0を返す
            return retCode;
        }

        /// <summary>
        /// 時系列サーバを再起動する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int RestartTimeLineServerService()
        {
            // -9999 never reaches the caller, because the stop result replaces it on the next
            // statement.
            int retCode = -9999;

            // まず停止を試みる
            retCode = StopWindowsService(ASMServiceType.TimeSeriesDataName.ServiceName());

            // The order is stop, then start. If the stop does not return Ok, its code is returned
            // as is and no start is tried, so the service stays in whatever state the stop left
            // it.
            if (retCode == (int)SqlReturnCode.Ok)
            {
                // 停止できた場合は、起動を試みる
                retCode = StartWindowsService(ASMServiceType.TimeSeriesDataName.ServiceName());

                // Up to three start attempts are made. On any non-Ok code, including the
                // DbUnknownError a WaitForStatus timeout produces, the method waits 3 s and
                // retries, then waits 5 s and retries once more. At worst this blocks the calling
                // thread for 8 s of sleep plus three start timeouts.
                if (retCode != (int)SqlReturnCode.Ok)
                {
                    // 起動できなかった場合は、少し待って、後もう一度だけ起動を試みる
                    System.Threading.Thread.Sleep(3000);
                    // Each retry calls StartWindowsService afresh. A service still StartPending
                    // from the previous attempt is not started again, because it is not Stopped,
                    // but its status is refreshed and checked for Running, so a slow start can
                    // still succeed here.
                    retCode = StartWindowsService(ASMServiceType.TimeSeriesDataName.ServiceName());

                    if (retCode != (int)SqlReturnCode.Ok)
                    {
                        // うまくいかなかった場合は、5秒待って、最後に一度だけ起動を試みる
                        // これで上手くいかなかった場合はあきらめる
                        System.Threading.Thread.Sleep(5000);
                        // The code from this third attempt is final and is returned whatever it
                        // is.
                        retCode = StartWindowsService(ASMServiceType.TimeSeriesDataName.ServiceName());
                    }
                }
            }

            // 成功した場合は0を返す
            return retCode;
        }

        /// <summary>
        /// 時系列サーバを停止する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StopTimeLineServerService()
        {
            // Thin wrapper with no retry. The code comes straight from StopWindowsService, so
            // callers that need the service down must check it themselves.
            return StopWindowsService(ASMServiceType.TimeSeriesDataName.ServiceName());
        }

        /// <summary>
        /// 時系列サーバを起動する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StartTimeLineServerService()
        {
            // The initial value is always replaced by the first start attempt's code.
            int retCode = -9999;

            // 起動を試みる
            retCode = StartWindowsService(ASMServiceType.TimeSeriesDataName.ServiceName());

            // Same three-attempt schedule as RestartTimeLineServerService, but without a stop
            // first. A service that is already Running is not touched and returns Ok on the first
            // attempt, so no sleep happens.
            if (retCode != (int)SqlReturnCode.Ok)
            {
                // 起動できなかった場合は、少し待って、もう一度だけ起動を試みる
                System.Threading.Thread.Sleep(3000);
                // The second attempt comes 3 s after the first one returned. That first attempt
                // may itself have spent its full start timeout waiting.
                retCode = StartWindowsService(ASMServiceType.TimeSeriesDataName.ServiceName());

                if (retCode != (int)SqlReturnCode.Ok)
                {
                    // うまくいかなかった場合は、5秒待って、最後に一度だけ起動を試みる
                    // これで上手くいかなかった場合はあきらめる
                    System.Threading.Thread.Sleep(5000);
                    // The last attempt runs 5 s after the second. Its code is returned unchanged,
                    // so the caller sees DbUnknownError if the service is still not Running.
                    retCode = StartWindowsService(ASMServiceType.TimeSeriesDataName.ServiceName());
                }
            }

            // 成功した場合は0を返す
            return retCode;
        }

        /// <summary>
        /// 時系列サーバの状況を確認する
        /// </summary>
        /// <retval>true:停止中,false:動作中</retval>
        public bool StopCheckTimeLineServerService()
        {
            // Defaults to false, so every path that does not see Stopped, including an exception,
            // reports the time-series service as running.
            bool retStatus = false;

            // Nothing in this block starts or stops a service. It only makes sure
            // _serviceController points at the time-series service and reads its state.
            try
            {
                // サービスが存在しているかをチェックする
                // 既にインスタンスがあり、サービス名の値が異なっているかをチェック
                if (_serviceController != null)
                {
                    // This uses the same _serviceController as StartWindowsService. If the
                    // previous call used another service, the controller is disposed and rebuilt
                    // here, and a later StartWindowsService for a different name rebuilds it
                    // again.
                    if (_serviceController.ServiceName != ASMServiceType.TimeSeriesDataName.ServiceName())
                    {
                        // インスタンスを再作成する
                        _serviceController.Dispose();
                        // The new controller is bound to the time-series service name and reads
                        // its status on the Status access below.
                        _serviceController = new ServiceController(ASMServiceType.TimeSeriesDataName.ServiceName());
                    }
                }
                else
                {
                    // 新規にインスタンスを作成する
                    _serviceController = new ServiceController(ASMServiceType.TimeSeriesDataName.ServiceName());
                }

                // 停止中の場合でしたら停止と判定する
                if (_serviceController.Status == ServiceControllerStatus.Stopped)
                {
                    // Only Stopped counts as stopped. StopPending, StartPending, Paused and
                    // Running all leave the result false.
                    retStatus = true;
                }
            }
            catch (System.Exception ex)
            {
                // 未知のエラー。
                APLog.Print($"TRACE", APLog.LogLevel.INFORMATION, $"{ex}");
            }

            // An exception, such as one for a service that cannot be opened, is logged at
            // INFORMATION and also returns false. Callers cannot tell "running" from "could not
            // check".
            return retStatus;
        }

        /// <summary>
        /// 自動削除サーバを停止する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StopAutoDeleterServerService()
        {
            // The stop has no retry. The caller receives StopWindowsService's code directly.
            return StopWindowsService(ASMServiceType.AutoDeleterName.ServiceName());
        }

        /// <summary>
        /// 自動削除サーバを起動する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StartAutoDeleterService()
        {
            // Three-attempt start for the auto-deleter service with the same timing as
            // StartTimeLineServerService: attempts at about 0, 3 and 8 seconds, plus any start
            // timeouts spent inside each attempt.
            int retCode = -9999;

            // 起動を試みる
            retCode = StartWindowsService(ASMServiceType.AutoDeleterName.ServiceName());

            // Any code other than Ok, including the 0 returned for an unregistered service only if
            // it differs from Ok, leads to the delayed retry.
            if (retCode != (int)SqlReturnCode.Ok)
            {
                // 起動できなかった場合は、少し待って、もう一度だけ起動を試みる
                System.Threading.Thread.Sleep(3000);
                // Second attempt. A service left StartPending by the first attempt is only
                // re-checked for Running here, not started again.
                retCode = StartWindowsService(ASMServiceType.AutoDeleterName.ServiceName());

                // The third attempt is reached only if both earlier attempts failed.
                if (retCode != (int)SqlReturnCode.Ok)
                {
                    // うまくいかなかった場合は、5秒待って、最後に一度だけ起動を試みる
                    // これで上手くいかなかった場合はあきらめる
                    System.Threading.Thread.Sleep(5000);
                    // Final attempt, with no further wait. Its code becomes the method result.
                    retCode = StartWindowsService(ASMServiceType.AutoDeleterName.ServiceName());
                }
            }

            // 成功した場合は0を返す
            return retCode;
        }

        /// <summary>
        /// アラーム通知受診サーバを停止する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StopSyteTixService()
        {
            // Stop for the alarm-notification receiving service. This is a single
            // StopWindowsService call whose code is passed through.
            return StopWindowsService(ASMServiceType.SyteTixName.ServiceName());
        }

        /// <summary>
        /// アラーム通知受診サーバを起動する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StartSyteTixService()
        {
            // The start for this service uses the same retry schedule as the other public Start
            // methods: one immediate attempt, then retries after 3 s and 5 s.
            int retCode = -9999;

            // 起動を試みる
            retCode = StartWindowsService(ASMServiceType.SyteTixName.ServiceName());

            // Retries on every non-Ok code, not only on timeouts.
            if (retCode != (int)SqlReturnCode.Ok)
            {
                // 起動できなかった場合は、少し待って、もう一度だけ起動を試みる
                System.Threading.Thread.Sleep(3000);
                // A Running service reports Ok on this attempt even if the previous attempt timed
                // out, because StartWindowsService re-reads the status each time.
                retCode = StartWindowsService(ASMServiceType.SyteTixName.ServiceName());

                if (retCode != (int)SqlReturnCode.Ok)
                {
                    // うまくいかなかった場合は、5秒待って、最後に一度だけ起動を試みる
                    // これで上手くいかなかった場合はあきらめる
                    System.Threading.Thread.Sleep(5000);
                    // The result of this last attempt is returned unchanged.
                    retCode = StartWindowsService(ASMServiceType.SyteTixName.ServiceName());
                }
            }

            // 成功した場合は0を返す
            return retCode;
        }

        /// <summary>
        /// ASDBリモートサーバを停止する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StopASDBRemoteService()
        {
            // Stop for the ASDB remote service, passed straight through from StopWindowsService
            // with no retry.
            return StopWindowsService(ASMServiceType.ASDBRemoteService.ServiceName());
        }

        /// <summary>
        /// ASDBリモートサーバを起動する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StartASDBRemoteService()
        {
            // Same three-attempt start as the other public Start methods, applied to the ASDB
            // remote service name.
            int retCode = -9999;

            // 起動を試みる
            retCode = StartWindowsService(ASMServiceType.ASDBRemoteService.ServiceName());

            // The 3 s and 5 s pauses block the calling thread. On a UI thread, nothing else on
            // that thread runs during them.
            if (retCode != (int)SqlReturnCode.Ok)
            {
                // 起動できなかった場合は、少し待って、もう一度だけ起動を試みる
                System.Threading.Thread.Sleep(3000);
                // Second attempt after the 3 s pause.
                retCode = StartWindowsService(ASMServiceType.ASDBRemoteService.ServiceName());

                if (retCode != (int)SqlReturnCode.Ok)
                {
                    // うまくいかなかった場合は、5秒待って、最後に一度だけ起動を試みる
                    // これで上手くいかなかった場合はあきらめる
                    System.Threading.Thread.Sleep(5000);
                    // Third and final attempt after a further 5 s pause.
                    retCode = StartWindowsService(ASMServiceType.ASDBRemoteService.ServiceName());
                }
            }

            // 成功した場合は0を返す
            return retCode;
        }

        /// <summary>
        /// 自動サーバを停止する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StopASMServiceManagerService()
        {
            // Stop for the service-manager service, with no retry. The code comes from
            // StopWindowsService.
            return StopWindowsService(ASMServiceType.ASMServiceManagerName.ServiceName());
        }

        /// <summary>
        /// 自動サーバを起動する
        /// </summary>
        /// <retval>0:正常,1:中止から復帰不可能,2:中止から復帰可能,3:未知のエラー</retval>
        public int StartASMServiceManagerService()
        {
            // Three-attempt start for the service-manager service, the same as the other Start
            // methods.
            int retCode = -9999;

            // 起動を試みる
            retCode = StartWindowsService(ASMServiceType.ASMServiceManagerName.ServiceName());

            // A failed first attempt, either a timeout or an exception inside StartWindowsService,
            // leads here.
            if (retCode != (int)SqlReturnCode.Ok)
            {
                // 起動できなかった場合は、少し待って、もう一度だけ起動を試みる
                System.Threading.Thread.Sleep(3000);
                // Second attempt after 3 s.
                retCode = StartWindowsService(ASMServiceType.ASMServiceManagerName.ServiceName());

                if (retCode != (int)SqlReturnCode.Ok)
                {
                    // うまくいかなかった場合は、5秒待って、最後に一度だけ起動を試みる
                    // これで上手くいかなかった場合はあきらめる
                    System.Threading.Thread.Sleep(5000);
                    // Final attempt after 5 s more. Its code is returned as the overall result.
                    retCode = StartWindowsService(ASMServiceType.ASMServiceManagerName.ServiceName());
                }
            }

            // 成功した場合は0を返す
            return retCode;
        }
        /// <summary>
        /// 設定情報などレジストリを再読み込みする
        /// </summary>
        /// <remarks>
        /// 設定情報などレジストリを再読み込みするを行う
        /// </remarks>
        private void ReloadRegValue()
        {
            // The reload acts on the RegistryFolder singleton, so it affects every user of
            // RegistryFolder.Instance, not only this object. Fields already copied by GeRegValue
            // keep their old values until GeRegValue runs again.
            APLog.Print($"TRACE", APLog.LogLevel.DEBUG, $"DataBaseMaintenance.ReloadRegValue()");

            // 再読み込みパターン
            RegistryFolder.Instance.Reload();
        }

        /// <summary>
        /// SettingKeyの設定情報のレジストリを取得する
        /// </summary>
        /// <remarks>
        /// SystemKey.SettringKeyの設定情報レジストリ値を取得します。<br/>
        /// 取得する値は以下のとおりです。<br/>
        /// ・メニュー_言語情報<br/>
        /// ・システム_日時表示形式<br/>
        /// ・システム_時刻表示形式<br/>
        /// ・映像_色調モード<br/>
        /// </remarks>
        private void GetSettingRegValue()
        {
            // Fills the setting fields from the setting key. GetConstantRegValue writes the same
            // fields from the constant key, so whichever of the two runs last decides what the
            // fields hold.
            APLog.Print($"GetSettingRegValue", APLog.LogLevel.TRACE, $"Start");
            //-----------------------------------
            // 設定情報の値を取得する
            GeRegValue(XML_SYSTEM_KEY_NAME);

            // Exceptions from GetKey or the value reads are not caught here, so they reach this
            // method's caller.
            APLog.Print($"GetSettingRegValue", APLog.LogLevel.TRACE, $"End");
        }

        /// <summary>
        /// SystemConstKeyの定数情報のレジストリを取得する
        /// </summary>
        /// <remarks>
        /// SystemConstKey.SettringKeyの設定情報レジストリ値を取得します。<br/>
        /// 取得する値は以下のとおりです。<br/>
        /// ・メニュー_言語情報<br/>
        /// ・システム_日時表示形式<br/>
        /// ・システム_時刻表示形式<br/>
        /// ・映像_色調モード<br/>
        /// </remarks>
        private void GetConstantRegValue()
        {
            // Loads the constant-key values into the same fields that GetSettingRegValue fills,
            // replacing whatever that call stored.
            APLog.Print($"TRACE", APLog.LogLevel.DEBUG, $"DataBaseMaintenance.GetConstantRegValue()");

            //-----------------------------------
            // 定数情報の値を取得する
            GeRegValue(XML_SYSTEM_CONST_KEY_NAME);

        }

        /// <summary>
        /// Reads one registry key into the setting fields. xmlKeyName chooses which set of value
        /// names is used, and any name other than the two system keys only replaces _key, leaving
        /// every field unchanged.
        /// </summary>
        private void GeRegValue(string xmlKeyName)
        {
            APLog.Print($"TRACE", APLog.LogLevel.DEBUG, $"DataBaseMaintenance.GetSettingRegValue()");

            // _key is a shared field that GetDataFilePath also overwrites, so it holds whichever
            // key was fetched last.
            _key = RegistryFolder.Instance.GetKey(xmlKeyName);

            if (xmlKeyName == XML_SYSTEM_KEY_NAME)
            {
                // The language is the only value read as a string; every other field is read with
                // GetIntValue. Each field here has a partner read in the constant branch below and
                // a matching argument, in the same position, in the SetRegValue call in
                // SetSettingRegValue. Adding or removing a setting therefore means changing all
                // three lists.
                _languageValue = _key.GetStringValue(LANGUAGE_KEY_NAME);
                _datetimeFormatValue = _key.GetIntValue(DATETIME_FORMAT_KEY_NAME);
                _hourFormatValue = _key.GetIntValue(HOUR_FORMAT_KEY_NAME);
                _colorType = _key.GetIntValue(COLOR_TYPE_KEY_NAME);
                _audioLivePlay = _key.GetIntValue(AUDIO_LIVE_PLAY_KEY_NAME);
                _HD300RefreshRate = _key.GetIntValue(HD300_REFRESH_RATE_KEY_NAME);
                _opeStartMonitor = _key.GetIntValue(OPE_START_MONITOR_KEY_NAME);
                _imageDisplayMethod = _key.GetIntValue(IMAGE_DISPLAY_METHOD_KEY_NAME);
                _outerInterface = _key.GetIntValue(OUTER_INTERFACE_KEY_NAME);
                _outerInterfacePort = _key.GetIntValue(OUTER_INTERFACE_PORT_KEY_NAME);
                _smoothFastPlay = _key.GetIntValue(SMOOTH_FAST_PLAY_KEY_NAME);
                _smoothFastPlaySkip = _key.GetIntValue(SMOOTH_FAST_PLAY_SKIP_KEY_NAME);
                _fishEyeDecodeMode = _key.GetIntValue(FISHEYE_DECODE_MODE_KEY_NAME);
                _fishEyeDecodeEnabled = _key.GetIntValue(FISHEYE_DECODE_MODE_ENABLED_KEY_NAME);
                _faceSearchMonitorStarter = _key.GetIntValue(FACE_SEARCH_MONITOR_STARTER_KEY_NAME);
                _smoothView = _key.GetIntValue(SMOOTH_VIEW_MODE_KEY_NAME);
                _logo = _key.GetIntValue(LOGO_MODE_KEY_NAME);
                _halftone = _key.GetIntValue(HALFTONE_MODE_KEY_NAME);
                _fullrange = _key.GetIntValue(FULLRANGE_MODE_KEY_NAME);
                _drawmode = _key.GetIntValue(DRAW_MODE_KEY_NAME);
                _micVolume = _key.GetIntValue(MICVOLUME_MODE_KEY_NAME);
                _useDisplaySize = _key.GetIntValue(USE_DISPLAY_SIZE_KEY_NAME);
                _panelBar = _key.GetIntValue(PANEL_BAR_KEY_NAME);
                _hierarchyMode = _key.GetIntValue(HIERARCHY_MODE_KEY_NAME);
                _playContinue = _key.GetIntValue(PLAY_CONTINUE_KEY_NAME);
                _autoLogout = _key.GetIntValue(AUTO_LOGOUT_KEY_NAME);
                _cameraSelectDisplay = _key.GetIntValue(CAMERA_SELECT_DISPLAY_KEY_NAME);
                _imageSave = _key.GetIntValue(IMAGE_SAVE_KEY_NAME);
                _playStream = _key.GetIntValue(PLAY_STREAM_KEY_NAME);
                _toolTipDisplay = _key.GetIntValue(TOOLTIP_MODE_KEY_NAME);
                _imageInfoDisplay = _key.GetIntValue(IMAGE_INFO_DISPLAY_KEY_NAME);
                _imageInfoDisplayColor = _key.GetIntValue(IMAGE_INFO_DISPLAY_COLOR_KEY_NAME);
                _alarmLog = _key.GetIntValue(ALARM_LOG_KEY_NAME);
                _equipmentErrorLog = _key.GetIntValue(EQUIPMENT_ERROR_LOG_KEY_NAME);
                _networkErrorLog = _key.GetIntValue(NETWORK_ERROR_LOG_KEY_NAME);
                _cameraNameDisplay = _key.GetIntValue(CAMERA_NAME_DISPLAY_KEY_NAME);
                _mapPreview = _key.GetIntValue(MAP_PREVIEW_KEY_NAME);
                _cameraBorder = _key.GetIntValue(CAMERA_BORDER_KEY_NAME);
                _tabFixedSetting = _key.GetIntValue(TAB_FIXED_SETTING_KEY_NAME);
                _mapNameDisplay = _key.GetIntValue(MAP_NAME_DISPLAY_KEY_NAME);
                _fishEyeDisplayMethod = _key.GetIntValue(FISHEYE_DISPLAY_METHOD_KEY_NAME);
                _zoomVideoDisplay = _key.GetIntValue(ZOOM_VIDEO_DISPLAY_KEY_NAME);
                _centralBeyondLimit = _key.GetIntValue(CENTRAL_BEYOND_LIMIT_KEY_NAME);
                _joystickMovingSpeed = _key.GetIntValue(JOYSTICK_MOVING_SPEED_KEY_NAME);
                _thinningDuringHighLoad = _key.GetIntValue(THINNING_DURING_HIGH_LOAD_KEY_NAME);
                _aiPrivacyGuardOffDisplay = _key.GetIntValue(AI_PRIVACY_GUARD_OFF_DISPLAY_KEY_NAME);
                _fishEye1PtzDecodeEnabled = _key.GetIntValue(FISHEYE_1PTZ_DECODE_MODE_ENABLED_KEY_NAME);
                _webBrowser = _key.GetIntValue(WEB_BROWSER_KEY_NAME);
                _performanceCheck = _key.GetIntValue(PERFORMANCE_CHECK_KEY_NAME);
                _performanceMessageAutoClose = _key.GetIntValue(PERFORMANCE_MSG_AUTO_CLOSE_KEY_NAME);
                _performanceInterval = _key.GetIntValue(PERFORMANCE_INTERVAL_KEY_NAME);
                _performanceErrorCountLimit = _key.GetIntValue(PERFORMANCE_ERR_CNT_LIMIT_KEY_NAME);
                _performanceCpuThreshold = _key.GetIntValue(PERFORMANCE_CPU_THRESHOLD_KEY_NAME);
                _performanceMemoryThreshold = _key.GetIntValue(PERFORMANCE_MEMORY_THRESHOLD_KEY_NAME);
                _performanceLimitMessage = _key.GetIntValue(PERFORMANCE_LIMIT_MSG_KEY_NAME);
                _performanceLimitMessageAutoClose = _key.GetIntValue(PERFORMANCE_LIMIT_MSG_AUTO_CLOSE_KEY_NAME);
                _elZoomNoPermissionCheck = _key.GetIntValue(ELZOOM_NO_PERMISSION_CHECK_KEY_NAME);
                _monitorConfirmationMessage = _key.GetIntValue(MONITOR_CONFIRMATION_MESSAGE_KEY_NAME);
            }
            else if (xmlKeyName == XML_SYSTEM_CONST_KEY_NAME)
            {
                // Same fields in the same order as the setting branch, but each read uses the
                // constant-key counterpart of the value name.
                _languageValue = _key.GetStringValue(LANGUAGE_CONST_KEY_NAME);
                _datetimeFormatValue = _key.GetIntValue(DATETIME_FORMAT_CONST_KEY_NAME);
                _hourFormatValue = _key.GetIntValue(HOUR_FORMAT_CONST_KEY_NAME);
                _colorType = _key.GetIntValue(COLOR_TYPE_CONST_KEY_NAME);
                _audioLivePlay = _key.GetIntValue(AUDIO_LIVE_PLAY_CONST_KEY_NAME);
                _HD300RefreshRate = _key.GetIntValue(HD300_REFRESH_RATE_CONST_KEY_NAME);
                _opeStartMonitor = _key.GetIntValue(OPE_START_MONITOR_CONST_KEY_NAME);
                _imageDisplayMethod = _key.GetIntValue(IMAGE_DISPLAY_METHOD_CONST_KEY_NAME);
                _outerInterface = _key.GetIntValue(OUTER_INTERFACE_CONST_KEY_NAME);
                _outerInterfacePort = _key.GetIntValue(OUTER_INTERFACE_PORT_CONST_KEY_NAME);
                _smoothFastPlay = _key.GetIntValue(SMOOTH_FAST_PLAY_CONST_KEY_NAME);
                _smoothFastPlaySkip = _key.GetIntValue(SMOOTH_FAST_PLAY_SKIP_CONST_KEY_NAME);
                _fishEyeDecodeMode = _key.GetIntValue(FISHEYE_DECODE_MODE_CONST_KEY_NAME);
                _fishEyeDecodeEnabled = _key.GetIntValue(FISHEYE_DECODE_MODE_ENABLED_CONST_KEY_NAME);
                _faceSearchMonitorStarter = _key.GetIntValue(FACE_SEARCH_MONITOR_STARTER_CONST_KEY_NAME);
                _smoothView = _key.GetIntValue(SMOOTH_VIEW_MODE_CONST_KEY_NAME);
                _logo = _key.GetIntValue(LOGO_MODE_CONST_KEY_NAME);
                _halftone = _key.GetIntValue(HALFTONE_MODE_CONST_KEY_NAME);
                _fullrange = _key.GetIntValue(FULLRANGE_MODE_CONST_KEY_NAME);
                _drawmode = _key.GetIntValue(DRAW_MODE_CONST_KEY_NAME);
                _micVolume = _key.GetIntValue(MICVOLUME_MODE_CONST_KEY_NAME);
                _useDisplaySize = _key.GetIntValue(USE_DISPLAY_SIZE_CONST_KEY_NAME);
                _panelBar = _key.GetIntValue(PANEL_BAR_CONST_KEY_NAME);
                _hierarchyMode = _key.GetIntValue(HIERARCHY_MODE_CONST_KEY_NAME);
                _playContinue = _key.GetIntValue(PLAY_CONTINUE_CONST_KEY_NAME);
                _autoLogout = _key.GetIntValue(AUTO_LOGOUT_CONST_KEY_NAME);
                _cameraSelectDisplay = _key.GetIntValue(CAMERA_SELECT_DISPLAY_CONST_KEY_NAME);
                _imageSave = _key.GetIntValue(IMAGE_SAVE_CONST_KEY_NAME);
                _playStream = _key.GetIntValue(PLAY_STREAM_CONST_KEY_NAME);
                _toolTipDisplay = _key.GetIntValue(TOOLTIP_MODE_CONST_KEY_NAME);
                _imageInfoDisplay = _key.GetIntValue(IMAGE_INFO_DISPLAY_CONST_KEY_NAME);
                _imageInfoDisplayColor = _key.GetIntValue(IMAGE_INFO_DISPLAY_COLOR_CONST_KEY_NAME);
                _alarmLog = _key.GetIntValue(ALARM_LOG_CONST_KEY_NAME);
                _equipmentErrorLog = _key.GetIntValue(EQUIPMENT_ERROR_LOG_CONST_KEY_NAME);
                _networkErrorLog = _key.GetIntValue(NETWORK_ERROR_LOG_CONST_KEY_NAME);
                _cameraNameDisplay = _key.GetIntValue(CAMERA_NAME_DISPLAY_CONST_KEY_NAME);
                _mapPreview = _key.GetIntValue(MAP_PREVIEW_CONST_KEY_NAME);
                _cameraBorder = _key.GetIntValue(CAMERA_BORDER_CONST_KEY_NAME);
                _tabFixedSetting = _key.GetIntValue(TAB_FIXED_SETTING_CONST_KEY_NAME);
                _mapNameDisplay = _key.GetIntValue(MAP_NAME_DISPLAY_CONST_KEY_NAME);
                _fishEyeDisplayMethod = _key.GetIntValue(FISHEYE_DISPLAY_METHOD_CONST_KEY_NAME);
                _zoomVideoDisplay = _key.GetIntValue(ZOOM_VIDEO_DISPLAY_KEY_CONST_NAME);
                _centralBeyondLimit = _key.GetIntValue(CENTRAL_BEYOND_LIMIT_KEY_CONST_NAME);
                _joystickMovingSpeed = _key.GetIntValue(JOYSTICK_MOVING_SPEED_KEY_CONST_NAME);
                _thinningDuringHighLoad = _key.GetIntValue(THINNING_DURING_HIGH_LOAD_KEY_CONST_NAME);
                _aiPrivacyGuardOffDisplay = _key.GetIntValue(AI_PRIVACY_GUARD_OFF_DISPLAY_KEY_CONST_NAME);
                _fishEye1PtzDecodeEnabled = _key.GetIntValue(FISHEYE_1PTZ_DECODE_MODE_ENABLED_CONST_KEY_NAME);
                _webBrowser = _key.GetIntValue(WEB_BROWSER_CONST_KEY_NAME);
                // This value name is given as a literal string rather than a named constant, so
                // renaming that registry value has to be done here directly.
                _performanceCheck = _key.GetIntValue("PerformanceCheckDefault");
                _performanceMessageAutoClose = _key.GetIntValue(PERFORMANCE_MSG_AUTO_CLOSE_CONST_KEY_NAME);
                _performanceInterval = _key.GetIntValue(PERFORMANCE_INTERVAL_CONST_KEY_NAME);
                _performanceErrorCountLimit = _key.GetIntValue(PERFORMANCE_ERR_CNT_LIMIT_CONST_KEY_NAME);
                _performanceCpuThreshold = _key.GetIntValue(PERFORMANCE_CPU_THRESHOLD_CONST_KEY_NAME);
                _performanceMemoryThreshold = _key.GetIntValue(PERFORMANCE_MEMORY_THRESHOLD_CONST_KEY_NAME);
                _performanceLimitMessage = _key.GetIntValue(PERFORMANCE_LIMIT_MSG_CONST_KEY_NAME);
                _performanceLimitMessageAutoClose = _key.GetIntValue(PERFORMANCE_LIMIT_MSG_AUTO_CLOSE_CONST_KEY_NAME);
                _elZoomNoPermissionCheck = _key.GetIntValue(ELZOOM_NO_PERMISSION_CHECK_CONST_KEY_NAME);
                _monitorConfirmationMessage = _key.GetIntValue(MONITOR_CONFIRMATION_MESSAGE_CONST_KEY_NAME);
            }
        }

        /// <summary>
        /// DataKeyキーのレジストリのデータファイルパスを取得する
        /// </summary>
        /// <remarks>
        /// DataKeyキーのレジストリのデータ登録フォルダー情報からデータファイルのパスを取得します。
        /// </remarks>
        /// <returns>データファイルのパス</returns>
        private string GetDataFilePath()
        {
            // Fetches the data key into the shared _key field, replacing any key GeRegValue left
            // there. The data file value is then returned as the string read, with no check on the
            // path.
            APLog.Print($"TRACE", APLog.LogLevel.DEBUG, $"DataBaseMaintenance.GetDataFilePath()");

            // 設定情報の値を取得する
            _key = RegistryFolder.Instance.GetKey(XML_DATA_KEY_NAME);

            // データ登録フォルダー情報からデータファイルのパスを取得します。
            return _key.GetStringValue(DATA_FILE_KEY_NAME);
        }

        /// <summary>
        /// 設定情報のレジストリに値を設定する
        /// </summary>
        /// <remarks>
        /// 設定情報のレジストリに値を設定する
        /// </remarks>
        /// <returns>設定結果(0 = 成功。5 = 失敗)</returns>
        private int SetSettingRegValue()
        {
            // The values written come from _sqlMaintenance, not from this object's own fields, so
            // reading with GeRegValue beforehand does not change what is stored.
            APLog.Print($"TRACE", APLog.LogLevel.DEBUG, $"DataBaseMaintenance.SetSettingRegValue()");

            //-----------------------------------
            // 設定情報の値を設定する
            try
            {
                // The arguments follow the same order as the fields in GeRegValue's setting
                // branch. SetRegValue takes them by position, so any change to this list must
                // match its parameter list exactly.
                SetRegValue(XML_SYSTEM_KEY_NAME,
                    _sqlMaintenance.LanguageValue,
                    _sqlMaintenance.DateFormatValue,
                    _sqlMaintenance.HourFormatValue,
                    _sqlMaintenance.ColorType,
                    _sqlMaintenance.AudioLivePlay,
                    _sqlMaintenance.HD300RefreshRate,
                    _sqlMaintenance.OpeStartMonitor,
                    _sqlMaintenance.ImageDisplayMethod,
                    _sqlMaintenance.OuterInterface,
                    _sqlMaintenance.OuterInterfacePort,
                    _sqlMaintenance.SmoothFastPlay,
                    _sqlMaintenance.SmoothFastPlaySkip,
                    _sqlMaintenance.FishEyeDecodeMode,
                    _sqlMaintenance.FishEyeDecodeEnabled,
                    _sqlMaintenance.FaceSearchMonitorStarter,
                    _sqlMaintenance.SmoothView,
                    _sqlMaintenance.Logo,
                    _sqlMaintenance.Halftone,
                    _sqlMaintenance.Fullrange,
                    _sqlMaintenance.Drawmode,
                    _sqlMaintenance.MicVolume,
                    _sqlMaintenance.UseDisplaySize,
                    _sqlMaintenance.PanelBar,
                    _sqlMaintenance.HierarchyMode,
                    _sqlMaintenance.PlayContinue,
                    _sqlMaintenance.AutoLogout,
                    _sqlMaintenance.CameraSelectDisplay,
                    _sqlMaintenance.ImageSave,
                    _sqlMaintenance.PlayStream,
                    _sqlMaintenance.ToolTipDisplay,
                    _sqlMaintenance.ImageInfoDisplay,
                    _sqlMaintenance.ImageInfoDisplayColor,
                    _sqlMaintenance.AlarmLog,
                    _sqlMaintenance.EquipmentErrorLog,
                    _sqlMaintenance.NetworkErrorLog,
                    _sqlMaintenance.CameraNameDisplay,
                    _sqlMaintenance.MapPreview,
                    _sqlMaintenance.CameraBorder,
                    _sqlMaintenance.TabFixedSetting,
                    _sqlMaintenance.MapNameDisplay,
                    _sqlMaintenance.FishEyeDisplayMethod,
                    _sqlMaintenance.ZoomVideoDisplay,
                    _sqlMaintenance.CentralBeyondLimit,
                    _sqlMaintenance.JoystickMovingSpeed,
                    _sqlMaintenance.ThinningDuringHighLoad,
                    _sqlMaintenance.AiPrivacyGuardOffDisplay,
                    _sqlMaintenance.FishEye1PtzDecodeEnabled,
                    _sqlMaintenance.WebBrowser,
                    _sqlMaintenance.PerformanceCheck,
                    _sqlMaintenance.PerformanceMessageAutoClose,
                    _sqlMaintenance.PerformanceInterval,
                    _sqlMaintenance.PerformanceErrorCountLimit,
                    _sqlMaintenance.PerformanceCpuThreshold,
                    _sqlMaintenance.PerformanceMemoryThreshold,
                    _sqlMaintenance.PerformanceLimitMessage,
                    _sqlMaintenance.PerformanceLimitMessageAutoClose,
                    _sqlMaintenance.ElZoomNoPermissionCheck,
                    _sqlMaintenance.MonitorConfirmationMessage
                    );
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while reading a _sqlMaintenance property, is
                // logged at INFORMATION under the fixed tag TRACE.
                APLog.Print($"TRACE", APLog.LogLevel.INFORMATION, $"{ex.ToString()}");
                // 5 is the failure code given in this method's documentation. No exception reaches
                // the caller.
                return 5;
            }

            // 0 is returned only when SetRegValue completes without throwing.
            return 0;
        }
    }
}
