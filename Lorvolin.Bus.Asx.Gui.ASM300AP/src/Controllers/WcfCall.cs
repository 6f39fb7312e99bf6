/*
 * Window subclass that serves as the base for controls sending notifications to the live
 * monitoring process. A derived class passes a delegate and its arguments to one of the WcfCtlCall
 * overloads. These wrap the call in a parameterless action and hand it to Invoke, so it runs at
 * once on the calling thread. Any exception is logged and swallowed, and the caller carries on.
 */
using System;
using System.Reflection;
using System.Windows.Controls;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// ライブ監視プロセス(asm300liveIP)へ WCF で通知する制御の基底
    /// 派生クラス(DisplayControl, SdControl, HddControl, CommonControlEvent, ...)は
    /// LiveIP_Assist.WcfCtl の通知メソッドを WcfCtlCall で呼ぶ。表示しないウィンドウで、派生クラスは
    /// メッセージの親(Window)、Activate、Close/Closed をそのまま使う。
    /// </summary>
    public class WcfCall : System.Windows.Window
    {
        /// <summary>所属する運用画面</summary>
        protected OperationContent _owner;

        /// <summary>ライブ監視プロセスのアシスタント</summary>
        public LiveIpProcessAssistant LiveIP_Assist { get; set; }

        /// <summary>同グループのライブ監視プロセスへの通知先</summary>
        public ClientWcfCtrl ClientWcfCtlDic { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="owner">所属する運用画面（後から Init で設定するときは null）</param>
        /// <param name="commonData">共通データ（同上）</param>
        /// <param name="liveIP_Assist">ライブ監視プロセスのアシスタント（同上）</param>
        public WcfCall(object owner, object commonData, LiveIpProcessAssistant liveIP_Assist)
        {
            // An owner of any other type becomes null. ClientWcfCtlDic copies WcfCtl at this
            // point, so setting LiveIP_Assist later does not update it.
            _owner = owner as OperationContent;
            LiveIP_Assist = liveIP_Assist;
            ClientWcfCtlDic = liveIP_Assist?.WcfCtl;
        }

        /// <summary>通知を呼ぶ（失敗はログに残して続ける）</summary>
        protected void WcfCtlCall(Action call)
        {
            Invoke(call);
        }

        /// <summary>通知を呼ぶ（失敗はログに残して続ける）</summary>
        protected void WcfCtlCall<T1>(Action<T1> call, T1 arg1)
        {
            // The arguments are captured when WcfCtlCall is called, before the delegate runs
            // inside Invoke.
            Invoke(() => call(arg1));
        }

        /// <summary>通知を呼ぶ（失敗はログに残して続ける）</summary>
        protected void WcfCtlCall<T1, T2>(Action<T1, T2> call, T1 arg1, T2 arg2)
        {
            Invoke(() => call(arg1, arg2));
        }

        /// <summary>通知を呼ぶ（失敗はログに残して続ける）</summary>
        protected void WcfCtlCall<T1, T2, T3>(Action<T1, T2, T3> call, T1 arg1, T2 arg2, T3 arg3)
        {
            Invoke(() => call(arg1, arg2, arg3));
        }

        /// <summary>通知を呼ぶ（失敗はログに残して続ける）</summary>
        protected void WcfCtlCall<T1, T2, T3, T4>(Action<T1, T2, T3, T4> call, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Invoke(() => call(arg1, arg2, arg3, arg4));
        }

        private void Invoke(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // The log holds the derived type name and the exception message only; the method
                // name logged is that of Invoke, not of the notification that failed.
                APLog.Print(GetType().Name, APLog.LogLevel.Error, MethodBase.GetCurrentMethod().Name + " WCF call failed: " + ex.Message);
            }
        }
    }
}
