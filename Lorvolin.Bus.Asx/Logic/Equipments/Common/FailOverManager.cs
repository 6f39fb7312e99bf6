/*
 * Polls every registered equipment that exposes a "FailOver" command on a thread-pool timer, and
 * caches each one's latest fail-over status by equipment ID. Start creates the timer once and Stop
 * disposes it and empties the cache. Each tick runs Update, the first one immediately, and Update
 * can also be called directly. GetStatus only reads the cache. _lock guards the timer and the
 * dictionary, while the queries to the devices run outside it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// フェールオーバー状態の監視
    /// 開始後、フェールオーバー機能（"FailOver" コマンド）を持つ装置の状態を定期的に取得して保持する。
    /// </summary>
    public class FailOverManager
    {
        /// <summary>既定の取得間隔(ms)</summary>
        private const int DefaultInterval = 10000;

        private static readonly FailOverManager _instance = new FailOverManager();

        private readonly object _lock = new object();

        /// <summary>装置IDごとの最新の状態</summary>
        private readonly Dictionary<int, FailOverStatus> _status = new Dictionary<int, FailOverStatus>();

        private Timer _timer;

        private FailOverManager()
        {
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        public static FailOverManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 監視を開始する（ヘルスチェックの開始より後に呼ぶこと）
        /// </summary>
        public void Start()
        {
            lock (_lock)
            {
                // A second Start while the monitor is running does nothing, so the interval cannot
                // be changed without calling Stop first.
                if (_timer != null)
                {
                    return;
                }
                int interval = DefaultInterval;
                try
                {
                    // If the constant is missing or cannot be read as an integer, the exception is
                    // swallowed and the 10000 ms default stays.
                    interval = ConstantManager.Instance.GetAsInt("FailOverCheckInterval");
                }
                catch (Exception)
                {
                }
                // Zero or negative settings also fall back, so a value of -1 gives 10000 ms.
                if (interval <= 0)
                {
                    interval = DefaultInterval;
                }
                // A due time of 0 starts the first Update at once on a pool thread. The timer does
                // not wait for its callback, so a slow Update can overlap the next tick.
                _timer = new Timer(_ => Update(), null, 0, interval);
            }
        }

        /// <summary>
        /// 監視を止める
        /// </summary>
        public void Stop()
        {
            lock (_lock)
            {
                _timer?.Dispose();
                _timer = null;
                // After Stop, GetStatus answers NoOperation for every ID until a restart and a new
                // poll refill the cache.
                _status.Clear();
            }
        }

        /// <summary>
        /// 装置のフェールオーバー状態を返す（未取得・対象外は NoOperation）
        /// </summary>
        public FailOverStatus GetStatus(int equipmentId)
        {
            lock (_lock)
            {
                FailOverStatus status;
                return _status.TryGetValue(equipmentId, out status) ? status : FailOverStatus.NoOperation;
            }
        }

        /// <summary>
        /// 全装置の状態を取得し直す
        /// </summary>
        public void Update()
        {
            List<int> ids;
            lock (_lock)
            {
                // The keys are copied so that the loop and the slow device calls below work on a
                // snapshot.
                ids = new List<int>(EquipmentManager.Instance.Equipments.Keys);
            }
            foreach (int id in ids)
            {
                try
                {
                    CommandInfo info = EquipmentManager.Instance.QueryCommand(id, "FailOver");
                    IFailOver failOver = info.Command as IFailOver;
                    if (failOver == null)
                    {
                        // Equipment without an IFailOver command gets no cache entry, so GetStatus
                        // reports NoOperation for it.
                        continue;
                    }
                    FailOverInfoData data = failOver.GetInfo();
                    // A failed or empty reply leaves the previously cached status in place instead
                    // of clearing it.
                    if (data != null && data.Result == CatalogInfoCallCgiResult.Succeeded && data.Item != null)
                    {
                        lock (_lock)
                        {
                            _status[id] = data.Item.FailOverStatus;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one device is logged and the loop goes on to the next ID.
                    APLog.Print("FailOverManager", APLog.LogLevel.Error, "Update() equipmentId=" + id + " " + ex.Message);
                }
            }
        }
    }
}
