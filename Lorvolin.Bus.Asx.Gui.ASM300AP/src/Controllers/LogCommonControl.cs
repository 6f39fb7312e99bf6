/*
 * Builds a per-culture table of log message texts from LogResource and hands them out by key and
 * slot, together with a date formatter and per-list display caps that derived log controls such as
 * NetworkErrorLogControl use. Only the constructor that takes an operation screen fills the table
 * and creates the formatter; the parameterless one leaves the table empty and the formatter null.
 * Slot 0 holds the notification text and slot 1 the list text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// ログ共通部コントロールクラス
    /// </summary>
    public partial class LogCommonControl
    {
        #region 定数

        /// <summary>アラームログの権限コマンド</summary>
        protected const string COMMAND_TYPE_ALARMLOG = CommonControlEvent.COMMAND_TYPE_ALARMLOG;
        /// <summary>ハードウェアエラーログの権限コマンド</summary>
        protected const string COMMAND_TYPE_HARDWAREERRORLOG = CommonControlEvent.COMMAND_TYPE_HARDWAREERRORLOG;
        /// <summary>ネットワーク障害ログの権限コマンド</summary>
        protected const string COMMAND_TYPE_NETWORKERRORLOG = CommonControlEvent.COMMAND_TYPE_NETWORKERRORLOG;

        #endregion

        #region メンバ変数

        /// <summary>所属する運用画面</summary>
        protected OperationContent _operationContent;
        /// <summary>日時の表示書式</summary>
        protected AsDateFormatter _asDateformatter;
        /// <summary>ログ文字列（キー → [通知用, 一覧用]）</summary>
        protected Dictionary<string, string[]> _resources = new Dictionary<string, string[]>();
        /// <summary>アラームログ欄の最大表示件数</summary>
        protected int _maxDispAlarmLog = 100;
        /// <summary>ハードウェアエラー通知欄の最大表示件数</summary>
        protected int _maxDispHardwareErrorLog = 100;
        /// <summary>ネットワーク障害通知欄の最大表示件数</summary>
        protected int _maxDispNetworkErrorLog = 100;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected LogCommonControl()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// ログ文字列は LogResource から読む。値を "|" で区切ると [通知用|一覧用]、区切りが無ければ両方に同じ文字列。
        /// </summary>
        /// <param name="operationContent">所属する運用画面</param>
        protected LogCommonControl(OperationContent operationContent)
        {
            _operationContent = operationContent;
            // The date and time format settings are read once here, so the formatter keeps
            // whatever they were when the control was built.
            _asDateformatter = new AsDateFormatter(RegistryAssistant.Instance.DateFormat, RegistryAssistant.Instance.TimeNotation);
            // Passing true for tryParents lets lookups fall back to parent cultures and the
            // neutral resources when the current UI culture has no specific set.
            ResourceSet set = LogResource.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);
            foreach (DictionaryEntry entry in set)
            {
                // A null or non-string value becomes an empty string, so Split still returns at
                // least one element and index 0 is always valid.
                string[] values = (entry.Value as string ?? string.Empty).Split('|');
                // For "A|B" the pair is ["A", "B"]; for "A" it is ["A", "A"]; for "A|B|C" the part
                // after the second bar is dropped.
                _resources[(string)entry.Key] = new string[] { values[0], values[values.Length > 1 ? 1 : 0] };
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 文字列（通知用）を取得する
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>文字列</returns>
        public string GetString(string key)
        {
            // Slot 0 is the notification text.
            return GetString(key, 0);
        }

        /// <summary>
        /// 文字列を取得する
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="valueNo">配列番号</param>
        /// <returns>文字列</returns>
        public string GetString(string key, int valueNo)
        {
            // An unknown key yields a fixed error text instead of throwing, though valueNo must
            // still be in range for a known key's array.
            if (_resources.ContainsKey(key))
            {
                // Callers such as SetNwAlarmNoticeInfo pass 1 to get the list text.
                return _resources[key][valueNo];
            }
            else
            {
                return Lorvolin.Bus.Asx.Gui.ASM300AP.Properties.LogResource.SYS_LOG_GET_STRING_ERROR;
            }
        }

        #endregion
    }
}
