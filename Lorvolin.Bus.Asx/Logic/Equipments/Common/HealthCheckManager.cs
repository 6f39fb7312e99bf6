/*
 * Starts and stops status polling for every registered recorder of type briveBexComponent and
 * remembers whether polling was started. Both methods walk EquipmentManager's current equipment
 * under one lock, so a start and a stop never interleave. Other equipment types are skipped.
 */
using System;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.briveBex;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// ヘルスチェック（レコーダーの生存監視）
    /// ログオン後、登録されたレコーダーごとにステータス取得を開始する。
    /// 応答が途絶えたときのネットワーク異常通知はステータス取得側が行う。
    /// </summary>
    public class HealthCheckManager
    {
        private static readonly HealthCheckManager _instance = new HealthCheckManager();

        private readonly object _lock = new object();

        private bool _started;

        private HealthCheckManager()
        {
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        public static HealthCheckManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// ヘルスチェック中か
        /// </summary>
        public bool IsStarted
        {
            // The flag shows only the most recent start or stop call; it does not report whether
            // each recorder's polling is actually running.
            get { lock (_lock) { return _started; } }
        }

        /// <summary>
        /// ヘルスチェックを開始する（設定の取得より後に呼ぶこと）
        /// </summary>
        public void StartHealthCheck()
        {
            lock (_lock)
            {
                // Only equipment registered at this moment is started; recorders added later are
                // not picked up by this call.
                foreach (IEquipment equipment in EquipmentManager.Instance.Equipments.Values)
                {
                    briveBexComponent recorder = equipment as briveBexComponent;
                    if (recorder != null)
                    {
                        APLog.Print("HealthCheckManager", APLog.LogLevel.Info, "StartHealthCheck() equipmentId=" + recorder.EquipmentId);
                        recorder.StartStatus(LogOnResult.NOT);
                    }
                }
                // The flag is set even when no recorder was found.
                _started = true;
            }
        }

        /// <summary>
        /// ヘルスチェックを停止する
        /// </summary>
        public void StopHealthCheck()
        {
            lock (_lock)
            {
                foreach (IEquipment equipment in EquipmentManager.Instance.Equipments.Values)
                {
                    briveBexComponent recorder = equipment as briveBexComponent;
                    if (recorder != null)
                    {
                        // Stopping goes through each recorder's Status object, not through a
                        // matching method on the recorder itself.
                        recorder.Status.StopStatusCgi();
                    }
                }
                _started = false;
            }
        }
    }
}
