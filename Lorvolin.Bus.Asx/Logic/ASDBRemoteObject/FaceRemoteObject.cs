namespace Lorvolin.Bus.Asx.Logic.ASDBRemoteObject
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Remoting.Lifetime;
    using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

    /// <summary>
    /// ログ顔認証
    /// </summary>
    public class FaceRemoteObject : MarshalByRefObject
    {
        /// <summary>
        /// リモートオブジェクト側からクライアントCallBack
        /// </summary>
        /// <param name="logAll">すべてのログ取得[True:すべてのログ, False:指定した装置のログ]</param>
        /// <param name="startDate">検索開始日</param>
        /// <param name="endDate">検索終了日</param>
        /// <param name="equipmentID">装置ID</param>
        /// <param name="cameraID">カメラID</param>
        /// <param name="logData">存在顔認証ログ情報</param>
        /// <returns>[0:正常終了, 1:SQLサーバに接続できない, 2:SQL実行エラー, 3:その他エラー]</returns>
        public delegate int GetFaceAlarmLog2RemoteHandler(bool logAll, DateTime startDate, DateTime endDate, int equipmentID, int cameraID, ref Collection<LogInfoModel> logData);

        /// <summary>
        /// リモートオブジェクト側からクライアントCallBack
        /// </summary>
        /// <param name="logAll">すべてのログ取得[True:すべてのログ, False:指定した装置のログ]</param>
        /// <param name="startDate">検索開始日</param>
        /// <param name="endDate">検索終了日</param>
        /// <param name="equipmentID">装置ID</param>
        /// <param name="cameraID">カメラID</param>
        /// <param name="logData">存在顔認証ログ情報</param>
        /// <returns>[0:正常終了, 1:SQLサーバに接続できない, 2:SQL実行エラー, 3:その他エラー]</returns>
        public event GetFaceAlarmLog2RemoteHandler GetFaceAlarmLog2Remote;

        /// <summary>
        /// Has to be overridden to ensure that once the object
        /// is marshalled across application domains,
        /// it will have unlimited lifetime.
        /// </summary>
        /// <returns>The ILease instance.</returns>
        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();

            // Lease properties can only be changed while the lease is still in the Initial state;
            // setting them after activation throws, so later calls pass the lease through
            // unchanged.
            if (lease.CurrentState == LeaseState.Initial)
            {
                // Zero means the lease never expires, so the remoting infrastructure never
                // disconnects this object while clients still hold a proxy, however long it sits
                // idle.
                lease.InitialLeaseTime = TimeSpan.Zero;
            }

            return lease;
        }

        #region GetFaceAlarmLog

        /// <summary>
        /// リモートオブジェクト側からクライアントCallBack
        /// </summary>
        /// <param name="logAll">すべてのログ取得[True:すべてのログ, False:指定した装置のログ]</param>
        /// <param name="startDate">検索開始日</param>
        /// <param name="endDate">検索終了日</param>
        /// <param name="equipmentID">装置ID</param>
        /// <param name="cameraID">カメラID</param>
        /// <param name="logData">存在顔認証ログ情報</param>
        /// <returns>[0:正常終了, 1:SQLサーバに接続できない, 2:SQL実行エラー, 3:その他エラー]</returns>
        public int GetFaceAlarmLog(bool logAll, DateTime startDate, DateTime endDate, int equipmentID, int cameraID, ref Collection<LogInfoModel> logData)
        {
            // A handler must be subscribed before any client calls this, because invoking an event
            // with no subscribers throws NullReferenceException. If several handlers are
            // subscribed, each runs in turn and the status code comes from the last one, while
            // logData is the value that one leaves.
            return this.GetFaceAlarmLog2Remote(logAll, startDate, endDate, equipmentID, cameraID, ref logData);
        }

        #endregion
    }
}
