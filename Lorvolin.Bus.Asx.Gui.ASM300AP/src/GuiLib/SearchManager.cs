/*
 * Runs an event or motion search across several recorders, one after another, on a background
 * thread. For each recorder it asks the command manager for a "VmdSearch" command, starts it and
 * polls until it is idle. The command's progress and completion events update that recorder's
 * status and append results to a shared pending list. The UI reads statuses, match totals and
 * pending results through locked accessors while the thread runs. BeginSearch creates every status
 * before the thread starts, and CancelSearch stops the current command and marks the remaining
 * recorders canceled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.GuiLib
{
    /// <summary>
    /// RECイベント検索・VMD検索の実行管理
    /// 検索対象の機器ごとに "VmdSearch" コマンド(IVmdSearch)を問い合わせ、別スレッドで順に検索し、
    /// 機器ごとの検索状況と取得した検索結果を保持する。
    /// </summary>
    public class SearchManager
    {
        /// <summary>
        /// 機器ごとのコマンド名
        /// </summary>
        private const string SEARCH_COMMAND_NAME = "VmdSearch";

        /// <summary>
        /// 排他用
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// 機器IDごとの検索状況
        /// </summary>
        private readonly Dictionary<int, SearchResultStatus> _statusDic = new Dictionary<int, SearchResultStatus>();

        /// <summary>
        /// まだ取得されていない検索結果
        /// </summary>
        private readonly SearchResultCollection _pendingResults = new SearchResultCollection();

        /// <summary>
        /// 検索スレッド
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// 実行中の検索コマンド
        /// </summary>
        private IVmdSearch _current;

        /// <summary>
        /// キャンセル要求
        /// </summary>
        private volatile bool _cancel;

        /// <summary>
        /// 検索中かどうか
        /// </summary>
        public bool IsBusy
        {
            get
            {
                // Reads the field once, so the null check and IsAlive refer to the same thread
                // even if BeginSearch replaces it.
                var thread = _thread;
                return thread != null && thread.IsAlive;
            }
        }

        /// <summary>
        /// 検索を開始する(検索中は何もしない)
        /// </summary>
        /// <param name="targets">検索対象の機器</param>
        /// <param name="condition">検索条件</param>
        public void BeginSearch(SearchTargetEquipmentInfoCollection targets, SearchCondition condition)
        {
            // A call while a search is running, or with null arguments, is ignored without
            // changing any state.
            if (IsBusy || targets == null || condition == null)
            {
                return;
            }

            lock (_lock)
            {
                // Clears the previous run's statuses and unread results; a recorder listed twice
                // shares one status entry.
                _statusDic.Clear();
                _pendingResults.Clear();
                foreach (SearchTargetEquipmentInfo target in targets)
                {
                    _statusDic[target.EquipmentId] = new SearchResultStatus();
                }
            }

            // Reset before the thread starts, so a cancel from the previous run does not skip this
            // one.
            _cancel = false;
            var list = targets.ToList();
            _thread = new Thread(() => Search(list, condition));
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// 検索をキャンセルする
        /// </summary>
        public void CancelSearch()
        {
            _cancel = true;
            // The flag makes the thread mark every remaining recorder Canceled, and Cancel stops
            // the command running now, if there is one.
            _current?.Cancel();
        }

        /// <summary>
        /// 機器の検索状況を取得する
        /// </summary>
        /// <param name="equipmentId">機器ID</param>
        /// <returns>検索状況(検索対象でない機器はnull)</returns>
        public SearchResultStatus GetSearchStatus(int equipmentId)
        {
            lock (_lock)
            {
                SearchResultStatus status;
                return _statusDic.TryGetValue(equipmentId, out status) ? status : null;
            }
        }

        /// <summary>
        /// まだ取得していない検索結果を取り出す
        /// </summary>
        /// <param name="maxCount">取り出す最大件数(0は全件)</param>
        /// <returns>検索結果</returns>
        public SearchResultCollection GetSearchResult(int maxCount)
        {
            lock (_lock)
            {
                // A maxCount of 0 or less, or one larger than the number waiting, takes
                // everything: with 7 waiting and maxCount 5, this call returns 5 and the next
                // returns the other 2.
                int count = (maxCount <= 0 || maxCount > _pendingResults.Count) ? _pendingResults.Count : maxCount;
                var result = new SearchResultCollection();
                result.AddRange(_pendingResults.GetRange(0, count));
                // Removing what was returned hands each result out only once, in arrival order.
                _pendingResults.RemoveRange(0, count);
                return result;
            }
        }

        /// <summary>
        /// 全機器の検索一致件数の合計(未知の機器は数えない)
        /// </summary>
        public int GetTotalSearchMatchCounts()
        {
            lock (_lock)
            {
                // Recorders whose count is 0 or negative are skipped, so a negative value does not
                // lower the total.
                return _statusDic.Values.Where(s => s.SearchMatchCount > 0).Sum(s => s.SearchMatchCount);
            }
        }

        /// <summary>
        /// 検索スレッド：機器ごとに順に検索する
        /// </summary>
        private void Search(List<SearchTargetEquipmentInfo> targets, SearchCondition condition)
        {
            foreach (SearchTargetEquipmentInfo target in targets)
            {
                // Found because BeginSearch registered every target's ID before starting this
                // thread.
                SearchResultStatus status = GetSearchStatus(target.EquipmentId);
                if (_cancel)
                {
                    status.Status = SearchProcessStatus.Canceled;
                    continue;
                }
                if (target.TargetCameraIdList.Count == 0)
                {
                    status.Status = SearchProcessStatus.NotFindCamera;
                    continue;
                }

                var query = new QueryCommandParameter();
                query.EquipmentId = target.EquipmentId;
                CommandInfo cmdInfo = CommandManager.Instance.QueryCommand(SEARCH_COMMAND_NAME, query);
                IVmdSearch command = cmdInfo.Command as IVmdSearch;
                // A failed query, or a command that does not implement IVmdSearch, is recorded as
                // the recorder being unreachable.
                if (cmdInfo.CommandStatus != CommandStatus.Success || command == null)
                {
                    status.Status = SearchProcessStatus.NotConnectRecorder;
                    continue;
                }

                // The handlers capture this recorder's status, so the command's events update only
                // its entry; the lock keeps readers from seeing results and counts half updated.
                System.EventHandler<SearchProgressEventArgs> progress = (sender, e) =>
                {
                    lock (_lock)
                    {
                        status.Status = e.Status;
                        status.SearchMatchCount = e.SearchMatchCount;
                        if (e.ResultItems != null)
                        {
                            _pendingResults.AddRange(e.ResultItems);
                            status.SearchResultGetCount += e.ResultItems.Count;
                        }
                    }
                };
                System.EventHandler<SearchCompleteEventArgs> complete = (sender, e) =>
                {
                    lock (_lock)
                    {
                        status.Status = e.Status;
                    }
                };

                command.SearchProgress += progress;
                command.SearchComplete += complete;
                _current = command;
                try
                {
                    command.Execute(target, condition);
                    // Polls IsBusy every 10 ms, so the next recorder starts only after this one is
                    // idle.
                    while (command.IsBusy)
                    {
                        Thread.Sleep(10);
                    }
                }
                finally
                {
                    // Detaching the handlers on every exit keeps later events from this command
                    // from changing this recorder's status or the pending list.
                    _current = null;
                    command.SearchProgress -= progress;
                    command.SearchComplete -= complete;
                }
            }
        }
    }
}
