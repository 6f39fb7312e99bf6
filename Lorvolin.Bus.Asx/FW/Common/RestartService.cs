/*
 * Starts two Windows services one after the other and reports whether either one failed to reach
 * Running. restart brings up the service named by ASMServiceType.AutoDeleter and polls its status
 * until it runs; only after that does it do the same for the service named by
 * ASMServiceType.SyteTix. The result is inverted from what the name suggests: false means both
 * services are running, and true means a wait timed out or an exception occurred.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using System.Reflection;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public static class RestartService
    {
        public static bool restart()
        {
            // The reflected class and method name becomes the log source for every trace and error
            // line this method writes.
            MethodBase mb = MethodBase.GetCurrentMethod();
            APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Trace, $"Start");
            
            // サービスコントローラーの作成
            try
            {
                // AutoDeleterの起動
                ServiceController scAutoDel = new ServiceController(ASMServiceType.AutoDeleter.ServiceName());
                APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Trace, String.Format("AutoDelete sc1.Status:{0}", scAutoDel.Status));
                // Start is called only when the service is neither Running nor StartPending.
                // Calling Start on a service that is already starting or running would throw, and
                // the catch below would turn that into a failure result.
                if (scAutoDel.Status != ServiceControllerStatus.Running
                     && scAutoDel.Status != ServiceControllerStatus.StartPending)
                {
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Trace, $"call AutoDelete sc1.Start");
                    scAutoDel.Start();
                }

                // 起動を待つ
                int iCount = 0;
                bool retflg = false;
                // Each pass sleeps 10 ms and then calls Refresh. Without Refresh, the controller
                // keeps returning its cached Status, and the loop would spin until the retry
                // limit. The limit of 1000 passes gives roughly 10 seconds plus logging overhead,
                // and every pass is logged at Error level.
                while (scAutoDel.Status != ServiceControllerStatus.Running)
                {
                    Thread.Sleep(10);
                    scAutoDel.Refresh();
                    iCount++;
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Error, String.Format("AutoDelete retry:{0} while(sc1.Status != ServiceControllerStatus.Running)", iCount));
                    // 10秒待っても起動しないときはタイムアウト(一時対応)
                    if (iCount == 1000)
                    {
                        retflg = true;
                        break;
                    }
                }

                // The second service is touched only when the first one reached Running. After a
                // timeout, retflg is already true and is returned without starting the second
                // service.
                if(!retflg)
                {
                    // AlarmReceiverの起動
                    ServiceController scAlmRcv = new ServiceController(ASMServiceType.SyteTix.ServiceName());
                    // The same start-then-poll sequence is repeated for the second service. iCount
                    // is reset so that this service gets its own 1000-pass limit.
                    APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Error, String.Format("AlarmRecieve sc1.Status:{0}", scAlmRcv.Status));
                    if (scAlmRcv.Status != ServiceControllerStatus.Running
                     && scAlmRcv.Status != ServiceControllerStatus.StartPending)
                    {
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Error, $"call AlarmReciever sc1.Start");
                        scAlmRcv.Start();
                    }

                    // 起動を待つ
                    iCount = 0;
                    while (scAlmRcv.Status != ServiceControllerStatus.Running)
                    {
                        Thread.Sleep(10);
                        scAlmRcv.Refresh();
                        iCount++;
                        APLog.Print(mb.ReflectedType.Name + "." + mb.Name, APLog.LogLevel.Error, String.Format("AlarmReceiver retry:{0} while(sc1.Status != ServiceControllerStatus.Running)", iCount));
                        // 10秒待っても起動しないときはタイムアウト(一時対応)
                        if (iCount == 1000)
                        {
                            retflg = true;
                            break;
                        }
                    }
                }
                return retflg;
            }
            catch(Exception ex)
            {
                // Any exception is reported as failure without being logged. Examples are an
                // unknown service name when Status is read, or a Start that is refused.
                return true;
            }
        }
    }
}
