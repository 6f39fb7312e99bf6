/*
 * Event data carrying one snapshot result, which is set in the constructor and read-only
 * afterwards.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// スナップショット取得イベント
    /// </summary>
    public class GetSnapShotEventArgs : EventArgs
    {
        /// <summary>
        /// The reference is stored as passed, not copied.
        /// </summary>
        public GetSnapShotEventArgs(SnapShotResult snapShotResult)
        {
            SnapShotResult = snapShotResult;
        }

        /// <summary> スナップショット </summary>
        public SnapShotResult SnapShotResult { get; private set; }
    }
}
