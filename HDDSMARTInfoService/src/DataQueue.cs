/*
 * A process-wide first-in, first-out queue of Data items shared between threads, with every access
 * to the inner Queue taken under one lock. Enqueue rejects null by returning false, and Dequeue
 * returns false instead of throwing when the queue is empty. AllQueueAfterDequeue swaps the whole
 * content in one locked step, so no other thread sees the queue half replaced.
 */
using System.Collections.Generic;

namespace HDDSMARTInfoService
{
    /// <summary>
    /// 情報取得対象データのキュー（取得スレッド間で共有）
    /// </summary>
    public static class DataQueue
    {
        private static readonly Queue<Data> _queue = new Queue<Data>();
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// データをキューに追加します。
        /// </summary>
        /// <param name="data">対象データ</param>
        /// <returns>追加できた場合true</returns>
        public static bool Enqueue(Data data)
        {
            if (data == null)
            {
                return false;
            }
            lock (_syncRoot)
            {
                _queue.Enqueue(data);
            }
            return true;
        }

        /// <summary>
        /// データをキューから取り出します。
        /// </summary>
        /// <param name="data">取り出したデータ</param>
        /// <returns>取り出せた場合true、キューが空の場合false</returns>
        public static bool Dequeue(out Data data)
        {
            lock (_syncRoot)
            {
                if (_queue.Count == 0)
                {
                    data = null;
                    return false;
                }
                data = _queue.Dequeue();
                return true;
            }
        }

        /// <summary>
        /// キューに残っているデータをすべて取り出してから、新しいデータを追加します。
        /// </summary>
        /// <param name="dataList">新しく追加するデータ</param>
        /// <returns>取り出したデータ（なければnull）</returns>
        public static List<Data> AllQueueAfterDequeue(List<Data> dataList)
        {
            lock (_syncRoot)
            {
                List<Data> dequeueList = null;
                if (_queue.Count > 0)
                {
                    // Copies the items in queue order before Clear, and returns null rather than
                    // an empty list when nothing was waiting.
                    dequeueList = new List<Data>(_queue);
                    _queue.Clear();
                }
                // Items from dataList are queued as given; the null filter in Enqueue does not
                // apply here.
                foreach (Data data in dataList)
                {
                    _queue.Enqueue(data);
                }
                return dequeueList;
            }
        }
    }
}
