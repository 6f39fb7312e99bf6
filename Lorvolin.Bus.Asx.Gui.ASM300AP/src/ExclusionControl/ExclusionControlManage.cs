/*
 * Process-wide registry of exclusion controls keyed by tab group ID. Each entry has three states:
 * event, GUI and external control. An entry is added by CreateExclusionControl and removed by
 * RemoveExclusionControl. In between, GetExclusionControl lets a caller proceed only when none of
 * the three is held, and ReleaseExclusionControl frees the state that the caller's kind maps to.
 * Each method takes the same lock, so a check and the update that follows it happen as one step. A
 * monitor with no entry is never blocked.
 */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl
{
    /// <summary>
    /// 排他制御管理（モニター（タブグループ）毎の排他制御を保持する）
    /// </summary>
    public class ExclusionControlManage
    {
        /// <summary>
        /// Created by the static initializer, so Instance needs no lock and never returns null.
        /// </summary>
        private static readonly ExclusionControlManage _instance = new ExclusionControlManage();

        /// <summary>
        /// Guards the dictionary and the state changes made through this class.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static ExclusionControlManage Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 排他制御（キー：タブグループID）
        /// </summary>
        public Dictionary<int, ExclusionControl> ExclusionControlDic { get; } = new Dictionary<int, ExclusionControl>();

        private ExclusionControlManage()
        {
        }

        /// <summary>
        /// 排他制御作成（既にあればそのまま使う）
        /// </summary>
        /// <param name="tabId">タブグループID</param>
        public void CreateExclusionControl(int tabId)
        {
            lock (_lock)
            {
                // Calling again with the same tab ID keeps the first instance and its current
                // state.
                if (!ExclusionControlDic.ContainsKey(tabId))
                {
                    ExclusionControlDic.Add(tabId, new ExclusionControl(tabId));
                }
            }
        }

        /// <summary>
        /// 排他制御削除（強制解除して破棄）
        /// </summary>
        /// <param name="tabId">タブグループID</param>
        public void RemoveExclusionControl(int tabId)
        {
            lock (_lock)
            {
                ExclusionControl control;
                if (ExclusionControlDic.TryGetValue(tabId, out control))
                {
                    // All three states are closed before the entry is dropped, so nothing stays
                    // held for a removed tab. An unknown tab ID does nothing.
                    control.Event.Close();
                    control.Gui.Close();
                    control.ExternalRemote.Close();
                    ExclusionControlDic.Remove(tabId);
                }
            }
        }

        /// <summary>
        /// 排他制御取得
        /// </summary>
        /// <param name="callControl">呼出し元</param>
        /// <param name="operationContent">対象モニター</param>
        /// <returns>true：取得した（処理してよい）、false：処理中</returns>
        public bool GetExclusionControl(ConstantManager.CallControls callControl, OperationContent operationContent)
        {
            lock (_lock)
            {
                ExclusionControl control = GetControl(operationContent);
                if (control == null)
                {
                    // ライブプロセスを持たないモニターは排他対象外
                    return true;
                }

                // Any held state refuses every caller. For example, while the GUI holds a monitor,
                // an alarm event for it gets false and a log line; it is not queued.
                if (control.Event.IsExclusion() || control.Gui.IsExclusion() || control.ExternalRemote.IsExclusion())
                {
                    APLog.PrintEx("状態管理", APLog.LogLevel.Status, $"排他取得失敗 {callControl}（モニター {operationContent.TabId}）");
                    return false;
                }

                // The check and the acquire sit inside one lock, so two callers cannot both find
                // the monitor free and both take it.
                GetBase(control, callControl).GetExclusionControl(operationContent);
                return true;
            }
        }

        /// <summary>
        /// 外部制御の排他制御取得（状態を問わず外部制御を処理中にする）
        /// </summary>
        /// <param name="operationContent">対象モニター</param>
        public void GetExclusionControlExternal(OperationContent operationContent)
        {
            lock (_lock)
            {
                // Unlike GetExclusionControl, this skips the busy check, so external control is
                // marked held even while an event or GUI operation holds the monitor. A null
                // monitor or an unknown tab does nothing.
                GetControl(operationContent)?.ExternalRemote.GetExclusionControl(operationContent);
            }
        }

        /// <summary>
        /// 排他制御解放
        /// </summary>
        /// <param name="callControl">呼出し元</param>
        /// <param name="operationContent">対象モニター</param>
        public void ReleaseExclusionControl(ConstantManager.CallControls callControl, OperationContent operationContent)
        {
            lock (_lock)
            {
                ExclusionControl control = GetControl(operationContent);
                if (control != null)
                {
                    // Only the state this caller kind maps to is released. A release from a kind
                    // that maps elsewhere leaves the acquired state held.
                    GetBase(control, callControl).ReleaseExclusionControl();
                }
            }
        }

        /// <summary>
        /// モニターの排他制御を取得
        /// </summary>
        private ExclusionControl GetControl(OperationContent operationContent)
        {
            ExclusionControl control = null;
            if (operationContent != null)
            {
                // TryGetValue leaves control null for an unknown tab ID, which the callers treat
                // as no exclusion.
                ExclusionControlDic.TryGetValue(operationContent.TabId, out control);
            }
            return control;
        }

        /// <summary>
        /// 呼出し元から排他制御の種類（イベント/GUI/外部制御）を選ぶ
        /// </summary>
        private static ExclusionBase GetBase(ExclusionControl control, ConstantManager.CallControls callControl)
        {
            // Alarm, alarm popup, alarm log and operation tab calls share the event state. Plugin
            // and external custom calls share the external state.
            switch (callControl)
            {
                case ConstantManager.CallControls.Event:
                case ConstantManager.CallControls.Alarm:
                case ConstantManager.CallControls.AlarmPopup:
                case ConstantManager.CallControls.AlarmLogControl:
                case ConstantManager.CallControls.OperationTabItem:
                    return control.Event;
                case ConstantManager.CallControls.External:
                case ConstantManager.CallControls.CallControlExternal:
                case ConstantManager.CallControls.EXTERNAL_CUSTOM:
                case ConstantManager.CallControls.Plugin:
                    return control.ExternalRemote;
                // Every other caller kind falls to the GUI state.
                default:
                    return control.Gui;
            }
        }
    }
}
